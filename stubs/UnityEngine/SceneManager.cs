// Stand-in for the Unity engine's scene loading: scenes are built by builders registered by
// name, and a load takes place at the end of a frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string active, pending;
        static AsyncOperation pending_operation;

        public static void Register(string name, Action builder) { builders[name] = builder; }

        public static Scene GetActiveScene() { return new Scene { name = active }; }

        public static void LoadScene(string name)
        {
            pending = name;
            pending_operation = null;
        }

        /// <summary>The load waits while the operation's allowSceneActivation is false.</summary>
        public static AsyncOperation LoadSceneAsync(string name)
        {
            LoadScene(name);
            pending_operation = new AsyncOperation();
            return pending_operation;
        }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, then builds the scene.</summary>
        internal static void Load_Pending()
        {
            if (pending == null || (pending_operation != null && !pending_operation.allowSceneActivation)) return;
            string name = pending;
            LoadScene(null);
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (!go.kept) Object.Destroy(go);
            }
            RenderSettings.skybox = null;
            RenderSettings.ambientLight = default(Color);
            active = name;
            Engine.building = true;
            builders[name]();
            Engine.building = false;
            Engine.Wake();
            Engine.Report("scene loaded: " + name);
        }
    }
}

namespace UnityEngine
{
    public static class Application
    {
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        public static AsyncOperation LoadLevelAsync(string name) { return SceneManagement.SceneManager.LoadSceneAsync(name); }
        public static void OpenURL(string url) { Engine.Report("URL opened: " + url); }
    }

    public class AsyncOperation
    {
        public bool allowSceneActivation = true;
    }
}
