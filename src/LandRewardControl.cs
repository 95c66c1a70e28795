/*
 * Handles harvesting one land and keeps a local fruit count that LandDataControl reads when it
 * picks worm pause times. A successful harvest through setRewardFruitData raises this count and
 * the global total, shows two effect objects and advances the guide. It then sends action 3 to
 * LandListEvent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 收获水果
/// </summary>
public class LandRewardControl : MonoBehaviour
{
    public int position = -1;
    public GameObject getFruit;
    public GameObject getFruit2;
    public LandDataControl mLandData;
    /// <summary>
    /// Read from the record in Start, then raised locally by each harvest; updateFruitNum reloads
    /// it from the record.
    /// </summary>
    private int fruitNum = 0;
    private FarmControl landFarm;
    void Awake()
    {
        landFarm = GameObject.Find("Form_land")?.GetComponent<FarmControl>();
    }

    void Start()
    {
        updateFruitNum();
    }


    public int getFruitNum
    {
        get
        {
            return fruitNum;
        }
    }

    public void updateFruitNum()
    {
        if (position != -1)
        {
            fruitNum = mLandData.getMyLandEntity.fruitNum;
        }
    }

    public void onClickRewardFruit()
    {
        if (position != -1)
        {
            landFarm.setOnclickLandId = position;
            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_reward_farm_id_" + (position + 1), "收获农作物id_" + (position + 1));
            if (mLandData.setRewardFruitData(position))
            {
                fruitNum++;
                CoinNumControl.GetIns().addMyAllFruit();
                getFruit.SetActive(true);
                getFruit2.SetActive(true);
                GameObject.Find("guideParent").GetComponent<UserGuide>().setStep3();
                // Action 3 syncs type 3 with time 0, and the card request receives the zero-based
                // position.
                GameObject.Find("Form_land")?.GetComponent<LandListEvent>().updateLandList(
                    3,
                    position,
                    0
                    );
            }
            else
            {
                Debug.Log("收获水果失败");
            }
        }
    }



}
