/*
 * Plays the plant food pour on each enable: the bag tilts to 30°, back to 0 and to 30° again in
 * 0.2 s steps. The food image is then revealed and drops to local y -70 over 0.5 s, after which
 * both are reset and the object hides itself.
 */
using DG.Tweening;
using UnityEngine;

public class FloatPlantFoodAnim : MonoBehaviour
{
    public GameObject plantFoodBag;
    public GameObject plantFoodGmg;
    // Start is called before the first frame update

    private void Start()
    {
       
    }

    void OnEnable()
    {
        // The food is hidden first so it only appears after the third tilt, when dissmissAnimation
        // turns it on.
        this.plantFoodGmg.SetActive(false);
        GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playColudWaterAudio();
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(this.plantFoodBag.transform
             .DOLocalRotate(new Vector3(0f, 0f, 30), 0.2f));
        mySequence.Append(this.plantFoodBag.transform
             .DOLocalRotate(new Vector3(0f, 0f, 0), 0.2f));
        mySequence.Append(this.plantFoodBag.transform
            .DOLocalRotate(new Vector3(0f, 0f, 30), 0.2f).OnComplete(dissmissAnimation));


        mySequence.Append(this.plantFoodGmg.transform
              .DOLocalMoveY(-70f, 0.5f).OnComplete(dissmissAnimation2));
    }
    /// <summary>
    /// 动画完成
    /// </summary>
    void dissmissAnimation()
    {
        this.plantFoodGmg.SetActive(true);
    }

    void dissmissAnimation2()
    {
        this.plantFoodBag.transform.rotation = Quaternion.identity;
        // Returns the food to its start (-40,-30) so the next enable drops it from the same place.
        this.plantFoodGmg.transform.localPosition = new Vector3(-40, -30, 0f);
        this.transform.gameObject.SetActive(false);

    }
}
