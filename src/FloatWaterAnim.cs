/*
 * On enable, plays the watering sound, rotates the bottle 90° in 0.5 s, then drops the water to
 * local y -70 in 0.5 s. When the drop finishes, it resets the bottle rotation and drop position,
 * asks the Fruit_Time on time to launch a flying clock, and hides itself.
 */
using DG.Tweening;
using UnityEngine;

public class FloatWaterAnim : MonoBehaviour
{

    public GameObject waterBottleObj;
    public GameObject waterDrop;
    public GameObject time;
    private Fruit_Time fruitTime;

    private void Awake()
    {
        // The result is null if time has no Fruit_Time component; in that case no clock is
        // launched.
        fruitTime = time.GetComponent<Fruit_Time>();
    }

    private void Start()
    {
       
    }
    
    void OnEnable()
    {
        GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playColudWaterAudio();
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(this.waterBottleObj.transform
             .DOLocalRotate(new Vector3(0f,0f,90),0.5f).OnComplete(dissmissAnimation));

        mySequence.Append(this.waterDrop.transform
              .DOLocalMoveY(-70f, 0.5f).OnComplete(dissmissAnimation2));
    }
    /// <summary>
    /// 动画完成
    /// </summary>
    void dissmissAnimation() {
        Debug.Log("动画完成1");
        
    }

    void dissmissAnimation2()
    {
        Debug.Log("动画完成2");
        this.waterBottleObj.transform.rotation = Quaternion.identity;
        this.waterDrop.transform.localPosition = new Vector3(-40,-30,0f);
        if (fruitTime != null)
        {
            fruitTime.showFlyTime();
        }
        this.transform.gameObject.SetActive(false);

    }
    
}
