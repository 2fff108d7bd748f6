// Stand-in for the Unity engine's legacy networking (the engine and its master server are not
// rebuilt): the master server lists the hosts registered with it, and Connect keeps the host
// joined.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class HostData
	{
		public string gameType;
		public string gameName;
	}

	public static class MasterServer
	{
		static readonly List<HostData> Registered = new List<HostData>();
		static HostData[] answer = new HostData[0];

		/// <summary>What a phone that hosts a game calls; here only the host program or a test.</summary>
		public static void RegisterHost(string gameTypeName, string gameName)
		{
			Registered.Add(new HostData { gameType = gameTypeName, gameName = gameName });
		}

		public static void RequestHostList(string gameTypeName)
		{
			answer = Registered.Where(h => h.gameType == gameTypeName).ToArray();
		}

		public static HostData[] PollHostList()
		{
			return answer;
		}

		internal static void Reset()
		{
			Registered.Clear();
			answer = new HostData[0];
		}
	}

	public static class Network
	{
		public static HostData ConnectedHost { get; internal set; }

		public static void Connect(HostData hostData)
		{
			ConnectedHost = hostData;
		}
	}
}
