// Plain stand-in of the Unity engine (written from the callers in src/): UnityEngine.SceneManagement without scene files; loading a scene destroys the roots not kept by DontDestroyOnLoad and raises sceneLoaded.
using System;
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

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene(s_Active);

        // Takes effect at the start of the next frame, as in Unity.
        public static void LoadScene(string sceneName) => s_Pending = sceneName;

        // Only single scenes exist here, so there is nothing to unload; done in the next frame.
        public static AsyncOperation UnloadSceneAsync(string sceneName) => new AsyncOperation();

        internal static void LoadPending()
        {
            if (s_Pending == null)
                return;
            string name = s_Pending;
            s_Pending = null;
            foreach (GameObject root in PlayerLoop.s_Roots.ToArray())
                if (!root.m_KeptOnLoad)
                    PlayerLoop.DestroyNow(root);
            s_Active = name;
            foreach (Delegate handler in sceneLoaded?.GetInvocationList() ?? new Delegate[0])
                PlayerLoop.Run(() => ((UnityAction<Scene, LoadSceneMode>)handler)(new Scene(name), LoadSceneMode.Single));
        }

        internal static void Reset()
        {
            s_Active = "";
            s_Pending = null;
        }
    }
}
