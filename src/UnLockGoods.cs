/*
 * Each time it is enabled, passes the land id from DialogControl to the sibling UnLockShw and logs
 * any failure.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnLockGoods : MonoBehaviour
{

    private void OnEnable()
    {
        try
        {
            GetComponent<UnLockShw>().setSeedTypeData(GameObject.Find("dialog").GetComponent<DialogControl>().UnLockLandId);

        }
        catch (System.Exception e)
        {
            Debug.Log("解锁地块弹窗Error" + e.Message);
        }
    }
}
