/*
 * Plays a one-shot cloud watering animation each time the object is enabled, then hides itself.
 */
using DG.Tweening;
using UnityEngine;

public class CloudWaterAnim : MonoBehaviour
{
    public GameObject cloudObj;
    public GameObject littleWater;
    public GameObject targetObj;

    void OnEnable()
    {
        // The target position is read once per enable, so later moves of the target are not
        // followed; the water stays hidden until the cloud arrives.
        Vector3 targetV = targetObj.transform.position;
        littleWater.SetActive(false);
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(transform
             .DOMove(new Vector3(targetV.x, targetV.y + 2f, targetV.z), 0.5f).SetEase(Ease.Linear)
             .OnComplete(resetAnim2));
        mySequence.Append(littleWater.transform
              .DOMove(new Vector3(targetV.x, targetV.y - 0.2f, targetV.z), 1f).SetEase(Ease.Linear)
              .OnComplete(resetAnim));
       
    }
    

    void Start()
    {
       
    }

    void resetAnim2() {
        littleWater.SetActive(true);
        GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playColudWaterAudio();
    }

    void resetAnim()
    {
        // Both local positions are reset to (0,0,1) before deactivating, so the next OnEnable
        // starts from the same spot.
        transform.localPosition = new Vector3(0f, 0f,1f);
        littleWater.transform.localPosition = new Vector3(0f, 0f, 1f);
        transform.gameObject.SetActive(false);
    }
}
