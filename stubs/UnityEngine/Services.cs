// Stand-in for the Unity engine's services that the game calls: PlayerPrefs (kept in a JSON file whose path is
// the PLAYERPREFS_FILE environment variable), JsonUtility, Input, Physics.Raycast, scenes, Application,
// Debug, RenderSettings, and the phone's Java bridge (AndroidJavaClass, AndroidJavaObject) for the share intent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store;
        static bool dirty;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") is string p && p != ""
            ? p
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RollOn", "playerprefs.json");

        static Store Data
        {
            get
            {
                if (store == null)
                    store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
                return store;
            }
        }

        public static int GetInt(string key) => Data.Ints.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Data.Ints[key] = value;
            dirty = true;
        }

        public static string GetString(string key) => Data.Strings.TryGetValue(key, out string value) ? value : "";

        public static void SetString(string key, string value)
        {
            Data.Strings[key] = value;
            dirty = true;
        }

        internal static void Save()
        {
            if (!dirty) return;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(store));
            dirty = false;
        }

        internal static void Reload()
        {
            store = null;
            dirty = false;
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    public static class Input
    {
        internal static bool pointer, pointerBefore;
        internal static Vector3 pointerPosition;
        internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

        public static Vector3 mousePosition => pointerPosition;

        /// <summary>
        /// Only the left button (0) is ever reported; any other button number gives false, where
        /// Unity also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && pointer;

        public static bool GetMouseButtonDown(int button) => button == 0 && pointer && !pointerBefore;

        public static bool GetMouseButtonUp(int button) => button == 0 && !pointer && pointerBefore;

        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);

        internal static void EndFrame()
        {
            pointerBefore = pointer;
            keysUp.Clear();
        }
    }

    public static class Physics
    {
        // The nearest box along the ray, leaving out a box that the ray starts in.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float best = maxDistance;
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
            Vector3 d = direction / length;
            foreach ((Collider c, Vector3 min, Vector3 max) in Engine.Boxes)
            {
                float near = 0, far = best;
                Slab(origin.x, d.x, min.x, max.x, ref near, ref far);
                Slab(origin.y, d.y, min.y, max.y, ref near, ref far);
                Slab(origin.z, d.z, min.z, max.z, ref near, ref far);
                bool inside = origin.x >= min.x && origin.x <= max.x && origin.y >= min.y && origin.y <= max.y
                    && origin.z >= min.z && origin.z <= max.z;
                if (inside || near > far || c.destroyed) continue;
                best = near;
                hitInfo = new RaycastHit { collider = c };
            }
            return !(hitInfo.collider is null);
        }

        static void Slab(float origin, float direction, float min, float max, ref float near, ref float far)
        {
            if (direction == 0)
            {
                if (origin < min || origin > max) far = -1;
                return;
            }
            float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
        }
    }

    public static class Application
    {
        public static NetworkReachability internetReachability => Engine.Reachability;

        /// <summary>
        /// Prints the address instead of opening it in a browser as Unity does.
        /// </summary>
        public static void OpenURL(string url) => Engine.Print("[open] " + url);

        /// <summary>
        /// Writes any unsaved prefs, prints and sets a flag for the host loop, rather than ending
        /// the process as Unity does.
        /// </summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.Print("[quit]");
            Engine.QuitRequested = true;
        }
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString() ?? "Null");

        /// <summary>
        /// Empty body: nothing is drawn, where Unity draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    // The phone's side of the Java bridge: an Intent that keeps its action, type and extras, and an activity
    // that prints the intent it is asked to start.
    public class AndroidJavaObject
    {
        readonly string className;
        string action, type;
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public void Call(string methodName, params object[] args) => Call<object>(methodName, args);

        /// <summary>
        /// Only these four method names do anything; other names are ignored and no Java code runs,
        /// unlike Unity, which invokes the named Java method. The result is this object when T fits
        /// it, else default.
        /// </summary>
        public T Call<T>(string methodName, params object[] args)
        {
            switch (methodName)
            {
                case "setAction": action = (string)args[0]; break;
                case "setType": type = (string)args[0]; break;
                case "putExtra": extras[(string)args[0]] = args[1]; break;
                case "startActivity": Engine.Print("[android] " + className + " starts " + args[0]); break;
            }
            return this is T self ? self : default;
        }

        /// <summary>
        /// Only these four class and field pairs resolve; any other field gives null, where Unity
        /// reads the real Java static field.
        /// </summary>
        public T GetStatic<T>(string fieldName)
        {
            object value = (className, fieldName) switch
            {
                ("android.content.Intent", "ACTION_SEND") => "android.intent.action.SEND",
                ("android.content.Intent", "EXTRA_SUBJECT") => "android.intent.extra.SUBJECT",
                ("android.content.Intent", "EXTRA_TEXT") => "android.intent.extra.TEXT",
                ("com.unity3d.player.UnityPlayer", "currentActivity") => new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity"),
                _ => null
            };
            return (T)value;
        }

        public override string ToString() =>
            "Intent { action=" + action + " type=" + type + " " + string.Join(" ", extras.Select(e => e.Key + "=" + e.Value)) + " }";
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // The scene is built again at the end of the frame, by the builder the host registered under that name.
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;

        public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };
    }
}

namespace UnityEngine.SocialPlatforms
{
    // GameOver names this namespace; nothing in it is called. One type lets the using directive resolve.
    public enum TimeScope { AllTime }
}
