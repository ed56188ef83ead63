/*
 * Base for the farm tests. Each instance makes its own temporary folder and writes default host
 * answers into it, one .json file per call name. It then starts the program on that folder and
 * finds scene objects by paths of names. A test may overwrite an answer with Answer or turn it
 * into an error with Fail, usually before StartFarm when the first load must see it. Dispose
 * restores the console and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the farm the way the example does, on answers that each test writes into a folder of
/// its own, and reads what the player sees.
/// </summary>
public abstract class FarmTest : IDisposable
{
    /// <summary>
    /// Each instance gets its own folder, so answers written by one test stay out of another's, and
    /// the prefs.txt placed inside it goes away with it.
    /// </summary>
    private readonly string answers = Directory.CreateTempSubdirectory("farm").FullName;
    private readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();

    protected FarmTest()
    {
        // Console.SetOut is process-wide, which is one reason parallel runs are turned off.
        // Printed lines such as audio notices are read back from output.
        Console.SetOut(output);
        // Set here so each test starts with taps enabled; with it false, a plot tap makes no
        // getUnlockLand call, as UnlockAnswersOpenTheirPopUps checks.
        GameClickControl.GetGameClick().gameClick = true;
        Answer("getGuide", "{\"status\":1}");
        // Default plots cover statuses 0 to 4: plot 1 is 3, plot 2 is 2 with 3725 s left, plot 3
        // is 1, plot 5 is 4 with an unlock price, and plot 7 is 0.
        Answer("getListLand", "{\"landList\":[{\"id\":1,\"name\":\"白菜\",\"status\":3,\"cloudSecond\":10,\"acceleratorsSecond\":5},"
            + "{\"id\":2,\"name\":\"番茄\",\"status\":2,\"countDownSecond\":3725,\"cloudSecond\":10,\"acceleratorsSecond\":5},"
            + "{\"id\":3,\"name\":\"南瓜\",\"status\":1},{\"id\":5,\"name\":\"玉米\",\"status\":4,\"unlockPrice\":5000},"
            + "{\"id\":7,\"name\":\"西瓜\",\"status\":0}]}");
        Answer("getHomeInfo", "{\"coins\":12500,\"cents\":1234,\"subClockNum\":3,\"cloudNum\":3,\"boxNum\":2,\"plantBoxNum\":2}");
        Answer("getOrderData", "{\"status\":0,\"orderLevel\":2,\"awardCash\":5,\"farmOrderDataList\":[{\"id\":1,\"ownNum\":2,\"targetNum\":5},{\"id\":2,\"ownNum\":3,\"targetNum\":3}]}");
        // Ten red packs. Ids 1 and 2 have a zero countdown and count as ready. The rest wait id×60
        // s, so id 3 waits 180 s and shows as 00:03:00. Each coinsStr is 0.<id>元, so id 2 gives
        // 0.2元.
        Answer("onGetRedPackList", "{\"redPackList\":[" + string.Join(",", Enumerable.Range(1, 10).Select(i =>
            "{\"id\":" + i + ",\"countDownSecond\":" + (i <= 2 ? 0 : i * 60) + ",\"coinsStr\":\"0." + i + "元\"}")) + "]}");
    }

    protected void Answer(string call, string json)
    {
        File.WriteAllText(Path.Combine(answers, call + ".json"), json);
    }

    protected void Fail(string call, string message)
    {
        // Deleting the .json first leaves only the .error file for that call, so a call never has
        // both.
        File.Delete(Path.Combine(answers, call + ".json"));
        File.WriteAllText(Path.Combine(answers, call + ".error"), message);
    }

    protected void StartFarm(bool withApp = true)
    {
        // Without the app, null replaces the answers folder, but prefs still go inside it so
        // Dispose removes them.
        Program.Start(withApp ? answers : null, Path.Combine(answers, "prefs.txt"));
    }

    protected static void Do(string command)
    {
        Program.Execute(command);
    }

    protected static List<string> Calls
    {
        get { return HostApp.Calls; }
    }

    /// <summary>The object at a path of names, each the nearest of that name under the one before; active or not.</summary>
    protected static GameObject Find(string path)
    {
        GameObject found = null;
        foreach (string name in path.Split('/'))
        {
            // The first name is looked up anywhere; each later name is searched breadth-first
            // under the previous match. For land2/floatCodeObj(Clone)/floatImg, the nearest
            // floatImg under that clone wins.
            found = found == null ? Program.FindAny(name) : Under(found).FirstOrDefault(go => go.name == name);
        }
        return found;
    }

    /// <summary>The objects under go, nearest first.</summary>
    private static IEnumerable<GameObject> Under(GameObject go)
    {
        List<GameObject> level = new List<GameObject> { go };
        while (level.Count > 0)
        {
            // Each pass replaces level with all children of the current level, so a whole depth is
            // yielded before going deeper, and the walk ends when a level has no children. Being
            // lazy, it lets FirstOrDefault stop at the first match.
            level = level.SelectMany(parent => Enumerable.Range(0, parent.transform.childCount).Select(i => parent.transform.GetChild(i).gameObject)).ToList();
            foreach (GameObject child in level)
            {
                yield return child;
            }
        }
    }

    protected static DialogControl Dialog
    {
        get { return GameObject.Find("dialog").GetComponent<DialogControl>(); }
    }

    protected static string TextOf(string path)
    {
        return Find(path).GetComponent<Text>().text;
    }

    protected static SpriteRenderer SpriteOf(string path)
    {
        return Find(path).GetComponent<SpriteRenderer>();
    }

    protected static bool Shown(string path)
    {
        // activeInHierarchy is false when the object or any parent is inactive; tests that need
        // the object's own flag read activeSelf.
        return Find(path).activeInHierarchy;
    }

    public void Dispose()
    {
        // The console is restored before the recursive delete, which also removes prefs and any
        // .error files.
        Console.SetOut(console);
        Directory.Delete(answers, true);
    }
}
