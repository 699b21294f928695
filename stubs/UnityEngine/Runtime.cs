// Stand-in for Unity's runtime services: Time, Debug, Application, PlayerPrefs (typed, kept in a
// file under the persistent data path), Resources (what the host registered, else a blank
// placeholder) and Input (set by the host).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Gives game code Unity's runtime statics with state the host can set. Time advances by a
    /// frame step, and logged exceptions are also collected in the player loop's error list.
    /// PlayerPrefs loads its file lazily and saves each value with a type tag. Resources returns
    /// registered assets before making blanks.
    /// </summary>
    public static class Time
    {
        internal static float frameDelta = 0.02f;
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
        /// <summary>
        /// Built from frameDelta rather than measured frame time, so it is 0.02 at the default time
        /// scale.
        /// </summary>
        public static float deltaTime => frameDelta * timeScale;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void Log(object message, Object context) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
        public static void LogException(Exception e)
        {
            PlayerLoop.errors.Add(e);
            Console.Error.WriteLine(e);
        }
    }

    public enum SystemLanguage { English, Portuguese, Spanish, Unknown }

    public static class Application
    {
        internal static string dataFolder = Path.Combine(Path.GetTempPath(), "unity-stand-in");
        internal static readonly List<string> openedUrls = new List<string>();
        public static string persistentDataPath => dataFolder;
        public static string version => "1.0";
        /// <summary>
        /// Always Portuguese, while Unity reports the device's language.
        /// </summary>
        public static SystemLanguage systemLanguage => SystemLanguage.Portuguese;
        public static int targetFrameRate { get; set; } = -1;
        public static bool isQuitting { get; internal set; }
        /// <summary>
        /// Only sets the flag; Unity ends the player.
        /// </summary>
        public static void Quit() => isQuitting = true;
        public static void OpenURL(string url) => openedUrls.Add(url);
        public static int loadedLevel => SceneManagement.SceneManager.GetActiveScene().buildIndex;
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> cache;
        static Dictionary<string, object> values => cache ??= Load();
        static string file => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, object> Load()
        {
            var loaded = new Dictionary<string, object>();
            var saved = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)) : new Dictionary<string, JsonElement>();
            foreach (var pair in saved)
            {
                var v = pair.Value.EnumerateArray().ToArray();
                loaded[pair.Key] = v[0].GetString() switch
                {
                    "int" => v[1].GetInt32(),
                    "float" => v[1].GetSingle(),
                    _ => (object)v[1].GetString()
                };
            }
            return loaded;
        }
        internal static void Reload() => cache = null;

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            var data = values.ToDictionary(p => p.Key, p => new object[] { p.Value is int ? "int" : p.Value is float ? "float" : "string", p.Value });
            File.WriteAllText(file, JsonSerializer.Serialize(data));
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type type)
        {
            if (assets.TryGetValue(path, out var found) && type.IsInstanceOfType(found)) return found;
            if (type == typeof(Object) || type == typeof(GameObject))
            {
                PlayerLoop.assetDepth++;
                try { return new GameObject(Path.GetFileName(path)); }
                finally { PlayerLoop.assetDepth--; }
            }
            var blank = (Object)Activator.CreateInstance(type, true);
            blank.name = Path.GetFileName(path);
            return blank;
        }
        public static T[] LoadAll<T>(string folder) where T : Object =>
            assets.Where(a => a.Key.StartsWith(folder.TrimEnd('/') + "/") && a.Value is T).Select(a => (T)a.Value).ToArray();
        public static ResourceRequest LoadAsync(string path) => new ResourceRequest { asset = Load(path), isDone = true };
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
        public float progress => isDone ? 1 : allowSceneActivation ? 0 : 0.9f;
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
        internal void Finish() => isDone = true;
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }
}
