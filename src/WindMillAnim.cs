/*
 * Spins this object a full turn about Z every half second, endlessly and at constant speed.
 */
using DG.Tweening;
using UnityEngine;

public class WindMillAnim : MonoBehaviour
{
    void Start()
    {
        this.transform.DOLocalRotate(new Vector3(0, 0, 360), 0.5f, RotateMode.FastBeyond360).SetLoops(-1).SetEase(Ease.Linear);
    }
}
