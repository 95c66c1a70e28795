using DG.Tweening;
using UnityEngine;

public class LandAnimationControl : MonoBehaviour
{

    Sequence seq;
    /// <summary>
    /// 拍子动画
    /// </summary>
    public GameObject paiziObj;
    /// <summary>
    /// 拍子
    /// </summary>
    public AnimationClip PaiziPlayAnim;
    public AnimationClip PaiziStopAnim;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    public void showPuzzle()
    {
   
    }

    /// <summary>
    /// 播放拍子
    /// </summary>
    public void playUnLockTipAnim()
    {
        if (PaiziPlayAnim != null)
        {
            paiziObj.GetComponent<Animator>().Play(PaiziPlayAnim.name);
        }
    }

    /// <summary>
    /// 停止拍子
    /// </summary>
    public void stopUnLockTipAnim()
    {
        if (PaiziStopAnim != null)
        {
            paiziObj.GetComponent<Animator>().Play(PaiziStopAnim.name);
        }
    }
}
