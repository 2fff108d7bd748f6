using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the example does, each test in a folder of its own (for Moves.db and
/// PlayerPrefs.txt), with the console captured and the reachability check sent to 127.0.0.1
/// through HTTP_PROXY.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly string folder = Directory.CreateTempSubdirectory().FullName;
	protected readonly StringWriter Output = new StringWriter();
	protected readonly Host Host = new Host();

	protected GameTest()
	{
		Directory.SetCurrentDirectory(folder);
		Console.SetOut(Output);
	}

	// Loads the main menu; offline, the reachability check meets a closed port.
	protected void Start(bool online = true)
	{
		var closed = new TcpListener(IPAddress.Loopback, 0);
		closed.Start();
		closed.Stop();
		Environment.SetEnvironmentVariable("HTTP_PROXY", online ? LocalWeb.Url : "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port);
		Host.Start();
	}

	protected string Run(params string[] commands)
	{
		int from = Output.GetStringBuilder().Length;
		foreach (string command in commands) {
			Host.Execute(command);
		}
		return Output.ToString().Substring(from);
	}

	protected static GameObject Find(string name)
	{
		return Engine.SceneObjects.First(o => o.name == name);
	}

	protected static T Get<T>()
	{
		return Engine.SceneObjects.Select(o => o.GetComponent<T>()).First(c => c != null);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Directory.SetCurrentDirectory(Path.GetTempPath());
		Directory.Delete(folder, true);
	}
}
