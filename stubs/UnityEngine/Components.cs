// Stand-in for the engine's assets (textures, sprites, materials, clips) and built-in components (camera,
// audio, animator, particles, renderers, canvas). Nothing is drawn or heard: they keep the state the code sets,
// so the host's screen print can show it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { public int width => 1; public int height => 1; }
    public class Texture2D : Texture { public Texture2D() { } public Texture2D(int w, int h) { } }
    public class Sprite : Object { public Texture2D texture => new Texture2D { name = name }; }
    public class Shader : Object { public static Shader Find(string n) => new Shader { name = n }; }
    public class Material : Object
    {
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public Texture mainTexture;
        public Color color = Color.white;
        public Shader shader;
        public Material() { }
        public Material(Shader s) { shader = s; }
        public Material(Material m) { mainTexture = m.mainTexture; color = m.color; shader = m.shader; }
        public void SetInt(string n, int v) => ints[n] = v;
        public int GetInt(string n) => ints.TryGetValue(n, out var v) ? v : 0;
        public void SetColor(string n, Color c) => color = c;
        public void SetTexture(string n, Texture t) => mainTexture = t;
        public void EnableKeyword(string k) { }
        public void DisableKeyword(string k) { }
        public int renderQueue;
    }
    public class AudioClip : Object { public float length => 1; }

    public class Renderer : Component
    {
        Material mat;
        public bool enabled = true;
        public int sortingOrder;
        // Each renderer has its own material instance, as Unity's .material gives.
        public Material material { get => mat ??= new Material(); set => mat = value; }
        public Material sharedMaterial { get => material; set => material = value; }
    }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
    // An orthographic camera: the screen centre shows the camera's position; Screen.height pixels show
    // 2 * orthographicSize world units.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public bool orthographic = true;
        public float fieldOfView = 60;
        public Color backgroundColor;
        public CameraClearFlags clearFlags;
        public float depth;
        public static Camera main
        {
            get
            {
                Camera any = null;
                foreach (var g in Runtime.SceneObjects())
                    foreach (var c in g.components)
                        if (c is Camera cam && g.activeInHierarchy && cam.enabled)
                        {
                            if (g.tag == "MainCamera") return cam;
                            any ??= cam;
                        }
                return any;
            }
        }
        float PixelsPerUnit => Screen.height / (2 * orthographicSize);
        // the camera's rotation turns its view (e.g. Euler(90, 0, 0) looks down on the XZ plane)
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var v = new Vector3((p.x - Screen.width / 2f) / PixelsPerUnit, (p.y - Screen.height / 2f) / PixelsPerUnit, p.z);
            return transform.position + transform.rotation * v;
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3(v.x * PixelsPerUnit + Screen.width / 2f, v.y * PixelsPerUnit + Screen.height / 2f, v.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
        public Vector3 ViewportToWorldPoint(Vector3 p) => ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z));
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop, mute, playOnAwake = true;
        public bool isPlaying { get; private set; }
        /// <summary>The clips played, most recent last (the stand-in plays no sound).</summary>
        public readonly List<string> Played = new List<string>();
        public void Play() { isPlaying = true; Played.Add(clip?.name); }
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
        public void PlayOneShot(AudioClip c) => Played.Add(c?.name);
        public void PlayOneShot(AudioClip c, float v) => Played.Add(c?.name);
    }

    public class Animator : Behaviour
    {
        /// <summary>The last state played or trigger set (nothing is animated).</summary>
        public string State;
        public float speed = 1;
        public void Play(string s) => State = s;
        public void Play(string s, int layer, float t) => State = s;
        public void SetTrigger(string t) => State = t;
        public void ResetTrigger(string t) { }
        public void SetBool(string n, bool v) => State = n + "=" + v;
        public void SetInteger(string n, int v) => State = n + "=" + v;
        public void SetFloat(string n, float v) => State = n + "=" + v;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public int Emitted;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Emit(int n) => Emitted += n;
        public void Clear() => Emitted = 0;
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public Camera worldCamera;
        public int sortingOrder;
        public float scaleFactor = 1;
    }
}

namespace UnityEngine.Rendering
{
    public enum BlendMode { Zero = 0, One = 1, DstColor = 2, SrcColor = 3, OneMinusDstColor = 4, SrcAlpha = 5, OneMinusSrcColor = 6, DstAlpha = 7, OneMinusDstAlpha = 8, SrcAlphaSaturate = 9, OneMinusSrcAlpha = 10 }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour { }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object { public double length => 3; }
    // Plays nothing: a clip "plays" for its length in simulated time.
    public class VideoPlayer : Behaviour
    {
        public VideoClip clip;
        public string url;
        public bool isLooping, playOnAwake;
        float endAt = -1;
        public bool isPrepared => true;
        public Texture texture => new Texture2D { name = clip?.name };
        public bool isPlaying => Time.time < endAt;
        public void Play() => endAt = Time.time + (float)(clip?.length ?? 0);
        public void Stop() => endAt = -1;
        public void Pause() => endAt = -1;
        public void Prepare() { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool isLoaded => true;
    }
    public enum LoadSceneMode { Single, Additive }
    public class AsyncOperation : YieldInstruction { public bool isDone => true; public float progress => 1; public bool allowSceneActivation = true; }

    // Switches scene at the end of the frame, as Unity does.
    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static Scene GetActiveScene() => new Scene { name = Runtime.ActiveScene, buildIndex = Math.Max(0, Runtime.BuildScenes.IndexOf(Runtime.ActiveScene)) };
        public static void LoadScene(string name) => Runtime.RequestScene(name);
        public static void LoadScene(int index) => Runtime.RequestScene(Runtime.BuildScenes[index]);
        public static void LoadScene(string name, LoadSceneMode m) => LoadScene(name);
        public static AsyncOperation LoadSceneAsync(string name) { LoadScene(name); return new AsyncOperation(); }
        public static AsyncOperation LoadSceneAsync(int index) { LoadScene(index); return new AsyncOperation(); }
        internal static void RaiseLoaded(string name) => sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
    }
}
