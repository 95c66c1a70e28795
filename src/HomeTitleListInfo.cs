/*
 * Fetches the home order list from the Android activity at Start through getOrderData, passing
 * itself as the callback listener, and forwards each received list to
 * EventControl.sendHomeListData. Call failures are only logged, and onError and
 * onOrderReceiveResult ignore their input.
 */
using UnityEngine;
using System;

public class HomeTitleListInfo : MonoBehaviour, GameListenerHelper.IOrderListener
{
    private AndroidJavaObject mainActivity;

    void Awake()
    {
        // This lookup sits outside the try in getTitleOrderListData and needs the Android player
        // to succeed.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mainActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    // Use this for initialization
    void Start()
    {
        getTitleOrderListData();
    }


    public void getTitleOrderListData()
    {
        try
        {
            mainActivity.Call("getOrderData", new GameListenerHelper.ICallBackListener(this));
        }
        catch (Exception e)
        {
            Debug.Log("getTitleOrderListData ERROR" + e.Message);
        }
    }



    public void onError(string message)
    {
        
    }

    public void onGetOrderListResult(HomeListEntity order)
    {
        EventControl.GetIns().sendHomeListData(order);
    }

    public void onOrderReceiveResult(StatusEntity order)
    {
        
    }
}
