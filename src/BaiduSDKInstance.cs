/*
 * Binds the shared SDK base to one Android Java class on Init, and exits the game through that
 * class's static quitGame method once it is bound.
 */
using UnityEngine;

public class BaiduSDKInstance : SDKInstance
{
    public override void Init()
    {
        mJavaClass = new AndroidJavaClass("com.duoku.platform.demo.single.MainActivity");
    }

    public override void ExitGame()
    {
        Debug.Log("Use Baidu Exit.");
        if (mJavaClass != null)
        {
            mJavaClass.CallStatic("quitGame");
        }
    }
}
