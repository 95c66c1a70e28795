/*
 * Drives the farm screen by sending player actions to the Android activity and reacting to its
 * replies. Most requests pass a GameListenerHelper.ICallBackListener wrapping this object, so the
 * Java side answers through the IFarmListener methods below, which open dialogs and refresh the
 * lands. onClickLandId holds the selected land as a zero-based index into landObjList, while the
 * Java calls take it one-based. Several replies end in getLandList, which asks the TitleView's
 * TitleControl to reload home data.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FarmControl : MonoBehaviour, GameListenerHelper.IFarmListener
{
    public GameObject cloudSpeedImgBtn;
    public GameObject cloudSpeedAnim;
    public GameObject cloudAnimObj;
    public GameObject[] landObjList;
    public Text cloudTimeTv;


    bool isBackGround;
    /// <summary>
    /// Target of every Java call in this class; each Call sits in a try block, so a failed call
    /// does not reach the caller.
    /// </summary>
    private AndroidJavaObject mainActivity;
    //种子名称
    private string[] landName = { "红玫瑰", "紫玫瑰", "铃兰", "菊花", "蝴蝶兰", "郁金香", "风信子", "七色花" };

    public GameObject floatpuzzle;

    private void Awake()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");//固定写法  
        mainActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");

    }

    // Use this for initialization
    void Start()
    {
        // Asks for the planting-guide state, answered in onGuideSuccess, before loading the lands.
        getGuide();
        getLandList();
        cloudTimeTv.text = "全体加速";
    }


    private void getGuide()
    {
        try
        {
            if (mainActivity != null)
            {
                mainActivity.Call("getGuide", new GameListenerHelper.ICallBackListener(this));
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("getGuide ERROR" + e.Message);
        }
    }

    public void getLandList()
    {
        // Needs an active object named TitleView holding a TitleControl; otherwise the chained
        // call throws.
        GameObject.Find("TitleView").GetComponent<TitleControl>().getHomeInfo();

    }
    /// <summary>
    /// Zero-based index of the selected land; onBuySeed and onVideoSeedReceive do nothing when it
    /// is negative, while the other handlers use it unchecked.
    /// </summary>
    public int setOnclickLandId { set { onClickLandId = value; } get { return onClickLandId; } }
    int onClickLandId = 0;
    public GameObject landParent;
    public GameObject landItem;
    public void onClickCloudSpeed()
    {
        try
        {
            // Reports the click through UnityToAndroid first, then asks Java for the speed-up; if
            // either step throws, the animation still runs locally through onSpeedUpSuccess(null),
            // which never reads its argument.
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_cloud_speed_up_video_btn", "云朵加速视频点击");
            mainActivity.Call("getCloudSpeed", new GameListenerHelper.ICallBackListener(this));
        }
        catch (System.Exception e)
        {
            Debug.Log("getCloudSpeed ERROR" + e.Message);
            onSpeedUpSuccess(null);
        }
    }
    /// <summary>
    /// 点击解锁地格
    /// </summary>
    public void onClickUnlockLand(int id, int type)
    {
        Debug.Log("解锁地块/种植种子/收获果实 id" + id + "type" + type);

        // Type 4 goes to getUseAccelerators; every other type is passed through to getUnlockLand,
        // whose reply arrives in onUnLockLandSuccess.
        if (type == 4)
        {
            onClickAcceleratedWater(id);
        }
        else
        {
            try
            {
                mainActivity.Call("getUnlockLand", new GameListenerHelper.ICallBackListener(this), id, type);
            }
            catch (System.Exception e)
            {
                Debug.Log("getUnlockLand ERROR" + e.Message);
            }
        }

    }
    /// <summary>
    /// 点击加速
    /// </summary>
    private void onClickAcceleratedWater(int id)
    {
        try
        {
            mainActivity.Call("getUseAccelerators", new GameListenerHelper.ICallBackListener(this), id);
        }
        catch (System.Exception e)
        {
            Debug.Log("getUseAccelerators ERROR" + e.Message);
        }
    }

    public void onClickUseAcceleratedWater()
    {
        DialogControl dialog = GameObject.Find("dialog").GetComponent<DialogControl>();
        dialog.closeUseSpeedWater();

    }

    public void onBuySeed()
    {
        GameObject.Find("dialog").GetComponent<DialogControl>().closeSeedNotEnough();
        try
        {
            // Coins are checked locally against the land's seed price before anything is sent; for
            // example, 50 coins against a price of 80 opens the coin-shortage dialog and stops.
            if (onClickLandId >= 0)
            {
                LandDataControl mylandScript = landObjList[onClickLandId].GetComponent<LandDataControl>();
                if (CoinNumControl.GetIns().getMyCoin < mylandScript.getMyLandEntity.seedPrice)
                {
                    Debug.Log("购买种子 金币不足");
                    GameObject.Find("dialog").GetComponent<DialogControl>().showCoinNotEnough();
                    return;
                }
                else
                {
                    // buySeed decides whether the seed is taken. Only then is the worm time
                    // computed, Java told the one-based land number, the price deducted and the
                    // land redrawn. The inner try keeps a failed Java call from stopping the
                    // deduction.
                    if (mylandScript.buySeed(onClickLandId))
                    {
                        int time = mylandScript.setCreatWormTime();
                        //成功的话直接升级
                        try
                        {
                            mainActivity.Call("getBuySeed", onClickLandId + 1, time);
                        }
                        catch (System.Exception e)
                        {
                            Debug.Log("getBuySeed ERROR" + e.Message);
                        }
                        Debug.Log("购买种子 正常 刷新");
                        CoinNumControl.GetIns().payMyCoin(mylandScript.getMyLandEntity.seedPrice);
                        mylandScript.updateMyLand();
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("getBuySeed ERROR" + e.Message);
        }
    }
    /// <summary>
    /// 看视频领取种子
    /// </summary>
    public void onVideoSeedReceive()
    {
        GameObject.Find("dialog").GetComponent<DialogControl>().closeSeedNotEnough();
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_Insufficient_seeds_video_btn", "免费领取种子视频");

        // When no seed-video views remain, only a toast is shown and no request is made.
        if (CoinNumControl.GetIns().getSubSeedVideoNum <= 0)
        {
            //弹出提示 
            GameObject.FindGameObjectWithTag("toast").GetComponent<ToastManager>().CreatToast("视频次数已用完，明天再来吧~");
        }
        else
        {
            if (onClickLandId >= 0)
            {
                int time = landObjList[onClickLandId].GetComponent<LandDataControl>().setCreatWormTime();
                try
                {
                    // No listener is passed here, so no reply reaches this object through
                    // ICallBackListener.
                    mainActivity.Call("getVideoSeedReceiveNew", onClickLandId + 1, time);
                }
                catch (System.Exception e)
                {
                    Debug.Log("getVideoSeedReceive ERROR" + e.Message);
                }
            }
        }
    }
    /// <summary>
    /// Takes the land index as text, so a non-numeric value makes int.Parse throw. The view count
    /// is recorded before buySeed runs. The land object is picked by the parsed index, while
    /// buySeed and updateLandList receive onClickLandId.
    /// </summary>
    public void onVideoSeedReceiveSuccess(string onClickId)
    {
        CoinNumControl.GetIns().lookSeedsVideoNum();
        int landIndex = int.Parse(onClickId);
        LandDataControl mylandScript = landObjList[landIndex].GetComponent<LandDataControl>();
        //成功的话直接升级
        if (mylandScript.buySeed(onClickLandId))
        {
            Debug.Log("看视频获取种子成功 刷新");
            mylandScript.updateMyLand();
            GetComponent<LandListEvent>().updateLandList(-3, onClickLandId, 0);
        }
    }

    /// <summary>
    /// 看视频领取加速剂
    /// </summary>
    public void onVideoAcceleratorReceive()
    {

        GameObject.Find("dialog").GetComponent<DialogControl>().closeGetJiasu();
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_free_get_accelerometer_video_btn", "免费领取加速剂视频");
        if (CoinNumControl.GetIns().getSubAcceleratorsVideoNum <= 0)
        {
            //弹出提示 
            GameObject.FindGameObjectWithTag("toast").GetComponent<ToastManager>().CreatToast("视频次数已用完，明天再来吧~");
        }
        else
        {
            try
            {
                // The selected land goes one-based; onVideoAcceleratorsResult maps it back with id
                // - 1.
                mainActivity.Call("getVideoAcceleratorsReceive", new GameListenerHelper.ICallBackListener(this), onClickLandId + 1);
            }
            catch (System.Exception e)
            {
                Debug.Log("getVideoAcceleratorsReceive ERROR" + e.Message);
            }
        }

    }



    public void updateNextLand(int position)
    {
        Debug.Log("解锁下一块地" + position);

        // The check position < 7 keeps position + 1 at most 7; for example, position 6 reaches
        // index 7 and position 7 does nothing.
        if (position < 7)
        {
            if (landObjList[position] != null)
            {
                LandDataControl nextLandData = landObjList[position + 1].GetComponent<LandDataControl>();
                // Only a next land in status 0 is moved to status 4 and redrawn; lands in any
                // other status are left alone.
                if (nextLandData.getMyLandEntity.status == 0)
                {
                    Debug.Log("解锁下一块地成功");
                    nextLandData.getMyLandEntity.status = 4;
                    nextLandData.updateMyLand();
                }

            }
        }

    }

    // Update is called once per frame
    void Update()
    {
    }

    #region implementation interface
    public void onInitFarmResult(LandEntity[] landList)
    {
        Debug.Log("onInitFarmResult" + landList.Length);

    }
    /// <summary>
    /// 加速成功
    /// </summary>
    public void onSpeedUpSuccess(StatusEntity status)
    {

        // Stopping the previous coroutine leaves only one pending refresh when replies come close
        // together. status is never read, so a null argument is accepted.
        GameObject.Find("dialog").GetComponent<DialogControl>().closeCloudSpeedDialog();
        if (flyCloudControl !=null)
        {
            StopCoroutine(flyCloudControl);
        }
        flyCloudControl = StartCoroutine(showCloudSpeedAnimation());
    }

    public void showCloudSpeedAnim()
    {
        StartCoroutine(showCloudSpeedAnimation());
    }

    /// <summary>
    /// 解锁成功
    /// </summary>
    /// <param name="bean"></param>
    public void onUnLockLandSuccess(StatusEntity bean)
    {
        // As the logs name them, status 2 is a coin shortage, 3 a seed shortage and 1 success. The
        // seed dialog gets the land id, coin cost and video count from the reply. Any other status
        // does nothing.
        if (bean.status == 2)
        {
            //弹出提示 
            Debug.Log("解锁 金币不足");

            GameObject.Find("dialog").GetComponent<DialogControl>().showCoinNotEnough();
        }
        else if (bean.status == 3)
        {
            //弹出提示 
            Debug.Log("解锁 种子不足");
            GameObject.Find("dialog").GetComponent<DialogControl>().showSeedNotEnough(bean.id, bean.needCoin, bean.videoNum);

        }
        else if (bean.status == 1)
        {
            //正常
            Debug.Log("解锁 正常" + bean.type);
            // Type 1 also shows the unlocked-land dialog for bean.id; types other than 1 and 2
            // skip the refresh.
            switch (bean.type)
            {
                case 1:
                    GameObject.Find("dialog").GetComponent<DialogControl>().showJieSuoDiKuai(bean.id);
                    getLandList();
                    break;
                case 2:
                    getLandList();
                    break;
            }
        }

    }
    public void onUseAcceleratorSuccess(StatusEntity bean)
    {
        // Status 0 opens the get-accelerator dialog with the reply's awardNum and num; status 1
        // only logs.
        if (bean.status == 0)
        {
            //弹出提示 
            Debug.Log("加速剂 不足");

            GameObject.Find("dialog").GetComponent<DialogControl>().showGetJiasu(bean.awardNum, bean.num);
        }
        else if (bean.status == 1)
        {
            //正常
            Debug.Log("解锁 正常");
        }


    }
    public void onBuySeedResult(StatusEntity bean)
    {
        if (bean.status == 0)
        {
            //弹出提示 
            Debug.Log("购买种子 金币不足");

            GameObject.Find("dialog").GetComponent<DialogControl>().showCoinNotEnough();
        }
        else if (bean.status == 1)
        {
            //正常
            Debug.Log("购买种子 正常 刷新title");
            GameObject.Find("TitleView").GetComponent<TitleControl>().getHomeInfo();
        }
        // Runs for every status, so a status-1 reply reloads home info twice: once above and once
        // here.
        getLandList();
    }

    public void onVideoSeedResult(StatusEntity status)
    {
        getLandList();
    }

    public void onVideoAcceleratorsResult(StatusEntity status)
    {
        // Records the view first. For an id above 0, that land's Fruit_Time child reacts; for
        // example, id 3 reaches landObjList[2]. The bottle count is then taken from the reply.
        CoinNumControl.GetIns().lookAcceleratorsVideoNum();
        Debug.Log("看视频获取加速剂成功");
        if (status.id > 0)
        {
            landObjList[status.id - 1].GetComponent<LandDataControl>().GetComponentInChildren<Fruit_Time>().onVideoBottle();
        }
        CoinNumControl.GetIns().getMyWaterBottle = status.acceleratorsNum;
    }


    public void onError(string message)
    {
        // Only the exact message LandError makes every child with an updateError method refresh;
        // every error closes the cloud speed-up dialog.
        if (message == "LandError")
        {
            //重新刷新土地
            transform.BroadcastMessage("updateError", SendMessageOptions.DontRequireReceiver);
        }
        Debug.Log("Farm Error" + message);

        GameObject.Find("dialog").GetComponent<DialogControl>().closeCloudSpeedDialog();
    }
    #endregion
    Coroutine flyCloudControl;
    GameObject flyCloud;

    /// <summary>
    /// Waits one frame, then broadcasts showCloudSpeedFlyTime from the scene root so any receiver
    /// under it reacts, and reloads the lands.
    /// </summary>
    IEnumerator showCloudSpeedAnimation()
    {
        yield return null;
        transform.root.BroadcastMessage("showCloudSpeedFlyTime", SendMessageOptions.DontRequireReceiver);
        getLandList();
    }
    /// <summary>
    /// Pausing only records the flag. Resuming reloads home info and requests a land sync with
    /// argument 2; a failure of that request is ignored.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        isBackGround = pauseStatus;
        if (pauseStatus)
        {
            Debug.Log("进入后台");
        }
        else
        {
            getLandList();
            updateSycnLandList();
            Debug.Log("进入前台");
        }
    }
    /// <summary>
    /// 更新同步种植接口
    /// </summary>
    private void updateSycnLandList()
    {
        try
        {
            mainActivity.Call("getListLandNew", 2);
        } catch { }
       
    }
    /// <summary>
    /// Child lands are told to reload through updateMyLandData(true) one frame later, and only when
    /// LandListDataControl accepts the JSON.
    /// </summary>
    public void sycnLandListSuccess(string json)
    {
        if (LandListDataControl.GetIns().saveLandListJson(json))
        {
            StartCoroutine(sycnLandList());
        }

    }

    IEnumerator sycnLandList()
    {
        yield return null;
        transform.BroadcastMessage("updateMyLandData", true, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// position is not read; the puzzle-piece float is turned on one frame later.
    /// </summary>
    public void getPuzzleCode(int position)
    {
        Debug.Log("播放获得碎片");
        StartCoroutine(playGetPuzzleAnim());
    }

    IEnumerator playGetPuzzleAnim()
    {
        yield return null;
        Debug.Log("调用播放获得碎片");
        floatpuzzle.SetActive(true);

    }

    /// <summary>
    /// Stores the guide status under isFirstPlant; status 1 also calls guideOverPlayPlyBox.
    /// </summary>
    public void onGuideSuccess(GuideEntity guide)
    {
        PlayerPrefs.SetInt("isFirstPlant", guide.status);
        if (guide.status == 1)
        {
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().guideOverPlayPlyBox();
        }
    }
}
