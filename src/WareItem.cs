/*
 * Shows an item's icon and count. Each setter picks sprite id-1 from the array for its kind, so
 * ids start at 1: id 1 gives element 0, while 0 or an id past the array's length throws
 * IndexOutOfRangeException.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 物品图标与数量：图片按id取列表第id-1张
/// </summary>
public class WareItem : MonoBehaviour
{
    public Image wareImg;
    public Text wareNumTv;
    public Sprite[] fruitSprites;
    public Sprite[] seedSprites;
    public Sprite[] jsjSprites;

    public void setFruitType(int id)
    {
        wareImg.sprite = fruitSprites[id - 1];
    }

    public void setSeedType(int id)
    {
        wareImg.sprite = seedSprites[id - 1];
    }

    public void setJsjType(int id)
    {
        wareImg.sprite = jsjSprites[id - 1];
    }

    public void setWareNum(int num)
    {
        wareNumTv.text = num.ToString();
    }
}
