using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>
/// The internet as the game's reachability checks see it, on this machine: a small server on
/// 127.0.0.1 that answers every request sent to it through HTTP_PROXY with 200 OK.
/// </summary>
public static class LocalWeb
{
	static string url;

	public static string Url
	{
		get {
			if (url == null) {
				var listener = new TcpListener(IPAddress.Loopback, 0);
				listener.Start();
				url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
				new Thread(() => Serve(listener)) { IsBackground = true }.Start();
			}
			return url;
		}
	}

	static void Serve(TcpListener listener)
	{
		while (true) {
			using TcpClient client = listener.AcceptTcpClient();
			NetworkStream stream = client.GetStream();
			var request = new StringBuilder();
			var buffer = new byte[4096];
			int read;
			while (!request.ToString().Contains("\r\n\r\n") && (read = stream.Read(buffer, 0, buffer.Length)) > 0) {
				request.Append(Encoding.ASCII.GetString(buffer, 0, read));
			}
			byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
			stream.Write(answer, 0, answer.Length);
		}
	}
}
