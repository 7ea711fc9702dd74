/*
 * Exercises CytarenSdk's ad, store and cooldown helpers and the appnext wrapper classes by reading
 * the lines they write to the captured log. Sdk() starts the menu, which creates the SDK, then
 * clears the log so later assertions see only the calls that follow. Setting Application.platform
 * to IPhonePlayer shows which calls log nothing on that platform.
 */
using System;
using appnext;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class SdkTests : Play
{
	CytarenSdk Sdk()
	{
		Menu();
		ClearLog();
		return CytarenSdk.Instance;
	}

	[Fact]
	public void StartUpInitialisesTheAdsOnce()
	{
		// Startup loads the rewarded video and the banner. Calling OnInit again and reloading the
		// menu logs no AdMob line and keeps the same instance.
		Menu();
		Assert.True(CytarenSdk.isInitialized);
		Assert.Contains("AdMob rewarded video loaded: YOUR_ADMOB_REWARDED_UNIT_ID", Log);
		Assert.Contains("AdMob banner created: YOUR_ADMOB_BANNER_UNIT_ID", Log);
		CytarenSdk sdk = CytarenSdk.Instance;
		Assert.Equal("CytarenSdk", sdk.name);
		ClearLog();
		sdk.OnInit();
		Menu();
		Assert.Same(sdk, CytarenSdk.Instance);
		Assert.DoesNotContain("AdMob", Log);
		// A script reads Instance before the SDK object's Awake: the object it found stays.
		GameObject.Destroy(sdk.gameObject);
		Host.Frame();
		CytarenSdk early = null;
		Host.Build(() => { new GameObject("sdk").AddComponent<CytarenSdk>(); early = CytarenSdk.Instance; });
		Host.Frame();
		Assert.Same(early, CytarenSdk.Instance);
	}

	[Fact]
	public void InterstitialsShowOnAndroidAndTheNextOneLoadsOnClose()
	{
		CytarenSdk sdk = Sdk();
		// Each show logs a shown line, and the log ends by loading the next interstitial. On
		// IPhonePlayer ShowInterstitial logs nothing.
		sdk.ShowInterstitial();
		sdk.ShowInterstitial();
		Assert.Contains("AdMob interstitial shown", Log);
		Assert.EndsWith("AdMob interstitial loaded: YOUR_ADMOB_INTERSTITIAL_UNIT_ID", Log.Trim());
		ClearLog();
		Application.platform = RuntimePlatform.IPhonePlayer;
		sdk.ShowInterstitial();
		Assert.Equal("", Log);
	}

	[Fact]
	public void RewardedVideoFallsBackToAdMobThenToAToast()
	{
		Sdk();
		int rewards = 0;
		// With a Unity Ads video ready, the reward runs at once. With hasAd false, the request
		// falls back to the AdMob rewarded video, and the reward arrives after a frame.
		CytarenSdk.PlayVideo(() => rewards++);
		Assert.Equal(1, rewards);
		Advertisement.hasAd = false;
		CytarenSdk.PlayVideo(() => rewards++);
		Host.Frame();
		Assert.Equal(2, rewards);
		Assert.Contains("AdMob rewarded video shown", Log);
		ClearLog();
		// The third request finds no video ready, so it shows a toast, requests a new rewarded
		// video and gives no reward.
		CytarenSdk.PlayVideo(() => rewards++);
		Host.Frame();
		Assert.Equal(2, rewards);
		Assert.Contains("makeText(com.unity3d.player.UnityPlayer.currentActivity, Sorry,video is not ready ,please wait !, 1)", Log);
		Assert.Contains("AdMob rewarded video loaded", Log);
		CytarenSdk.ShowAd("rewardedVideo", () => rewards++);
		Assert.Equal(2, rewards);
		Assert.Contains("Unable to show ad. The ad placement zone rewardedVideo is not ready.", Log);
	}

	[Theory]
	[InlineData(ShowResult.Finished, "finished continue")]
	[InlineData(ShowResult.Skipped, "skipped continue")]
	[InlineData(ShowResult.Failed, "failed continue")]
	public void ShowAdRunsTheResultsHandlerThenContinue(ShowResult result, string calls)
	{
		Sdk();
		string seen = "";
		// nextShowResult picks the outcome. Only the matching handler runs, and the continue
		// callback follows it.
		Advertisement.nextShowResult = result;
		CytarenSdk.ShowAd("rewardedVideo", () => seen += "finished ", () => seen += "skipped ", () => seen += "failed ", () => seen += "continue");
		Assert.Equal(calls, seen);
	}

	[Fact]
	public void BannerShowsHidesClosesAndLoads()
	{
		CytarenSdk sdk = Sdk();
		sdk.ShowBannerAd();
		sdk.HideBannerAd();
		sdk.CloseBanner();
		sdk.LoadBannerAd();
		// HideBannerAd and CloseBanner both log "hidden". Carriage returns are removed so line
		// endings do not matter.
		Assert.Equal("AdMob banner shown: YOUR_ADMOB_BANNER_UNIT_ID\nAdMob banner hidden: YOUR_ADMOB_BANNER_UNIT_ID\nAdMob banner hidden: YOUR_ADMOB_BANNER_UNIT_ID\nAdMob banner loaded", Log.Trim().Replace("\r", ""));
	}

	[Fact]
	public void StoreHelpersKeepToTheirRanges()
	{
		CytarenSdk sdk = Sdk();
		// GetItemIdx is case-sensitive. GetIteamName returns "" for indexes 2 and -1.
		Assert.Equal(1, sdk.GetItemIdx("theme_unlock"));
		Assert.Equal(-1, sdk.GetItemIdx("Theme_unlock"));
		Assert.Equal("coins_100", sdk.GetIteamName(0));
		Assert.Equal("", sdk.GetIteamName(2));
		Assert.Equal("", sdk.GetIteamName(-1));
		Assert.Equal("$0.99", sdk.GetProductInfo("coins_100", "$0.99"));
		string paid = null;
		Action<string> handler = id => paid = id;
		CytarenSdk.PaySuccess += handler;
		try {
			// PaySuccess fires only for an "id;order" string and passes the part before the
			// semicolon.
			sdk.PaySuccessInTouch("coins_100");
			Assert.Null(paid);
			sdk.PaySuccessInTouch("coins_100;order7");
			Assert.Equal("coins_100", paid);
		} finally {
			CytarenSdk.PaySuccess -= handler;
		}
		sdk.TestPaySuc("coins_100");
		// TestPaySuc logs a running total after "===", and each call with coins_100 adds 100 to
		// it.
		int first = int.Parse(Log.Substring(Log.LastIndexOf("===") + 3).Split(',')[0]);
		sdk.TestPaySuc("coins_100");
		int second = int.Parse(Log.Substring(Log.LastIndexOf("===") + 3).Split(',')[0]);
		Assert.Equal(first + 100, second);
	}

	[Fact]
	public void VideoCooldownLastsAnHour()
	{
		Sdk();
		// SetLastWatchTime stores the cooldown end as local time about an hour ahead, so the
		// remaining time reads "59:59" right away.
		CytarenSdk.SetLastWatchTime();
		Assert.False(CytarenSdk.IsCoolingDownOver());
		Assert.Equal("59:59", CytarenSdk.GetCoolingDownTime());
		Assert.InRange((DateTime.Parse(PlayerPrefs.GetString("watchVideoTime", "")) - DateTime.Now).TotalMinutes, 59, 60);
	}

	[Fact]
	public void TestScreenButtonsReachTheJavaSide()
	{
		Sdk();
		// The gui commands reach the Java side. "Toast" shows a toast with 5555, "dddd" shows one
		// with its own name, and on IPhonePlayer nothing is logged.
		Do("gui Toast");
		Assert.Contains("Java: com.Guider.Instance()", Log);
		Assert.Contains(", 5555, 1)", Log);
		Do("gui ShowInterstitial", "gui dddd");
		Assert.Contains("Java: com.Guider.Instance.ShowInterstitial(com.unity3d.player.UnityPlayer.currentActivity)", Log);
		Assert.Contains(", dddd, 1)", Log);
		ClearLog();
		Application.platform = RuntimePlatform.IPhonePlayer;
		Do("gui dddd");
		Assert.Equal("", Log);
	}

	[Fact]
	public void FullscreenVideoPassesItsConfigToTheJavaAd()
	{
		Sdk();
		RewardedConfig config = new RewardedConfig();
		config.setButtonColor("#ff0000");
		config.setShowClose(true, 5000);
		// The constructor requests the Java full screen video, registers
		// appnext_fullscreen_gameobject for onError and passes on each config value.
		new FullscreenVideo("placement1", config);
		Assert.Contains("getFullScreenVideo(placement1)", Log);
		Assert.Contains("registerEvent(appnext_fullscreen_gameobject, onError)", Log);
		Assert.Contains("setButtonColor(#ff0000)", Log);
		Assert.Contains("setShowClose(True, 5000)", Log);
		Assert.NotNull(GameObject.Find("appnext_fullscreen_gameobject").GetComponent<FullscreenVideo>());
	}

	[Fact]
	public void RewardedConfigStoresNullAsEmptyForItsTextSetters()
	{
		// The text setters store null as "", while orientation and progress type keep null.
		// setShowClose(false) keeps the earlier 3000 ms delay.
		RewardedConfig config = new RewardedConfig();
		config.setButtonColor(null);
		config.setButtonText(null);
		config.setCategories(null);
		config.setPostback(null);
		config.setProgressColor(null);
		config.setOrientation(null);
		config.setProgressType(null);
		Assert.Equal("", config.getButtonColor() + config.getButtonText() + config.getCategories() + config.getPostback() + config.getProgressColor());
		Assert.Null(config.getOrientation());
		Assert.Null(config.getProgressType());
		config.setShowClose(true, 3000);
		config.setShowClose(false);
		Assert.Equal(3000, config.getCloseDelay());
		Assert.False(config.isShowClose());
	}
}
