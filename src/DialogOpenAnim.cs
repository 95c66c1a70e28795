/*
 * On each enable, the dialog snaps to half scale, grows to 1.2 over 0.2 s and then settles to 1
 * over 0.2 s, while its CanvasGroup fades over 2 s.
 */
using DG.Tweening;
using UnityEngine;

public class DialogOpenAnim : MonoBehaviour
{
    CanvasGroup cv;
    private void Awake() {
        cv = GetComponent<CanvasGroup>();
    }
    void Start()
    {
       
    }


    void OnEnable()
    {
        Sequence mySequence = DOTween.Sequence();
        transform.DOScale(0.5f, 0f);
        cv.DOFade(2.0f, 2.0f);
        mySequence.Append(transform
              .DOScale(1.2f, 0.2f).SetEase(Ease.Linear));
        mySequence.Append(transform
           .DOScale(1f, 0.2f).SetEase(Ease.Linear));
    }
}
