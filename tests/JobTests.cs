// One test a job (../shared/JOBS.md), each from the job's own start through the example's scene.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>
/// Each test starts a fresh game through Start, whose pairs replace answers of host.json by key. It
/// then types commands with Do and reads the scene back by object path, and the app's calls by
/// their recorded text.
/// </summary>
public class JobTests
{
    [Fact]
    public void FarmLoadsEachLandInThePanelOfItsStatus()
    {
        // LaterFarm sets statuses 3, 1, 2 and 4 on lands 1 to 4. The panels expected for them are
        // ripe, empty, growing and next, with the rest locked.
        var app = Start("getListLandNew", LaterFarm());
        Assert.Contains("getListLandNew(2)", app.calls);
        Assert.Equal(new[] { "ripe", "empty", "growing", "next", "locked" }, Enumerable.Range(1, 5).Select(Panel));
        Assert.Equal("\n解锁菊花", Text("land4/next/unLockNameTv"));
        Assert.Equal("50", Text("land4/next/unLockPriceTv"));
        Assert.True(Active("land4/next/videoIcon"));
        Assert.Equal("120", Text("coinNumTv"));
        // Editor() starts with no app at all: the first land shows empty, the second next, and no
        // video icon appears on it.
        Editor();
        Assert.Equal(new[] { "empty", "next", "locked" }, Enumerable.Range(1, 3).Select(Panel));
        Assert.False(Active("land2/next/videoIcon"));
    }

    [Fact]
    public void HomeInfoPutsTheAppsCountsWhereTheScriptsReadThem()
    {
        // Each count has a distinct value, so each assertion ties one field to one reader: coinNum
        // 33, seedVideoNum 4, acceleratorsVideoNum 6, acceleratorsAwardNum 2, cloudSpeedNum 7,
        // cloudSpeedTime 30 and boxNum 9.
        Start("getHomeInfo", "{'coinNum':33,'seedVideoNum':4,'acceleratorsVideoNum':6,'acceleratorsAwardNum':2,'cloudSpeedNum':7,'cloudSpeedTime':30,'boxNum':9}");
        var coins = CoinNumControl.GetIns();
        Assert.Equal(new[] { 33, 4, 6, 2 }, new[] { coins.getMyCoin, coins.getSubSeedVideoNum, coins.getSubAcceleratorsVideoNum, coins.getAcceleratorsVideoBottleNum });
        Assert.Equal(7, Get<DialogControl>("dialog").CloudSpeedNum);
        Assert.Equal(30, Get<TitleControl>("TitleView").CloudSpeedTime);
        Assert.Equal(9, Get<TitleControl>("TitleView").getBoxNum);
    }

    [Fact]
    public void AFullFirstOrderOpensItsDialogOnceAndExchanges()
    {
        // With Orders(10) the first order is full at 10 of 10, which is expected to open
        // order_success at load.
        var app = Start("getOrderData", Orders(10));
        Assert.Equal("10/10", Text("flower1/progressTv"));
        Assert.Equal("0.3<size=12>元</size>", Text("flower1/redPackTv"));
        Assert.Equal("0/20", Text("flower2/progressTv"));
        Assert.True(Active("order_success"));
        Do("dialog duihuanclick");
        Assert.Contains("duihuanclick(1, 0.3)", app.calls);
        Assert.False(Active("order_success"));
        Do("dialog showOrderReceiveDialog 30");
        Assert.Equal("前往提现", Text("orderRedPackMoneyBtnTv"));
        Do("dialog closeOrderReceiveDailog");
        Assert.Contains("onClickWithDraw(1)", app.calls);
        // Asking for the title's orders again and waiting a tenth of a second must not reopen the
        // dialog for the order already exchanged.
        Do("TitleView getTitleOrderListData", "wait 0.1");
        Assert.False(Active("order_success"));
    }

    /// <summary>
    /// Builds the order list: one order of target 10 with the given owned count and 0.3 cash, then
    /// seven more at 0 of 20, eight in all.
    /// </summary>
    public static string Orders(int firstOwned)
    {
        return "{'homeList':[{'ownNum':" + firstOwned + ",'targetNum':10,'cashStr':'0.3'}"
            + string.Concat(Enumerable.Repeat(",{'ownNum':0,'targetNum':20,'cashStr':'1'}", 7)) + "]}";
    }

    [Fact]
    public void TheAppsGuideIsSavedAndAFinishedOneOpensTheBox()
    {
        // Without a getGuide answer the saved flag is 0 and no box call is made. The second start
        // answers status 1, and the flag becomes 1 with the box call made.
        var app = Start();
        Assert.Equal(0, PlayerPrefs.GetInt("isFirstPlant", -1));
        Assert.DoesNotContain("guideOverPlayPlyBox()", app.calls);
        app = Start("getGuide", "{'status':1}");
        Assert.Equal(1, PlayerPrefs.GetInt("isFirstPlant", -1));
        Assert.Contains("guideOverPlayPlyBox()", app.calls);
    }

