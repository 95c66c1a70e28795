/*
 * On each enable, flies the object to the target's world position over 1 s and hides it. The
 * target then pulses to 1.4 and back to 1, after which this object's local position is reset to
 * the origin.
 */
using UnityEngine;
using DG.Tweening;

public class FlyFruitAnim : MonoBehaviour
{
    public GameObject targetObj;
    Vector3 targetV;

    void OnEnable()
    {
        // If targetObj is unset, the last stored position is reused; it starts at zero.
        if (targetObj != null)
        {
            targetV = targetObj.transform.position;
        }
        transform.DOMove(targetV, 1f).OnComplete(dissmissFlyFruit).SetEase(Ease.Linear);
    }


    void dissmissFlyFruit()
    {
        transform.gameObject.SetActive(false);
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(targetObj.transform
            .DOScale(1.4f, 0.1f).SetEase(Ease.Linear));
        mySequence.Append(targetObj.transform
              .DOScale(1f, 0.1f).SetEase(Ease.Linear).OnComplete(onPlayEnd));
    }

    void onPlayEnd() {
        transform.localPosition = new Vector3(0, 0, 0);
    }




}
