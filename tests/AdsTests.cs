using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
	[Fact]
	public void TheInterstitialShowsOnceOnTheSecondOfThreeGameScenes()
	{
		Start();
		var counters = new List<float>();
		var shown = new List<int>();
		for (int load = 1; load <= 3; load++) {
			if (load > 1) {
				Application.LoadLevelAsync(1);
			}
			string output = Run(load == 1 ? "click OnePlayerBTN" : "wait 0", "wait 5");
			Assert.Contains("HandleAdLoaded event received", output);
			Assert.Contains("HandleInterstitialLoaded event received", output);
			counters.Add(PlayerPrefs.GetFloat("BigAdCounter"));
			shown.Add(InterstitialAd.Shown);
		}
		Assert.Equal(new[] { 1f, 2f, 0f }, counters);
		Assert.Equal(new[] { 0, 1, 1 }, shown);
	}
}
