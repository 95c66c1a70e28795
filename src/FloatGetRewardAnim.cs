/*
 * On enable, plays the reward sound and, for a real land, fills the profit label and lowers the
 * red pack count. It then floats up to local y 90 over 1 s, resets, broadcasts the land position
 * as a flower event and hides itself.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FloatGetRewardAnim : MonoBehaviour
{
    public Text getFruitMoneyTv;
    public int position = -1;
    public LandDataControl mLandData;
    // Start is called before the first frame update
    void Start()
    {
      
    }

    void OnEnable()
    {
        GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playgetRewardAudio();
        // A position of -1 means no land is attached, so the object only floats and plays the
        // sound.
        if (position != -1)
        {
            mLandData.updateMyLand();
            getFruitMoneyTv.text = mLandData.getMyLandEntity.profit.ToString();
            CoinNumControl.GetIns().rewardRedPackReduce();
        }
        transform.DOLocalMoveY(90, 1f).OnComplete(dissmissAnimSuccess);
    }

    void dissmissAnimSuccess() {
        transform.localPosition = new Vector3(0, 0, 0);
        if (position != -1)
        {
            EventControl.GetIns().sendFlowerData(position);
        }
        transform.gameObject.SetActive(false);
    }

}
