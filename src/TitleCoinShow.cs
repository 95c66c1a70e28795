using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 获取金币数
/// </summary>
public class TitleCoinShow : MonoBehaviour
{
    public Text coinNumTv;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        coinNumTv.text = CoinNumControl.GetIns().getMyCoin.ToString();
    }


}
