/*
 * Keeps the eight land records, the worm settings and the guide flag in one shared instance that
 * is created on first use. saveLandListJson parses a land-list JSON and copies each entry into the
 * array. It then pushes the summed fruit count and the first land's accelerator count into
 * CoinNumControl and stores the raw JSON in PlayerPrefs. getLandData and getCloudTime parse the
 * held JSON when a slot they read is still empty. isCreatWorm uses the parsed rate and fruit
 * threshold to roll whether worms appear.
 */
using UnityEngine;




/// <summary>
/// 本地缓存地块数据控制类
/// </summary>
public class LandListDataControl
{
    /// <summary>
    /// PlayerPrefs key under which each parsed JSON string is stored.
    /// </summary>
    private string LAND_LIST_DATA_JSON = "LandListDataJson";

    //土地名字
    private string[] landNameList = { "红玫瑰", "紫玫瑰", "铃兰", "菊花", "蝴蝶兰", "郁金香", "风信子", "七色花" };

    /// <summary>
    /// Built-in land list used when a slot is read before any save; saveLandListJson overwrites
    /// this field, so later fallbacks parse the most recently saved string instead.
    /// </summary>
    string landListJson = "{\"landList\":[{\"id\":1,\"name\":\"红玫瑰\",\"unlockPrice\":0,\"seedPrice\":5,\"profit\":7,\"second\":0,\"countDownSecond\":0,\"status\":1,\"seedNum\":3,\"cloudSecond\":10,\"acceleratorsSecond\":15,\"guideStatus\":0,\"growList\":[{\"start\":31,\"countdown\":60},{\"start\":41,\"countdown\":120},{\"start\":46,\"countdown\":300},{\"start\":51,\"countdown\":480},{\"start\":71,\"countdown\":600},{\"start\":81,\"countdown\":960},{\"start\":91,\"countdown\":1200},{\"start\":96,\"countdown\":1500},{\"start\":141,\"countdown\":1800},{\"start\":146,\"countdown\":3600},{\"start\":100000,\"countdown\":3600}],\"fruitNum\":0,\"acceleratorsNum\":4,\"targetVideoNum\":0,\"currentVideoNum\":0,\"stopSecond\":0,\"suspend\":0},{\"id\":2,\"name\":\"紫玫瑰\",\"unlockPrice\":5,\"seedPrice\":10,\"profit\":15,\"second\":0,\"countDownSecond\":0,\"status\":4,\"seedNum\":3,\"cloudSecond\":10,\"acceleratorsSecond\":15,\"guideStatus\":0,\"growList\":[{\"start\":31,\"countdown\":120},{\"start\":41,\"countdown\":240},{\"start\":46,\"countdown\":480},{\"start\":51,\"countdown\":600},{\"start\":71,\"countdown\":960},{\"start\":81,\"countdown\":1200},{\"start\":91,\"countdown\":1500},{\"start\":96,\"countdown\":1800},{\"start\":141,\"countdown\":2400},{\"start\":146,\"countdown\":3600},{\"start\":100000,\"countdown\":3600}],\"fruitNum\":0,\"acceleratorsNum\":4,\"targetVideoNum\":0,\"currentVideoNum\":0,\"stopSecond\":0,\"suspend\":0},{\"id\":3,\"name\":\"铃兰\",\"unlockPrice\":10,\"seedPrice\":20,\"profit\":32,\"second\":0,\"countDownSecond\":0,\"status\":0,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":15,\"guideStatus\":0,\"growList\":[{\"start\":31,\"countdown\":240},{\"start\":41,\"countdown\":360},{\"start\":46,\"countdown\":480},{\"start\":51,\"countdown\":720},{\"start\":71,\"countdown\":1080},{\"start\":81,\"countdown\":1500},{\"start\":91,\"countdown\":1800},{\"start\":96,\"countdown\":2400},{\"start\":141,\"countdown\":2700},{\"start\":146,\"countdown\":3600},{\"start\":100000,\"countdown\":3600}],\"fruitNum\":0,\"acceleratorsNum\":4,\"targetVideoNum\":1,\"currentVideoNum\":0,\"stopSecond\":0,\"suspend\":0},{\"id\":4,\"name\":\"菊花\",\"unlockPrice\":50,\"seedPrice\":30,\"profit\":52,\"second\":0,\"countDownSecond\":0,\"status\":0,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":15,\"guideStatus\":0,\"growList\":[{\"start\":31,\"countdown\":480},{\"start\":41,\"countdown\":600},{\"start\":46,\"countdown\":720},{\"start\":51,\"countdown\":960},{\"start\":71,\"countdown\":1200},{\"start\":81,\"countdown\":1680},{\"start\":91,\"countdown\":2160},{\"start\":96,\"countdown\":2700},{\"start\":141,\"countdown\":3000},{\"start\":146,\"countdown\":3600},{\"start\":100000,\"countdown\":3600}],\"fruitNum\":0,\"acceleratorsNum\":4,\"targetVideoNum\":1,\"currentVideoNum\":0,\"stopSecond\":0,\"suspend\":0},{\"id\":5,\"name\":\"蝴蝶兰\",\"unlockPrice\":100,\"seedPrice\":50,\"profit\":90,\"second\":0,\"countDownSecond\":0,\"status\":0,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":15,\"guideStatus\":0,\"growList\":[{\"start\":31,\"countdown\":720},{\"start\":41,\"countdown\":960},{\"start\":46,\"countdown\":1200},{\"start\":51,\"countdown\":1800},{\"start\":71,\"countdown\":2400},{\"start\":81,\"countdown\":3000},{\"start\":91,\"countdown\":3600},{\"start\":96,\"countdown\":4500},{\"start\":141,\"countdown\":5400},{\"start\":146,\"countdown\":5400},{\"start\":100000,\"countdown\":5400}],\"fruitNum\":0,\"acceleratorsNum\":4,\"targetVideoNum\":1,\"currentVideoNum\":0,\"stopSecond\":0,\"suspend\":0},{\"id\":6,\"name\":\"郁金香\",\"unlockPrice\":200,\"seedPrice\":100,\"profit\":144,\"second\":0,\"countDownSecond\":0,\"status\":0,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":15,\"guideStatus\":0,\"growList\":[{\"start\":31,\"countdown\":960},{\"start\":41,\"countdown\":1200},{\"start\":46,\"countdown\":1800},{\"start\":51,\"countdown\":2400},{\"start\":71,\"countdown\":3000},{\"start\":81,\"countdown\":3600},{\"start\":91,\"countdown\":4500},{\"start\":96,\"countdown\":5400},{\"start\":141,\"countdown\":7200},{\"start\":146,\"countdown\":7200},{\"start\":100000,\"countdown\":7200}],\"fruitNum\":0,\"acceleratorsNum\":4,\"targetVideoNum\":1,\"currentVideoNum\":0,\"stopSecond\":0,\"suspend\":0},{\"id\":7,\"name\":\"风信子\",\"unlockPrice\":300,\"seedPrice\":200,\"profit\":256,\"second\":0,\"countDownSecond\":0,\"status\":0,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":15,\"guideStatus\":0,\"growList\":[{\"start\":31,\"countdown\":1200},{\"start\":41,\"countdown\":1800},{\"start\":46,\"countdown\":2400},{\"start\":51,\"countdown\":3000},{\"start\":71,\"countdown\":3600},{\"start\":81,\"countdown\":4500},{\"start\":91,\"countdown\":5400},{\"start\":96,\"countdown\":7200},{\"start\":141,\"countdown\":9000},{\"start\":146,\"countdown\":9000},{\"start\":100000,\"countdown\":9000}],\"fruitNum\":0,\"acceleratorsNum\":4,\"targetVideoNum\":1,\"currentVideoNum\":0,\"stopSecond\":0,\"suspend\":0},{\"id\":8,\"name\":\"七色花\",\"unlockPrice\":500,\"seedPrice\":300,\"profit\":388,\"second\":0,\"countDownSecond\":0,\"status\":0,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":15,\"guideStatus\":0,\"growList\":[{\"start\":31,\"countdown\":1800},{\"start\":41,\"countdown\":2400},{\"start\":46,\"countdown\":3000},{\"start\":51,\"countdown\":3600},{\"start\":71,\"countdown\":4500},{\"start\":81,\"countdown\":5400},{\"start\":91,\"countdown\":7200},{\"start\":96,\"countdown\":9000},{\"start\":141,\"countdown\":10800},{\"start\":146,\"countdown\":10800},{\"start\":100000,\"countdown\":10800}],\"fruitNum\":0,\"acceleratorsNum\":4,\"targetVideoNum\":1,\"currentVideoNum\":0,\"stopSecond\":0,\"suspend\":0}],\"rate\":80,\"configNum\":20,\"timeRate\":0.5}";

