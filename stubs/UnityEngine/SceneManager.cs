// Stand-in for Unity's UnityEngine.SceneManagement: scenes by name or index, Single and Additive
// loads at the end of the frame. Scenes are not written: the host registers what a scene builds.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Loads queue in pending and run only when ProcessLoads is called. A Single load destroys
    /// every root outside dontDestroy before the registered builder runs, and sceneLoaded fires
    /// once the scene is marked loaded.
    /// </summary>
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal SceneData data;
        public string name => data?.name;
        public int buildIndex { get { var d = data; return d == null ? -1 : SceneManager.builders.FindIndex(b => b.name == d.name); } }
        public bool isLoaded => data != null && data.loaded;
        public GameObject[] GetRootGameObjects()
        {
            var d = data;
            return PlayerLoop.Objects.Where(g => g.scene.data == d && g.transform.parent == null).ToArray();
        }
        public static bool operator ==(Scene a, Scene b) => a.data == b.data;
        public static bool operator !=(Scene a, Scene b) => a.data != b.data;
        public override bool Equals(object o) => o is Scene s && s.data == data;
        public override int GetHashCode() => data?.GetHashCode() ?? 0;
    }

    internal sealed class SceneData { internal string name; internal bool loaded; }

    public static class SceneManager
    {
        internal static readonly List<(string name, Action build)> builders = new List<(string, Action)>();
        static readonly List<SceneData> scenes = new List<SceneData>();
        static readonly List<(string name, LoadSceneMode mode, AsyncOperation op)> pending = new List<(string, LoadSceneMode, AsyncOperation)>();
        static SceneData active = new SceneData { name = "", loaded = true };
        internal static Scene dontDestroy = new Scene { data = new SceneData { name = "DontDestroyOnLoad", loaded = true } };
        internal static Scene current => new Scene { data = loading ?? active };
        static SceneData loading;
        internal static float loadedAt;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { data = active };
        public static Scene GetSceneByName(string name) => new Scene { data = scenes.Concat(new[] { active }).FirstOrDefault(s => s.name == name) };

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => pending.Add((sceneName, mode, null));
        public static void LoadScene(int index, LoadSceneMode mode = LoadSceneMode.Single) => LoadScene(builders[index].name, mode);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            var op = new AsyncOperation();
            pending.Add((sceneName, mode, op));
            return op;
        }
        public static AsyncOperation LoadSceneAsync(int index, LoadSceneMode mode = LoadSceneMode.Single) => LoadSceneAsync(builders[index].name, mode);
        public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(sceneName));
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            var op = new AsyncOperation();
            if (scene.data == null || !scenes.Contains(scene.data)) return null;
            // Unlike Unity, where unloading continues over later frames, this stub destroys the
            // roots and finishes the operation before returning.
            foreach (var go in scene.GetRootGameObjects()) PlayerLoop.DestroyNow(go);
            scenes.Remove(scene.data);
            scene.data.loaded = false;
            if (active == scene.data) active = scenes.LastOrDefault() ?? new SceneData { name = "", loaded = true };
            op.Finish();
            return op;
        }

        internal static void ProcessLoads()
        {
            foreach (var load in pending.ToArray())
            {
                if (load.op != null && !load.op.allowSceneActivation) continue;
                pending.Remove(load);
                Load(load.name, load.mode);
                load.op?.Finish();
            }
        }

        static void Load(string name, LoadSceneMode mode)
        {
            var data = new SceneData { name = name };
            if (mode == LoadSceneMode.Single)
            {
                foreach (var go in PlayerLoop.Objects.Where(g => g.transform.parent == null && g.scene != dontDestroy).ToArray()) PlayerLoop.DestroyNow(go);
                foreach (var s in scenes) s.loaded = false;
                scenes.Clear();
                active = data;
                loadedAt = Time.time;
            }
            scenes.Add(data);
            // A name with no registered builder still loads here, as an empty scene. Unity refuses
            // to load a scene that is missing from the build settings.
            var build = builders.FirstOrDefault(b => b.name == name).build;
            loading = data;
            try { PlayerLoop.Defer(() => build?.Invoke()); }
            finally { loading = null; }
            data.loaded = true;
            sceneLoaded?.Invoke(new Scene { data = data }, mode);
        }
    }
}
