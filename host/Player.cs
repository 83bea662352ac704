using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

namespace Host
{
    // The Unity player's part: starts the first scene, runs frames, takes typed commands and prints the screen.
    public class Player
    {
        /// <summary>
        /// Order matters: the runtime and statics are reset before the screen, data folder and
        /// prefs are set, so nothing from an earlier Player leaks in. The one Frames(1) at the end
        /// runs the first scene's first frame before any command.
        /// </summary>
        public Player(string firstScene, int width = 1080, int height = 1920, string dataDir = null)
        {
            Runtime.Reset();
            Application.OpenedUrls.Clear();
            Screen.width = width;
            Screen.height = height;
            if (dataDir == null)  // a fresh data folder: the one of this process, emptied (the code keeps its path in statics)
            {
                // The folder name depends only on the process, so every new Player in the same
                // process empties and reuses one folder. To keep the data, pass its path back in
                // as dataDir.
                dataDir = Path.Combine(Path.GetTempPath(), "games-host-" + Environment.ProcessId);
                if (Directory.Exists(dataDir)) Directory.Delete(dataDir, true);
            }
            Application.persistentDataPath = dataDir;
            Directory.CreateDirectory(dataDir);
            // Prefs are reloaded only after persistentDataPath points at the chosen folder.
            PlayerPrefs.Reload();
            Runtime.SceneBuilder = SceneTables.Build;
            // Build index 0 is always Splash and index 1 the first scene. When the first scene is
            // Splash itself, index 1 is BlockPuzzle.
            Runtime.BuildScenes = new List<string> { "Splash", firstScene == "Splash" ? "BlockPuzzle" : firstScene, "ArmyChess", "CubeClear", "Sudoku" };
            Runtime.LoadNow(firstScene);
            Frames(1);
        }

        public bool Quitted => Runtime.Quitted;

        public void Frames(int n)
        {
            for (int i = 0; i < n && !Runtime.Quitted; i++) Runtime.Frame();
        }

        /// <summary>
        /// Example: with deltaTime 0.02, Wait(1) gives ceil(50 - 0.001) = 50 frames. The 1e-3 keeps
        /// a float quotient such as 50.00001 from rounding up to 51. Zero or negative seconds run
        /// no frame.
        /// </summary>
        public void Wait(float seconds) => Frames((int)Math.Ceiling(seconds / Time.deltaTime - 1e-3));

