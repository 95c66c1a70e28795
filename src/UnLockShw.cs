/*
 * Sets the unlock dialog's seed icon to the sprite for a land id.
 */
using UnityEngine;

/// <summary>
/// 解锁弹窗：显示该地块的种子
/// </summary>
public class UnLockShw : MonoBehaviour
{
    public WareItem seedItem;

    public void setSeedTypeData(int landId)
    {
        seedItem.setSeedType(landId);
    }
}
