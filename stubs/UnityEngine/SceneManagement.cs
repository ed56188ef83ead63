// Stand-in for Unity's scene loading: scenes are registered by name with the code that builds
// their objects (the example does it, as Unity would read a scene file). Loading one removes the
// old scene's objects, builds the new ones, then wakes them all.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        public GameObject[] GetRootGameObjects()
        {
            return Engine.roots.Where(go => !go.keepOnLoad).ToArray();
        }
    }

    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly List<(string name, AsyncOperation operation)> loading = new List<(string, AsyncOperation)>();
        private static Scene active;

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string sceneName)
        {
            Engine.EnterMainThread();
            loading.Clear();
            foreach (GameObject go in Engine.roots.Where(go => !go.keepOnLoad).ToList())
            {
                Engine.DestroyNow(go);
            }
            List<GameObject> before = Engine.roots.ToList();
            Engine.building = true;
            try
            {
                scenes[sceneName]();
            }
            finally
            {
                Engine.building = false;
            }
            active = new Scene { name = sceneName };
            foreach (GameObject go in Engine.roots.Except(before).ToList())
            {
                Engine.Activate(go);
            }
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation();
            loading.Add((sceneName, operation));
            return operation;
        }

        /// <summary>Each frame a load gets further, up to 0.9; it finishes once activation is allowed.</summary>
        internal static void Advance()
        {
            foreach ((string name, AsyncOperation operation) in loading.ToList())
            {
                if (operation.progress < 0.9f)
                {
                    operation.progress = Math.Min(0.9f, operation.progress + 0.3f);
                }
                else if (operation.allowSceneActivation)
                {
                    loading.Remove((name, operation));
                    LoadScene(name);
                    operation.progress = 1;
                    operation.isDone = true;
                }
            }
        }
    }
}
