// Stand-in for the engine's assets (textures, sprites, materials, clips) and built-in components (camera,
// audio, animator, particles, renderers, canvas). Nothing is drawn or heard: they keep the state the code sets,
// so the host's screen print can show it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class AudioClip : Object { internal float length => 1; }

    public class Sprite : Object { }
    public class Material : Object
    {
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public Texture mainTexture;
        public void SetInt(string n, int v) => ints[n] = v;
        public void EnableKeyword(string k) { }
        public void DisableKeyword(string k) { }
        public int renderQueue;
    }


    public class Renderer : Component
    {
        Material mat;
        // Each renderer has its own material instance, as Unity's .material gives.
        public Material material { get => mat ??= new Material(); set => mat = value; }
    }
    public class MeshRenderer : Renderer { }

    // An orthographic camera: the screen centre shows the camera's position; Screen.height pixels show
    // 2 * orthographicSize world units.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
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
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;

        float endAt = -1;
        // a clip "plays" for its length in simulated time, a looped one until stopped
        public bool isPlaying => endAt >= 0 && (loop || Time.time < endAt);
        /// <summary>The clips played, most recent last (the stand-in plays no sound).</summary>
        public readonly List<string> Played = new List<string>();
        public void Play() { endAt = Time.time + (clip?.length ?? 0); Played.Add(clip?.name); }
        public void PlayOneShot(AudioClip c) => Played.Add(c?.name);
        public void Stop() => endAt = -1;

    }

    public class Animator : Behaviour
    {
        /// <summary>The last state played or trigger set (nothing is animated).</summary>
        public string State;
        public void Play(string s) => State = s;
        public void SetTrigger(string t) => State = t;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public enum RenderMode { ScreenSpaceCamera }
    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public Camera worldCamera;
    }
}

namespace UnityEngine.Rendering
{
    public enum BlendMode { Zero = 0, One = 1 }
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
        float endAt = -1;
        public bool isPrepared => true;
        public Texture texture => new Texture2D { name = clip?.name };
        public bool isPlaying => Time.time < endAt;
        public void Play() => endAt = Time.time + (float)(clip?.length ?? 0);
        public void Stop() => endAt = -1;
        public void Prepare() { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }
    public class AsyncOperation : YieldInstruction { }


    // Switches scene at the end of the frame, as Unity does.
    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Runtime.ActiveScene, buildIndex = Math.Max(0, Runtime.BuildScenes.IndexOf(Runtime.ActiveScene)) };
        public static void LoadScene(string name) => Runtime.RequestScene(name);
        public static void LoadScene(int index) => Runtime.RequestScene(Runtime.BuildScenes[index]);
        public static AsyncOperation LoadSceneAsync(int index) { LoadScene(index); return new AsyncOperation(); }
    }
}