    [Fact]
    public void TheTutorialRunsItsStepsInTurnAndSavesItsHints()
    {
        // Step 2 follows planting, step 3 follows the one-minute growth (waited as 61 s), and step
        // 4 follows the harvest. setStep4 then reaches step 5, and unlocking and the cloud dialog
        // each save a hint flag.
        var app = Start();
        Assert.True(Active("guideBg") && Active("step1"));
        Do("land1 onClickPlantFruit");
        Assert.True(Active("step2") && !Active("step1"));
        Do("wait 61");
        Assert.True(Active("step3") && !Active("step2"));
        Do("land1 onClickRewardFruit");
        Assert.True(Active("step4") && Active("guideUpHand") && !Active("guideBg"));
        Do("guideParent setStep4");
        Assert.True(Active("step5") && !Active("step4"));
        Assert.Contains("guideOverPlayPlyBox()", app.calls);
        Do("land2 onClickUnLockPlant");
        Assert.Equal(1, PlayerPrefs.GetInt("DDHY_GUIDE_FIVE", -1));
        Assert.False(Active("step5"));
        Do("dialog showCloudSpeedDialog");
        Assert.Equal(1, PlayerPrefs.GetInt("DDHY_GUIDE_SIX", -1));
        Do("land3 onClickUnLockPlant", "land4 onClickUnLockPlant");
        Assert.True(Active("step7"));
    }

    [Fact]
    public void PlantingUsesASeedAndStartsTheCountdown()
    {
        var app = Start();
        Do("land1 onClickPlantFruit");
        Assert.Equal(2, Land(1).seedNum);
        Assert.Equal("growing", Panel(1));
        Assert.Equal("00:01:00", Text("land1/growing/timer/fruitTimeTv"));
        Assert.Contains("getUnlockLandNew(1, 2, 0)", app.calls);
    }

    [Fact]
    public void GrowingCountsDownAndRipensAtZero()
    {
        Start();
        // The harvest click 15 s in lands on an unripe land. The timer still reads 30 s left at 30
        // s, so the click changed nothing; fillAmount 0.5 is 30 of the 60 seconds remaining.
        Do("land1 onClickPlantFruit", "wait 15", "land1 onClickRewardFruit", "wait 15");
        Assert.Equal("00:00:30", Text("land1/growing/timer/fruitTimeTv"));
        Assert.Equal(0.5f, Get<Image>("land1/growing/timer/progressBarImg").fillAmount);
        // At 60 s the panel still shows growing; it turns ripe within the next second.
        Do("wait 30");
        Assert.Equal("growing", Panel(1));
        Do("wait 1");
        Assert.Equal("ripe", Panel(1));
    }

    [Fact]
    public void AcceleratorWaterUsesABottleAndCutsFifteenMinutes()
    {
        var app = Start();
        // One bottle is used, leaving 3. Fifteen minutes off a one-minute growth ripens the land
        // within two seconds, and the bottle icon returns within five more.
        Do("land1 onClickPlantFruit", "land1 onClickSpeedFruit");
        Assert.Equal(3, CoinNumControl.GetIns().getMyWaterBottle);
        Assert.True(Active("land1/growing/water") && !Active("land1/growing/bottle"));
        Assert.Contains("getUseAcceleratorsSync(1)", app.calls);
        Do("wait 1");
        Assert.Equal("-15<color=#FFFFFF>分钟</color>", Text("land1/growing/flyParent/clock/timeTv"));
        Do("wait 1");
        Assert.Equal("ripe", Panel(1));
        Do("wait 5");
        Assert.True(Active("land1/growing/bottle"));
    }

    [Fact]
    public void HarvestingPaysTheProfitAndRaisesThatFlowersOrder()
    {
        var app = Start();
        Do("land1 onClickPlantFruit", "wait 61", "land1 onClickRewardFruit");
        // 127 is the 120 coins the first test reads at start, plus the profit of 7 that the float
        // shows after 1.1 s.
        Assert.Equal(127, CoinNumControl.GetIns().getMyCoin);
        Assert.Equal("empty", Panel(1));
        Assert.True(Active("land1/rewardFloat") && Active("land1/flyFlower"));
        Assert.Contains("getUnlockLandNew(1, 3, 0)", app.calls);
        Assert.Contains("getCard(0)", app.calls);
        Do("wait 1.1");
        Assert.Equal("7", Text("land1/rewardFloat/getFruitMoneyTv"));
        Assert.Equal("10/10", Text("flower1/progressTv"));
        var list = LitJson.JsonMapper.ToObject(LaterFarm());
        list["landList"][0]["profit"] = 9;
        // The second harvest follows a land list pushed through sycnLandListSuccess with profit 9
        // on ripe land 1. The float therefore shows the list's profit rather than a fixed 7.
        Do("Form_land sycnLandListSuccess " + list.ToJson(), "land1 onClickRewardFruit", "wait 1.1");
        Assert.Equal("9", Text("land1/rewardFloat/getFruitMoneyTv"));
    }

