/*
 * Acts as a shared event hub: producers call sendFlowerData or sendHomeListData, and each
 * subscribed handler receives the id or home list synchronously. Both send methods do nothing when
 * no handler is attached.
 */
using UnityEngine;

public class EventControl
{
    private static EventControl instance;

    public static EventControl GetIns()
    {
        if (instance == null)
        {
            instance = new EventControl();
        }
        return instance;
    }

    public bool isShowLog() {
        return true;
    }

    /// <summary>
    /// FlowerRedpackEvent handlers act only when the flower id matches their own land position.
    /// </summary>
    public event OnFlowerNumChangeDelegate OnVariableChange;
    public delegate void OnFlowerNumChangeDelegate(int flowerID);

    public void sendFlowerData(int id) {
        if (OnVariableChange != null) OnVariableChange(id);
    }

    public event OnHomeTitleListChangeDelegate OnHomeTitleChange;
    public delegate void OnHomeTitleListChangeDelegate(HomeListEntity homeList);
    public void sendHomeListData(HomeListEntity homeList)
    {
        Debug.Log("onGetOrderListResult Success2");
        if (OnHomeTitleChange != null) OnHomeTitleChange(homeList);
    }
}
