/*
 * Fills the seed-shortage panel from the values DialogControl stored, once per enable. OnEnable
 * raises a flag, and the next Update copies the price, the remaining video count and the seed
 * icon, then clears the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Seed_Not_Enouth : MonoBehaviour
{
    public Text videoBuySeedPriceTv;
    public Text videoBuySeedNumTv;

    public GameObject seedNoSprite;

    /// <summary>
    /// True from each enable until the first Update has filled the panel.
    /// </summary>
    bool isShowDialogSuccess;
    private void OnEnable()
    {
        isShowDialogSuccess = true;

    }
    // Update is called once per frame
    void Update()
    {
        if (isShowDialogSuccess)
        {
            videoBuySeedPriceTv.text = GameObject.Find("dialog").GetComponent<DialogControl>().SeedBuyPrice.ToString();

            if (videoBuySeedNumTv !=null)
            {
                // A negative stored count blanks the line. Otherwise the text shows the count from
                // CoinNumControl, not the stored one.
                if (GameObject.Find("dialog").GetComponent<DialogControl>().SeedVideoNum >= 0)
                {
                    videoBuySeedNumTv.text = "每天晚上0点重置视频次数 (剩余" + CoinNumControl.GetIns().getSubSeedVideoNum + "次)";
                }
                else
                {
                    videoBuySeedNumTv.text = "";
                }
            }


            try
            {
                seedNoSprite.GetComponent<WareItem>().setSeedType(GameObject.Find("dialog").GetComponent<DialogControl>().SeedId);
            }
            catch (System.Exception e)
            {
                // If the icon cannot be set, the seed panels are closed instead of being left
                // open.
                Debug.Log("种子不足弹窗Error" + e.Message);
                GameObject.Find("dialog").GetComponent<DialogControl>().closeSeedNotEnough();
            }

            isShowDialogSuccess = false;
        }

    }
}
