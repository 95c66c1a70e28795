/*
 * Shows a time label, flies it to a local point, then destroys it. startMove sets the text and
 * targets (0, 110) over one second. MoveToScore turns off any Animator so it cannot overwrite the
 * position, cancels a flight already running and starts Move.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Clock_Fly : MonoBehaviour
{
    public Text timeTv;
    IEnumerator moveAnimation;
    public void startMove(int time)
    {
        timeTv.text = "-" + time + "<color=#FFFFFF>分钟</color>";
        MoveToScore(0, 110, 1f);
    }

    public void MoveToScore(float X, float Y, float fillTime)
    {
        Animator animComponent = GetComponent<Animator>();
        if (animComponent != null)
        {
            animComponent.enabled = false;
        }
        if (moveAnimation != null)
        {
            StopCoroutine(moveAnimation);
        }
        moveAnimation = Move(X, Y, fillTime);
        StartCoroutine(moveAnimation);
    }

    IEnumerator Move(float newx, float newy, float fillTime)
    {
        Vector3 startPos = transform.localPosition;
        Vector3 endPos = new Vector3(newx, newy, -20);
        for (float t = 0; t <= fillTime; t += Time.deltaTime)
        {
            transform.localPosition = Vector3.Lerp(startPos, endPos, t / fillTime);
            yield return 0;
        }
        // The loop stops once t passes fillTime, so this snaps to the exact end point before the
        // object is destroyed.
        transform.localPosition = endPos;
        Destroy(transform.gameObject);
    }
}
