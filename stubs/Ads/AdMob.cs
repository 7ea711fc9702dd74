// Stand-in for the AdMob SDK (GoogleMobileAds), an ad service: loading makes an ad ready, showing it
// logs the ad and raises the SDK's events. The rewarded video pays its reward on the next frame,
// when the player has watched it.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Top, Bottom }

	public class Reward : EventArgs { }

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }

	public class BannerView
	{
		readonly GoogleMobileAds.Android.BannerClient client = new GoogleMobileAds.Android.BannerClient();
		readonly string adUnitId;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			Debug.Log("AdMob banner created: " + adUnitId + " at " + position);
		}

		public void LoadAd(AdRequest request) { client.LoadAd(request); }
		public void Show() { Debug.Log("AdMob banner shown: " + adUnitId); }
		public void Hide() { Debug.Log("AdMob banner hidden: " + adUnitId); }
	}
}

namespace GoogleMobileAds.Android
{
	public class BannerClient
	{
		public void LoadAd(AdRequest request) { Debug.Log("AdMob banner loaded"); }
	}

	public class InterstitialClient : IInterstitialClient
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;
		string adUnitId;
		bool loaded;

		public void CreateInterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			// Loading succeeds at once and raises OnAdLoaded inside the call; the real SDK loads
			// over the network, reports later and can raise OnAdFailedToLoad, which this stub
			// never raises.
			loaded = true;
			Debug.Log("AdMob interstitial loaded: " + adUnitId);
			if (OnAdLoaded != null)
				OnAdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded() { return loaded; }

		public void ShowInterstitial()
		{
			if (!loaded)
				return;
			Debug.Log("AdMob interstitial shown: " + adUnitId);
			if (OnAdOpening != null)
				OnAdOpening(this, EventArgs.Empty);
			// Closing follows opening in the same call, whereas a real interstitial stays on
			// screen until the player dismisses it.
			loaded = false;
			if (OnAdClosed != null)
				OnAdClosed(this, EventArgs.Empty);
		}

		public void DestroyInterstitial() { loaded = false; }
	}

	public class RewardBasedVideoAdClient
	{
		public event EventHandler<Reward> OnAdRewarded;
		bool loaded;

		public void CreateRewardBasedVideoAd() { }

		public void LoadAd(AdRequest request, string adUnitId)
		{
			loaded = true;
			Debug.Log("AdMob rewarded video loaded: " + adUnitId);
		}

		public bool IsLoaded() { return loaded; }

		public void ShowRewardBasedVideoAd()
		{
			if (!loaded)
				return;
			loaded = false;
			Debug.Log("AdMob rewarded video shown");
			Host.nextFrame.Add(() => { if (OnAdRewarded != null) OnAdRewarded(this, new Reward()); });
		}
	}
}

namespace GoogleMobileAds
{
	public static class GoogleMobileAdsClientFactory
	{
		public static IInterstitialClient BuildInterstitialClient() { return new GoogleMobileAds.Android.InterstitialClient(); }
		public static GoogleMobileAds.Android.RewardBasedVideoAdClient BuildRewardBasedVideoAdClient() { return new GoogleMobileAds.Android.RewardBasedVideoAdClient(); }
	}
}
