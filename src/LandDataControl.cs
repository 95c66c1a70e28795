/*
 * Holds one land's record, fetched by position from the shared LandListDataControl, and moves its
 * status when a player action passes its checks: 4 to 1 on unlock, 1 to 2 on planting or seed
 * buying, 2 to 3 on speeding, and 3 to 1 on harvest. Each action method returns false on a missing
 * record or a failed guard, and on a status mismatch it also refreshes the view. Refreshes reach
 * LandShowControl on the same object through a one-frame coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;





public class LandDataControl : MonoBehaviour
{
    /// <summary>
    /// Index into the shared eight-slot land list; Awake reads the record with it, so it must be
    /// valid before the object wakes.
    /// </summary>
    public int position = -1;
    private LandEntity mLandData;
    private LandShowControl landView;
    public LandRewardControl landReward;
    private int totalTime = 0;

    void Awake()
    {
        landView = GetComponent<LandShowControl>();
        updateMyLandData();
    }

    // Use this for initialization
    void Start()
    {

    }

    public void updateMyLandData()
    {
        mLandData = LandListDataControl.GetIns().getLandData(position);
        updateMyLand();
    }

    public void setLandDataTime(int time)
    {
        mLandData.countDownSecond = time;
    }

    public LandEntity getMyLandEntity
    {
        get { return mLandData; }
    }

    /// <summary>
    /// Coins are checked before status, so too few coins returns false with no view refresh; on
    /// success the farm is told to update the next land, and unlockPrice is paid only after the
    /// status change.
    /// </summary>
    public bool setLockLandData(int index)
    {
        if (mLandData == null)
        {
            Debug.Log("setLockLandData数据为空");
            return false;
        }
        else if (CoinNumControl.GetIns().getMyCoin < mLandData.unlockPrice)
        {
            return false;
        }
        else if (mLandData.status == 4)
        {
            mLandData.status = 1;
            GameObject.Find("Form_land").GetComponent<FarmControl>().updateNextLand(index);
        }
        else
        {
            updateMyLand();
            return false;
        }
        CoinNumControl.GetIns().payMyCoin(mLandData.unlockPrice);
        return true;
    }
    /// <summary>
    /// 广告解锁
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public bool setAdVideoLockLandData(int index)
    {
        // Performs the same unlock as setLockLandData, but without the coin check or the payment.
        if (mLandData == null)
        {
            Debug.Log("setAdVideoLockLandData数据为空");
            return false;
        }
        else if (mLandData.status == 4)
        {
            mLandData.status = 1;
            GameObject.Find("Form_land").GetComponent<FarmControl>().updateNextLand(index);
        }
        else
        {
            updateMyLand();
            return false;
        }
        return true;
    }

    public bool buySeed(int index)
    {
        if (mLandData == null)
        {
            Debug.Log("buySeed数据为空");
            return false;
        }
        else if (mLandData.status == 1)
        {
            mLandData.status = 2;
            if (index == 2)
            {
                GameObject.Find("guideParent").GetComponent<UserGuide>().setStep6(false);
            }
        }
        else
        {
            updateMyLand();
            return false;
        }
        return true;
    }

    /// <summary>
    /// seedNum is tested before status, and a success uses one seed; e.g. seedNum 1 with status 1
    /// gives status 2, seedNum 0 and a true result.
    /// </summary>
    public bool setPlantFruitData(int index)
    {
        if (mLandData == null)
        {
            Debug.Log("setPlantFruitData数据为空");
            return false;
        }
        else if (mLandData.seedNum <= 0)
        {
            Debug.Log("种子数量不足 ID" + index);
            return false;
        }
        else if (mLandData.status == 1)
        {
            mLandData.status = 2;
            mLandData.seedNum--;
        }
        else
        {
            updateMyLand();
            return false;
        }
        return true;
    }

    public bool setSpeedFruitData(int index)
    {
        if (mLandData == null)
        {
            Debug.Log("setSpeedFruitData数据为空");
            return false;
        }
        else if (mLandData.status == 2)
        {
            mLandData.status = 3;
        }
        else
        {
            updateMyLand();
            return false;
        }
        return true;
    }

    public bool setRewardFruitData(int index)
    {
        if (mLandData == null)
        {
            Debug.Log("setRewardFruitData数据为空");
            return false;
        }
        else if (mLandData.status == 3)
        {
            mLandData.status = 1;
        }
        else
        {
            updateMyLand();
            return false;
        }
        CoinNumControl.GetIns().addMyCoin(mLandData.profit);
        return true;
    }

    /// <summary>
    /// Stores and returns stopSecond: a random pause when the worm roll hits, otherwise 0;
    /// LandPlantControl passes this value on as the sync time.
    /// </summary>
    public int setCreatWormTime()
    {
        if (mLandData == null) { return 0; }
        if (LandListDataControl.GetIns().isCreatWorm(position))
        {
            mLandData.stopSecond = setStopTime();
        }
        else
        {
            mLandData.stopSecond = 0;
        }
        return mLandData.stopSecond;
    }

    /// <summary>
    /// Takes the countdown of the first growList row whose start exceeds the reward component's
    /// fruit count, or the last row if none does, then draws a whole number from 0 up to but not
    /// including countdown × timeRate. E.g. with fruit count 35 and rows starting at 31 (countdown
    /// 60) and 41 (countdown 120): 35 &lt; 41 picks 120, and a timeRate of 0.5 gives a result from
    /// 0 to 59.
    /// </summary>
    private int setStopTime()
    {

        int rowFound = 0;
        for (int i = 0; i < mLandData.growList.Length; i++)
        {
            if (landReward.getFruitNum < mLandData.growList[i].start)
            {
                totalTime = mLandData.growList[i].countdown;
                rowFound = 1;
                break;
            }
        }
        //如果果子数已经超过最大范围则取最大时间暂停
        if (rowFound <= 0)
        {
            totalTime = mLandData.growList[(mLandData.growList.Length - 1)].countdown;
        }
        return Random.Range(0, (int)(totalTime * LandListDataControl.GetIns().getTimeRate));
    }


    public void updateMyLand()
    {
        StartCoroutine(updateUILand());
    }

    /// <summary>
    /// Waits one frame, which gives the view's Start a chance to run when this is started from
    /// Awake; nothing is drawn if the view component is missing.
    /// </summary>
    IEnumerator updateUILand()
    {
        yield return null;
        if (landView != null)
        {
            landView.updateLand2(mLandData);
        }

    }

}
