/*
 * Shows the warehouse grid for the selected tab by asking the Android activity for its items and
 * laying out WareItem cells. OnEnable and tab changes call setContentList, which sends the request
 * with a proxy around this object. The reply only stores the list and raises a flag, and Update
 * applies it on the next frame. If the call throws, built-in sample data goes through the same
 * result path instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeWareControl : MonoBehaviour, GameListenerHelper.IHomeWareListener
{
    //果仓列表
    public GameObject wareGrid;
    public GameObject wareItem;
    public GameObject[] wareList;
    public GameObject[] tabList;

    private AndroidJavaObject mainActivity;
    /// <summary>
    /// Local position of slot i. The rows are at y 190, 20 and -160, with x -220, -70, 70 and 220
    /// in the first two rows and only -220 in the third; for example, slot 5 sits at (-70, 20).
    /// Only nine positions exist, so wareList must not be longer.
    /// </summary>
    private float[] wareItemX = { -220f, -70f, 70f, 220f, -220f, -70f, 70f, 220f, -220f };
    private float[] wareItemY = { 190f, 190f, 190f, 190f, 20f, 20f, 20f, 20f, -160f };

    private void Awake()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mainActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    void Start()
    {
    }
    /// <summary>
    /// The last tab that was on; OnEnable reopens it, starting with tab 1.
    /// </summary>
    int clickType = 1;

    void OnEnable()
    {
        Debug.Log("wxw");
        setContentList(clickType);
    }

    public void setContentList(int type)
    {
        // Acts only when tabList[type - 1] is on, so type is one-based and a call for a
        // switched-off tab does nothing.
        if (tabList[type - 1].GetComponent<Toggle>().isOn)
        {
            clickType = type;
            Debug.Log("tab" + type);
            try
            {
                mainActivity.Call("getWareHouseData", new GameListenerHelper.ICallBackListener(this), type);
            }
            catch (System.Exception e)
            {
                Debug.Log("getWareHouseData ERROR" + e.Message);

                // Tab 3 falls back to four sample entries and other tabs to nine.
                if (type == 3)
                {
                    LandListEntity defaultWare = LitJson.JsonMapper.ToObject<LandListEntity>(new LitJson.JsonReader("{\"landList\":[{\"id\":1,\"ownNum\":1},{\"id\":2,\"ownNum\":33},{\"id\":3,\"ownNum\":33},{\"id\":4,\"ownNum\":33}]}"));
                    onHomeWareListResult(defaultWare.landList);
                }
                else
                {
                    LandListEntity defaultWare = LitJson.JsonMapper.ToObject<LandListEntity>(new LitJson.JsonReader("{\"landList\":[{\"id\":1,\"ownNum\":1},{\"id\":2,\"ownNum\":33},{\"id\":3,\"ownNum\":33},{\"id\":4,\"ownNum\":33},{\"id\":5,\"ownNum\":33},{\"id\":6,\"ownNum\":33},{\"id\":7,\"ownNum\":33},{\"id\":8,\"ownNum\":33},{\"id\":9,\"ownNum\":33}]}"));
                    onHomeWareListResult(defaultWare.landList);
                }

            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The flag is cleared after the rebuild, so a stored reply is applied once rather than
        // every frame.
        if (isUpdateSuccess)
        {
            updateWareHouseList(tempWareList);
            isUpdateSuccess = false;
        }
    }

    /// <summary>
    /// Walks every slot of wareList, showing each existing slot again before filling it from
    /// landList[i] or hiding it. With fewer entries than slots, for example 4 entries for 9 slots,
    /// slots 0–3 are filled and 4–8 hidden. With as many or more entries, every slot is filled and
    /// the extra entries are ignored. A null list changes nothing, and an empty list hides every
    /// existing slot.
    /// </summary>
    private void updateWareHouseList(LandEntity[] landList)
    {
        if (landList != null)
        {
            for (var i = 0; i < wareList.Length; i++)
            {
                if (wareList[i] != null)
                {
                    wareList[i].SetActive(true);
                }

                if (landList.Length < wareList.Length)
                {
                    //果仓显示几个
                    if (i < landList.Length)
                    {
                        if (wareList[i] == null)
                        {
                            // Placing the cell after SetParent makes localPosition relative to
                            // wareGrid.
                            GameObject wareItemObj = Instantiate(wareItem, new Vector2(0, 0), Quaternion.identity);
                            wareItemObj.transform.SetParent(wareGrid.transform);
                            wareItemObj.transform.localPosition = new Vector2(wareItemX[i], wareItemY[i]);
                            // The tab picks how the id is shown: 1 uses setFruitType, 2
                            // setSeedType and 3 setJsjType. Any other tab sets only the count.
                            switch (clickType)
                            {
                                case 1:
                                    wareItemObj.GetComponent<WareItem>().setFruitType(landList[i].id);
                                    break;
                                case 2:
                                    wareItemObj.GetComponent<WareItem>().setSeedType(landList[i].id);
                                    break;
                                case 3:
                                    wareItemObj.GetComponent<WareItem>().setJsjType(landList[i].id);
                                    break;
                            }

                            wareItemObj.GetComponent<WareItem>().setWareNum(landList[i].ownNum);
                            wareList[i] = wareItemObj;
                        }
                        else
                        {
                            switch (clickType)
                            {
                                case 1:
                                    wareList[i].GetComponent<WareItem>().setFruitType(landList[i].id);
                                    break;
                                case 2:
                                    wareList[i].GetComponent<WareItem>().setSeedType(landList[i].id);
                                    break;
                                case 3:
                                    wareList[i].GetComponent<WareItem>().setJsjType(landList[i].id);
                                    break;
                            }
                            wareList[i].GetComponent<WareItem>().setWareNum(landList[i].ownNum);
                        }
                    }
                    else
                    {
                        if (wareList[i] != null)
                        {
                            wareList[i].SetActive(false);
                        }
                    }
                }
                else
                {
                    if (wareList[i] == null)
                    {
                        GameObject wareItemObj = Instantiate(wareItem, new Vector2(0, 0), Quaternion.identity);
                        wareItemObj.transform.SetParent(wareGrid.transform);
                        wareItemObj.transform.localPosition = new Vector2(wareItemX[i], wareItemY[i]);
                        switch (clickType)
                        {
                            case 1:
                                wareItemObj.GetComponent<WareItem>().setFruitType(landList[i].id);
                                break;
                            case 2:
                                wareItemObj.GetComponent<WareItem>().setSeedType(landList[i].id);
                                break;
                            case 3:
                                wareItemObj.GetComponent<WareItem>().setJsjType(landList[i].id);
                                break;
                        }
                        wareItemObj.GetComponent<WareItem>().setWareNum(landList[i].ownNum);
                        wareList[i] = wareItemObj;
                    }
                    else
                    {
                        switch (clickType)
                        {
                            case 1:
                                wareList[i].GetComponent<WareItem>().setFruitType(landList[i].id);
                                break;
                            case 2:
                                wareList[i].GetComponent<WareItem>().setSeedType(landList[i].id);
                                break;
                            case 3:
                                wareList[i].GetComponent<WareItem>().setJsjType(landList[i].id);
                                break;
                        }
                        wareList[i].GetComponent<WareItem>().setWareNum(landList[i].ownNum);
                    }
                }
            }
        }
    }

    bool isUpdateSuccess;
    LandEntity[] tempWareList;
    /// <summary>
    /// Only stores the list and raises the flag; the grid is rebuilt in Update.
    /// </summary>
    public void onHomeWareListResult(LandEntity[] landList)
    {
        tempWareList = landList;
        isUpdateSuccess = true;
        Debug.Log("onHomeWareListResult" + landList.Length);
    }
    /// <summary>
    /// Errors are only logged, and the grid keeps its last content.
    /// </summary>
    public void onError(string message)
    {
        Debug.Log("tab" + message);
    }
}