        /// <summary>Runs one typed command and returns what it prints.</summary>
        public string Do(string line)
        {
            // A null separator array splits on any whitespace, so runs of spaces or tabs count as
            // one separator.
            var a = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (a.Length == 0 || a[0].StartsWith("#")) return "";
            float F(int i) => float.Parse(a[i], CultureInfo.InvariantCulture);
            // Arguments are checked before the switch, so a bad number such as "1O6" returns a
            // message instead of throwing from float.Parse or int.Parse.
            if ((a[0] == "tap" || a[0] == "drag" || a[0] == "wait") && a.Skip(1).Any(x => !float.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                || a[0] == "select" && a.Length > 2 && !int.TryParse(a[2], out _))
                return "not a number: " + line.Trim();
            switch (a[0])
            {
                case "click": return Press(a, 2, go => Fire<Button>(go, b => b.onClick.Invoke(), "Click", "OnClick"));
                case "toggle": return Press(a, 2, go => Fire<Toggle>(go, t => t.isOn = !t.isOn, "Click", "OnClick", "ValueChanged", "OnValueChanged"));
                case "select": return Press(a, 3, go => Fire<Dropdown>(go, d => d.value = int.Parse(a[2]), "ValueChanged", "OnValueChanged"));
                case "tap":
                    if (a.Length < 3) return "usage: tap X Y";
                    Input.mousePosition = new Vector3(F(1), F(2), 0);
                    // Press and release fall in separate frames, so scripts see the button go down
                    // and then up.
                    Input.SetButton(0, true); Frames(1);
                    Input.SetButton(0, false); Frames(1);
                    return "";
                case "drag":
                    if (a.Length < 5) return "usage: drag X1 Y1 X2 Y2";
                    Vector3 from = new Vector3(F(1), F(2), 0), to = new Vector3(F(3), F(4), 0);
                    Input.mousePosition = from;
                    Input.SetButton(0, true); Frames(1);
                    // The pointer moves in ten equal steps, one frame each, so a drag handler sees
                    // motion rather than a jump.
                    for (int i = 1; i <= 10; i++) { Input.mousePosition = Vector3.Lerp(from, to, i / 10f); Frames(1); }
                    Input.SetButton(0, false); Frames(1);
                    return "";
                case "wait":
                    if (a.Length < 2) return "usage: wait SECONDS";
                    Wait(F(1));
                    return "";
                case "show": return Show(a.Length > 1 ? a[1] : null);
                case "quit": Runtime.Quit(); return "";
                default: return "unknown command: " + a[0] + " (click, toggle, select, tap, drag, wait, show, quit)";
            }
        }

        string Press(string[] a, int n, Func<GameObject, string> act)
        {
            // n counts the command word, so 2 means a path and 3 means a path and a number.
            if (a.Length < n) return "usage: " + a[0] + " PATH" + (n > 2 ? " N" : "");
            var go = Runtime.Lookup(a[1]);
            if (go == null || !go.activeInHierarchy) return "not on screen: " + a[1];
            var r = act(go);
            // One frame runs after the action so its effects show before the result returns.
            Frames(1);
            return r;
        }

        // As a control wired in the scene: the code's listeners, then the scripts' handler on that object.
        static string Fire<T>(GameObject go, Action<T> change, params string[] handlers) where T : Selectable
        {
            var control = go.GetComponents<T>().FirstOrDefault();
            // A disabled or non-interactable control refuses the action: it changes no state and
            // calls no handler.
            if (control != null && (!control.interactable || !control.enabled)) return "not interactable: " + go.name;
            if (control == null && typeof(T) != typeof(Button)) control = go.GetComponent<T>();
            if (control != null) change(control);
            // Each script gets at most one handler, the first name in the list it can be called
            // with. A toggle's Click-style handler therefore wins over its ValueChanged one on the
            // same script.
            foreach (var s in go.GetComponents<MonoBehaviour>())
                foreach (var h in handlers)
                {
                    var m = s.GetType().GetMethod(h, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                    if (m == null) continue;
                    var ps = m.GetParameters();
                    object arg = ps.Length == 1 ? Arg(ps[0].ParameterType, control) : null;
                    if (ps.Length == 0 || arg != null) { Runtime.Send(s, h, ps.Length == 0 ? new object[0] : new[] { arg }); break; }
                }
            return "";
        }
        /// <summary>
        /// This gives the value handed to a one-parameter handler: the control itself, the toggle
        /// state for a bool, or the dropdown index for an int. Null means the handler does not fit
        /// and is skipped.
        /// </summary>
        static object Arg(Type t, Selectable c)
        {
            if (t.IsInstanceOfType(c)) return c;
            if (t == typeof(bool) && c is Toggle tg) return tg.isOn;
            if (t == typeof(int) && c is Dropdown d) return d.value;
            return null;
        }

        /// <summary>The screen as text: each active object under path (all when null), one a line.</summary>
        public string Show(string path = null)
        {
            IEnumerable<GameObject> tops;
            if (path == null) tops = RootObjects();
            else
            {
                var go = Runtime.Lookup(path);
                if (go == null || !go.activeInHierarchy) return "not on screen: " + path;
                tops = new[] { go };
            }
            var sb = new StringBuilder();
            foreach (var t in tops) Print(t, sb);
            return sb.ToString().TrimEnd('\n');
        }

        static IEnumerable<GameObject> RootObjects() =>
            Runtime.Roots;

        static void Print(GameObject go, StringBuilder sb)
        {
            if (!go.activeInHierarchy) return;
            var parts = new List<string> { PathOf(go) };
            foreach (var c in go.GetComponents<Component>())
            {
                switch (c)
                {
                    // The cases are tried in order and one component matches at most one case. A
                    // fully transparent Text or Image therefore prints nothing, because this case
                    // comes first.
                    case Graphic g when g.color.a == 0: break;  // fully transparent: not seen
                    // White text prints without a colour. Any other colour is appended as hex.
                    case Text t: parts.Add("\"" + t.text.Replace("\n", "\\n") + "\"" + (t.color != Color.white ? " " + Hex(t.color) : "")); break;
                    case Image i when i.sprite != null: parts.Add("[" + i.sprite.name + "]" + (i.fillAmount < 1 ? " fill " + i.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) : "")); break;
                    case RawImage r when r.texture != null: parts.Add("[" + r.texture.name + "]"); break;
                    case RawImage r: parts.Add("[" + Hex(r.color) + "]"); break;  // no texture: Unity draws a rectangle of its colour
                    case Renderer m when m.material.mainTexture != null && FacesCamera(go): parts.Add("[" + m.material.mainTexture.name + "]"); break;
                    case Button b: parts.Add(b.interactable ? "{button}" : "{button disabled}"); break;
                    case Toggle tg: parts.Add(tg.isOn ? "{on}" : "{off}"); break;
                    case Slider sl: parts.Add("{" + sl.value.ToString("0.##", CultureInfo.InvariantCulture) + "}"); break;
                    case Dropdown d: parts.Add("{" + d.value + (d.value < d.options.Count ? ": " + d.options[d.value].text : "") + "}"); break;
                    case Animator an when an.State != null: parts.Add("{anim " + an.State + "}"); break;
                    case VideoPlayer v when v.isPlaying: parts.Add("{playing " + v.clip?.name + "}"); break;
                    // Muted comes before playing, so a playing source at volume 0 shows {muted}.
                    case AudioSource au when au.volume == 0: parts.Add("{muted}"); break;
                    case AudioSource au when au.isPlaying: parts.Add("{playing " + au.clip?.name + "}"); break;
                }
            }
            var p = ScreenPosition(go);
            parts.Add("@(" + Mathf.RoundToInt(p.x) + "," + Mathf.RoundToInt(p.y) + ")");
            sb.Append(string.Join("  ", parts)).Append('\n');
            foreach (Transform ch in go.transform) Print(ch.gameObject, sb);
        }

        // a renderer turned away from the camera (a face-down piece's face) is not seen
        static bool FacesCamera(GameObject go)
        {
            var cam = Camera.main;
            // The object's up axis is compared with the direction toward the camera. The -1e-3
            // margin counts an edge-on piece as facing. With no main camera every renderer is
            // shown.
            return cam == null || Vector3.Dot(go.transform.up, -cam.transform.forward) > -1e-3f;
        }

        /// <summary>
        /// Channels are truncated, not rounded. Example: r = 0.5 gives 127 = 7F.
        /// </summary>
        static string Hex(Color c) => "#" + ((int)(c.r * 255)).ToString("X2") + ((int)(c.g * 255)).ToString("X2") + ((int)(c.b * 255)).ToString("X2");

        public static string PathOf(GameObject go)
        {
            var names = new List<string>();
            // The path is built from the object up to the root and matches the paths that
            // Runtime.Lookup takes.
            for (var t = go.transform; t != null; t = t.parent) names.Insert(0, t.name);
            return string.Join("/", names);
        }

        /// <summary>Where the object is on the screen, in pixels: UI under a Screen Space - Camera canvas through its
        /// camera, under an Overlay canvas in pixels already.</summary>
        public static Vector3 ScreenPosition(GameObject go)
        {
            var pos = go.transform.position;
            // Only a Canvas on the root object is looked at.
            var canvas = go.transform.root.GetComponents<Canvas>().FirstOrDefault();
            if (canvas != null) return canvas.worldCamera != null ? canvas.worldCamera.WorldToScreenPoint(pos) : pos;
            var cam = Camera.main;
            return cam != null ? cam.WorldToScreenPoint(pos) : pos;
        }
    }
}
