// Stand-in for the Android app that hosts the game and its game server: it makes up nothing.
// A call that hands a listener is answered from <call>.json in the answers folder, read at the
// call, with (true, text); else with (false, text of <call>.error) or (false, "no answer for <call>").
// As on a phone, the answer comes after Call has returned: it is posted to the main thread and
// handled at the start of the next frame.
// Every call is printed as "host: <call>(<args>)" and kept in Calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Host
{
    public class HostApp : AndroidJavaObject
    {
        private static readonly Dictionary<string, string> callbacks = new Dictionary<string, string>
        {
            { "getGuide", "onGetGuideSuccess" },
            { "getListLand", "onFarmLandListSuccess" },
            { "getHomeInfo", "onHomeSuccess" },
            { "getCloudSpeed", "onCloudSpeedSuccess" },
            { "checkCloud", "onGetCheckCloud" },
            { "getUnlockLand", "onLandUnLockSuccess" },
            { "getUseAccelerators", "onUseAcceleratorsSuccess" },
            { "getBuySeed", "onBuySeedSuccess" },
            { "getVideoSeedReceive", "onIncrVideoSeedSuccess" },
            { "getVideoAcceleratorsReceive", "onIncrVideoAcceleratorsSuccess" },
            { "getWareHouseData", "onHomeWareListSuccess" },
            { "getOrderData", "onOrderListSuccess" },
            { "getOrderReceive", "onOrderReceiveSuccess" },
            { "onGetRedPackList", "onRedPackListSuccess" },
        };

        internal static HostApp current;
        public static readonly List<string> Calls = new List<string>();
        private readonly string answers;

        private HostApp(string answers) : base("com.unity3d.player.UnityPlayerActivity")
        {
            this.answers = answers;
        }

        /// <summary>Starts the app on a folder of answers; with null there is no app.</summary>
        public static void Start(string answersFolder)
        {
            current = answersFolder == null ? null : new HostApp(answersFolder);
            Calls.Clear();
        }

        public override void Call(string methodName, params object[] args)
        {
            AndroidJavaProxy listener = args.OfType<AndroidJavaProxy>().FirstOrDefault();
            string call = methodName + "(" + string.Join(", ", args.Where(arg => arg != listener)) + ")";
            Console.WriteLine("host: " + call);
            Calls.Add(call);
            if (listener == null)
            {
                return;
            }
            string file = Path.Combine(answers, methodName);
            bool success = File.Exists(file + ".json");
            string text = success ? File.ReadAllText(file + ".json").Trim()
                : File.Exists(file + ".error") ? File.ReadAllText(file + ".error").Trim() : "no answer for " + methodName;
            Engine.mainThread.Post(state =>
            {
                try
                {
                    listener.Invoke(callbacks[methodName], new object[] { success, text });
                }
                catch (Exception e)
                {
                    Console.WriteLine("host: the listener of " + methodName + " threw " + e);
                }
            }, null);
        }
    }
}
