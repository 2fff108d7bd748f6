using UnityEngine;
using System.Collections;

/// <summary>
/// Finds the local games that other phones host, through the master server, and joins one.
/// </summary>
public class NetworkManager
{
	// The game type that hosts of this game register under.
	public const string typeName = "MillBoardGame";

	private HostData[] hostList;

	public IEnumerator RefreshingHostList ()
	{
		MasterServer.RequestHostList (typeName);
		// The master server answers on a later frame.
		yield return null;
		hostList = MasterServer.PollHostList ();
	}

	// Joins the first host found by the last refresh; does nothing when none was found.
	public void JoinGame ()
	{
		if (hostList != null && hostList.Length > 0) {
			Network.Connect (hostList [0]);
		}
	}
}
