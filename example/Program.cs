using System;

/// <summary>
/// Starts the game: the main menu loads, then each line of standard input is a command.
/// Without HTTP_PROXY, the game's reachability checks go to LocalWeb on this machine.
/// </summary>
public static class Program
{
	public static void Main()
	{
		if (Environment.GetEnvironmentVariable("HTTP_PROXY") == null) {
			Environment.SetEnvironmentVariable("HTTP_PROXY", LocalWeb.Url);
		}
		var host = new Host();
		host.Start();
		string line;
		while (!host.Ended && (line = Console.ReadLine()) != null) {
			host.Execute(line);
		}
	}
}
