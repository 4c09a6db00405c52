// Plain stand-in of the Unity engine (written from the callers in src/): UnityEngine.SceneManagement without scene files; loading a scene destroys the roots not kept by DontDestroyOnLoad and raises sceneLoaded.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        internal Scene(string name) => this.name = name;

        public string name { get; }
    }

    // What a scene holds is made by the game's own start code (a sceneLoaded handler), not read
    // from a file.
    public static class SceneManager
    {
        static string s_Active = "";
        static string s_Pending;
        static LoadSceneMode s_PendingMode;
        static readonly Dictionary<string, List<GameObject>> s_Additive = new Dictionary<string, List<GameObject>>();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene(s_Active);

        // Takes effect at the start of the next frame, as in Unity.
        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            s_Pending = sceneName;
            s_PendingMode = mode;
        }

        // Destroys what an additive load of that scene made; done in the next frame.
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            if (s_Additive.TryGetValue(sceneName, out List<GameObject> roots))
            {
                s_Additive.Remove(sceneName);
                foreach (GameObject root in roots)
                    if (root != null)
                        Object.Destroy(root);
            }
            return new AsyncOperation();
        }

        internal static void LoadPending()
        {
            if (s_Pending == null)
                return;
            string name = s_Pending;
            LoadSceneMode mode = s_PendingMode;
            s_Pending = null;
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject root in PlayerLoop.s_Roots.ToArray())
                    if (!root.m_KeptOnLoad)
                        PlayerLoop.DestroyNow(root);
                s_Additive.Clear();
                s_Active = name;
            }
            var before = new HashSet<GameObject>(PlayerLoop.s_Roots);
            foreach (Delegate handler in sceneLoaded?.GetInvocationList() ?? new Delegate[0])
                PlayerLoop.Run(() => ((UnityAction<Scene, LoadSceneMode>)handler)(new Scene(name), mode));
            if (mode == LoadSceneMode.Additive)
                s_Additive[name] = PlayerLoop.s_Roots.FindAll(root => !before.Contains(root) && !root.m_KeptOnLoad);
        }

        internal static void Reset()
        {
            s_Active = "";
            s_Pending = null;
            s_Additive.Clear();
        }
    }
}
