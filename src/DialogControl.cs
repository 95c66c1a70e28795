/*
 * Drives the game's popup panels. Each show method turns on the shared dialog backdrop plus one
 * panel, fills its texts and reports an analytics event through UnityToAndroid on the GameManager
 * object; each close method turns both off again. Some popups are not drawn in Unity but are
 * handed to the Android activity fetched in Awake, with the Unity panel used only when that call
 * throws. Values that outlive one call (seed id, price, video count, land id, order id and cash)
 * are kept in fields, so Seed_Not_Enouth, UnLockGoods and the order flow can read them later by
 * finding this component on the object named "dialog". The cloud check is asynchronous:
 * showCloudSpeedDialog passes this object to Java, and the answer comes back through
 * onGetCheckCloudListResult or onError.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Implements the dialog listener so Java callbacks can reach onGetCheckCloudListResult and
/// onError. The panel fields below are used without null checks, so an unassigned one throws when
/// its dialog opens or closes.
/// </summary>
public class DialogControl : MonoBehaviour, GameListenerHelper.IDialogListener
{
    /// <summary>
    /// Shared backdrop switched on with every Unity panel; any close method turns it off, even if
    /// another panel is still active.
    /// </summary>
    public GameObject dialog;
    public GameObject get_coin;         
    public GameObject jiasu;
    public GameObject jiesuodikuai;
    public GameObject coin_not_enough;
    public GameObject use_speed_water;
    public GameObject cloud_speed;
    public GameObject homeWare;
    public GameObject seed_not_enough;
    public GameObject seed_not_enough2;
    public GameObject order_success;
    public GameObject order_fail;
    public GameObject orderReceiveDialog;
    public GameObject redPackPlan;
    public GameObject goodsUnlockSprit;
    public GameObject seedNoSprite;

    public Text cloudSpeedNumTv;
    public Text videoBuySeedPriceTv;
    public Text videoBuySeedNumTv;
    public Text jiasujiNumTv;
    public Text jiasuNumTv;

    public Text orderRedPackMoneyTv;
    public Text orderRedPackMoneyBtnTv;

    public GameObject get_box;

    public Text boxnum;
    public Text jiasuGetNumtv;
    public Text jiasuGetNumBtntv;

    public GameObject ordergoods;
    public GameObject closeImg;

    public Text shouhuotv;
    public Text duihuantv;



/// <summary>
/// Android activity handle taken in Awake; the seed, cloud and warehouse popups are sent through it
/// by method name.
/// </summary>
AndroidJavaObject mainActivity;

    public Button seedBtnReceive;
    public Text orderSuccessTitle;


    /// <summary>
    /// 施肥次数
    /// </summary>
    private int cloudSpeedNum;
    /// <summary>
    /// Set from outside. showCloudSpeedDialog refuses the check when it is 0 or less and forwards
    /// it to the Java cloud dialog.
    /// </summary>
    public int CloudSpeedNum
    {
        set { cloudSpeedNum = value; }
        get { return cloudSpeedNum; }
    }
    /// <summary>
    /// 种子的id
    /// </summary>
    private int seedId;
    /// <summary>
    /// These seed values are written by showSeedNotEnough and read back by Seed_Not_Enouth on its
    /// first Update after it is enabled.
    /// </summary>
    public int SeedId
    {
        set { seedId = value; }
        get { return seedId; }
    }

    /// <summary>
    /// 种子的的视频剩余次数
    /// </summary>
    private int seedVideoNum;
    public int SeedVideoNum
    {
        set { seedVideoNum = value; }
        get { return seedVideoNum; }
    }

    /// <summary>
    /// 种子的的价格
    /// </summary>
    private int seedBuyPrice;
    public int SeedBuyPrice
    {
        set { seedBuyPrice = value; }
        get { return seedBuyPrice; }
    }

    /// <summary>
    /// 解锁的地块编号
    /// </summary>
    private int unLockLandId;
    /// <summary>
    /// Read by UnLockGoods when its panel is enabled; showJieSuoDiKuai stores 1 here when it is
    /// given -1.
    /// </summary>
    public int UnLockLandId
    {
        set { unLockLandId = value; }
        get { return unLockLandId; }
    }

    void OnGUI()
    {

    }
    /// <summary>
    /// Runs showJieSuoDiKuai(-1) and then closes it, so UnLockLandId starts at 1, no unlock event
    /// is logged, and both the backdrop and the unlock panel end up inactive.
    /// </summary>
    void Awake()
    {
        // On Android this yields the running activity that the Call invocations below target.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mainActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");

        showJieSuoDiKuai(-1);
        closeJieSuoDiKuai();
    }




    //////红包计划
    public void showRedPackPlan()
    {
        dialog.SetActive(true);
        redPackPlan.SetActive(true);
        // Each show method that logs an event passes a key and a readable label to
        // UnityToAndroid.onEventUtil.
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("show_chaihongbao_dialog", "展示拆红包弹窗");
    }
    public void closeRedPackPlan()
    {
        dialog.SetActive(false);
        redPackPlan.SetActive(false);
    }

    /// <summary>
    /// 免费获取金币
    /// </summary>
    public void showGetCoin()
    {
        dialog.SetActive(true);
        get_coin.SetActive(true);

    }
    public void closeGetCoin()
    {
        dialog.SetActive(false);
        get_coin.SetActive(false);
    }
    /// <summary>
    /// getnum is shown with a leading plus (3 gives "+3"), and num is the remaining video count
    /// placed in the reset notice.
    /// </summary>
    public void showGetJiasu(int getnum, int num)
    {
        dialog.SetActive(true);
        jiasu.SetActive(true);

        jiasuGetNumtv.text = "+" + getnum;
        jiasuNumTv.text = "每天晚上0点重置视频次数 (剩余" + num + "次)";
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("show_free_get_accelerometer_dialog", "免费获得加速剂弹窗");
    }
    public void closeGetJiasu()
    {
        dialog.SetActive(false);
        jiasu.SetActive(false);
    }

    /// <summary>
    /// An id of -1 is a silent default: no event is sent and 1 is used instead. Any other id is
    /// sent with the id appended, so 3 gives show_unLock_farm_id_3.
    /// </summary>
    public void showJieSuoDiKuai(int id)
    {
        if (id != -1)
        {
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("show_unLock_farm_id_" + id, "解锁地块id_" + id);
        }
        else
        {
            id = 1;
        }


        unLockLandId = id;
        dialog.SetActive(true);
        jiesuodikuai.SetActive(true);

        // Opening land 2 marks guide step 5 as done and hides it.
        if(id==2)
        {
            GameObject.Find("guideParent").GetComponent<UserGuide>().setStep5(true);
        }

        // Opening land 4 asks the guide for step 7, which either shows it or saves it as deferred,
        // depending on whether step 6 was finished.
        if(id==4)
        {
            GameObject.Find("guideParent").GetComponent<UserGuide>().setStep7(false);
        }
    }
    public void closeJieSuoDiKuai()
    {
        dialog.SetActive(false);
        jiesuodikuai.SetActive(false);
    }

    //钱币不足
    public void showCoinNotEnough()
    {
        dialog.SetActive(true);
        coin_not_enough.SetActive(true);

    }
    public void closeCoinNotEnough()
    {
        dialog.SetActive(false);
        coin_not_enough.SetActive(false);
    }
    /// <summary>
    /// Both jump variants close the panel first and then hand control to a different Android entry
    /// point.
    /// </summary>
    public void closeCoinNotEnoughJump()
    {
        dialog.SetActive(false);
        coin_not_enough.SetActive(false);
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onClickEveryDayWelfare();
    }
    public void closeCoinJumpToTask()
    {
        dialog.SetActive(false);
        coin_not_enough.SetActive(false);
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onClickGetCoin();
    }

    //种子不足
    public void showSeedNotEnough(int id, int buyPrice, int num)
    {
        // The values are stored even when num is -1. Apart from storing them, -1 makes the method
        // do nothing.
        seedId = id;
       seedBuyPrice = buyPrice;
       seedVideoNum = num;

        if (num != -1)
        {
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("show_Insufficient_seeds_dialog", "没有种子弹窗");

            // The Java dialog is the normal path. Only when that call throws does the Unity panel
            // open, with its receive button turned on.
            try
            {
                mainActivity.Call("seedNotEnoughDialog", id, buyPrice, num);
            }
            catch (System.Exception e)
            {
                Debug.Log("seedNotEnoughDialog ERROR"+e.Message);

                dialog.SetActive(true);
                seedBtnReceive.gameObject.SetActive(true);
                seed_not_enough.SetActive(true);
            }
        }

    }
    /// <summary>
    /// Hides both seed panels together, whichever of them was shown.
    /// </summary>
    public void closeSeedNotEnough()
    {
        dialog.SetActive(false);
        seed_not_enough.SetActive(false);
        seed_not_enough2.SetActive(false);
    }

    //加速剂使用
    public void showUseSpeedWater(int num)
    {
        dialog.SetActive(true);
        use_speed_water.SetActive(true);
        // num is wrapped in a rich-text color tag, so the Text must have rich text enabled for it
        // to render without the tags.
        jiasujiNumTv.text = "已拥有 <color=#FF9128>" + num + "</color>";
    }
    public void closeUseSpeedWater()
    {
        dialog.SetActive(false);
        use_speed_water.SetActive(false);
    }



    //施肥加速
    public void showCloudSpeedDialog()
    {
        // These run before any check, so the click sound, the event and marking guide step 6 as
        // done all happen even when the request is refused below.
        GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();

        int cloudSpeedTime = GameObject.Find("TitleView").GetComponent<TitleControl>().CloudSpeedTime;
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_cloud_speed_up", "云朵加速入口点击");
        GameObject.Find("guideParent").GetComponent<UserGuide>().setStep6(true);


        // Needs both a remaining count and an expired cooldown. For example, count 2 with time 0
        // starts the Java check. Count 0 with time 30 shows only the used-up toast, because the
        // count test comes first.
        if (cloudSpeedNum > 0 && cloudSpeedTime <= 0)
        {
            if (mainActivity != null)
            {
                try
                {
                    // The listener wraps this object; Java answers through
                    // onGetCheckCloudListResult, while a thrown call is reported through onError.
                    mainActivity.Call("checkCloud", new GameListenerHelper.ICallBackListener(this));
                }
                catch (Exception e)
                {
                    onError("CloudError");
                    Debug.Log("checkCloud ERROR" + e.Message);

                }

            }
            else
            {
                // Without an activity, the failure is reported the same way as a failed call.
                onError("CloudError");
                return;
            }


        }
        else
        {
            if (cloudSpeedNum <= 0)
            {
                GameObject.FindGameObjectWithTag("toast").GetComponent<ToastManager>().CreatToast("施肥次数已用完，明天再用吧~");
            }
            else if (cloudSpeedTime > 0)
            {
                GameObject.FindGameObjectWithTag("toast").GetComponent<ToastManager>().CreatToast("稍等片刻，马上就好~");
            }

        }






    }
    public void closeCloudSpeedDialog()
    {
        dialog.SetActive(false);
        cloud_speed.SetActive(false);
    }

    //显示仓库
    public void showHomeWareDialog()
    {
        // Only asks the Android activity. The homeWare panel is not switched on here;
        // closeHomeWareDialog only hides it.
        try
        {
            mainActivity.Call("showWareHouseDialog");
        }
        catch (Exception e)
        {
            Debug.Log("showHomeWareDialog ERROR"+e.Message);
        }

     

    }

    public void closeHomeWareDialog()
    {
        homeWare.SetActive(false);
    }


    /// <summary>
    /// 订单完成
    /// </summary>
    int orderId;
    /// <summary>
    /// orderId and cash are kept for duihuanclick, which runs later from the panel's button.
    /// </summary>
    string cash;
    public void showOrderSuccess(int id, int ownNum, string cashStr)
    {
        dialog.SetActive(true);
        order_success.SetActive(true);


        orderId = id;
        cash = cashStr;
        Debug.Log("id" + id + "ownNum" + ownNum + cashStr);
        duihuantv.text = "可兑换 <color=#E85740>" + cashStr + "元</color> 微信红包";
        // Each id from 1 to 8 selects its own item name for the harvest line, and any other id
        // uses the id 1 text. For example, id 3 with ownNum 12 puts 12 before the case 3 name.
        switch (id)
        {
            case 1:
                shouhuotv.text = "已收获 <color=#E85740>" + ownNum + "</color> 朵红玫瑰";
                break;
            case 2:
                shouhuotv.text = "已收获 <color=#E85740>" + ownNum + "</color> 朵紫玫瑰";
           
                break;
            case 3:
                shouhuotv.text = "已收获 <color=#E85740>" + ownNum + "</color> 朵铃兰";

                break;
            case 4:
                shouhuotv.text = "已收获 <color=#E85740>" + ownNum + "</color> 朵菊花";

                break;
            case 5:
                shouhuotv.text = "已收获 <color=#E85740>" + ownNum + "</color> 朵蝴蝶兰";

                break;
            case 6:
                shouhuotv.text = "已收获 <color=#E85740>" + ownNum + "</color> 朵郁金香";

                break;
            case 7:
                shouhuotv.text = "已收获 <color=#E85740>" + ownNum + "</color> 朵风信子";

                break;
            case 8:
                shouhuotv.text = "已收获 <color=#E85740>" + ownNum + "</color> 朵七色花";

                break;
            default:
                shouhuotv.text = "已收获 <color=#E85740>" + ownNum + "</color> 朵红玫瑰";

                break;
        }


        // closeImg is hidden each time the panel opens, and the goods icon is set from the same
        // id.
        closeImg.SetActive(false);
        ordergoods.GetComponent<WareItem>().setFruitType(id);

    }
    /// <summary>
    /// tempOrderLevel is copied from orderId before the Android call, because the receive dialog
    /// that follows uses it for its event names, its button text and the withdraw jump.
    /// </summary>
    public void duihuanclick()
    {
        tempOrderLevel = orderId;
        closeOrderSuccess();
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().duihuanclick(orderId, cash);
    }


    public void closeOrderSuccess()
    {
        dialog.SetActive(false);
        order_success.SetActive(false);
    }

    //订单失败
    public void showOrderFailDialog()
    {
        dialog.SetActive(true);
        order_fail.SetActive(true);
    }

    public void closeOrderFailDailog()
    {
        dialog.SetActive(false);
        order_fail.SetActive(false);
    }




    /// <summary>
    /// Last exchanged order id, copied in duihuanclick; it keeps its old value until the next
    /// exchange.
    /// </summary>
    int tempOrderLevel;
    int receiveMoney;
    public void showOrderReceiveDialog(int money)
    {
        // A value of -1 means no new reward: no sound, no event, receiveMoney is left unchanged,
        // and 0 is displayed. Any other amount, such as 5, is shown as 5 with a smaller unit
        // suffix.
        if(money!=-1)
        {
            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playgetRewardAudio();
            receiveMoney = money;
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("show_reward_redPack_" + tempOrderLevel, "获得红包" + tempOrderLevel + "");
        }
        

        dialog.SetActive(true);
        orderReceiveDialog.SetActive(true);
        if (money == -1)
        {
            money = 0;
        }
        orderRedPackMoneyTv.text = money + "<size=50>元</size>";

        // Order level 1 gets the withdraw label, and closing the dialog then opens withdraw with
        // argument 1.
        if (tempOrderLevel == 1)
        {
            orderRedPackMoneyBtnTv.text = "前往提现";
        }
        else
        {
            orderRedPackMoneyBtnTv.text = "开心收下";
        }


        // Refreshes the title bar data after the reward is shown.
        GameObject.Find("TitleView").GetComponent<TitleControl>().getHomeInfo();
    }

    public void closeOrderReceiveDailog()
    {
        dialog.SetActive(false);
        orderReceiveDialog.SetActive(false);
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_withdraw_redPack_" + tempOrderLevel, "获得红包" + tempOrderLevel + "级");

        if (tempOrderLevel == 1)
        {
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onClickWithDraw(1);

        }
    }

    //飞行宝箱
    public void showGetBox()
    {
        dialog.SetActive(true);
        get_box.SetActive(true);

        // The remaining box count is read from TitleControl when the panel opens, not passed in.
        int boxNum = GameObject.Find("TitleView").GetComponent<TitleControl>().getBoxNum;

        boxnum.text = "每天晚上0点重置视频次数 (剩余" + boxNum + "次)";
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("show_flyBox_dialog", "飞行宝箱弹窗");

    }

    public void closeGetBox()
    {
        dialog.SetActive(false);
        get_box.SetActive(false);
    }



    /// <summary>
    /// Callback from the Java check. Status 0 opens the Java cloud dialog with the cloud time from
    /// LandListDataControl and the current count; any other status shows a toast.
    /// </summary>
    public void onGetCheckCloudListResult(GuideEntity bean)

    {
         if (bean.status == 0)
        {
            mainActivity.Call("showCloudDialog", LandListDataControl.GetIns().getCloudTime(), cloudSpeedNum);
        }
        else
        {
            
            Debug.Log("ToastToastToastToastToast");
            GameObject.FindGameObjectWithTag("toast").GetComponent<ToastManager>().CreatToast("没有鲜花可以施肥，先去种植吧～");
        }

    }

    /// <summary>
    /// Used both for a failed Java call and for a missing activity; it shows a toast and does
    /// nothing else.
    /// </summary>
    public void onError(string message)
    {
        GameObject.FindGameObjectWithTag("toast").GetComponent<ToastManager>().CreatToast("没有鲜花可以施肥，先去种植吧～");

    }
}
