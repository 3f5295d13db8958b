/*
 * Binds lazily: the first ShowRank or SubmitScore runs initSDK, which on Android gets the Java API
 * class and passes it the current Unity activity through its static init. Later calls go straight
 * to the static ShowRank and Submit methods, and off Android nothing is called.
 */
using UnityEngine;

public class WandoujiaSDKInstance : SDKInstance
{
    private bool isInit = false;
    public void initSDK()
    {
        // Set before binding, so initSDK runs at most once, even off Android.
        isInit = true;
        mJavaClass = null;
        if (Application.platform == RuntimePlatform.Android)
        {

            mJavaClass = new AndroidJavaClass("com.wdj.sdk.API");
            Debug.Log("mJavaClass:" + mJavaClass);
            // Unity 的 activity，我们必须首先获得启动 Android 原生插件的 Activity 
            using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject curActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    mJavaClass.CallStatic("init", curActivity);
                }
            }
        }
    }

    public override void ShowRank()
    {
        if (!isInit)
        {
            initSDK();
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.Log("ShowRankBySDK.");
            mJavaClass.CallStatic("ShowRank");
        }
    }

    public override void SubmitScore(int score)
    {
        if (!isInit)
        {
            initSDK();
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            // Multiplying by 1f passes the score to Java as a float.
            mJavaClass.CallStatic("Submit", 1f * score);
        }
    }
}
