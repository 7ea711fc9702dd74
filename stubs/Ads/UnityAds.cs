// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service: initialising makes it ready,
// and showing an ad logs it and reports that the video ran to its end.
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
		public static bool isShowing { get; private set; }
		/// <summary>Set by Initialize; the host may clear it to have no ad ready.</summary>
		public static bool isInitialized { get; set; }

		public static void Initialize(string appId, bool testMode)
		{
			isInitialized = true;
			isSupported = true;
			Debug.Log("Unity Ads initialized: " + appId);
		}

		public static bool isReady(string zoneId)
		{
			return isInitialized && !isShowing;
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			isShowing = true;
			Debug.Log("Unity Ads: video shown in " + (zoneId ?? "default"));
			isShowing = false;
			if (options != null && options.resultCallback != null)
				options.resultCallback(ShowResult.Finished);
		}
	}
}
