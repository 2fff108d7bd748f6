// Stand-in for the Unity engine's WWW download (the engine itself is not rebuilt): a real HTTP
// request through HttpClient, sent through the proxy that HTTP_PROXY names when it is set.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		readonly Task<(string error, string text)> request;

		public WWW(string url)
		{
			request = Fetch("GET", url);
		}

		/// <summary>Null when the request succeeded, else the reason it failed.</summary>
		public string error
		{
			get {
				Finish();
				return request.Result.error;
			}
		}

		// Waits for the request to end, so that the frames the host runs stay in step with it.
		internal bool Finish()
		{
			request.Wait();
			return true;
		}

		internal static async Task<(string error, string text)> Fetch(string method, string url)
		{
			string proxy = Environment.GetEnvironmentVariable("HTTP_PROXY") ?? Environment.GetEnvironmentVariable("http_proxy");
			var handler = new HttpClientHandler { UseProxy = proxy != null, Proxy = proxy == null ? null : new WebProxy(proxy) };
			try {
				using var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
				using HttpResponseMessage response = await client.SendAsync(new HttpRequestMessage(new HttpMethod(method.ToUpperInvariant()), url));
				string text = await response.Content.ReadAsStringAsync();
				return (response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase, text);
			} catch (Exception e) {
				return (e.Message, null);
			}
		}
	}
}
