// Runs the game as the example does: a fresh scene each test (engine, PlayerPrefs and the scripts'
// singletons reset), the app stand-in answering from host.json with the test's own answers on top.
using System.IO;
using System.Linq;
using System.Reflection;
using AndroidApp;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    /// <summary>Starts the game; answers are "key", "json" pairs over host.json; null: the editor.</summary>
    public static HostActivity Start(params string[] answers)
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        foreach (var type in new[] { typeof(CoinNumControl), typeof(LandListDataControl), typeof(EventControl) })
        {
            type.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
        HostActivity activity = null;
        if (answers != null)
        {
            var host = JsonMapper.ToObject(File.ReadAllText(HostActivity.DefaultFile));
            for (int i = 0; i < answers.Length; i += 2) host[answers[i]] = JsonMapper.ToObject("[" + answers[i + 1] + "]")[0];
            activity = new HostActivity(host.ToJson());
        }
        Scene.Load(activity);
        Engine.Run(Program.LineSeconds);
        return activity;
    }

    /// <summary>The app's land list later in a game: land 1 ripe, 2 empty without seeds, 3 growing for
    /// 90 s with a worm due at 80 s left, 4 next to unlock, the rest locked.</summary>
    public static string LaterFarm()
    {
        var list = JsonMapper.ToObject(File.ReadAllText(HostActivity.DefaultFile))["getListLandNew"];
        var lands = list["landList"];
        lands[0]["status"] = 3;
        lands[1]["status"] = 1;
        lands[1]["seedNum"] = 0;
        lands[2]["status"] = 2;
        lands[2]["countDownSecond"] = 90;
        lands[2]["stopSecond"] = 80;
        lands[3]["status"] = 4;
        return list.ToJson();
    }

    public static HostActivity Editor()
    {
        return Start(null);
    }

    /// <summary>Typed lines, as the player types them.</summary>
    public static void Do(params string[] lines)
    {
        foreach (var line in lines) Program.Do(line);
    }

    /// <summary>An object by its path of names, e.g. "land1/growing/timer".</summary>
    public static GameObject Obj(string path)
    {
        var names = path.Split('/');
        var go = Engine.Find(names[0]);
        foreach (var name in names.Skip(1)) go = Find(go, name);
        return go;
    }

    static GameObject Find(GameObject go, string name)
    {
        return Engine.Children(go).Select(c => c.name == name ? c : Find(c, name)).FirstOrDefault(c => c != null);
    }

    public static T Get<T>(string path) where T : Component
    {
        return Obj(path).GetComponent<T>();
    }

    public static float Alpha(string path) { return Get<CanvasGroup>(path).alpha; }
    public static string Text(string path) { return Get<Text>(path).text; }
    public static bool Active(string path) { return Obj(path).activeInHierarchy; }

    /// <summary>The land's panel on screen: locked, next, empty, growing or ripe.</summary>
    public static string Panel(int land)
    {
        return new[] { "locked", "next", "empty", "growing", "ripe" }.Single(p => Alpha("land" + land + "/" + p) == 1);
    }

    public static LandEntity Land(int land) { return LandListDataControl.GetIns().getLandData(land - 1); }
    public static string Toast() { return Active("toast/toastBg") ? Text("toastTv") : null; }
}
