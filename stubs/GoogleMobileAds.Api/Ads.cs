// Stand-in for the Google Mobile Ads plugin (an ad service is not rebuilt): every ad loads at once
// and raises its events; an interstitial counts its showings.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top,
		Bottom
	}

	public class AdSize
	{
		public AdSize(int width, int height)
		{
		}
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		// The stand-in serves every request alike, so the builder only chains its calls.
		public class Builder
		{
			public Builder AddTestDevice(string deviceId) { return this; }
			public Builder AddKeyword(string keyword) { return this; }
			public Builder TagForChildDirectedTreatment(bool tag) { return this; }
			public Builder AddExtra(string key, string value) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class Reward : EventArgs
	{
		public string Type;
		public double Amount;
	}

	public abstract class Ad
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		protected bool loaded;

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public void Destroy()
		{
			loaded = false;
		}

		protected void Opening()
		{
			OnAdOpening?.Invoke(this, EventArgs.Empty);
		}
	}

	public class BannerView : Ad
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
		}
	}

	public class InterstitialAd : Ad
	{
		public static int Shown;

		public InterstitialAd(string adUnitId)
		{
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			Shown++;
			Opening();
		}
	}

	public class NativeExpressAdView
	{
	}

	public class RewardBasedVideoAd
	{
	}
}
