// Stand-in for the Unity engine: time, input, saved prefs, resources, levels, log and the host's entry points.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float time;
        /// <summary>
        /// A fixed 0.02 s per frame scaled by timeScale, not the measured frame time Unity reports,
        /// so frame timing never depends on the host's speed.
        /// </summary>
        public static float deltaTime { get { return 0.02f * timeScale; } }
        public static float unscaledDeltaTime { get { return 0.02f; } }
        public static float fixedDeltaTime { get { return 0.02f; } }
    }

    public enum KeyCode { None, Escape, Space, Return, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        internal static void Press(KeyCode key) { down.Add(key); }

        internal static void EndFrame() { down.Clear(); }
    }

    // Kept in a JSON file: PLAYERPREFS_PATH, or playerprefs.json in the working folder.
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> prefs;
        static string loadedFrom;

        static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.json"; } }

        static Dictionary<string, JsonElement> Prefs
        {
            get
            {
                if (prefs == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    prefs = File.Exists(loadedFrom)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(loadedFrom))
                        : new Dictionary<string, JsonElement>();
                }
                return prefs;
            }
        }

        static void Set(string key, object value)
        {
            Prefs[key] = JsonSerializer.SerializeToElement(value);
            // Every set rewrites the whole file at once; Unity keeps changes in memory until
            // PlayerPrefs.Save or quitting.
            Save();
        }

        static void Save() { File.WriteAllText(loadedFrom, JsonSerializer.Serialize(prefs)); }

        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            // A whole-number float stored with SetFloat, such as 3f, serialises as 3 and reads
            // back here as 3; Unity gives the default when the key holds a float.
            return Prefs.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int v) ? v : defaultValue;
        }

        public static float GetFloat(string key)
        {
            return Prefs.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : 0;
        }

        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            return Prefs.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
        }

        public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }

        public static void DeleteAll() { Prefs.Clear(); Save(); }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        // A text file under Resources/ beside the game, else a prefab the host registered.
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (File.Exists(file)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
            Engine.prefabs.TryGetValue(path, out Object prefab);
            return prefab;
        }
    }

    public static class Application
    {
        public static string loadedLevelName;

        public static void LoadLevel(string name)
        {
            if (Engine.scenes.ContainsKey(name)) SceneManagement.SceneManager.LoadScene(name);
            else
            {
                loadedLevelName = name;
                Debug.Log("LoadLevel: " + name + " is not in this build");
            }
        }

        public static void LoadLevel(int index) { LoadLevel(Engine.scenes.Keys.ElementAtOrDefault(index) ?? index.ToString()); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine { }

    public static class LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public static int NameToLayer(string name) { return Array.IndexOf(names, name); }
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }
    public class ExecuteInEditMode : Attribute { }
    /// <summary>
    /// The required type is dropped, so nothing can add it; in Unity, adding a component with this
    /// attribute also adds the required one.
    /// </summary>
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    // What the host (the example program, the tests) does in Unity's place.
    public static class Host
    {
        public static void AddScene(string name, Action build) { Engine.scenes[name] = build; }

        // Only while a scene's build runs: makes a built object a prefab for Resources.Load(path).
        public static void RegisterPrefab(string path, Object prefab) { Engine.RegisterPrefab(path, prefab); }

        public static void Frames(int count) { for (int i = 0; i < count; i++) Engine.Frame(); }

        // Work the host started outside a frame (a click) finishes like a frame's end.
        public static void EndOfEvent() { Engine.EndOfFrame(); }

        public static void PressKey(KeyCode key) { Input.Press(key); }

        public static void TriggerEnter(GameObject a, GameObject b) { Trigger(a, b, "OnTriggerEnter"); }

        public static void TriggerExit(GameObject a, GameObject b) { Trigger(a, b, "OnTriggerExit"); }

        static void Trigger(GameObject a, GameObject b, string message)
        {
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            if (ca == null || cb == null || !ca.enabled || !cb.enabled || !a.activeInHierarchy || !b.activeInHierarchy) return;
            foreach (MonoBehaviour m in a.GetComponents<MonoBehaviour>()) Engine.Send(m, message, cb);
            foreach (MonoBehaviour m in b.GetComponents<MonoBehaviour>()) Engine.Send(m, message, ca);
            Engine.EndOfFrame();
        }

        public static IEnumerable<GameObject> SceneObjects { get { return Engine.objects.ToList(); } }

        public static IEnumerable<Component> Components(GameObject go) { return go.components.ToList(); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Loads at the end of the running frame, or at once between frames.
        public static void LoadScene(string name)
        {
            if (Engine.inFrame) Engine.pendingScene = name;
            else Engine.LoadScene(name);
        }
    }
}
