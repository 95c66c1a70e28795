/*
 * Forwards statistics events and page jumps to the Android activity by method name, along with
 * their arguments. Every public method goes through callAndroid, which catches and logs any
 * failure. When no activity exists, as in the editor where GetStatic gives null, each call only
 * logs an error.
 */
using UnityEngine;

/// <summary>
/// 统计与安卓页面跳转
/// </summary>
public class UnityToAndroid : MonoBehaviour
{
    private AndroidJavaObject mainActivity;

    void Awake()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mainActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    public void onEventUtil(string eventId, string eventName)
    {
        callAndroid("onEventUtil", eventId, eventName);
    }

    public void getCard(int id)
    {
        callAndroid("getCard", id);
    }

    public void guideOverPlayPlyBox()
    {
        callAndroid("guideOverPlayPlyBox");
    }

    public void onClickEveryDayWelfare()
    {
        callAndroid("onClickEveryDayWelfare");
    }

    public void onClickGetCoin()
    {
        callAndroid("onClickGetCoin");
    }

    public void duihuanclick(int id, string cash)
    {
        callAndroid("duihuanclick", id, cash);
    }

    public void onClickWithDraw(int type)
    {
        callAndroid("onClickWithDraw", type);
    }

    private void callAndroid(string methodName, params object[] args)
    {
        try
        {
            // args goes on as the params array itself, so each argument reaches the activity
            // separately; a method with no arguments passes an empty array.
            mainActivity.Call(methodName, args);
        }
        catch (System.Exception e)
        {
            Debug.Log(methodName + " ERROR" + e.Message);
        }
    }
}
