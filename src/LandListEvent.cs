/*
 * Bridges land actions to the Android side: Awake fetches the current activity, and updateLandList
 * maps an action code and a zero-based land index to Java sync calls and to the GameManager's
 * UnityToAndroid component. Each Java call is wrapped so that an exception is only logged. After
 * an ad unlock reports success, the next frame broadcasts setUnLockLand down from the scene root,
 * so the matching LandUnLockControl completes the unlock.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



/// <summary>
/// 地块列表事件监听
/// </summary>
public class LandListEvent : MonoBehaviour
{

    /// <summary>
    /// Java activity handle set in Awake; every Call below goes through it.
    /// </summary>
    AndroidJavaObject mainActivity = null;

    void Awake()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mainActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"); //获取UnityPlayerActivity对象
    }




    public void onClickTest()
    {
    }


    /// <summary>
    /// id is the zero-based slot: getCard receives it unchanged, while the Java calls receive id +
    /// 1. Actions 1, 3 and 4 sync with types 1, 3 and 2 respectively, and actions -1, 0 and 2 do
    /// nothing.
    /// </summary>
    public void updateLandList(int action, int id, int time)
    {
        switch (action)
        {
            case -3:
                GameObject.Find("GameManager").GetComponent<UnityToAndroid>().getCard(id);
                break;
            case -2:
                GameObject.Find("GameManager").GetComponent<UnityToAndroid>().getCard(id);
                syncServiceAccelerateData(id + 1);
                break;
            case -1:
                break;
            case 0:
                break;
            case 1:
                syncServiceData(id + 1, 1, time);
                break;
            case 2:
                break;
            case 3:
                syncServiceData(id + 1, 3, time);
                GameObject.Find("GameManager").GetComponent<UnityToAndroid>().getCard(id);
                break;
            case 4:
                syncServiceData(id + 1, 2, time);
                GameObject.Find("GameManager").GetComponent<UnityToAndroid>().getCard(id);
                break;
            case 5:
                lookAdCleanWorm(id + 1);
                break;
        }
    }

    /// <summary>
    /// 同步解锁地块、购买种子、种植果实、收获结果保存到本地和服务器
    /// </summary>
    /// <param name="id"></param>
    /// <param name="type"></param>
    /// <param name="time"></param>
    void syncServiceData(int id, int type, int time)
    {
        try
        {

            Debug.Log("同步解锁地块/种植种子/收获果实ID" + id + "TYPE" + type);
            // Errors here, including a null activity handle, land in the catch and are only
            // logged, so the caller is not told the sync failed.
            mainActivity.Call("getUnlockLandNew", id, type, time);
        }
        catch (System.Exception e)
        {
            Debug.Log("getUnlockLand ERROR" + e.Message);
        }
    }


    /// <summary>
    /// 同步加速剂
    /// </summary>
    void syncServiceAccelerateData(int id)
    {
        try
        {
            Debug.Log("使用加速剂ID" + id);
            mainActivity.Call("getUseAcceleratorsSync", id);
        }
        catch (System.Exception e)
        {
            Debug.Log("getUseAcceleratorsSync ERROR" + e.Message);
        }
    }
    /// <summary>
    /// 广告清理虫子
    /// </summary>
    /// <param name="id"></param>
    void lookAdCleanWorm(int id)
    {

        try
        {


            mainActivity.Call("lookAdVideoCleanWorm", id);
        }
        catch (System.Exception e)
        {
            Debug.Log("lookAdVideoCleanWorm ERROR" + e.Message);
        }
    }

    /// <summary>
    /// 展示看广告解锁土地
    /// </summary>
    public void lookAdVideoUnlockLand()
    {

        try
        {


            mainActivity.Call("lookAdVideoUnLockLand");
        }
        catch (System.Exception e)
        {
            Debug.Log("lookAdVideoUnlockLand ERROR" + e.Message);
        }
    }


    /// <summary>
    /// 看完广告回调
    /// </summary>
    public void lookAdVideoUnLockLandSuccess()
    {
        StartCoroutine(sycnUI());

    }

    /// <summary>
    /// Waits one frame, then sends setUnLockLand to every component under the root; receivers
    /// without that method are skipped.
    /// </summary>
    IEnumerator sycnUI()
    {
        yield return null;
        transform.root.BroadcastMessage("setUnLockLand", SendMessageOptions.DontRequireReceiver);
    }




}