    private static LandListDataControl instance;

    private bool isShowGuide = false;
    /// <summary>
    /// Worm chance taken from the JSON rate field; isProbabilityHit reads it in steps of 5 out of
    /// 100.
    /// </summary>
    private int wormRate;
    /// <summary>
    /// Total fruit count that must be reached before any worm roll takes place.
    /// </summary>
    private int safetyFruitNum;
    /// <summary>
    /// Multiplier applied to a grow-table countdown when LandDataControl draws a pause time.
    /// </summary>
    private float mTimeRate;

    /// <summary>
    /// Fixed eight slots indexed by land position; saveLandListJson writes entry i into slot i.
    /// </summary>
    private LandEntity[] landDataList = new LandEntity[8];

    /// <summary>
    /// Created on the first call and returned by every later call; it is a plain class, not a scene
    /// object.
    /// </summary>
    public static LandListDataControl GetIns()
    {
        if (instance == null)
        {
            instance = new LandListDataControl();
        }
        return instance;
    }

    /// <summary>
    /// 保存地块数据
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public bool saveLandListJson(string json)
    {
        // The field is replaced before parsing, so it holds the new string even if parsing yields
        // no list.
        landListJson = json; //保存json
        LandListEntity list = JsonUtility.FromJson<LandListEntity>(json);
        if (list != null)
        {
            wormRate = list.rate;
            safetyFruitNum = list.configNum;
            mTimeRate = list.timeRate;
            Debug.Log("初始化");
            //初始化水果数据
            int fruitNum = 0;
            for (int i = 0; i < list.landList.Length; i++)
            {
                // Fruit counts are summed across all lands and written to CoinNumControl once
                // after the loop.
                landDataList[i] = list.landList[i];
                fruitNum += list.landList[i].fruitNum;
                // Finding the land with id 2 in any status other than 4 sets a PlayerPrefs flag,
                // and nothing here clears it.
                if (list.landList[i].id == 2 && list.landList[i].status != 4)
                {
                    PlayerPrefs.SetInt("DDHY_GUIDE_FIVE", 1);
                }
            }
            CoinNumControl.GetIns().getMyAllFruit = fruitNum;
            // The accelerator count comes from the first land only.
            CoinNumControl.GetIns().getMyWaterBottle = list.landList[0].acceleratorsNum;
            //绕出引导
            if (!getIsShowGuide && landDataList[0] != null)
            {
                // This is reached only while the guide flag is false, so guideStatus 0 on the
                // first land turns the flag on, and no later save turns it off here.
                if (landDataList[0].guideStatus == 0)
                {
                    getIsShowGuide = true;
                }
                else
                {
                    getIsShowGuide = false;
                }
            }
            PlayerPrefs.SetString(LAND_LIST_DATA_JSON, json);
        }
        // Reports whether the key exists at all, so it can be true from an earlier save even when
        // this parse produced no list.
        return PlayerPrefs.HasKey(LAND_LIST_DATA_JSON);

    }

