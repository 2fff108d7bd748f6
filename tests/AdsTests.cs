/*
 * Launches the game three times, each starting a one-player game, and checks that both ads load on
 * every launch while the saved BigAdCounter reads 1, 2, then 0 and the interstitial shows only on
 * the second launch.
 */
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
	[Fact]
	public void TheInterstitialShowsOnTheSecondOfThreeLaunchesThatEachStartAGame()
	{
		var counters = new List<float>();
		var shown = new List<int>();
		for (int launch = 1; launch <= 3; launch++) {
			Start();
			string output = Run("click OnePlayerBTN", "wait 4");
			Assert.Contains("HandleAdLoaded event received", output);
			Assert.Contains("HandleInterstitialLoaded event received", output);
			counters.Add(PlayerPrefs.GetFloat("BigAdCounter"));
			shown.Add(InterstitialAd.Shown);
		}
		Assert.Equal(new[] { 1f, 2f, 0f }, counters);
		Assert.Equal(new[] { 0, 1, 0 }, shown);
	}
}
