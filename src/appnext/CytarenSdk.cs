/*
 * Connects a Unity game to ad networks and a payment bridge. CytarenSdk is a MonoBehaviour that
 * persists across scenes; on Start it logs the payment setup and starts Unity Ads with an AdMob
 * rewarded-video client, and on Android it also creates an AdMob interstitial and a bottom banner.
 * A rewarded video request tries the Unity Ads placement first and falls back to the AdMob client,
 * keeping the caller's completion action in static fields until the network reports back. Payment
 * results arrive as strings and are raised through the static PaySuccess event. FullscreenVideo
 * wraps a Java-side fullscreen video object and forwards setters and error messages across the JNI
 * boundary.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Android;
using GoogleMobileAds.Api;

using appnext;
public class CytarenSdk : MonoBehaviour
{
	//---------------------- Ad -----------------
	private static int curCoin = 0;
	public const int POS_TOP = 0;
	public const int POS_BTOM = 1;
	public const int TYPE_BIG = 0;
	public const int TYPE_SMALL = 1;
	static int pause_index = 0;
	static int resume_index = 0;
	private const int AD_DURATION = 120;
	private static bool homeAd = false;
	private static bool handAd = false;

	/// <summary>
	/// These clients are static and shared. InitAd creates the interstitial and banner only on
	/// Android, so on other platforms they stay null.
	/// </summary>
	private static InterstitialClient interstitialAd;
	private static BannerClient bannerAd;
	private static RewardBasedVideoAdClient videoAd;

    private static BannerView bannerView;
    
    public static event System.Action VideoComplete;
	public static event System.Action<string> PaySuccess;
	/// <summary>
	/// ShowVideoAd sets this only on the AdMob fallback path. OnRewardedVideoComplete invokes it on
	/// reward, and nothing clears it, so it fires again for later rewards until another fallback
	/// replaces it.
	/// </summary>
	private static System.Action admobVideoComplete;

	public static bool IsInitSuc;
	public static bool IsAdInitDone;
	public string uMengKey;
	private AndroidJavaObject mActivity;
	private bool isFirst;
	public string intouchAppId = string.Empty;
	public string intouchAppKey = string.Empty;
	public string curGamePackage = string.Empty;

  static string adUnitId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";//盒子广告
  static string adBannerId = "YOUR_ADMOB_BANNER_UNIT_ID";//横幅广告
  /// <summary>
  /// Passed to Advertisement.Initialize as the Unity Ads game id.
  /// </summary>
  static string unityVideoId = "YOUR_UNITY_ADS_GAME_ID";//激励广告Unity
  /// <summary>
  /// ShowVideoAd compares this with string.Empty; an empty value turns off the AdMob fallback and
  /// the user gets a toast instead.
  /// </summary>
  static string admobVideoId = "YOUR_ADMOB_REWARDED_UNIT_ID";//激励广告Admob
  //激励广告冷却
  static string lastWatchVideoTime = string.Empty;
  /// <summary>
  /// PlayerPrefs key under which the next allowed watch time is stored as a DateTime string.
  /// </summary>
  static string watchVideoTimeTag = "watchVideoTime";
  /// <summary>
  /// Seconds that SetLastWatchTime adds to the current time; 3600 gives a one-hour cooldown.
  /// </summary>
  static float coolingDownTime = 3600f;
  static string debug_test = string.Empty;

	public void OnInit()
	{
		// The flag is static and set before the init calls, so a second Start in the same process
		// skips all three initializers.
		if (!IsAdInitDone)
		{
			IsAdInitDone = true;

			InitPay ();
			InitVideoAd ();
			InitAd ();
		}
	}
	public void InitVideoAd()
    {
        Advertisement.Initialize(unityVideoId, false);
        // When nothing is stored, the default is the current time, so the cooldown already counts
        // as over. The string is parsed in the current culture's format, which is the same format
        // SetLastWatchTime writes.
        nextWatchDateTime = DateTime.Parse(PlayerPrefs.GetString(watchVideoTimeTag, DateTime.Now.ToString()));
        CreateVideoAd();
    }

	
	public void TestVideoSuc()
	{
	}
	/// <summary>
	/// Registered in CreateInterstitialAd. Each closed interstitial triggers a new request, so the
	/// next ShowInterstitial can find an ad already loaded.
	/// </summary>
	void OnAdClosed(object sender, EventArgs e)
	{
		LoadInterstitialAd();
	}

	//Admob视频观看完成
	private static void OnRewardedVideoComplete(object sender, GoogleMobileAds.Api.Reward _reward)
	{
		//视频观看完成
		if (admobVideoComplete != null)
		{
			admobVideoComplete();
		}
	}


	//视频广告部分

	private static void CreateVideoAd()
	{
		// The factory result is cast to the Android client type, and that is the type the static
		// field holds.
		videoAd = (RewardBasedVideoAdClient)GoogleMobileAdsClientFactory.BuildRewardBasedVideoAdClient();
		videoAd.CreateRewardBasedVideoAd();
		//注册
		videoAd.OnAdRewarded -= OnRewardedVideoComplete;
		videoAd.OnAdRewarded += OnRewardedVideoComplete;
		// Starts preloading right away, so the first ShowVideoAd fallback can find a loaded ad.
		LoadAdmobVideoAd();
	}

	static void LoadAdmobVideoAd()
	{
		AdRequest.Builder builder = new AdRequest.Builder();
		AdRequest request = builder.Build();
		videoAd.LoadAd(request, admobVideoId);
	}
	static void PlayAdmobVideoAd()
	{
		// When nothing is loaded, this only starts a new request and shows nothing; the caller
		// gets no result for this attempt.
		if (videoAd.IsLoaded())
		{
			videoAd.ShowRewardBasedVideoAd();
		}
		else
		{
            LoadAdmobVideoAd();
		}
	}

	//横幅广告部分

	private void CreateBannerAd()
	{
        // Created and loaded at once, so the banner appears at the bottom with no separate Show
        // call.
        bannerView = new BannerView(adBannerId, AdSize.SmartBanner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
	}

	public void LoadBannerAd()
	{
		AdRequest.Builder builder = new AdRequest.Builder();
		AdRequest request = builder.Build();
		// Reuses the view from CreateBannerAd, so that method must have run first.
		bannerView.LoadAd(request);
	}

    public void HideBannerAd(){
        bannerView.Hide();
    }

    public void ShowBannerAd()
    {
        bannerView.Show();
    }

	//插屏广告部分

	private void CreateInterstitialAd()
	{
		interstitialAd = (InterstitialClient)GoogleMobileAdsClientFactory.BuildInterstitialClient();
		interstitialAd.CreateInterstitialAd(adUnitId);

		// Register for ad events.
		interstitialAd.OnAdClosed -= OnAdClosed;
		interstitialAd.OnAdClosed += OnAdClosed;
   
	}

	void LoadInterstitialAd()
	{
		AdRequest.Builder builder = new AdRequest.Builder();
		AdRequest request = builder.Build();
		interstitialAd.LoadAd(request);
	}
	void ShowAdmobInterstitialAd()
	{
		// Same pattern as the rewarded video: show if ready, otherwise only start a load for the
		// next attempt.
		if (interstitialAd.IsLoaded())
		{
			interstitialAd.ShowInterstitial();
		}
		else
		{
			LoadInterstitialAd();
		}
	}

//---------------------
	public static void PlayVideo(System.Action _videoComplete = null)
	{
       // Public entry point for rewarded videos; a null callback means the caller is not told when
       // the video completes.
       ShowVideoAd(_videoComplete);
	}
	
	private string adTag()
	{
		
		string ad = string.Empty;
		// ad starts as an empty string, so this check passes and the method returns "default".
		if(ad==null || ad.Trim().Length==0)
		{
			return "default";
		}
		
		return ad;
	}
//--------------------SDK PAY-------------------------------------
	public string UCAppId;
	public string UCAppName;
	public List<string> iapItemIntegrateId;
	public List<string> intouchIapItemOriginId; //接入intouch 的 工程 需要使用
	public List<string> iapItemOriginId;
	static CytarenSdk _instance = null;
	public static CytarenSdk Instance 
	{
		get 
		{
			if (_instance == null) 
			{
				// Lazily finds the scene copy on first access; returns null if the scene has none.
				_instance = FindObjectOfType(typeof(CytarenSdk)) as CytarenSdk;
			}
			return _instance;
		}
	}
	void Awake()
	{
		gameObject.name = "CytarenSdk";
		// Only the first instance survives across scenes. A copy in a later scene destroys its own
		// GameObject. A lookup that ran before this Awake may already hold this object.
		if (_instance != null && _instance != this) 
		{
			Destroy(gameObject);
			return;
		}
		_instance = this;
		// Passing the component keeps its whole GameObject alive across scene loads.
		DontDestroyOnLoad(this);
	}
	
	/// <summary>
	/// Every Java call on this field below is guarded by a null check, so those calls do nothing
	/// while it is null.
	/// </summary>
	AndroidJavaObject currentActivity;
	AndroidJavaClass jc;
	string _log;
	public string logInfo{
		get{ 
			return _log;
		}
	}
	
	
	void InitPay()
	{
		Debug.Log ("Start InitSDK!");
	}

	public void InitPaySucess()
	{
		IsInitSuc = true;
	}
	
	public void OnPaySuccess(string _id)
	{
		PaySuccess(_id);
	}

        //接入主控 游戏 不需要使用
    public void PaySuccessInTouch(string _goods_id)
    {
        //GOODS_INGAME_ID;orderId  split
        string[] ret = _goods_id.Split(';');
        if (ret == null)
        {
            return;
        }
        // Without a second part there is no order id, so nothing is raised and nothing is deleted.
        if (ret.Length < 2)
        {
            return;
        }

        PaySuccess(ret[0]);
        DeleteOrderId(ret[1]);

    }

	/// <summary>
	/// Linear search that returns the first matching index, or -1. GetIteamName does the reverse
	/// lookup.
	/// </summary>
	public int GetItemIdx(string _itemName)
	{
        for (int i = 0; i < iapItemOriginId.Count; i++)
		{
			if(_itemName.Equals(iapItemOriginId[i]))
			{
				return i;
			}
		}
		
		return -1;
	}
	
	public string GetIteamName(int _idx)
	{
		if(_idx<0 || _idx>=iapItemOriginId.Count)
		{
			return string.Empty;
		}
		return iapItemOriginId[_idx];
		
	}

	public void DeleteOrderId(string _orderId)
    {
		if (currentActivity != null)
			currentActivity.CallStatic ("deleteOrderId", _orderId);
	}

	public void PayFor(int _idx)
	{
        // An out-of-range index is silently ignored. A valid one is mapped to its id and handed to
        // the string overload.
        if (_idx < 0 || _idx >= iapItemOriginId.Count)
		{
			return;
		}
		PayFor(iapItemOriginId[_idx]);
	}
	public void PayFor(string _pId)
	{
	}

	public void ReleaseSdk()
	{
		Debug.Log ("OnDestroy!");
	}

//------------------AD------------------

	
	void InitAd()
	{
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

		CreateInterstitialAd();
		CreateBannerAd();
	}
	float curTime = 0;

	public void ShowInterstitial()
	{
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        ShowAdmobInterstitialAd();
        // Records Time.time even when no ad was loaded and only a load was started.
        curTime = Time.time;
	}
	public void CloseBanner()
	{
        HideBannerAd();
	}

	public void OnQuit()
	{
        if (currentActivity != null)
            currentActivity.CallStatic("OnQuit");
	}

	void VideoSuc()
	{
        Debug.Log ("Video Suc!!!");
	}
	public void ToastTextTest(string _text)
	{
		if (currentActivity != null)
			currentActivity.CallStatic ("ToastText",_text);
	}

	void OnGUI()
	{

	}
	void Start()
	{
		OnInit();
	}
	
	//---测试---
	public void TestPaySuc(string _id)
	{
			curCoin+=100;
            showToast("get total coin===" + curCoin);
	}

	void Update()
	{
	}


	public static void showToast(string msg)
	{
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        // Android requires toasts to be created on the UI thread, so the toast is built inside
        // runOnUiThread on the current activity. The value 1 is Toast.LENGTH_LONG.
        AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        //创建AndroidJavaObject对象,它获取运行的Activity的引用  
        AndroidJavaObject mContext = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        mContext.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            using (AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast"))
            {
                AndroidJavaObject toast = Toast.CallStatic<AndroidJavaObject>("makeText", mContext, msg, 1);
                toast.Call("show");
            }
        }));
	}


    bool IsProductIdLegal(string _id)
	{
		// A product id counts as legal only if it appears in iapItemIntegrateId.
		if (iapItemIntegrateId.Contains (_id))
						return true;
				return false;
	}

	//获取要买的商品内购ID
	public string GetProductId(int _idx)
	{
		// Returns the same fixed text for any index.
		return "id is null";
	}
	
    //获取商品信息
	public string GetProductInfo(string _product_id,string _price)
	{
        string ret = _price;
        
        if( currentActivity != null )
        {
            // The Java SKU info replaces the given price unless it is null, empty or shorter than
            // two characters. For example "$" falls back to _price. With no activity, _price is
            // returned unchanged.
            ret = currentActivity.CallStatic<string>("getSkuInfo", _product_id);
            if (ret == null
                || ret.Equals(string.Empty)
                || ret == string.Empty
                || ret.Length < 2)
            {
                ret = _price;
            }
        }
		return ret;
	}

	public  string GetProductIdentifier(string id)
	{
		return id;
	}

    public static bool isShowing
    {
        get { return Advertisement.isShowing; }
    }
    public static bool isSupported
    {
        get { return Advertisement.isSupported; }
    }
    public static bool isInitialized
    {
        get { return Advertisement.isInitialized; }
    }
    public static bool IsReady()
    {
        return IsReady(null);
    }
    public static bool IsReady(string zoneID)
    {
        // An empty id becomes null, which Unity Ads treats as its default placement.
        if (string.IsNullOrEmpty(zoneID))
            zoneID = null;

        return Advertisement.isReady(zoneID);
    }

    public static void ShowVideoAd(Action handleFinished)
    {
        // Unity Ads is tried first. Only when its "rewardedVideo" placement is not ready does the
        // AdMob client get used, and only if an AdMob id is set.
        if (!IsReady("rewardedVideo"))
        {
            if (admobVideoId == string.Empty)
            {
                showToast("Sorry,video is not ready ,please wait !");
            }
            else
            {
                if (videoAd.IsLoaded())
                {
                    PlayAdmobVideoAd();
                    // The callback is stored right after the show call. The reward event arrives
                    // later through OnRewardedVideoComplete, which reads this field.
                    admobVideoComplete = handleFinished;
                }
                else
                {
                    // Starts an AdMob load so that a retry may succeed, and tells the user to
                    // wait.
                    LoadAdmobVideoAd();
                    showToast("Sorry,video is not ready ,please wait !");
                }
            }
            return;
        }

        ShowAd("rewardedVideo", handleFinished);
    }

    //设置上次激励广告观看时间
    public static void SetLastWatchTime()
    {
        // Stores the end of the cooldown, not the watch time itself. A call at 10:00:00 stores
        // 11:00:00.
        nextWatchDateTime = DateTime.Now.AddSeconds(coolingDownTime);
        PlayerPrefs.SetString(watchVideoTimeTag, nextWatchDateTime.ToString());
    }

    //激励广告冷却时间是否完成
    public static bool IsCoolingDownOver()
    {
        // Strictly later than the stored time. Before InitVideoAd runs, the field holds
        // DateTime.MinValue, so this returns true.
        if (DateTime.Compare(DateTime.Now, nextWatchDateTime) > 0)
        {
            return true;
        }
        return false;
    }

    //获取激励广告冷却时间
    public static string GetCoolingDownTime()
    {
        // Uses only the Minutes and Seconds parts of the span, not its totals. 59 min 30 s left
        // gives "59:30". After the cooldown ends the span is negative, and 65 s past prints as
        // "-01:-05".
        TimeSpan _ts = nextWatchDateTime - DateTime.Now;
        return string.Format("{0:D2}:{1:D2}", _ts.Minutes, _ts.Seconds);
    }

    //Unity激励广告部分
    static DateTime lastWatchDateTime;
    static DateTime nextWatchDateTime;

        public static void ShowAd()
    {
        ShowAd(null, null, null, null, null);
    }

    public static void ShowAd(string zoneID)
    {
        ShowAd(zoneID, null, null, null, null);
    }

    public static void ShowAd(string zoneID, System.Action handleFinished)
    {
        ShowAd(zoneID, handleFinished, null, null, null);
    }

    public static void ShowAd(string zoneID, System.Action handleFinished, System.Action handleSkipped)
    {
        ShowAd(zoneID, handleFinished, handleSkipped, null, null);
    }

    public static void ShowAd(string zoneID, System.Action handleFinished, System.Action handleSkipped, System.Action handleFailed)
    {
        ShowAd(zoneID, handleFinished, handleSkipped, handleFailed, null);
    }

    /// <summary>
    /// Only one set of handlers exists at a time. A new ShowAd call overwrites them even when its
    /// ad is not ready, and they stay set after a result.
    /// </summary>
    private static System.Action _handleFinished;
    private static System.Action _handleSkipped;
    private static System.Action _handleFailed;
    private static System.Action _onContinue;

    public static void ShowAd(string zoneID, System.Action handleFinished, System.Action handleSkipped, System.Action handleFailed, System.Action onContinue)
    {
        if (string.IsNullOrEmpty(zoneID))
            zoneID = null;

        _handleFinished = handleFinished;
        _handleSkipped = handleSkipped;
        _handleFailed = handleFailed;
        _onContinue = onContinue;
        // If the placement is not ready, only a warning is logged and none of the stored callbacks
        // fire.
        if (Advertisement.isReady(zoneID))
        {
            Debug.Log("Showing ad now...");
            ShowOptions _opt = new ShowOptions();
            _opt.resultCallback = HandleShowResult;
            // Asks Unity Ads to pause the game while the ad plays.
            _opt.pause = true;
            Advertisement.Show(zoneID, _opt);
        }
        else
        {
            Debug.LogWarning(string.Format("Unable to show ad. The ad placement zone {0} is not ready.", (object.ReferenceEquals(zoneID, null) ? "default" : zoneID)));
        }
    }

    /// <summary>
    /// Runs at most one of the finished, skipped or failed handlers, then always runs _onContinue
    /// if it was given.
    /// </summary>
    private static void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                if (!object.ReferenceEquals(_handleFinished, null))
                    _handleFinished.Invoke();
                break;
            case ShowResult.Skipped:
                Debug.LogWarning("The ad was skipped before reaching the end.");
                if (!object.ReferenceEquals(_handleSkipped, null))
                    _handleSkipped.Invoke();
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                if (!object.ReferenceEquals(_handleFailed, null))
                    _handleFailed.Invoke();
                break;
        }
        if (!object.ReferenceEquals(_onContinue, null))
            _onContinue.Invoke();
    }

    }

namespace appnext
{
	public class FullscreenVideo : MonoBehaviour
	{
		public const string ORIENTATION_AUTO = "automatic";
		public const string ORIENTATION_DEFAULT = "not_set";
		public const string ORIENTATION_LANDSCAPE = "landscape";
		public const string ORIENTATION_PORTRAIT = "portrait";
		public const string PROGRESS_BAR = "bar";
		public const string PROGRESS_CLOCK = "clock";
		public const string PROGRESS_DEFAULT = "default";
		public const string PROGRESS_NONE = "none";
		public const string VIDEO_LENGTH_DEFAULT = "default";
		public const string VIDEO_LENGTH_LONG = "30";
		public const string VIDEO_LENGTH_SHORT = "15";
		/// <summary>
		/// Static, so each constructor call replaces the Java object used by every FullscreenVideo
		/// instance.
		/// </summary>
		private static AndroidJavaObject instance;

		public FullscreenVideo(string placementID)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				using (AndroidJavaClass jc = new AndroidJavaClass("com.appnext.unityplugin.AdBuilder"))
				{
					instance = jc.CallStatic<AndroidJavaObject>("getFullScreenVideo", new object[] { placementID });
				}
				this.init();
			}
		}

		/// <summary>
		/// The config is applied through the same setters callers use, in this order, after init
		/// has registered the error callback.
		/// </summary>
		public FullscreenVideo(string placementID, RewardedConfig config)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				using (AndroidJavaClass jc = new AndroidJavaClass("com.appnext.unityplugin.AdBuilder"))
				{
					instance = jc.CallStatic<AndroidJavaObject>("getFullScreenVideo", new object[] { placementID });
				}
				this.init();
				this.setBackButtonCanClose(config.isBackButtonCanClose());
				this.setButtonColor(config.getButtonColor());
				this.setButtonText(config.getButtonText());
				this.setCategories(config.getCategories());
				this.setMute(config.getMute());
				this.setPostback(config.getPostback());
				this.setProgressColor(config.getProgressColor());
				this.setProgressType(config.getProgressType());
				this.setShowClose(config.isShowClose(), config.getCloseDelay());
				this.setVideoLength(config.getVideoLength());
				this.setOrientation(config.getOrientation());
			}
		}

		private void init()
		{
			// The name check makes only the first construction create the persistent receiver
			// object and register its name with Java. Later constructors skip registration for the
			// Java object they fetched.
			if (GameObject.Find("appnext_fullscreen_gameobject") == null)
			{
				GameObject go = new GameObject("appnext_fullscreen_gameobject");
				DontDestroyOnLoad(go);
				go.AddComponent(base.GetType());
				// Java sends errors by calling "onError" on the object with this name, and that
				// lands in onError below.
				instance.Call("registerEvent", new object[] { go.transform.name, "onError" });
			}
		}

		public bool isAdLoaded()
		{
			// Calls through raw JNI with the signature "()Z", which means a method that takes no
			// arguments and returns a boolean.
			return AndroidJNI.CallBooleanMethod(instance.GetRawObject(),
				AndroidJNIHelper.GetMethodID(instance.GetRawClass(), "isAdLoaded", "()Z"),
				new jvalue[0]);
		}

		public void loadAd()
		{
			instance.Call("loadAd");
		}

		public void onError(string error)
		{
			// errorDelegate is static, so subscribers get errors even though they arrive on the
			// component created in init, not on the caller's instance.
			if (errorDelegate != null)
			{
				errorDelegate(error);
			}
		}

		public void setBackButtonCanClose(bool backButtonCanClose)
		{
			instance.Call("setBackButtonCanClose", new object[] { backButtonCanClose });
		}

		public void setButtonColor(string buttonColor)
		{
			instance.Call("setButtonColor", new object[] { buttonColor });
		}

		public void setButtonText(string buttonText)
		{
			instance.Call("setButtonText", new object[] { buttonText });
		}

		public void setCategories(string categories)
		{
			instance.Call("setCategories", new object[] { categories });
		}

		public void setMute(bool mute)
		{
			instance.Call("setMute", new object[] { mute });
		}

		public void setOnAdClickedCallback(string gameObject, string method)
		{
			instance.Call("setOnAdClickedCallback", new object[] { gameObject, method });
		}

		public void setOnAdClosedCallback(string gameObject, string method)
		{
			instance.Call("setOnAdClosedCallback", new object[] { gameObject, method });
		}

		public void setOnAdErrorCallback(string gameObject, string method)
		{
			instance.Call("setOnAdErrorCallback", new object[] { gameObject, method });
		}

		public void setOnAdLoadedCallback(string gameObject, string method)
		{
			instance.Call("setOnAdLoadedCallback", new object[] { gameObject, method });
		}

		public void setOnVideoEndedCallback(string gameObject, string method)
		{
			instance.Call("setOnVideoEndedCallback", new object[] { gameObject, method });
		}

		public void setOrientation(string orientation)
		{
			instance.Call("setOrientation", new object[] { orientation });
		}

		public void setPostback(string postback)
		{
			instance.Call("setPostback", new object[] { postback });
		}

		public void setProgressColor(string progressColor)
		{
			instance.Call("setProgressColor", new object[] { progressColor });
		}

		public void setProgressType(string progressType)
		{
			instance.Call("setProgressType", new object[] { progressType });
		}

		public void setShowClose(bool showClose)
		{
			instance.Call("setShowClose", new object[] { showClose });
		}

		public void setShowClose(bool showClose, long delay)
		{
			// Passes the delay as a long, so the Java method with the (boolean, long) signature is
			// the one called.
			instance.Call("setShowClose", new object[] { showClose, delay });
		}

		public void setVideoLength(string videoLength)
		{
			instance.Call("setVideoLength", new object[] { videoLength });
		}

		public void showAd()
		{
			instance.Call("showAd");
		}

		public static event ErrorDelegate errorDelegate;

		public delegate void ErrorDelegate(string error);
	}
}
