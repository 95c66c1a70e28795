/*
 * Shows a per-land red pack progress bar driven by two EventControl events. A home list update
 * copies the target, owned count and cash text for this position. A flower event for this position
 * adds one to the owned count and redraws the bar and the "own/target" label. When land 0 reaches
 * its target for the first time, an analytics event is sent, the order-success dialog opens, and a
 * PlayerPrefs flag keeps it from opening again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FlowerRedpackEvent : MonoBehaviour
{
    public int position = -1;

    public Image progressImg;

    public Text progressTv;

    public Text redPackTv;

    int mTargetNum;

    int mOwnNum;

    private string dialogOpenKey = "NewPersionWithDraw";
    private string cashStr;

    private void Awake()
    {
       
        EventControl.GetIns().OnVariableChange += new EventControl.OnFlowerNumChangeDelegate(flowerChangeData);
        EventControl.GetIns().OnHomeTitleChange += new EventControl.OnHomeTitleListChangeDelegate(updateHomeListData);
    }
    // Start is called before the first frame update
    void Start()
    {
       
    }

    void flowerChangeData(int id)
    {
        
        if (position == id)
        {
            mOwnNum++;
            if (progressImg != null)
            {
                // Example: 3 owned of a target of 10 fills 0.3.
                progressImg.fillAmount = (float)mOwnNum / mTargetNum;
            }


            progressTv.text = mOwnNum + "/" + mTargetNum;
            if (mOwnNum >= mTargetNum && id == 0 && PlayerPrefs.GetInt(dialogOpenKey, -1) == -1)
            {
                GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("show_keduihuan_dialog_" + (id + 1), (id + 1) + "满了可兑换现金弹窗曝光");
                GameObject.Find("dialog").GetComponent<DialogControl>().showOrderSuccess(id + 1, mOwnNum, cashStr);
                PlayerPrefs.SetInt(dialogOpenKey, 1);
            }
        }
    }


    void updateHomeListData(HomeListEntity listEntity)
    {
        if (listEntity.homeList != null&&position!=-1)
        {
            // The list is indexed by position, so it must hold more than position entries.
            updateOrderListView(listEntity.homeList[position]);
        }
    }

    void updateOrderListView(HomeOrderEntity entity)
    {
        StartCoroutine(updateTitleUI(entity));
    }

    IEnumerator updateTitleUI(HomeOrderEntity entity)
    {
        yield return null;
        mTargetNum = entity.targetNum;
        mOwnNum = entity.ownNum;
        // Decrementing here lets flowerChangeData's increment restore the server's ownNum, so one
        // path both redraws the bar and checks the dialog.
        mOwnNum--;
        cashStr = entity.cashStr;
        redPackTv.text = cashStr + "<size=12>元</size>";
        flowerChangeData(position);
    }

    private void OnDestroy()
    {
        // A new delegate over the same instance and method compares equal, so this removes the
        // handler added in Awake.
        EventControl.GetIns().OnVariableChange -= new EventControl.OnFlowerNumChangeDelegate(flowerChangeData);
        EventControl.GetIns().OnHomeTitleChange -= new EventControl.OnHomeTitleListChangeDelegate(updateHomeListData);
    }
}
