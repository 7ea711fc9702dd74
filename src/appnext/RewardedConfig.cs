/*
 * Holds the settings for an Android rewarded video ad as plain C# fields. The constructor creates
 * the Java-side config object through JNI, copies each of its default values into the matching
 * field, and then disposes of it, so later changes made with the setters exist only in this C#
 * object. The getters and setters mirror the Java method names and read or write those fields
 * directly. Several of the string setters store an empty string instead of null.
 */
using UnityEngine;

namespace appnext
{
    public class RewardedConfig
    {
        public string buttonText;
        public string buttonColor;
        public string categories;
        public string postback;
        public string orientation;
        public bool backButtonCanClose;
        public string progressType;
        public string videoLength;
        public string progressColor;
        /// <summary>
        /// Filled from the Java getCloseDelay and written only by the two-argument setShowClose
        /// overload.
        /// </summary>
        public long delay;
        public bool showClose;
        /// <summary>
        /// Initialized to true, but the constructor always overwrites it with the result of the
        /// Java object's getMute.
        /// </summary>
        public bool mute = true;

        public RewardedConfig()
        {
            // Runs only on the Android runtime with the appnext Java class present;
            // AndroidJavaObject calls that class's no-argument constructor.
            AndroidJavaObject configAndroid = new AndroidJavaObject("com.appnext.ads.fullscreen.RewardedConfig");

            // Each field is read by looking up the Java getter by name and JNI signature and
            // calling it with an empty argument array. In the signature, ()Ljava/lang/String;
            // means no arguments and a String result, ()Z a boolean result and ()J a long result.
            buttonText = AndroidJNI.CallStringMethod(configAndroid.GetRawObject(),
				AndroidJNIHelper.GetMethodID(configAndroid.GetRawClass(), "getButtonText", "()Ljava/lang/String;"), new jvalue[0]);
            buttonColor = AndroidJNI.CallStringMethod(configAndroid.GetRawObject(),
				AndroidJNIHelper.GetMethodID(configAndroid.GetRawClass(), "getButtonColor", "()Ljava/lang/String;"), new jvalue[0]);
            categories = AndroidJNI.CallStringMethod(configAndroid.GetRawObject(),
				AndroidJNIHelper.GetMethodID(configAndroid.GetRawClass(), "getCategories", "()Ljava/lang/String;"), new jvalue[0]);
            postback = AndroidJNI.CallStringMethod(configAndroid.GetRawObject(),
				AndroidJNIHelper.GetMethodID(configAndroid.GetRawClass(), "getPostback", "()Ljava/lang/String;"), new jvalue[0]);
            backButtonCanClose = AndroidJNI.CallBooleanMethod(configAndroid.GetRawObject(),
				AndroidJNIHelper.GetMethodID(configAndroid.GetRawClass(), "isBackButtonCanClose", "()Z"), new jvalue[0]);
            // The lookup must use the exact Java name getMute; the boolean getters here are not
            // all is-prefixed.
            mute = AndroidJNI.CallBooleanMethod(configAndroid.GetRawObject(),
				AndroidJNIHelper.GetMethodID(configAndroid.GetRawClass(), "getMute", "()Z"), new jvalue[0]);
            progressType = AndroidJNI.CallStringMethod(configAndroid.GetRawObject(),
				AndroidJNIHelper.GetMethodID(configAndroid.GetRawClass(), "getProgressType", "()Ljava/lang/String;"), new jvalue[0]);
            videoLength = AndroidJNI.CallStringMethod(configAndroid.GetRawObject(),
				AndroidJNIHelper.GetMethodID(configAndroid.GetRawClass(), "getVideoLength", "()Ljava/lang/String;"), new jvalue[0]);
            progressColor = AndroidJNI.CallStringMethod(configAndroid.GetRawObject(),
				AndroidJNIHelper.GetMethodID(configAndroid.GetRawClass(), "getProgressColor", "()Ljava/lang/String;"), new jvalue[0]);
            delay = AndroidJNI.CallLongMethod(configAndroid.GetRawObject(),
				AndroidJNIHelper.GetMethodID(configAndroid.GetRawClass(), "getCloseDelay", "()J"), new jvalue[0]);
            showClose = AndroidJNI.CallBooleanMethod(configAndroid.GetRawObject(),
				AndroidJNIHelper.GetMethodID(configAndroid.GetRawClass(), "isShowClose", "()Z"), new jvalue[0]);
            orientation = AndroidJNI.CallStringMethod(configAndroid.GetRawObject(),
				AndroidJNIHelper.GetMethodID(configAndroid.GetRawClass(), "getOrientation", "()Ljava/lang/String;"), new jvalue[0]);
            // Releases the Java object. Every value has already been copied into fields, so
            // nothing after this point reads from it.
            configAndroid.Dispose();
        }

        /// <summary>
        /// Getters return the cached fields, not live values from the Java object.
        /// </summary>
        public string getButtonColor()
        {
            return buttonColor;
        }

        public string getButtonText()
        {
            return buttonText;
        }

        public string getCategories()
        {
            return categories;
        }

        public long getCloseDelay()
        {
            return delay;
        }

        public bool getMute()
        {
            return mute;
        }

        public string getOrientation()
        {
            return orientation;
        }

        public string getPostback()
        {
            return postback;
        }

        public string getProgressColor()
        {
            return progressColor;
        }

        public string getProgressType()
        {
            return progressType;
        }

        public string getVideoLength()
        {
            return videoLength;
        }

        public bool isBackButtonCanClose()
        {
            return backButtonCanClose;
        }

        public bool isShowClose()
        {
            return showClose;
        }

        public void setBackButtonCanClose(bool canClose)
        {
            backButtonCanClose = canClose;
        }

        public void setButtonColor(string buttonColor)
        {
            // A null color is stored as an empty string. setOrientation, setProgressType and
            // setVideoLength have no such check and store null as given.
            if (buttonColor == null)
                buttonColor = string.Empty;
            this.buttonColor = buttonColor;
        }

        public void setButtonText(string buttonText)
        {
            if (buttonText == null)
                buttonText = string.Empty;
            this.buttonText = buttonText;
        }

        /// <summary>
        /// Follows the same null-to-empty rule as the other string setters. The value replaces the
        /// whole categories string.
        /// </summary>
        public void setCategories(string category)
        {
            if (category == null)
                category = string.Empty;
            categories = category;
        }

        public void setMute(bool mute)
        {
            this.mute = mute;
        }

        public void setOrientation(string orientation)
        {
            this.orientation = orientation;
        }

        public void setPostback(string postback)
        {
            if (postback == null)
                postback = string.Empty;
            this.postback = postback;
        }

        public void setProgressColor(string progressColor)
        {
            if (progressColor == null)
                progressColor = string.Empty;
            this.progressColor = progressColor;
        }

        public void setProgressType(string progressType)
        {
            this.progressType = progressType;
        }

        public void setShowClose(bool showClose)
        {
            this.showClose = showClose;
        }

        /// <summary>
        /// Sets the close-button flag and the close delay together; the one-argument overload
        /// leaves delay unchanged.
        /// </summary>
        public void setShowClose(bool showClose, long delay)
        {
            this.showClose = showClose;
            this.delay = delay;
        }

        public void setVideoLength(string videoLength)
        {
            this.videoLength = videoLength;
        }
    }
}
