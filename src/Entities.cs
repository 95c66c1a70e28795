// 安卓返回的json实体：只含脚本读取的字段
using System;

/// <summary>
/// Each field takes the value of the JSON key with the same name in the app's answer.
/// </summary>
[Serializable]
public class LandEntity
{
    public int id;
    public string name;
    public int unlockPrice;
    public int seedPrice;
    public int profit;
    public int countDownSecond;
    public int status;
    public int seedNum;
    public int cloudSecond;
    public int acceleratorsSecond;
    public int guideStatus;
    public GrowEntity[] growList;
    public int fruitNum;
    public int acceleratorsNum;
    public int targetVideoNum;
    public int stopSecond;
    public int ownNum;
}

/// <summary>
/// 生长时间表：果实数小于start时倒计时为countdown秒
/// </summary>
[Serializable]
public class GrowEntity
{
    public int start;
    public int countdown;
}

[Serializable]
public class LandListEntity
{
    /// <summary>
    /// Both lists hold LandEntity records; rate, configNum and timeRate arrive alongside them in
    /// the same answer.
    /// </summary>
    public LandEntity[] landList;
    public LandEntity[] redPackList;
    public int rate;
    public int configNum;
    public float timeRate;
}

[Serializable]
public class StatusEntity
{
    public int status;
    public int type;
    public int id;
    public int needCoin;
    public int videoNum;
    public int awardNum;
    public int num;
    public int acceleratorsNum;
}

[Serializable]
public class GuideEntity
{
    public int status;
}

[Serializable]
public class HomeInfoEntity
{
    public int coinNum;
    public int seedVideoNum;
    public int acceleratorsVideoNum;
    public int acceleratorsAwardNum;
    public int cloudSpeedNum;
    public int cloudSpeedTime;
    public int boxNum;
}

[Serializable]
public class HomeListEntity
{
    public HomeOrderEntity[] homeList;
}

[Serializable]
public class HomeOrderEntity
{
    public int ownNum;
    public int targetNum;
    public string cashStr;
}

[Serializable]
public class PuzzleEntity
{
}

[Serializable]
public class AddCardEntity
{
}
