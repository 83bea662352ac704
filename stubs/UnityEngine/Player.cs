// Stand-in for the player's services: Time, Screen, Input, Application, Debug, PlayerPrefs, Resources, WWW and
// the yield instructions. Time is simulated (a fixed deltaTime a frame); PlayerPrefs live in a file under
// persistentDataPath; Resources gives blank placeholder assets named by their path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// The host may set it, and Frame adds it to time once a frame; in Unity deltaTime is
        /// read-only and measures the real length of the last frame.
        /// </summary>
        public static float deltaTime { get; set; } = 1f / 30;
        public static int frameCount { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }


    public static class Input
    {
        static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
        public static Vector3 mousePosition { get; set; }
        public static bool GetMouseButtonDown(int b) => down[b];
        public static bool GetMouseButtonUp(int b) => up[b];
        /// <summary>The host presses (true) or releases (false) a mouse button for the next frame.</summary>
        public static void SetButton(int b, bool pressed)
        {
            if (pressed && !held[b]) down[b] = true;
            if (!pressed && held[b]) up[b] = true;
            held[b] = pressed;
        }
        internal static void EndFrame() { Array.Clear(down, 0, 3); Array.Clear(up, 0, 3); }
        internal static void Clear() { EndFrame(); Array.Clear(held, 0, 3); mousePosition = Vector3.zero; }
    }

    public enum RuntimePlatform { IPhonePlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "unity-data");
        public static string streamingAssetsPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string identifier { get; set; } = "com.example.games";
        public static int targetFrameRate { get; set; }
        /// <summary>Addresses the code opened (the stand-in opens nothing: it logs them).</summary>
        public static readonly List<string> OpenedUrls = new List<string>();
        public static void OpenURL(string url) { OpenedUrls.Add(url); Debug.Log("OpenURL: " + url); }
        public static void Quit() { Debug.Log("Application.Quit"); Runtime.Quit(); }
    }

    public static class Debug
    {
        public static void Log(object m) => Console.Error.WriteLine(m);
        public static void LogWarning(object m) => Console.Error.WriteLine("Warning: " + m);
        public static void LogError(object m) => Console.Error.WriteLine("Error: " + m);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;
        static string loadedFrom;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Dictionary<string, string> P
        {
            get
            {
                if (prefs == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    prefs = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
                }
                return prefs;
            }
        }
        static void Set(string k, string v)
        {
            lock (typeof(PlayerPrefs))
            {
                if (v == null) P.Remove(k); else P[k] = v;
                Directory.CreateDirectory(Application.persistentDataPath);
                File.WriteAllText(FilePath, JsonSerializer.Serialize(P));
            }
        }
        static string Get(string k) { lock (typeof(PlayerPrefs)) return P.TryGetValue(k, out var v) ? v : null; }
        public static bool HasKey(string k) => Get(k) != null;
        public static string GetString(string k, string d = "") => Get(k) ?? d;
        public static void SetString(string k, string v) => Set(k, v ?? "");
        public static int GetInt(string k, int d = 0) => int.TryParse(Get(k), out var v) ? v : d;
        public static void SetInt(string k, int v) => Set(k, v.ToString());
        public static void DeleteAll() { lock (typeof(PlayerPrefs)) foreach (var k in P.Keys.ToList()) Set(k, null); }
        /// <summary>
        /// Does nothing, since every Set already rewrites the file; Unity writes changed prefs to
        /// disk on Save or on quit.
        /// </summary>
        public static void Save() { }
        /// <summary>Forgets the cached prefs (the host reloads them from the data folder).</summary>
        public static void Reload() => prefs = null;
    }

    public static class Resources
    {
        /// <summary>
        /// A path never given to Runtime.AddResource still yields a new blank asset, where Unity's
        /// Resources.Load returns null for a missing path.
        /// </summary>
        public static Object Load(string path) => Runtime.resources.TryGetValue(path, out var o) ? o : Load(path, path.IndexOf("video", StringComparison.OrdinalIgnoreCase) >= 0 ? typeof(Video.VideoClip) : typeof(Texture2D));
        public static Object Load(string path, Type type)
        {
            if (Runtime.resources.TryGetValue(path, out var o)) return type.IsInstanceOfType(o) ? o : null;
            if (type == typeof(Object) || type == typeof(Texture)) type = typeof(Texture2D);
            var a = (Object)Activator.CreateInstance(type, true);
            a.name = path;
            return a;
        }
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static void UnloadUnusedAssets() { }
    }

    public class YieldInstruction { }
    public abstract class CustomYieldInstruction : YieldInstruction { public abstract bool keepWaiting { get; } }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // A real GET: http(s) through HttpClient, file:// and plain paths from disk.
    public class WWW : CustomYieldInstruction
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<byte[]> task;
        public string url { get; }
        public WWW(string url)
        {
            this.url = url;
            task = url.StartsWith("http://") || url.StartsWith("https://")
                ? client.GetByteArrayAsync(url)
                : Task.Run(() => File.ReadAllBytes(url.StartsWith("file://") ? url.Substring(7) : url));
        }
        public bool isDone => task.IsCompleted;
        public override bool keepWaiting => !isDone;
        public string error => task.IsFaulted ? task.Exception.InnerException.Message : null;
        public byte[] bytes => task.IsCompletedSuccessfully ? task.Result : new byte[0];
        public string text => System.Text.Encoding.UTF8.GetString(bytes);
    }

    public static class LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        /// <summary>
        /// An unknown name is appended and given the next index, where Unity returns -1 for a layer
        /// name it does not have.
        /// </summary>
        public static int NameToLayer(string n) { int i = names.IndexOf(n); if (i < 0) { names.Add(n); i = names.Count - 1; } return i; }
    }
}
