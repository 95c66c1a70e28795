// The rules, branches and error paths the jobs rest on, related cases together.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class RuleTests
{
    /// <summary>
    /// OneLand is a one-land JSON template written with single quotes so it fits in a C# literal.
    /// Callers swap RATE for a number and, where needed, turn the quotes into double quotes. Its
    /// growList has two rows: start 1 with countdown 10, and start 100000 with countdown 20.
    /// </summary>
    const string OneLand = "{'rate':RATE,'configNum':3,'timeRate':0.5,'landList':[{'id':1,'status':1,'seedNum':5,'guideStatus':1,"
        + "'growList':[{'start':1,'countdown':10},{'start':100000,'countdown':20}]}]}";

    [Fact]
    public void LandStatusMovesRefuseTheWrongStatusAndMissingData()
    {
        Start();
        var land = Get<LandDataControl>("land1");
        // On a freshly started farm, land1 refuses the speed-up, reward and ad-unlock moves but
        // accepts planting. Once it is planted, buying a seed for it is refused.
        Assert.False(land.setSpeedFruitData(0));
        Assert.False(land.setRewardFruitData(0));
        Assert.False(land.setAdVideoLockLandData(0));
        Assert.True(land.setPlantFruitData(0));
        Assert.False(land.buySeed(0));
        Assert.False(Get<LandDataControl>("land3").setPlantFruitData(2));
        // A component added to a new GameObject has no land entity. Every move then returns false,
        // and the worm time is 0, without throwing.
        var bare = new GameObject("bare").AddComponent<LandDataControl>();
        Assert.Null(bare.getMyLandEntity);
        Assert.False(bare.setPlantFruitData(0) || bare.buySeed(0) || bare.setSpeedFruitData(0) || bare.setRewardFruitData(0) || bare.setAdVideoLockLandData(0));
        Assert.Equal(0, bare.setCreatWormTime());
    }

    [Fact]
    public void TheGrowthTableFollowsTheFruitCountAndWormsNeedTheSafetyCount()
    {
        var app = Start();
        var lands = LandListDataControl.GetIns();
        // With RATE 100 and the default fruit total, isCreatWorm(0) is false. Setting the total to
        // 3, the configNum in the JSON, makes the same call return true.
        lands.saveLandListJson(OneLand.Replace("RATE", "100").Replace('\'', '"'));
        Assert.False(lands.isCreatWorm(0));
        CoinNumControl.GetIns().getMyAllFruit = 3;
        Assert.True(lands.isCreatWorm(0));
        // With RATE 0, planting land1 shows 00:00:10, the countdown of the row whose start is 1.
        // Planting also asks the app for getUnlockLandNew(1, 2, 0).
        Engine.Tap(Obj("Form_land"), "sycnLandListSuccess", OneLand.Replace("RATE", "0").Replace('\'', '"'));
        Do("wait 0.1", "land1 onClickPlantFruit");
        Assert.Equal("00:00:10", Text("land1/growing/timer/fruitTimeTv"));
        Assert.Contains("getUnlockLandNew(1, 2, 0)", app.calls);
        // The wait outlasts the 10-second countdown, so the reward can be collected. After the
        // list is reloaded with RATE 100, the next planting shows the 20-second row, and
        // stopSecond falls between 0 and 9.
        Do("wait 11", "land1 onClickRewardFruit", "Form_land sycnLandListSuccess " + OneLand.Replace("RATE", "100").Replace('\'', '"'));
        Do("land1 onClickPlantFruit");
        Assert.Equal("00:00:20", Text("land1/growing/timer/fruitTimeTv"));
        Assert.InRange(Land(1).stopSecond, 0, 9);
        // A restart with fruitNum 1 on the land and RATE 0 also picks the 20-second row.
        Start("getListLandNew", OneLand.Replace("RATE", "0").Replace("'guideStatus'", "'fruitNum':1,'guideStatus'"));
        Do("land1 onClickPlantFruit");
        Assert.Equal("00:00:20", Text("land1/growing/timer/fruitTimeTv"));
    }

    [Fact]
    public void TheCountdownPausesAtTheWormTimeUntilCleaned()
    {
        var app = Start("getListLandNew", LaterFarm());
        // After 11 seconds land3 shows its worm, hides the water tip and fades its timer to alpha
        // 0. Five seconds later it still reads 00:01:20, so the countdown is held while the worm
        // stays.
        Do("wait 11");
        Assert.True(Active("land3/growing/worm") && !Active("land3/growing/waterTip"));
        Assert.Equal(0, Alpha("land3/growing/timer"));
        Do("wait 5");
        Assert.Equal("00:01:20", Text("land3/growing/timer/fruitTimeTv"));
        Do("land3 onClickCleanWorm");
        Assert.Contains("lookAdVideoCleanWorm(3)", app.calls);
    }

    [Fact]
    public void StepSevenAskedBeforeStepSixWaitsThenShows()
    {
        Start();
        var guide = Get<UserGuide>("guideParent");
        // setStep6(false) after setStep3 keeps step6 hidden. Opening the land-4 unlock dialog
        // stores 0 under DDHY_GUIDE_SEVEN without showing step7, and the next cloud dialog shows
        // it.
        guide.setStep3();
        guide.setStep6(false);
        Assert.False(Active("step6"));
        Do("dialog showJieSuoDiKuai 4");
        Assert.False(Active("step7"));
        Assert.Equal(0, PlayerPrefs.GetInt("DDHY_GUIDE_SEVEN", -1));
        Do("dialog showCloudSpeedDialog");
        Assert.True(Active("step7"));
        guide.setStep4();
        guide.setStep6(false);
        Assert.False(Active("step6"));
    }

    /// <summary>
    /// Each row pairs home info with the expected toast. No uses left gives the used-up toast
    /// whether or not a cooldown runs, and uses left during a 30-second cooldown gives the wait
    /// toast. In every row checkCloud is never called and the toast clears within 2 seconds.
    /// </summary>
    [Theory]
    [InlineData("{'cloudSpeedNum':0,'cloudSpeedTime':0}", "施肥次数已用完，明天再用吧~")]
    [InlineData("{'cloudSpeedNum':2,'cloudSpeedTime':30}", "稍等片刻，马上就好~")]
    [InlineData("{'cloudSpeedNum':0,'cloudSpeedTime':30}", "施肥次数已用完，明天再用吧~")]
    public void TheCloudNeedsUsesLeftAndNoCooldown(string home, string toast)
    {
        var app = Start("getHomeInfo", home);
        Do("dialog showCloudSpeedDialog");
        Assert.Equal(toast, Toast());
        Assert.DoesNotContain("checkCloud(listener)", app.calls);
        Do("wait 2");
        Assert.Null(Toast());
    }

    [Fact]
    public void TheCloudWithNothingToFertiliseOrNoAppShowsTheToast()
    {
        // When checkCloud answers status 1, the no-flowers toast appears instead of
        // showCloudDialog(10, 3). In the editor with one use left, the same toast appears until
        // land1 is planted. After that, the form's cloud action shows land1's fertiliser.
        var app = Start("checkCloud", "{'status':1}");
        Do("dialog showCloudSpeedDialog");
        Assert.Equal("没有鲜花可以施肥，先去种植吧～", Toast());
        Assert.DoesNotContain("showCloudDialog(10, 3)", app.calls);
        Editor();
        Get<DialogControl>("dialog").CloudSpeedNum = 1;
        Do("dialog showCloudSpeedDialog");
        Assert.Equal("没有鲜花可以施肥，先去种植吧～", Toast());
        Do("land1 onClickPlantFruit", "Form_land onClickCloudSpeed");
        Assert.True(Active("land1/growing/fertiliser"));
    }

    [Fact]
    public void TheSeedDialogOpensTheUnityPanelInTheEditorButNotForMinusOne()
    {
        var app = Start();
        // A last argument of -1 reaches neither the app's seedNotEnoughDialog nor the
        // Insufficient-seeds event.
        Do("dialog showSeedNotEnough 2 10 -1");
        Assert.DoesNotContain(app.calls, c => c.StartsWith("seedNotEnoughDialog") || c.Contains("show_Insufficient_seeds_dialog"));
        Editor();
        // In the editor, three rounds of plant, wait 61 seconds and collect come before the fourth
        // planting opens seed_not_enough. That panel shows price 5, zero videos left and the seed1
        // sprite.
        for (int seed = 0; seed < 3; seed++) Do("land1 onClickPlantFruit", "wait 61", "land1 onClickRewardFruit");
        Do("land1 onClickPlantFruit");
        Assert.True(Active("seed_not_enough"));
        Assert.Equal("5", Text("videoBuySeedPriceTv"));
        Assert.Equal("每天晚上0点重置视频次数 (剩余0次)", Text("videoBuySeedNumTv"));
        Assert.Equal("seed1", Get<Image>("seedNoSprite/wareImg").sprite.name);
    }

    [Fact]
    public void TheOrderDialogFallsBackToTheFirstFlower()
    {
        Start();
        // Index 0 still yields a flower name in the harvest line. The last argument, 1, appears as
        // the amount in the exchange line.
        Do("dialog showOrderSuccess 3 4 1");
        Assert.Equal("已收获 <color=#E85740>4</color> 朵铃兰", Text("shouhuotv"));
        Do("dialog showOrderSuccess 0 4 1");
        Assert.Equal("已收获 <color=#E85740>4</color> 朵红玫瑰", Text("shouhuotv"));
        Assert.Equal("可兑换 <color=#E85740>1元</color> 微信红包", Text("duihuantv"));
    }

    [Fact]
    public void TheAppsLandAnswersOpenTheirDialogs()
    {
        // Each unlock answer drives its own branch. Status 2 opens coin_not_enough. Status 3
        // forwards needCoin and videoNum into seedNotEnoughDialog(3, 20, 1). Status 1 closes the
        // unlock dialog and refetches home info, giving three getHomeInfo calls in total. Type 4
        // calls getUseAccelerators and fills jiasu from awardNum and num.
        var app = Start("getUnlockLand2", "{'status':2}", "getUnlockLand3", "{'status':3,'needCoin':20,'videoNum':1}",
            "getUnlockLand5", "{'status':1}", "getUseAccelerators", "{'status':0,'awardNum':5,'num':2}");
        Do("Form_land onClickUnlockLand 2 1");
        Assert.True(Active("coin_not_enough"));
        Do("dialog closeCoinNotEnough", "Form_land onClickUnlockLand 3 1");
        Assert.Contains("seedNotEnoughDialog(3, 20, 1)", app.calls);
        Do("Form_land onClickUnlockLand 5 2");
        Assert.False(Active("jiesuodikuai"));
        Assert.Equal(3, app.calls.Count(c => c == "getHomeInfo(listener)"));
        Do("Form_land onClickUnlockLand 1 4");
        Assert.Contains("getUseAccelerators(listener, 1)", app.calls);
        Assert.True(Active("jiasu"));
        Assert.Equal("+5", Text("jiasuGetNumtv"));
        Assert.Equal("每天晚上0点重置视频次数 (剩余2次)", Text("jiasuNumTv"));
        // An accelerator answer with status 1 leaves dialogBg hidden.
        Start("getUseAccelerators", "{'status':1}");
        Do("Form_land onClickUnlockLand 1 4");
        Assert.False(Active("dialogBg"));
    }

    [Fact]
    public void TheAppsFalseAnswersReachTheListenersErrors()
    {
        // Quoted strings stand in for failing answers. The coin total keeps its start value of
        // 9999, and neither a dialog nor fertiliser appears. A failed checkCloud also falls back
        // to the no-flowers toast.
        Start("getCloudSpeed", "'LandError'", "getHomeInfo", "'offline'", "checkCloud", "'offline'");
        Assert.Equal(9999, CoinNumControl.GetIns().getMyCoin);
        Do("land1 onClickPlantFruit", "dialog showGetCoin", "Form_land onClickCloudSpeed");
        Assert.False(Active("dialogBg"));
        Assert.False(Active("land1/growing/fertiliser"));
        Get<DialogControl>("dialog").CloudSpeedNum = 1;
        Do("dialog showCloudSpeedDialog");
        Assert.Equal("没有鲜花可以施肥，先去种植吧～", Toast());
    }

    [Fact]
    public void TheWarehouseHidesSlotsItHasNoItemsForAndKeepsItsOwnListInTheEditor()
    {
        Start();
        // The first warehouse slot shows jsj1 with count 6, and the next two slots are hidden. In
        // the editor, nine slots are active.
        Do("tab3 OnPointerClick");
        var items = Engine.Children(Obj("wareGrid")).ToArray();
        Assert.Equal("jsj1", items[0].GetComponent<WareItem>().wareImg.sprite.name);
        Assert.Equal("6", items[0].GetComponent<WareItem>().wareNumTv.text);
        Assert.False(items[1].activeSelf || items[2].activeSelf);
        Editor();
        Assert.Equal(9, Engine.Children(Obj("wareGrid")).Count(i => i.activeSelf));
    }

    [Fact]
    public void ShortagesOpenTheirDialogsAndUsedUpVideosAToast()
    {
        // With 3 coins and no videos, buying a seed for land2 opens coin_not_enough and leaves the
        // panel empty. Both video actions toast that videos are used up; the 2-second wait lets
        // the first toast clear. With no water bottles, speeding land3 opens jiasu.
        Start("getHomeInfo", "{'coinNum':3,'seedVideoNum':0,'acceleratorsVideoNum':0}", "getListLandNew", LaterFarm());
        Do("land2 onClickPlantFruit", "Form_land onBuySeed");
        Assert.True(Active("coin_not_enough"));
        Assert.Equal("empty", Panel(2));
        Do("Form_land onVideoSeedReceive");
        Assert.Equal("视频次数已用完，明天再来吧~", Toast());
        Do("wait 2", "Form_land onVideoAcceleratorReceive");
        Assert.Equal("视频次数已用完，明天再来吧~", Toast());
        CoinNumControl.GetIns().getMyWaterBottle = 0;
        Do("land3 onClickSpeedFruit");
        Assert.True(Active("jiasu"));
    }

    [Fact]
    public void CountdownsBelowZeroShowZero()
    {
        // Negative seconds clamp to zero, and 3661 seconds is 1 hour, 1 minute and 1 second.
        Assert.Equal("00:00:00", UnityUtil.getCountdown(-5));
        Assert.Equal("01:01:01", UnityUtil.getCountdown(3661));
    }
}
