using System;
using System.Collections.Generic;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: plays Unity's part of loading the scenes, then the player's taps read from standard
/// input (click, wait, show, resize, quit).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // With no arguments the answers folder is null, which HostApp.Start takes as no app at
        // all, and PlayerPrefs go to playerprefs.txt in the working directory.
        Start(args.Length > 0 ? args[0] : null, args.Length > 1 ? args[1] : "playerprefs.txt");
        string line;
        // ReadLine gives null at end of input, which ends the loop as "quit" does.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Execute(line);
        }
    }

    /// <summary>Starts the host app on its answers, opens the loading scene and runs until the farm is up.</summary>
    public static void Start(string answersFolder, string playerPrefsFile)
    {
        HostApp.Start(answersFolder);
        PlayerPrefs.FilePath = playerPrefsFile;
        Scenes.Register();
        SceneManager.LoadScene("Loading");
        // Steps one frame at a time, however many frames loading takes. Run(1) then gives the farm
        // 32 frames of 1/32 s for its Start and first Updates.
        while (SceneManager.GetActiveScene().name != "FramGame")
        {
            Engine.Frame();
        }
        Engine.Run(1);
    }

    public static void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "click" when words.Length > 2:
                // Each word after the method becomes a boxed int if it parses, else stays a
                // string: "click homeWare HomeWareControl.setContentList 2" passes the arguments
                // [2].
                Click(words[1], words[2], words.Skip(3).Select(word => int.TryParse(word, out int number) ? number : (object)word).ToArray());
                // One frame lets what the call set off run, such as a host answer posted to the
                // main thread, which is handled at the start of a frame.
                Engine.Frame();
                break;
            case "wait" when words.Length == 2 && float.TryParse(words[1], out float seconds):
                // Engine.Run rounds to whole frames of 1/32 s: "wait 2" runs 64 frames, "wait
                // 0.01" none.
                Engine.Run(seconds);
                break;
            case "show" when words.Length == 2:
                GameObject shown = FindAny(words[1]);
                Console.Write(shown == null ? "no object " + words[1] + "\n" : Show(shown, ""));
                break;
            case "resize" when words.Length == 3 && int.TryParse(words[1], out int width) && int.TryParse(words[2], out int height):
                Screen.SetResolution(width, height, false);
                Engine.Frame();
                break;
            case null:
                break;
            default:
                Console.WriteLine("cannot carry out \"" + line.Trim() + "\"; commands: click <object> [<Component>.]<method> [args...], wait <seconds>, show <object>, resize <w> <h>, quit");
                break;
        }
    }

    /// <summary>
    /// What a tapped Button does: calls the method on one component of the active object, the
    /// named one, else the first that has a method of that name taking that many arguments.
    /// </summary>
    private static void Click(string name, string call, object[] arguments)
    {
        // GameObject.Find sees only active objects, so a hidden pop-up can't be clicked until a
        // script shows it; show uses FindAny instead.
        GameObject target = GameObject.Find(name);
        string[] parts = call.Split('.');
        if (target == null)
        {
            Console.WriteLine("no active object " + name);
        }
        else if (!target.GetComponents<MonoBehaviour>().Where(behaviour => parts.Length == 1 || behaviour.GetType().Name == parts[0])
            .Any(behaviour => Engine.Call(behaviour, parts.Last(), arguments)))
        {
            // Any stops at the first component for which Engine.Call found a method of that name
            // and argument count. Call returns true even when the method threw, so this line only
            // reports a method that was not found.
            Console.WriteLine("no component of " + name + " has " + call + " taking " + arguments.Length + " argument(s)");
        }
    }

    /// <summary>Finds an object by name, active or not.</summary>
    public static GameObject FindAny(string name)
    {
        // Searches depth-first, each object before its children, and returns the first with that
        // name; a later duplicate is never reached.
        return SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(Tree).FirstOrDefault(go => go.name == name);
    }

    private static IEnumerable<GameObject> Tree(GameObject go)
    {
        return new[] { go }.Concat(Enumerable.Range(0, go.transform.childCount).SelectMany(i => Tree(go.transform.GetChild(i).gameObject)));
    }

    /// <summary>
    /// One line per object, with the state of its components after its name, then its children two
    /// spaces deeper: an inactive child named label with a Text "Hi" prints "  label (inactive):
    /// text \"Hi\"".
    /// </summary>
    public static string Show(GameObject go, string indent)
    {
        List<string> parts = new List<string>();
        foreach (Text text in Components<Text>(go))
        {
            parts.Add("text \"" + text.text.Replace("\n", "\\n") + "\"" + (text.color.a == 1 ? "" : " alpha " + text.color.a));
        }
        foreach (Image image in Components<Image>(go))
        {
            parts.Add("image " + ((image.overrideSprite ?? image.sprite)?.name ?? "none") + " alpha " + image.color.a + (image.fillAmount == 1 ? "" : " fill " + image.fillAmount));
        }
        foreach (SpriteRenderer renderer in Components<SpriteRenderer>(go))
        {
            parts.Add("sprite " + (renderer.sprite?.name ?? "none") + " alpha " + renderer.color.a);
        }
        foreach (RawImage raw in Components<RawImage>(go))
        {
            parts.Add("texture " + (raw.texture is Texture2D texture ? texture.data.Length + " bytes" : "none"));
        }
        foreach (Toggle toggle in Components<Toggle>(go))
        {
            parts.Add(toggle.isOn ? "on" : "off");
        }
        foreach (Animator animator in Components<Animator>(go))
        {
            parts.Add("animator " + (animator.stateName ?? "idle"));
        }
        foreach (AudioSource audio in Components<AudioSource>(go))
        {
            parts.Add(audio.isPlaying ? "playing" : "not playing");
        }
        // activeSelf, not activeInHierarchy, decides " (inactive)", so the children of a hidden
        // object are not marked themselves.
        string line = indent + go.name + (go.tag == "Untagged" ? "" : " #" + go.tag) + (go.activeSelf ? "" : " (inactive)")
            + (parts.Count > 0 ? ": " + string.Join(", ", parts) : "") + "\n";
        for (int i = 0; i < go.transform.childCount; i++)
        {
            line += Show(go.transform.GetChild(i).gameObject, indent + "  ");
        }
        return line;
    }

    /// <summary>
    /// Only the first component of type T is taken, so each loop in Show adds at most one part per
    /// kind.
    /// </summary>
    private static IEnumerable<T> Components<T>(GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        return component == null ? new T[0] : new[] { component };
    }
}
