/*
 * Handles a tap on a land slot: it records the slot as the clicked land, plays the button sound,
 * logs an analytics event with the one-based id and asks LandDataControl to plant. On success it
 * rolls the worm pause, refreshes the view, advances the guide and sends action 4 with that pause
 * to LandListEvent. On failure it shows the seed-shortage dialog.
 */
using UnityEngine;

/// <summary>
/// 种植水果
/// </summary>
public class LandPlantControl : MonoBehaviour
{
    public int position = -1;

    private LandListEvent landEvent;
    private FarmControl landFarm;
    public LandDataControl mLandData;
    void Awake()
    {
        landEvent = GameObject.Find("Form_land")?.GetComponent<LandListEvent>();
        landFarm = GameObject.Find("Form_land")?.GetComponent<FarmControl>();
    }

    public void onClickPlantFruit()
    {
        // With position left at -1, a tap does nothing.
        if (position != -1)
        {
            landFarm.setOnclickLandId = position;
            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_plant_farm_id_" + (position + 1), "种植农作物id_" + (position + 1));
            if (mLandData.setPlantFruitData(position))
            {
                int stopTime = mLandData.setCreatWormTime();
                mLandData.updateMyLand();
                GameObject.Find("guideParent").GetComponent<UserGuide>().setStep1();
                if (position == 2)
                {
                    GameObject.Find("guideParent").GetComponent<UserGuide>().setStep6(false);
                }
                landEvent.updateLandList(4, position, stopTime);
            }
            else
            {
                // This dialog is shown for any false result, including a status other than 1, not
                // only for missing seeds.
                Debug.Log("种植水果失败 种子不足");
                //种子不足弹窗
                GameObject.Find("dialog").GetComponent<DialogControl>().showSeedNotEnough(
                    position + 1,
                    mLandData.getMyLandEntity.seedPrice,
                    CoinNumControl.GetIns().getSubSeedVideoNum
                    );
            }
        }
    }



}
