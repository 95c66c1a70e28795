/*
 * Shows exactly one of five land panels according to the record's status by toggling CanvasGroup
 * alpha, interaction and raycast blocking, so every panel object stays active. updateLand reads
 * the record from LandDataControl on the same object, while updateLand2 takes it from
 * LandDataControl's delayed refresh. Status 2 also hands the record to the optional Fruit_Time
 * child.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 地块展示
/// </summary>
public class LandShowControl : MonoBehaviour
{
    public GameObject UnLockLand;
    public GameObject WaitLockLand;
    public GameObject LockLandPlant;
    public GameObject LockLandPlantReward;
    public GameObject LockLandUnPlant;
    /// <summary>
    /// Scratch reference shared by showLand and dissmissLand; it holds whichever group was toggled
    /// last.
    /// </summary>
    private CanvasGroup m_CanvasGroup;

    /// <summary>
    /// Stays null on lands without a Fruit_Time child, which skips the timer setup.
    /// </summary>
    private Fruit_Time time;

    private LandDataControl mLandData;
    private LandEntity entity;

    void Start()
    {
        //有水果动画的时间项目 才含有该控件
        time = GetComponentInChildren<Fruit_Time>();
        mLandData = GetComponent<LandDataControl>();
        // Draws the initial state here; LandDataControl pushes later states through updateLand2.
        updateLand();
    }



    public void updateLand()
    {
        entity = mLandData.getMyLandEntity;
        if (entity != null)
        {
            landType(entity.status, entity);
        }
        else
        {
            landType(-1, null);
        }
    }

    /// <summary>
    /// Works like updateLand, but the caller supplies the record; null falls through to the default
    /// case.
    /// </summary>
    public void updateLand2(LandEntity bean)
    {
        entity = bean;
        if (entity != null)
        {
            landType(entity.status, entity);
        }
        else
        {
            landType(-1, null);
        }
    }

    /// <summary>
    /// 按地块状态切换展示
    /// </summary>
    public void landType(int type, LandEntity en)
    {
        // Status to panel: 0 shows UnLockLand, 1 LockLandUnPlant, 2 LockLandPlant, 3
        // LockLandPlantReward and 4 WaitLockLand. Any other value, including -1 for a missing
        // record, shows UnLockLand as 0 does.
        switch (type)
        {
            case 0:
                showLand(UnLockLand);
                dissmissLand(WaitLockLand);
                dissmissLand(LockLandPlant);
                dissmissLand(LockLandUnPlant);
                dissmissLand(LockLandPlantReward);
                break;
            case 1:
                showLand(LockLandUnPlant);
                dissmissLand(WaitLockLand);
                dissmissLand(LockLandPlant);
                dissmissLand(UnLockLand);
                dissmissLand(LockLandPlantReward);
                break;
            case 2:
                showLand(LockLandPlant);
                dissmissLand(LockLandPlantReward);
                dissmissLand(WaitLockLand);
                dissmissLand(UnLockLand);
                dissmissLand(LockLandUnPlant);
                if (time != null)
                {
                    // The timer receives the record each time status 2 is drawn.
                    time.initTime(en);
                }
                break;
            case 3:
                showLand(LockLandPlantReward);
                dissmissLand(LockLandPlant);
                dissmissLand(WaitLockLand);
                dissmissLand(UnLockLand);
                dissmissLand(LockLandUnPlant);
                break;
            case 4:
                showLand(WaitLockLand);
                dissmissLand(UnLockLand);
                dissmissLand(LockLandPlant);
                dissmissLand(LockLandUnPlant);
                dissmissLand(LockLandPlantReward);
                break;
            default:
                Debug.Log("没有地块数据");
                showLand(UnLockLand);
                dissmissLand(WaitLockLand);
                dissmissLand(LockLandPlant);
                dissmissLand(LockLandUnPlant);
                dissmissLand(LockLandPlantReward);
                break;
        }
    }

    /// <summary>
    /// 展示界面
    /// </summary>
    /// <param name="obj"></param>
    void showLand(GameObject obj)
    {
        // The component is looked up on each call, so every panel object must carry a CanvasGroup.
        m_CanvasGroup = obj.GetComponent<CanvasGroup>();
        m_CanvasGroup.alpha = 1;
        m_CanvasGroup.interactable = true;
        m_CanvasGroup.blocksRaycasts = true;
    }
    /// <summary>
    /// 隐藏界面
    /// </summary>
    /// <param name="obj"></param>
    void dissmissLand(GameObject obj)
    {
        m_CanvasGroup = obj.GetComponent<CanvasGroup>();
        m_CanvasGroup.alpha = 0;
        m_CanvasGroup.interactable = false;
        m_CanvasGroup.blocksRaycasts = false;
    }
}
