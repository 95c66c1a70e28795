/*
 * Holds the player's coin, water bottle, red pack, fruit and video-count tallies in one lazily
 * created in-memory instance that every caller shares through GetIns. Coin changes made through
 * the setter, addMyCoin or payMyCoin raise OnVariableChange with the new total, while changes to
 * the other counters raise nothing. Values start from the field initialisers (9999 coins, 999
 * bottles, 5 red packs) and are not saved here.
 */
using UnityEngine;

public class CoinNumControl
{
    private int subAcceleratorsVideoNum;                    //加速剂视频剩余次数
    private int acceleratorsVideoBottleNum;                   //加速剂一次获得的数量

    private int subSeedVideoNum;

    /// <summary>
    /// The instance is created on the first call, and every later call returns that same object, so
    /// all counters are shared.
    /// </summary>
    public static CoinNumControl GetIns()
    {
        if (instance == null)
        {
            instance = new CoinNumControl();
        }
        return instance;
    }

    public event OnCoinNumChangeDelegate OnVariableChange;
    public delegate void OnCoinNumChangeDelegate(int newCoinNum);


    public int getMyCoin
    {
        get
        {
            return mCoinNum;
        }
        set
        {
            mCoinNum = value;
            if (OnVariableChange != null)
                OnVariableChange(mCoinNum);
        }
    }

    /// <summary>
    /// There is no floor here, so calling with 0 bottles returns -1; Fruit_Time checks
    /// getMyWaterBottle &lt;= 0 before calling.
    /// </summary>
    public int useMyWaterBottle()
    {
        mWaterBottleNum--;
        return mWaterBottleNum;
    }

    public int getMyWaterBottle
    {
        get { return mWaterBottleNum;}
        set
        {
            mWaterBottleNum = value;
        }
    }

    /// <summary>
    /// Pre-decrements and returns the remaining count; with no floor, 0 becomes -1.
    /// </summary>
    public int lookSeedsVideoNum() { 
        --subSeedVideoNum;
        return subSeedVideoNum;
    }

    public int getSubSeedVideoNum
    {
        get { return subSeedVideoNum; }
        set
        {
            subSeedVideoNum = value;
        }
    }

   

    public int lookAcceleratorsVideoNum()
    {
        --subAcceleratorsVideoNum;
        return subAcceleratorsVideoNum;
    }

    public int getSubAcceleratorsVideoNum
    {
        get { return subAcceleratorsVideoNum; }
        set
        {
            subAcceleratorsVideoNum = value;
        }
    }

    public int getAcceleratorsVideoBottleNum
    {
        get { return acceleratorsVideoBottleNum; }
        set
        {
            acceleratorsVideoBottleNum = value;
        }
    }


    /// <summary>
    /// The count is clamped at zero, so a call from 0 still returns 0, unlike the other counters.
    /// </summary>
    public int rewardRedPackReduce() {
        openRedPackNum--;
        if (openRedPackNum < 0) {
            openRedPackNum = 0;
        }
        return openRedPackNum;
    }

    public int getRemainRewardNum
    {
        get { return openRedPackNum; }
        set
        {
            openRedPackNum = value;
        }
    }

    public int addMyAllFruit()
    {
        mAllFruitNum++;
        return mAllFruitNum;
    }

    public int getMyAllFruit
    {
        get { return mAllFruitNum; }
        set
        {
            mAllFruitNum = value;
        }
    }

    private static CoinNumControl instance;

    int mCoinNum = 9999;
    int mWaterBottleNum = 999;
    int openRedPackNum = 5;
    int mAllFruitNum = 0;


    public int addMyCoin(int coinNum)
    {
        mCoinNum += coinNum;
        Debug.Log("CoinNumControl++"+coinNum+"myCoinNum"+ mCoinNum);
        if (OnVariableChange != null)
            OnVariableChange(mCoinNum);
        return mCoinNum;
    }


    /// <summary>
    /// There is no balance check: paying 50 from 30 leaves -20, and listeners receive -20.
    /// </summary>
    public int payMyCoin(int coinNum)
    {
        mCoinNum -= coinNum;
        Debug.Log("CoinNumControl--" + coinNum + "myCoinNum" + mCoinNum);
        if (OnVariableChange != null)
            OnVariableChange(mCoinNum);
        return mCoinNum;
    }
}
