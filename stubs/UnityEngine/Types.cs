// Stand-in for the Unity engine's plain types and services that the scripts call: values,
// assets, audio and animation (printed, not played), Debug, Screen, PlayerPrefs, JsonUtility and
// Resources. Not the engine: nothing is rendered or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so AddComponent adds no required component here, unlike Unity.
        /// </summary>
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white
        {
            get { return new Color(1, 1, 1, 1); }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    /// <summary>Integer preferences, kept in the file at FilePath (set by the example), one "key=value" a line.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        private static string filePath;

        public static string FilePath
        {
            get { return filePath; }
            set
            {
                filePath = value;
                values.Clear();
                if (File.Exists(value))
                {
                    foreach (string[] pair in File.ReadAllLines(value).Select(line => line.Split('=')))
                    {
                        values[pair[0]] = int.Parse(pair[1]);
                    }
                }
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            // Every SetInt rewrites the file at once, while Unity keeps changes in memory until
            // Save or quit.
            values[key] = value;
            Save();
        }

        public static void Save()
        {
            if (filePath != null)
            {
                File.WriteAllLines(filePath, values.Select(pair => pair.Key + "=" + pair.Value));
            }
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            return JsonMapper.ToObject<T>(json);
        }
    }

    /// <summary>Loads the placeholder art under Resources/ beside the program as Sprites named after their path.</summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Sprite> loaded = new Dictionary<string, Sprite>();

        public static Object Load(string path, Type systemTypeInstance)
        {
            // Only Sprites with a matching PNG are found and any other type gives null, while
            // Unity loads any asset kind stored under Resources.
            if (systemTypeInstance == typeof(Sprite) && !loaded.ContainsKey(path)
                && File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")))
            {
                loaded[path] = new Sprite { name = path };
            }
            return loaded.TryGetValue(path, out Sprite sprite) ? sprite : null;
        }
    }

    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public byte[] data;

        public Texture2D(int width, int height)
        {
        }

        /// <summary>
        /// The bytes are kept undecoded and true is returned for any input, while Unity decodes PNG
        /// or JPG data, resizes the texture and returns false on bad data.
        /// </summary>
        public bool LoadImage(byte[] bytes)
        {
            data = bytes;
            return true;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AnimationClip : Object
    {
        public float length = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("audio: " + name + " plays");
        }

        public void Pause()
        {
            isPlaying = false;
            Debug.Log("audio: " + name + " paused");
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Debug.Log("audio: sound " + clip.name);
        }
    }

    public class Animator : Behaviour
    {
        public string stateName { get; private set; }

        public void Play(string stateName)
        {
            this.stateName = stateName;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class CanvasGroup : Component
    {
    }
}
