/*
 * Shows a message in the toast box and hides the box two seconds later. A new toast first stops
 * the pending hide coroutine, so each message gets its full two seconds instead of being hidden by
 * an earlier timer.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 提示：显示两秒后隐藏
/// </summary>
public class ToastManager : MonoBehaviour
{
    public GameObject toastObj;
    public Text toastTv;

    private Coroutine hideControl;

    public void CreatToast(string message)
    {
        toastTv.text = message;
        toastObj.SetActive(true);
        if (hideControl != null)
        {
            StopCoroutine(hideControl);
        }
        hideControl = StartCoroutine(hideToast());
    }

    IEnumerator hideToast()
    {
        yield return new WaitForSeconds(2f);
        toastObj.SetActive(false);
    }
}
