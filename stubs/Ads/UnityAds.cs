// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service: initialising makes it ready,
// and showing an ad logs it and reports the result the host set for it (the video ran to its end
// unless set otherwise).
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
		public bool pause;
	}

	public static class Advertisement
	{
		public static bool isSupported { get; private set; }
		// Show runs the video to its end before it returns: between frames no ad is showing.
		public static bool isShowing { get { return false; } }
		public static bool isInitialized { get; private set; }

		/// <summary>Host hook, not Unity Ads API: the result the next Show reports.</summary>
		public static ShowResult nextShowResult = ShowResult.Finished;
		/// <summary>Host hook, not Unity Ads API: whether the service has an ad to give (no fill when false).</summary>
		public static bool hasAd = true;

		public static void Initialize(string appId, bool testMode)
		{
			isInitialized = true;
			isSupported = true;
			Debug.Log("Unity Ads initialized: " + appId);
		}

		public static bool isReady(string zoneId)
		{
			return isInitialized && hasAd;
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			ShowResult result = nextShowResult;
			nextShowResult = ShowResult.Finished;
			Debug.Log("Unity Ads: video shown in " + (zoneId ?? "default") + ": " + result);
			if (options != null && options.resultCallback != null)
				options.resultCallback(result);
		}

		internal static void Reset()
		{
			isSupported = isInitialized = false;
			nextShowResult = ShowResult.Finished;
			hasAd = true;
		}
	}
}