    /// <summary>
    /// 按序号获得地块数据
    /// </summary>
    /// <returns></returns>
    public LandEntity getLandData(int position)
    {
        // An empty slot triggers a parse of landListJson before the slot is returned.
        if (landDataList[position] == null)
        {
            //读取默认地块数据
            saveLandListJson(landListJson);
        }
        return landDataList[position];
    }
    /// <summary>
    /// 获得云朵倒计时
    /// </summary>
    /// <returns></returns>
    public int getCloudTime()
    {
        if (landDataList[0] == null)
        {
            //读取默认地块数据
            saveLandListJson(landListJson);
        }
        // Falls back to 10 when even a fresh parse leaves the first slot empty.
        if (landDataList[0] == null)
        {
            return 10;
        }
        return landDataList[0].cloudSecond;
    }

    /// <summary>
    /// 是否出虫子
    /// </summary>
    /// <param name="position"></param>
    public bool isCreatWorm(int position)
    {
        bool showWorm = false;
        // Below safetyFruitNum total fruit the answer is false without rolling; at or above it,
        // wormRate decides.
        if (CoinNumControl.GetIns().getMyAllFruit >= safetyFruitNum)
        {
            showWorm = isProbabilityHit(wormRate);
        }
        return showWorm;
    }

    /// <summary>
    /// Marks the first rate/5 of 20 slots true and picks one slot at random, so the chance is
    /// (rate/5)/20. E.g. a rate of 80 gives 16 true slots, a chance of 16 in 20; a rate of 83
    /// rounds down to the same 16.
    /// </summary>
    bool isProbabilityHit(int probabilityNum)
    {
        int num = probabilityNum / 5;
        bool[] probabilityArr = new bool[20];
        for (int i = 0; i < num; i++)
        {
            probabilityArr[i] = true;
        }
        return probabilityArr[Random.Range(0, probabilityArr.Length)];
    }

    /// <summary>
    /// 展示引导
    /// </summary>
    public bool getIsShowGuide
    {
        // Set from the first land's guideStatus by saveLandListJson, and also writable from
        // outside.
        get { return isShowGuide; }
        set { isShowGuide = value; }
    }

    /// <summary>
    /// timeRate from the last successful parse; it is 0 before any parse.
    /// </summary>
    public float getTimeRate
    {
        get { return mTimeRate; }
    }
}
