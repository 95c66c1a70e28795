// Stand-in for the Android app that hosts the game: its activity, its server and its ad service.
// It holds no game rules. Each call is printed as "[activity] name(args)"; what it answers comes from
// a JSON data file, one key per method (Android/host.json beside the build by default):
// - a call that hands it a listener is answered at once through the listener's callback, with true
//   and the file's JSON (its int arguments filled in as "id", then "type", where the JSON has none),
//   or with false and a message where the file has a string or no key for it; a key may also be
//   given for one first argument, as "getWareHouseData2";
// - the rewarded videos report "watched" with a message to Form_land, as UnitySendMessage does;
// - every other call is only printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;
using UnityEngine;

namespace AndroidApp
{
    public static class UnityPlayer
    {
        public static AndroidJavaObject currentActivity;
    }

    public class HostActivity : AndroidJavaObject
    {
        static readonly Dictionary<string, string> callbacks = new Dictionary<string, string>
        {
            { "getGuide", "onGetGuideSuccess" },
            { "getHomeInfo", "onHomeSuccess" },
            { "getCloudSpeed", "onCloudSpeedSuccess" },
            { "getUnlockLand", "onLandUnLockSuccess" },
            { "getUseAccelerators", "onUseAcceleratorsSuccess" },
            { "getVideoAcceleratorsReceive", "onIncrVideoAcceleratorsSuccess" },
            { "checkCloud", "onGetCheckCloud" },
            { "getWareHouseData", "onHomeWareListSuccess" },
            { "getOrderData", "onOrderListSuccess" },
        };

        readonly JsonData answers;
        public readonly List<string> calls = new List<string>();

        public HostActivity(string json)
        {
            answers = JsonMapper.ToObject(json);
        }

        public static string DefaultFile { get { return Path.Combine(AppContext.BaseDirectory, "Android", "host.json"); } }

        public override void Call(string methodName, params object[] args)
        {
            string call = methodName + "(" + string.Join(", ", args.Select(a => a is AndroidJavaProxy ? "listener" : a)) + ")";
            calls.Add(call);
            Debug.Log("[activity] " + call);
            int[] ints = args.OfType<int>().ToArray();
            if (args.Length > 0 && args[0] is AndroidJavaProxy listener)
            {
                Answer(listener, methodName, ints);
            }
            else if (methodName == "lookAdVideoUnLockLand")
            {
                SendMessage("lookAdVideoUnLockLandSuccess", "");
            }
            else if (methodName == "getVideoSeedReceiveNew")
            {
                SendMessage("onVideoSeedReceiveSuccess", (ints[0] - 1).ToString());
            }
            else if (methodName == "getListLandNew")
            {
                JsonData list = AnswerFor(methodName, ints);
                if (list != null) SendMessage("sycnLandListSuccess", list.ToJson());
            }
        }

        void Answer(AndroidJavaProxy listener, string methodName, int[] ints)
        {
            JsonData answer = AnswerFor(methodName, ints);
            if (answer == null || answer.IsString)
            {
                listener.Invoke(callbacks[methodName], new object[] { false, answer == null ? "no answer for " + methodName : (string)answer });
                return;
            }
            answer = JsonMapper.ToObject(answer.ToJson());
            string[] names = { "id", "type" };
            for (int i = 0; i < ints.Length && i < names.Length; i++)
            {
                if (answer.IsObject && !answer.ContainsKey(names[i])) answer[names[i]] = ints[i];
            }
            listener.Invoke(callbacks[methodName], new object[] { true, answer.ToJson() });
        }

        JsonData AnswerFor(string methodName, int[] ints)
        {
            if (ints.Length > 0 && answers.ContainsKey(methodName + ints[0])) return answers[methodName + ints[0]];
            return answers.ContainsKey(methodName) ? answers[methodName] : null;
        }

        /// <summary>UnitySendMessage: the app's message to the farm.</summary>
        static void SendMessage(string methodName, string message)
        {
            GameObject.Find("Form_land").SendMessage(methodName, message);
        }
    }
}
