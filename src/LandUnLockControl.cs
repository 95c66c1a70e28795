/*
 * Drives one locked land: it labels the land from its record, replays a tip animation whenever the
 * coin count changes, and on a tap either requests an ad through LandListEvent or unlocks
 * directly. setUnLockLand is reached both directly and through the broadcast after an ad, and it
 * proceeds only for the land last tapped.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 解锁地块脚本控制
/// </summary>
public class LandUnLockControl : MonoBehaviour
{
    public int position = -1;
    public Text unLockPriceTv;
    public Text unLockNameTv;
    public Image videoIconImg;
    private LandListEvent landEvent;
    private FarmControl landFarm;
    public LandDataControl mLandData;
    public LandAnimationControl landAnim;

    void Awake()
    {
        landEvent = GameObject.Find("Form_land")?.GetComponent<LandListEvent>();
        landFarm = GameObject.Find("Form_land")?.GetComponent<FarmControl>();
    }

    // Use this for initialization
    void Start()
    {

        // Subscribed here and removed in OnDestroy; removing with a new delegate works because
        // delegates on the same target and method compare equal.
        CoinNumControl.GetIns().OnVariableChange += new CoinNumControl.OnCoinNumChangeDelegate(coinChange);//监听钱数变化

        if (position != -1)
        {
            // Lands that need a video keep the icon and put the name on a second line; the others
            // hide the icon.
            if (mLandData.getMyLandEntity.targetVideoNum > 0)
            {
                unLockNameTv.text = System.Environment.NewLine + "解锁" + mLandData.getMyLandEntity.name;
            }
            else
            {
                videoIconImg.gameObject.SetActive(false);
                unLockNameTv.text = "解锁" + mLandData.getMyLandEntity.name;
            }
            // Called once directly, so the tip animation also plays at start and not only on later
            // coin changes.
            coinChange(CoinNumControl.GetIns().getMyCoin);
        }

    }
    //金币变化
    private void coinChange(int num)
    {
        if (position != -1)
        {
            landAnim.playUnLockTipAnim();
        }
    }

    private void OnDestroy()
    {
        CoinNumControl.GetIns().OnVariableChange -= new CoinNumControl.OnCoinNumChangeDelegate(coinChange);
    }

    public void onClickUnLockPlant()
    {
        if (position != -1)
        {
            landFarm.setOnclickLandId = position;
            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
            if (mLandData.getMyLandEntity.targetVideoNum > 0)
            {
                landEvent.lookAdVideoUnlockLand();
            }
            else
            {
                setUnLockLand();
            }
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("unlock_" + (position + 1), "点击解锁土地_" + (position + 1));
        }



    }

    public void setUnLockLand()
    {

        // The clicked-id test runs first, so a broadcast reaching other lands never changes their
        // status; both the direct path and the ad path use setAdVideoLockLandData, which neither
        // checks nor spends coins.
        if (landFarm.setOnclickLandId == position && mLandData.setAdVideoLockLandData(position))
        {
            Debug.Log("解锁成功" + position);
            landEvent.updateLandList(1, position, 0);
            mLandData.updateMyLand();
            GameObject.Find("dialog").GetComponent<DialogControl>().showJieSuoDiKuai(position + 1);
        }
        else
        {
            Debug.Log("解锁失败" + position);
        }

    }
}
