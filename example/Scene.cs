// The game's scene, laid out as the engine would load it: every object the scripts look up by name,
// their components and the fields the editor would have set. Art is blank placeholders.
using System.Linq;
using AndroidApp;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>Builds the scene inactive, then switches it on, as a scene loads. No activity: the editor.</summary>
    public static GameObject Load(AndroidJavaObject activity)
    {
        // Set first: TitleControl and UnityToAndroid read this through AndroidJavaClass.GetStatic
        // in Awake, and null makes them run as in the editor, where their Android calls fail and
        // are only logged.
        UnityPlayer.currentActivity = activity;
        var canvas = new GameObject("Canvas");
        // Kept inactive while everything below is added, so that, as in Unity, no component's
        // Awake runs until the canvas is switched on at the end, by which point every field it
        // reads is wired.
        canvas.SetActive(false);
        // An inactive holder for templates: the shared flying clock and the warehouse item are
        // built under it, so they stay hidden while they sit there.
        var prefabs = Obj("prefabs", canvas, false);
        // Order matters here: BuildFarm looks up the title's flowers by name and BuildWarehouse
        // looks up the dialog object, so each must come after what it finds.
        BuildTitle(canvas);
        BuildFarm(canvas, prefabs);
        BuildDialog(canvas);
        BuildWarehouse(canvas, prefabs);
        BuildGuide(canvas);
        Obj("GameManager", canvas).AddComponent<UnityToAndroid>();
        var music = Obj("Music_Background", canvas).AddComponent<MusicPlayerControl>();
        music.audioSource = music.gameObject.AddComponent<AudioSource>();
        music.btnAudio = new AudioClip { name = "btn" };
        music.getRewardAudio = new AudioClip { name = "getReward" };
        music.cloudWaterAudio = new AudioClip { name = "cloudWater" };
        var toast = Obj("toast", canvas).AddComponent<ToastManager>();
        toast.gameObject.tag = "toast";
        // Starts inactive; ToastManager.CreatToast switches it on, and its coroutine switches it
        // off two seconds later.
        toast.toastObj = Obj("toastBg", toast.gameObject, false);
        toast.toastTv = Label("toastTv", toast.toastObj);
        Obj("windmill", canvas).AddComponent<WindMillAnim>();
        Obj("floatLabel", canvas).AddComponent<FloatTypeAnimation>();
        canvas.SetActive(true);
        return canvas;
    }

    static void BuildTitle(GameObject canvas)
    {
        var title = Obj("TitleView", canvas);
        title.AddComponent<TitleControl>();
        title.AddComponent<TitleCoinShow>().coinNumTv = Label("coinNumTv", title);
        title.AddComponent<HomeTitleListInfo>();
        // Eight flowers in one row: x = -280 + 80i runs from -280 for flower1 to 280 for flower8,
        // all at y 560; position is the zero-based index.
        for (int i = 0; i < 8; i++)
        {
            var flower = Obj("flower" + (i + 1), title).AddComponent<FlowerRedpackEvent>();
            flower.transform.localPosition = new Vector3(-280 + 80 * i, 560, 0);
            flower.position = i;
            flower.progressImg = Img("progressImg", flower.gameObject);
            flower.progressTv = Label("progressTv", flower.gameObject);
            flower.redPackTv = Label("redPackTv", flower.gameObject);
        }
    }

    static void BuildFarm(GameObject canvas, GameObject prefabs)
    {
        var farmObj = Obj("Form_land", canvas);
        var farm = farmObj.AddComponent<FarmControl>();
        farmObj.AddComponent<LandListEvent>();
        farm.cloudTimeTv = Label("cloudTimeTv", farmObj);
        farm.landObjList = new GameObject[8];

        // One clock under the template holder, shared by all eight timers through flyClock.
        var clock = Obj("clock", prefabs).AddComponent<Clock_Fly>();
        clock.timeTv = Label("timeTv", clock.gameObject);

        for (int i = 0; i < 8; i++)
        {
            var land = Obj("land" + (i + 1), farmObj);
            // A three-column grid with x = -200 + 200(i % 3) and y = 300 - 200(i / 3): land1 sits
            // at (-200, 300), land4 at (-200, 100) and land8 (i = 7) at (0, -100), so the third
            // row holds only two lands.
            land.transform.localPosition = new Vector3(-200 + 200 * (i % 3), 300 - 200 * (i / 3), 0);
            farm.landObjList[i] = land;
            // One LandDataControl per land; the unlock, plant, reward, float-reward and timer
            // scripts below all get the same position i and this instance as mLandData.
            var data = land.AddComponent<LandDataControl>();
            data.position = i;
            var show = land.AddComponent<LandShowControl>();

            // Five sibling panels, each with a CanvasGroup, stand for the land's states: locked,
            // next to unlock, empty, ripe and growing; all of them start active.
            show.UnLockLand = Panel("locked", land);
            show.WaitLockLand = Panel("next", land);
            var unlock = show.WaitLockLand.AddComponent<LandUnLockControl>();
            unlock.position = i;
            unlock.mLandData = data;
            unlock.unLockNameTv = Label("unLockNameTv", show.WaitLockLand);
            // The price label starts with the unlock price that LandListDataControl gives for land
            // i at the moment the scene is built.
            unlock.unLockPriceTv = Label("unLockPriceTv", show.WaitLockLand, LandListDataControl.GetIns().getLandData(i).unlockPrice.ToString());
            unlock.videoIconImg = Img("videoIcon", show.WaitLockLand);
            // The sign animation sits on the same panel as the unlock script, and its Animator is
            // on the paizi child.
            unlock.landAnim = show.WaitLockLand.AddComponent<LandAnimationControl>();
            unlock.landAnim.paiziObj = Obj("paizi", show.WaitLockLand);
            unlock.landAnim.paiziObj.AddComponent<Animator>();
            unlock.landAnim.PaiziPlayAnim = new AnimationClip { name = "PaiziPlay" };
            unlock.landAnim.PaiziStopAnim = new AnimationClip { name = "PaiziStop" };

            show.LockLandUnPlant = Panel("empty", land);
            var plant = show.LockLandUnPlant.AddComponent<LandPlantControl>();
            plant.position = i;
            plant.mLandData = data;

            show.LockLandPlantReward = Panel("ripe", land);
            var reward = show.LockLandPlantReward.AddComponent<LandRewardControl>();
            reward.position = i;
            reward.mLandData = data;
            // The land data and the timer both keep this same reward script, so either one can
            // reach the ripe panel.
            data.landReward = reward;
            // Both reward effects start inactive; the reward script reaches them through getFruit
            // and getFruit2.
            var money = Obj("rewardFloat", land, false).AddComponent<FloatGetRewardAnim>();
            money.position = i;
            money.mLandData = data;
            money.getFruitMoneyTv = Label("getFruitMoneyTv", money.gameObject);
            reward.getFruit = money.gameObject;
            var fly = Obj("flyFlower", land, false).AddComponent<FlyFruitAnim>();
            // Land i flies toward the title flower with the same index, flower(i+1), which
            // BuildTitle has already made.
            fly.targetObj = Engine.Find("flower" + (i + 1));
            reward.getFruit2 = fly.gameObject;

            show.LockLandPlant = Panel("growing", land);
            // The timer holds every growing-state effect: the shared clock, the bottle, the water
            // tip, the worm, and the water and fertiliser animations added below.
            var time = Panel("timer", show.LockLandPlant).AddComponent<Fruit_Time>();
            time.position = i;
            time.mLandData = data;
            time.landReward = reward;
            time.fruitTimeTv = Label("fruitTimeTv", time.gameObject);
            time.progressBarImg = Img("progressBarImg", time.gameObject);
            time.flyClock = clock.gameObject;
            time.flyParent = Obj("flyParent", show.LockLandPlant);
            time.floatBottle = Obj("bottle", show.LockLandPlant);
            time.floatWaterObj = Obj("waterTip", show.LockLandPlant);
            time.floatWormObj = Obj("worm", show.LockLandPlant, false);
            var water = Obj("water", show.LockLandPlant, false).AddComponent<FloatWaterAnim>();
            water.waterBottleObj = Obj("waterBottle", water.gameObject);
            water.waterDrop = Obj("waterDrop", water.gameObject);
            water.time = time.gameObject;
            time.flyWater = water.gameObject;
            var food = Obj("fertiliser", show.LockLandPlant, false).AddComponent<FloatPlantFoodAnim>();
            food.plantFoodBag = Obj("bag", food.gameObject);
            food.plantFoodGmg = Obj("food", food.gameObject);
            time.floatPlantFoodAnim = food.gameObject;
        }

        // One puzzle effect for the whole farm, inactive at first, flying toward a fixed target at
        // (300, 500).
        var puzzle = Obj("puzzle", farmObj, false).AddComponent<LandPuzzleAnimation>();
        puzzle.img = Obj("img", puzzle.gameObject);
        puzzle.targetObj = Obj("puzzleTarget", farmObj);
        puzzle.targetObj.transform.localPosition = new Vector3(300, 500, 0);
        farm.floatpuzzle = puzzle.gameObject;

        var cloud = Obj("cloud", farmObj, false).AddComponent<CloudWaterAnim>();
        cloud.littleWater = Obj("littleWater", cloud.gameObject);
        cloud.targetObj = farm.landObjList[0];
    }

    static void BuildDialog(GameObject canvas)
    {
        var dialogObj = Obj("dialog", canvas);
        var d = dialogObj.AddComponent<DialogControl>();
        // Every dialog is an inactive child of this inactive background, so showing one needs both
        // of them switched on.
        var bg = Obj("dialogBg", dialogObj, false);
        d.dialog = bg;
        d.get_coin = Dialog("get_coin", bg);
        d.jiasu = Dialog("jiasu", bg);
        d.jiasuGetNumtv = Label("jiasuGetNumtv", d.jiasu);
        d.jiasuGetNumBtntv = Label("jiasuGetNumBtntv", d.jiasu);
        d.jiasuNumTv = Label("jiasuNumTv", d.jiasu);
        d.jiesuodikuai = Dialog("jiesuodikuai", bg);
        d.jiesuodikuai.AddComponent<UnLockGoods>();
        // The unlock dialog's seed icon is one WareItem: DialogControl holds it as an object and
        // UnLockShw as the component, so setSeedTypeData changes the icon DialogControl shows.
        d.goodsUnlockSprit = Ware("goodsUnlockSprit", d.jiesuodikuai).gameObject;
        d.jiesuodikuai.AddComponent<UnLockShw>().seedItem = d.goodsUnlockSprit.GetComponent<WareItem>();
        d.coin_not_enough = Dialog("coin_not_enough", bg);
        d.use_speed_water = Dialog("use_speed_water", bg);
        d.jiasujiNumTv = Label("jiasujiNumTv", d.use_speed_water);
        d.cloud_speed = Dialog("cloud_speed", bg);
        d.cloudSpeedNumTv = Label("cloudSpeedNumTv", d.cloud_speed);
        d.seed_not_enough = Dialog("seed_not_enough", bg);
        var seed = d.seed_not_enough.AddComponent<Seed_Not_Enouth>();
        // Chained assignment: DialogControl and Seed_Not_Enouth share the same labels and icon,
        // not copies of them.
        d.videoBuySeedPriceTv = seed.videoBuySeedPriceTv = Label("videoBuySeedPriceTv", d.seed_not_enough);
        d.videoBuySeedNumTv = seed.videoBuySeedNumTv = Label("videoBuySeedNumTv", d.seed_not_enough);
        d.seedNoSprite = seed.seedNoSprite = Ware("seedNoSprite", d.seed_not_enough).gameObject;
        d.seedBtnReceive = Obj("seedBtnReceive", d.seed_not_enough, false).AddComponent<Button>();
        d.seed_not_enough2 = Dialog("seed_not_enough2", bg);
        d.order_success = Dialog("order_success", bg);
        d.orderSuccessTitle = Label("orderSuccessTitle", d.order_success);
        d.shouhuotv = Label("shouhuotv", d.order_success);
        d.duihuantv = Label("duihuantv", d.order_success);
        d.ordergoods = Ware("ordergoods", d.order_success).gameObject;
        d.closeImg = Obj("closeImg", d.order_success);
        d.order_fail = Dialog("order_fail", bg);
        d.orderReceiveDialog = Dialog("orderReceiveDialog", bg);
        d.orderRedPackMoneyTv = Label("orderRedPackMoneyTv", d.orderReceiveDialog);
        d.orderRedPackMoneyBtnTv = Label("orderRedPackMoneyBtnTv", d.orderReceiveDialog);
        d.redPackPlan = Dialog("redPackPlan", bg);
        d.get_box = Dialog("get_box", bg);
        d.boxnum = Label("boxnum", d.get_box);
    }

    static void BuildWarehouse(GameObject canvas, GameObject prefabs)
    {
        var ware = Obj("homeWare", canvas).AddComponent<HomeWareControl>();
        ware.wareGrid = Obj("wareGrid", ware.gameObject);
        // The warehouse item template sits under the inactive template holder, and only this item
        // gets a count label; other Ware icons have none.
        var item = Ware("wareItem", prefabs);
        item.wareNumTv = Label("wareNumTv", item.gameObject);
        ware.wareItem = item.gameObject;
        // Nine slots for warehouse entries, left empty here; the three tabs are filled in by the
        // loop.
        ware.wareList = new GameObject[9];
        ware.tabList = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // A fresh local on each pass: each handler captures its own type, 1, 2 or 3, whereas
            // capturing the shared loop variable i would leave all three reading its final value,
            // 3.
            int type = i + 1;
            var tab = Obj("tab" + type, ware.gameObject).AddComponent<Toggle>();
            // Set before the handler is attached, so tab1 starts on without calling
            // setContentList.
            tab.isOn = type == 1;
            tab.onValueChanged = on =>
            {
                // Runs on any change to this tab, on or off: it turns the other two tabs off and
                // loads the list for this tab's type. tabList is read when the handler runs, by
                // which time the loop has filled it.
                foreach (var other in ware.tabList.Where(t => t != tab.gameObject)) other.GetComponent<Toggle>().isOn = false;
                ware.setContentList(type);
            };
            ware.tabList[i] = tab.gameObject;
        }
        Engine.Find("dialog").GetComponent<DialogControl>().homeWare = ware.gameObject;
    }

    static void BuildGuide(GameObject canvas)
    {
        var guide = Obj("guideParent", canvas).AddComponent<UserGuide>();
        guide.guideBg = Obj("guideBg", guide.gameObject, false);
        guide.guideHand = Obj("guideHand", guide.gameObject, false);
        guide.guideUpHand = Obj("guideUpHand", guide.gameObject, false);
        guide.step1 = Obj("step1", guide.gameObject, false);
        guide.step2 = Obj("step2", guide.gameObject, false);
        guide.step3 = Obj("step3", guide.gameObject, false);
        guide.step4 = Obj("step4", guide.gameObject, false);
        guide.step5 = Obj("step5", guide.gameObject, false);
        guide.step6 = Obj("step6", guide.gameObject, false);
        guide.step7 = Obj("step7", guide.gameObject, false);
    }

    /// <summary>
    /// The object is parented first and then its local position is reset to zero, so callers set
    /// positions afterwards, relative to the parent.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(0, 0, 0);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Panels get a CanvasGroup so their alpha can be faded, and they start active.
    /// </summary>
    static GameObject Panel(string name, GameObject parent)
    {
        var panel = Obj(name, parent);
        panel.AddComponent<CanvasGroup>();
        return panel;
    }

    static GameObject Dialog(string name, GameObject parent)
    {
        var dialog = Obj(name, parent, false);
        dialog.AddComponent<CanvasGroup>();
        dialog.AddComponent<DialogOpenAnim>();
        return dialog;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Img(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<Image>();
    }

    /// <summary>An item icon: blank sprites stand in for the flower, seed and accelerator art.</summary>
    static WareItem Ware(string name, GameObject parent)
    {
        var item = Obj(name, parent).AddComponent<WareItem>();
        item.wareImg = Img("wareImg", item.gameObject);
        // These counts fix the valid ids, since WareItem picks sprite id-1: fruit and seed ids run
        // 1 to 9, and jsj ids run 1 to 4.
        item.fruitSprites = Sprites("fruit", 9);
        item.seedSprites = Sprites("seed", 9);
        item.jsjSprites = Sprites("jsj", 4);
        return item;
    }

    static Sprite[] Sprites(string kind, int count)
    {
        // Names count from 1: Sprites("jsj", 4) gives jsj1 to jsj4, so setJsjType(4) picks jsj4.
        return Enumerable.Range(1, count).Select(i => new Sprite { name = kind + i }).ToArray();
    }
}