    [Fact]
    public void UnlockingFreesTheLandAndMakesTheNextOneNext()
    {
        var app = Start();
        // The first unlock goes through without a video and makes land 3 next. Unlocking land 3
        // then asks for a video, and land 4 becomes next.
        Do("land2 onClickUnLockPlant");
        Assert.Equal(new[] { "empty", "next" }, new[] { Panel(2), Panel(3) });
        Assert.True(Active("jiesuodikuai"));
        Assert.Equal("seed2", Get<Image>("goodsUnlockSprit/wareImg").sprite.name);
        Assert.Contains("getUnlockLandNew(2, 1, 0)", app.calls);
        Assert.DoesNotContain("lookAdVideoUnLockLand()", app.calls);
        Do("land3 onClickUnLockPlant");
        Assert.Contains("lookAdVideoUnLockLand()", app.calls);
        Assert.Equal(new[] { "empty", "next", "locked" }, new[] { Panel(3), Panel(4), Panel(5) });
    }

    [Fact]
    public void BuyingASeedPaysItsPriceAndPlants()
    {
        var app = Start("getListLandNew", LaterFarm());
        // Land 2 has no seeds in LaterFarm, so planting opens the not-enough dialog. Buying then
        // takes 120 coins to 110, the 10 matching the second argument of that call.
        Do("land2 onClickPlantFruit");
        Assert.Contains("seedNotEnoughDialog(2, 10, 3)", app.calls);
        Do("Form_land onBuySeed");
        Assert.Equal(110, CoinNumControl.GetIns().getMyCoin);
        Assert.Equal("growing", Panel(2));
        Assert.Contains("getBuySeed(2, 0)", app.calls);
    }

    [Fact]
    public void ASeedByVideoPlantsAndUsesAVideo()
    {
        var app = Start("getListLandNew", LaterFarm());
        Do("land2 onClickPlantFruit", "Form_land onVideoSeedReceive");
        Assert.Contains("getVideoSeedReceiveNew(2, 0)", app.calls);
        Assert.Equal("growing", Panel(2));
        Assert.Equal(2, CoinNumControl.GetIns().getSubSeedVideoNum);
    }

    [Fact]
    public void AnAcceleratorByVideoSetsTheBottlesWatersTheLandAndUsesAVideo()
    {
        // The video answer sets 0 bottles, so each speed click needs another video. The third
        // video request gets the used-up toast and never reaches the app, leaving two calls.
        var app = Start("getVideoAcceleratorsReceive", "{'status':1,'acceleratorsNum':0}");
        Do("land1 onClickPlantFruit", "Form_land onVideoAcceleratorReceive");
        Assert.Contains("getVideoAcceleratorsReceive(listener, 1)", app.calls);
        Assert.Equal(0, CoinNumControl.GetIns().getMyWaterBottle);
        Assert.True(Active("land1/growing/water"));
        Do("land1 onClickSpeedFruit");
        Assert.Equal("每天晚上0点重置视频次数 (剩余1次)", Text("jiasuNumTv"));
        Do("Form_land onVideoAcceleratorReceive", "land1 onClickSpeedFruit", "Form_land onVideoAcceleratorReceive");
        Assert.Equal("视频次数已用完，明天再来吧~", Toast());
        Assert.Equal(2, app.calls.Count(c => c == "getVideoAcceleratorsReceive(listener, 1)"));
    }

    [Fact]
    public void TheCloudFertilisesEveryGrowingLand()
    {
        var app = Start();
        // Only growing land 1 gets fertiliser; empty land 2 does not. 1.3 s later, land 1's clock
        // shows ten minutes taken off.
        Do("land1 onClickPlantFruit", "dialog showCloudSpeedDialog");
        Assert.Contains("showCloudDialog(10, 3)", app.calls);
        Do("Form_land onClickCloudSpeed");
        Assert.Contains("getCloudSpeed(listener)", app.calls);
        Assert.True(Active("land1/growing/fertiliser"));
        Assert.False(Active("land2/growing/fertiliser"));
        Do("wait 1.3");
        Assert.Equal("-10<color=#FFFFFF>分钟</color>", Text("land1/growing/flyParent/clock/timeTv"));
        Assert.Equal(3, app.calls.Count(c => c == "getHomeInfo(listener)"));
    }

