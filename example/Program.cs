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
        Start(args.Length > 0 ? args[0] : null, args.Length > 1 ? args[1] : "playerprefs.txt");
        string line;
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
            case "click":
                GameObject target = GameObject.Find(words[1]);
                if (target == null)
                {
                    Console.WriteLine("no active object " + words[1]);
                }
                else if (words.Length > 3)
                {
                    target.SendMessage(words[2], int.TryParse(words[3], out int number) ? number : (object)words[3]);
                }
                else
                {
                    target.SendMessage(words[2]);
                }
                Engine.Frame();
                break;
            case "wait":
                Engine.Run(float.Parse(words[1]));
                break;
            case "show":
                GameObject shown = FindAny(words[1]);
                Console.Write(shown == null ? "no object " + words[1] + "\n" : Show(shown, ""));
                break;
            case "resize":
                Screen.SetResolution(int.Parse(words[1]), int.Parse(words[2]), false);
                Engine.Frame();
                break;
            case null:
                break;
            default:
                Console.WriteLine("commands: click <object> <method> [arg], wait <seconds>, show <object>, resize <w> <h>, quit");
                break;
        }
    }

    /// <summary>Finds an object by name, active or not.</summary>
    public static GameObject FindAny(string name)
    {
        return SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(Tree).FirstOrDefault(go => go.name == name);
    }

    private static IEnumerable<GameObject> Tree(GameObject go)
    {
        return new[] { go }.Concat(Enumerable.Range(0, go.transform.childCount).SelectMany(i => Tree(go.transform.GetChild(i).gameObject)));
    }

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
        string line = indent + go.name + (go.tag == "Untagged" ? "" : " #" + go.tag) + (go.activeSelf ? "" : " (inactive)")
            + (parts.Count > 0 ? ": " + string.Join(", ", parts) : "") + "\n";
        for (int i = 0; i < go.transform.childCount; i++)
        {
            line += Show(go.transform.GetChild(i).gameObject, indent + "  ");
        }
        return line;
    }

    private static IEnumerable<T> Components<T>(GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        return component == null ? new T[0] : new[] { component };
    }
}
