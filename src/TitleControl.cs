/*
 * Fetches the home info from the Android activity and hands it out: coins and video counts go to
 * the CoinNumControl singleton, the cloud speed count to the DialogControl on the dialog object,
 * and the cooldown seconds and box count stay here behind read-only properties. onHomeResult does
 * the storing, and onError only logs.
 */
using UnityEngine;

/// <summary>
/// 首页信息：金币、视频次数、施肥次数与冷却、宝箱次数
/// </summary>
public class TitleControl : MonoBehaviour, GameListenerHelper.IHomeListener
{
    private AndroidJavaObject mainActivity;

    /// <summary>
    /// 施肥冷却秒数
    /// </summary>
    private int cloudSpeedTime;
    public int CloudSpeedTime
    {
        get { return cloudSpeedTime; }
    }

    /// <summary>
    /// 宝箱剩余次数
    /// </summary>
    private int boxNum;
    public int getBoxNum
    {
        get { return boxNum; }
    }

    void Awake()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // GetStatic gives the current activity, or null when the game runs as in the editor;
        // getHomeInfo then throws on the null, and its catch only logs the message.
        mainActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    public void getHomeInfo()
    {
        try
        {
            mainActivity.Call("getHomeInfo", new GameListenerHelper.ICallBackListener(this));
        }
        catch (System.Exception e)
        {
            Debug.Log("getHomeInfo ERROR" + e.Message);
        }
    }

    public void onHomeResult(HomeInfoEntity home)
    {
        CoinNumControl.GetIns().getMyCoin = home.coinNum;
        CoinNumControl.GetIns().getSubSeedVideoNum = home.seedVideoNum;
        CoinNumControl.GetIns().getSubAcceleratorsVideoNum = home.acceleratorsVideoNum;
        CoinNumControl.GetIns().getAcceleratorsVideoBottleNum = home.acceleratorsAwardNum;
        GameObject.Find("dialog").GetComponent<DialogControl>().CloudSpeedNum = home.cloudSpeedNum;
        cloudSpeedTime = home.cloudSpeedTime;
        boxNum = home.boxNum;
    }

    public void onError(string message)
    {
        Debug.Log("Home Error" + message);
    }
}
