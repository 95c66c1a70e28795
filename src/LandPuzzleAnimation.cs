/*
 * Plays a two-stage tween each time the object is enabled. It first grows to 1.2 over 0.5 seconds,
 * then spins img through five quick turns while moving to targetObj and shrinking to 0.8. It ends
 * by resetting the local position and deactivating itself.
 */
using DG.Tweening;
using UnityEngine;

public class LandPuzzleAnimation : MonoBehaviour
{

    public GameObject targetObj;
    public GameObject img;

    // Use this for initialization
    void Start()
    {

    }
    /**
     * 动画
     */
    private void OnEnable()
    {
        transform.DOScale(1.2f, 0.5f).OnComplete(dissmissAnimation).SetEase(Ease.Linear);
    }

    private void dissmissAnimation()
    {
        Debug.Log("碎片放大完成");
        img.transform.DOLocalRotate(new Vector3(0, 0, 360), 0.1f, RotateMode.FastBeyond360).SetLoops(5).SetEase(Ease.Linear);
        transform.DOMove(targetObj.transform.position, 0.5f).SetEase(Ease.Linear);
        transform.DOScale(0.8f, 0.5f).OnComplete(dissmissAnimation2).SetEase(Ease.Linear);
    }

    private void dissmissAnimation2()
    {
        Debug.Log("碎片放大完成2");
        // Completing the spin tweens snaps img to its final rotation before the object hides.
        img.transform.DOKill(true);
        transform.localPosition = new Vector3(0, 0, 0);
        transform.gameObject.SetActive(false);
    }
}
