/*
 * Runs a land plot's growth countdown and the speed-up actions on it. initTime picks the total
 * duration from the grow list and starts a once-per-second coroutine that counts fruitTime down,
 * fills the progress bar, and swaps the water and worm indicators at the pause second. A tap
 * spends a water bottle and shows the flying-water animation, whose end calls showFlyTime to
 * launch a clock and subtract the accelerator minutes. Once time reaches zero, a tap or the
 * coroutine asks LandDataControl to mark the land harvestable and refresh the list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Fruit_Time : MonoBehaviour
{
    /// <summary>
    /// 飞行倒计时
    /// </summary>
    public GameObject flyParent;
    public GameObject flyClock;
    public GameObject flyWater;
    public GameObject floatBottle;
    public GameObject floatPlantFoodAnim;
    public GameObject floatWaterObj;
    public GameObject floatWormObj;

    /// <summary>
    /// While the value is still -3, before initTime runs, a tap takes the &lt;= 0 harvest path
    /// instead of spending a bottle.
    /// </summary>
    private int fruitTime = -3; //倒计时时间


    private CanvasGroup mTimerCG;

    public LandRewardControl landReward;

    private Coroutine timeControl;

    /// <summary>
    /// 总时长
    /// </summary>
    private int totalTime;
    /// <summary>
    /// 是否处于暂停时间
    /// </summary>
    private bool isPauseTime;
    private int stopTime;

    public int position = -1;

    public Image progressBarImg;
    public Text fruitTimeTv;

    LandListEvent landEvent;
    FarmControl landFarm;

    public LandDataControl mLandData;


    /// <summary>
    /// Set when the water came from a video, so showFlyTime skips subtracting time.
    /// </summary>
    private bool isVideoWater;
    void Awake()
    {
        // If Form_land is absent, both references stay null.
        landEvent = GameObject.Find("Form_land")?.GetComponent<LandListEvent>();
        landFarm = GameObject.Find("Form_land")?.GetComponent<FarmControl>();
        mTimerCG = this.GetComponent<CanvasGroup>();
    }
    /// <summary>
    /// 从倒计时中收取
    /// </summary>
    public void onVideoBottle()
    {
        // A finished countdown turns this into a collect action; otherwise only the animation
        // plays, with isVideoWater set so no time is subtracted.
        if (fruitTime <= 0) {
            if (mLandData.setSpeedFruitData(position))
            {
                mLandData.setLandDataTime(0);
                mLandData.updateMyLand();

                landEvent.updateLandList(2, position, 0);
            }
        }
        else
        {
            isVideoWater = true;
            flyWater.SetActive(true);
            floatBottle.SetActive(false);
        }
    }

    public void onClickCleanWorm()
    {
        if(position != -1)
        {
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_clean_worm", "除虫点击");
            landEvent.updateLandList(5,position,0);
        }
    }

    /// <summary>
    /// 点击果实倒计时加速
    /// </summary>
    public void onClickSpeedFruit() {
        if (position != -1)
        {
            landFarm.setOnclickLandId = position;
            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_accelerometer_farm_" + (position+1), "使用加速剂"+ (position + 1));
            if (fruitTime <= 0)
            {
                mLandData.setLandDataTime(0);
                if (mLandData.setSpeedFruitData(position))
                {
                    GameObject.Find("guideParent").GetComponent<UserGuide>().setStep2();
                    mLandData.updateMyLand();

                    landEvent.updateLandList(2, position, 0);
                    Debug.Log("点击倒计时完成 变收获状态成功+ID" + position);
                }
                else {
                    Debug.Log("点击倒计时完成 变收获状态失败+ID" + position);
                }
                    
            }
            else
            {
                // With no bottles left, this opens the accelerator video offer with the per-video
                // amount and remaining views, and nothing is spent.
                if (CoinNumControl.GetIns().getMyWaterBottle <= 0)
                {
                    Debug.Log("加速剂不足了");
                    GameObject.Find("dialog").GetComponent<DialogControl>().showGetJiasu(CoinNumControl.GetIns().getAcceleratorsVideoBottleNum, CoinNumControl.GetIns().getSubAcceleratorsVideoNum);
                    return;
                }

                isVideoWater = false;
                CoinNumControl.GetIns().useMyWaterBottle();

                flyWater.SetActive(true);
                floatBottle.SetActive(false);
                landEvent.updateLandList(-2, position, 0);
            }
           
        }
    }

    public void showFlyTime() {
        int flyTime = mLandData.getMyLandEntity.acceleratorsSecond;
        // Shows the bottle icon again five seconds later; the tap had hidden it.
        StartCoroutine(waitFiveSeconds());
        Vector3 clockPosition = new Vector3(0f, 0f, -20f);
        GameObject flyClockItem = Instantiate(flyClock, clockPosition, Quaternion.identity);
        flyClockItem.transform.SetParent(flyParent.transform);
        flyClockItem.transform.localPosition = clockPosition;
        flyClockItem.GetComponent<Clock_Fly>().startMove(flyTime);
        if (!isVideoWater)
        {
            // acceleratorsSecond is used as minutes: a value of 5 removes 300 seconds, and the
            // coroutine picks up the new value on its next tick.
            fruitTime -= (flyTime * 60);
        }
    }
  
    public void showCloudSpeedFlyTime()
    {
        // Skipped once the countdown has ended, or while it is paused at the worm second.
        if (fruitTime > 0&&!isPauseTime)
        {
            floatPlantFoodAnim.SetActive(true);
            StartCoroutine(createFlyTimeClock(mLandData.getMyLandEntity.cloudSecond));
        }
    }

    IEnumerator createFlyTimeClock(int timeMin)
    {
        // The 1.2 s delay lets the plant food animation play before the clock appears; cloudSecond
        // is passed as is, and no time is subtracted here.
        yield return new WaitForSeconds(1.2f);
        Vector3 clockPosition = new Vector3(0f, 0f, -20f);
        GameObject flyClockItem = Instantiate(flyClock, clockPosition, Quaternion.identity);
        flyClockItem.transform.SetParent(flyParent.transform);
        flyClockItem.transform.localPosition = clockPosition;
        flyClockItem.GetComponent<Clock_Fly>().startMove(timeMin);
    }

    IEnumerator waitFiveSeconds()
    {
        yield return new WaitForSeconds(5f);
        floatBottle.SetActive(true);
    }

    void Start()
    {
      
    }

    public void initTime(LandEntity entity) {
        if (entity != null) {
            stopTime = entity.stopSecond;
           
            setTime(entity);
        }
    }


    void setTime(LandEntity entity)
    {
        int rowFound = 0;
        // Picks the first stage whose start exceeds the fruit already collected. Example: with
        // starts 3 and 6, 4 fruit gives the second stage's countdown, while 7 fruit matches none
        // and falls back to the last stage, so growList needs at least one entry.
        for (int i = 0; i < entity.growList.Length; i++)
        {
            if (landReward.getFruitNum < entity.growList[i].start)
            {
                totalTime = entity.growList[i].countdown;
                rowFound = 1;
                break;
            }
        }
        if (rowFound <= 0)
        {
            totalTime = entity.growList[entity.growList.Length - 1].countdown;
        }

        // A stored countdown of zero or less restarts the full stage duration.
        this.fruitTime = entity.countDownSecond;
        if (fruitTime <= 0)
        {
            fruitTime = totalTime;
        }

        setPauseTime(fruitTime);
        // Stopping any running countdown keeps a second initTime from leaving two coroutines that
        // both decrement fruitTime.
        if (timeControl != null) {
            StopCoroutine(timeControl);
        }
        timeControl = StartCoroutine(timeController());
    }

    IEnumerator timeController() {
        fruitTimeTv.text = UnityUtil.getCountdown(fruitTime);
        // The condition includes 0, so the zero tick reaches the harvest branch. After
        // StopCoroutine, the rest of that pass still runs, and the coroutine ends at its next
        // yield.
        while (fruitTime >= 0)
        {
            if (progressBarImg != null)
            {
                // Example: with totalTime 600 and 150 seconds left, the bar fills 0.75.
                progressBarImg.fillAmount = 1 - (float)fruitTime / totalTime;
            }
            // Uses a realtime wait, so the countdown ignores Time.timeScale.
            yield return new WaitForSecondsRealtime(1f);
            if (fruitTime <=0)
            {   
                StopCoroutine(timeControl);
                mLandData.setLandDataTime(0);
                GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
                if (mLandData.setSpeedFruitData(position))
                {
                    GameObject.Find("guideParent").GetComponent<UserGuide>().setStep2();
                    mLandData.updateMyLand();

                    landEvent.updateLandList(2, position, 0);
                }
            }
            else {
                // The check comes before the decrement, so the count freezes on the stopSecond
                // value until initTime supplies a new stopTime.
                setPauseTime(fruitTime);
                if (!isPauseTime)
                {
                    fruitTime--;
                }
                    
            }
            fruitTimeTv.text = UnityUtil.getCountdown(fruitTime);
        }
    }

    private void setPauseTime(int currentTime) {
        // A stopTime of 0 never pauses. While paused, the worm shows, the water hides and the
        // timer fades to alpha 0; otherwise the reverse applies.
        if (stopTime == currentTime&&stopTime!=0)
        {
            isPauseTime = true;
            if (!floatWormObj.activeSelf)
            {
                floatWormObj.SetActive(true);
            }
            if (floatWaterObj.activeSelf)
            {
                floatWaterObj.SetActive(false);
            }
            mTimerCG.alpha = 0;
        }
        else {
            isPauseTime = false;
            if (!floatWaterObj.activeSelf)
            {
                floatWaterObj.SetActive(true);
            }
            if (floatWormObj.activeSelf)
            {
                floatWormObj.SetActive(false);
            }
            mTimerCG.alpha= 1;
        }
        
    }
}
