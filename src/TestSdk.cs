/*
 * Drives a native Android object through Unity's Java bridge and puts its calls behind on-screen
 * test buttons. Each entry point returns at once on non-Android platforms, then gets the current
 * activity from the UnityPlayer class. Start runs InitAd, so onCreate on the com.Guider singleton
 * is the first call made to that object; ShowAd later calls ShowInterstitial on the same
 * singleton. InitAd, ShowAd and showToast post their work through runOnUiThread, so those Java
 * calls run on the activity's UI thread rather than on Unity's thread.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestSdk : MonoBehaviour
{
    void Start()
    {
        InitAd();

    }

    void Update()
    {
    }

    /// <summary>
    /// Buttons are 300 by 50 pixels and stacked at y 10, 70, 130 and 190, which leaves a 10 pixel
    /// gap between them; GUI.Button returns true only during the event in which it is clicked.
    /// </summary>
    void OnGUI()
    {
        if (GUI.Button(new Rect(10, 10, 300, 50), "Toast"))
        {
            InitAd2();
        }

        if (GUI.Button(new Rect(10, 70, 300, 50), "ShowInterstitial"))
        {
            ShowAd();
        }
        if (GUI.Button(new Rect(10, 130, 300, 50), "Toast3"))
        {
        }


        if(GUI.Button(new Rect(10, 190, 300, 50), "dddd"))
        {
            showToast("dddd");
        }
    }

   


    /// <summary>
    /// The length argument 1 is Android's Toast.LENGTH_LONG. makeText and show run inside the
    /// runnable because toasts are created on the UI thread.
    /// </summary>
    public static void showToast(string msg)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject mContext = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        mContext.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            using (AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast"))
            {
                AndroidJavaObject toast = Toast.CallStatic<AndroidJavaObject>("makeText", mContext, msg, 1);
                toast.Call("show");
            }
        }));
    }


   /// <summary>
   /// Reports each step of reaching the com.Guider singleton through a toast, and the final toast
   /// shows whether Instance returned an object. Unlike InitAd and ShowAd, it calls Instance
   /// directly on Unity's thread.
   /// </summary>
   void InitAd2()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (unityPlayer == null)
        {
            showToast("11111111");
        }
        AndroidJavaObject mContext = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        if (mContext == null)
        {
            showToast("22222");
        }

           AndroidJavaClass guider = new AndroidJavaClass("com.Guider");
        if (guider == null)
        {
            showToast("3333");
        }

        if(guider != null)
        {
            AndroidJavaObject obj = guider.CallStatic<AndroidJavaObject>("Instance");
            if(obj == null)
            {
                showToast("444");
            }
            else
            {
                showToast("5555");
            }
        }
    }

    void InitAd()
    {

        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject mContext = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        mContext.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            // The using block disposes the class handle once onCreate has been called.
            using (AndroidJavaClass guider = new AndroidJavaClass("com.Guider"))
            {
                AndroidJavaObject testObject = guider.CallStatic<AndroidJavaObject>("Instance");
                testObject.Call("onCreate", mContext);
            }
        }));
    }

    public void ShowAd()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject mContext = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        mContext.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            using ( AndroidJavaClass guider = new AndroidJavaClass("com.Guider"))
            {
                AndroidJavaObject testObject = guider.CallStatic<AndroidJavaObject>("Instance");
                testObject.Call("ShowInterstitial", mContext);
            }
        }));
    }

}
