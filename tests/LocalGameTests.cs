/*
 * Checks the local multiplayer menu against the master server: hosts registered before the refresh
 * are listed and Join connects the first, while the close, back and create buttons hide, slide or
 * only click. Panel positions and button colliders are read from the scene objects found by name.
 */
using UnityEngine;
using Xunit;

public class LocalGameTests : GameTest
{
	[Fact]
	public void LocalButtonShowsTheOnlineMenuAndJoinJoinsTheFirstHostFound()
	{
		Start();
		Run("host Den", "host Eve");
		// Both hosts are registered before LocalBTN, so the list the refresh fetches holds them
		// and Join takes the first registered.
		Assert.Contains("OnlineGameTypeGO shown", Run("click LocalBTN", "wait 0.1"));
		Assert.Contains("joined game Den", Run("click JoinGameBTN"));
	}

	[Fact]
	public void JoinJoinsNothingWhenTheRefreshFoundNoHost()
	{
		Start();
		// The host registers only after the refresh has taken its snapshot, so the polled list is
		// empty and no host is connected.
		Run("click LocalBTN", "wait 0.1", "host Den", "click JoinGameBTN");
		Assert.Null(Network.ConnectedHost);
	}

	[Fact]
	public void OnlineXHidesTheOnlineMenuAndCreateGameOnlyClicks()
	{
		Start();
		Run("wait 0.1", "click LocalBTN");
		// Create Game does nothing but play the click sound.
		Assert.Equal("sound BtnClickedFX\n", Run("click CreateGameBTN"));
		Assert.Contains("OnlineGameTypeGO hidden", Run("click OnlineXBTN"));
	}

	[Fact]
	public void OnlineBackSlidesTheOnlineMenuOutAndTheGameTypePanelInWithTheButtonsLocked()
	{
		Start();
		Transform online = Find("OnlineGameTypeMenuGO").transform, panel = Find("GameTypeGO").transform;
		// Placing the online menu at x 9 gives the slide a known start to compare against.
		online.position = new Vector3(9f, 0f, 0f);
		Run("click OnlineBackBTN");
		Assert.True(online.position.x > 9f);
		foreach (string button in new[] { "NewGameBTN", "GameTypeBackBTN", "OnlineBackBTN" }) {
			Assert.False(Find(button).GetComponent<BoxCollider2D>().enabled);
		}
		Run("wait 0.45");
		// After 0.45 seconds the panel waits at x 20, and two seconds later it has moved in below
		// 15 with the buttons unlocked.
		Assert.Equal(20f, panel.position.x);
		Run("wait 2.1");
		Assert.True(panel.position.x < 15f);
		Assert.True(Find("OnlineBackBTN").GetComponent<BoxCollider2D>().enabled);
	}
}
