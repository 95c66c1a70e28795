/*
 * Bobs the object forever between local y 130 and 110, one second each way, starting once in
 * Start.
 */
using UnityEngine;
using DG.Tweening;

public class FloatTypeAnimation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Sequence mySequence = DOTween.Sequence();

        mySequence.Append(transform
               .DOLocalMoveY(130f, 1f).SetEase(Ease.Linear));
        mySequence.Append(transform
                  .DOLocalMoveY(110f, 1f).SetEase(Ease.Linear));
        mySequence.SetLoops(-1);
    }
}