    [Fact]
    public void ALandRequestAnsweredOneOpensTheUnlockDialog()
    {
        var app = Start();
        Do("Form_land onClickUnlockLand 2 1");
        Assert.Contains("getUnlockLand(listener, 2, 1)", app.calls);
        Assert.True(Active("jiesuodikuai"));
        Assert.Equal(3, app.calls.Count(c => c == "getHomeInfo(listener)"));
    }

    [Fact]
    public void TheAppsLandListRedrawsEveryLand()
    {
        var app = Start("getListLandNew", LaterFarm());
        // Harvesting empties land 1 locally. The pause message asks the app for the list again,
        // and because it answers the same LaterFarm list, every land returns to its listed panel:
        // land 1 ripe again, land 3 at 90 s.
        Do("land1 onClickRewardFruit");
        Assert.Equal("empty", Panel(1));
        Do("Form_land OnApplicationPause false");
        Assert.Equal(2, app.calls.Count(c => c == "getListLandNew(2)"));
        Assert.Equal(new[] { "ripe", "empty", "growing", "next", "locked" }, Enumerable.Range(1, 5).Select(Panel));
        Assert.Equal("00:01:30", Text("land3/growing/timer/fruitTimeTv"));
    }

    [Fact]
    public void TheWarehouseLaysOutTheTabsItems()
    {
        var app = Start();
        Do("dialog showHomeWareDialog");
        Assert.Contains("showWareHouseDialog()", app.calls);
        // The items are taken once, before the tab change, so the later sprite check needs the
        // grid to refill these same objects.
        var items = Engine.Children(Obj("wareGrid")).ToArray();
        Assert.Equal(new[] { "fruit1", "fruit2", "fruit3" }, items.Select(i => i.GetComponent<WareItem>().wareImg.sprite.name));
        Assert.Equal("9", items[0].GetComponent<WareItem>().wareNumTv.text);
        Do("tab2 OnPointerClick");
        Assert.Contains("getWareHouseData(listener, 2)", app.calls);
        Assert.Equal("seed2", items[1].GetComponent<WareItem>().wareImg.sprite.name);
    }

    [Fact]
    public void TheDialogsOpenCloseAndLeadToTheAppsPages()
    {
        var app = Start();
        // Each dialog is opened and closed by its own commands, and closes that lead to the app's
        // pages are checked by their calls.
        Do("dialog showCoinNotEnough", "dialog closeCoinNotEnoughJump");
        Assert.Contains("onClickEveryDayWelfare()", app.calls);
        Do("dialog showCoinNotEnough", "dialog closeCoinJumpToTask");
        Assert.Contains("onClickGetCoin()", app.calls);
        Assert.False(Active("coin_not_enough"));
        Do("dialog showOrderFailDialog");
        Assert.True(Active("order_fail"));
        Do("dialog closeOrderFailDailog", "dialog showOrderReceiveDialog 5");
        // An amount of 5 gives the accept-it button text, where 30 in the order test gave the
        // withdraw one.
        Assert.Equal("5<size=50>元</size>", Text("orderRedPackMoneyTv"));
        Assert.Equal("开心收下", Text("orderRedPackMoneyBtnTv"));
        Do("dialog closeOrderReceiveDailog", "dialog showGetBox");
        Assert.Equal("每天晚上0点重置视频次数 (剩余4次)", Text("boxnum"));
        Do("dialog closeGetBox", "dialog showUseSpeedWater 3");
        Assert.Equal("已拥有 <color=#FF9128>3</color>", Text("jiasujiNumTv"));
        Do("dialog closeUseSpeedWater", "dialog showRedPackPlan");
        Assert.Contains("onEventUtil(show_chaihongbao_dialog, 展示拆红包弹窗)", app.calls);
        Do("dialog closeRedPackPlan", "dialog showGetCoin");
        Assert.True(Active("get_coin"));
        Do("dialog closeGetCoin");
        Assert.False(Active("dialogBg"));
    }

    [Fact]
    public void ThePuzzlePieceGrowsSpinsFliesAndHides()
    {
        Start();
        // Two pieces in turn check that a second piece replays the whole animation after the first
        // one hides.
        for (int piece = 1; piece <= 2; piece++)
        {
            Do("Form_land getPuzzleCode " + piece);
            Assert.True(Active("puzzle"));
            // By 0.4 s the piece has grown past 1.1, and by 0.7 s it has left y = 0. Its image
            // turns within 0.05 s more, and the piece is hidden by 1.25 s.
            Do("wait 0.4");
            Assert.True(Obj("puzzle").transform.localScale.x > 1.1f);
            Do("wait 0.3");
            Assert.NotEqual(0, Obj("puzzle").transform.localPosition.y);
            float turn = Obj("puzzle/img").transform.rotation.eulerAngles.z;
            Do("wait 0.05");
            Assert.NotEqual(turn, Obj("puzzle/img").transform.rotation.eulerAngles.z);
            Do("wait 0.5");
            Assert.False(Active("puzzle"));
        }
    }
}
