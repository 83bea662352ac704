using System;
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    // The scene tables: for each scene that the code loads, what its Unity scene file held and the code needs
    // (which project script sits on which object, and the inspector values it reads but never sets).
    public static partial class SceneTables
    {
        public static readonly Dictionary<string, Action<SceneBuilder>> All = new Dictionary<string, Action<SceneBuilder>>
        {
            { "Junqi", Junqi }, { "BlockPuzzle", BlockPuzzle }, { "Sudoku", Sudoku }, { "ArmyChess", ArmyChess }, { "CubeClear", CubeClear }, { "Splash", Splash },
        };

        public static bool Build(string scene)
        {
            if (!All.TryGetValue(scene, out var table)) return false;
            var b = new SceneBuilder();
            WarnDialogPrefab(b);  // for TimeMgr, which lives on through every scene
            table(b);
            return true;
        }
    }

    // Places objects and scripts while a scene is built; the engine sends Awake / OnEnable once all is placed.
    public class SceneBuilder
    {
        // the scene's own roots: an object kept by DontDestroyOnLoad with the same name is not built onto
        readonly Dictionary<string, GameObject> roots = new Dictionary<string, GameObject>();
        public int Width => Screen.width;
        public int Height => Screen.height;

        public GameObject Obj(string path, string tag = null, bool active = true)
        {
            var parts = path.Split(new[] { '/' }, 2);
            if (!roots.TryGetValue(parts[0], out var root))
            {
                root = roots[parts[0]] = new GameObject(parts[0]);
                if (parts[0].StartsWith("Canvas"))  // a Screen Space - Overlay canvas: the screen, in pixels
                {
                    root.AddComponent<Canvas>();
                    ((RectTransform)root.transform).sizeDelta = new Vector2(Width, Height);
                    root.transform.position = new Vector3(Width / 2f, Height / 2f, 0);
                }
            }
            return Set(parts.Length == 1 ? root : root.transform.Find(parts[1]).gameObject, tag, active);
        }
        public T Put<T>(string path, Action<T> init = null, string tag = null, bool active = true) where T : Component =>
            Add(Obj(path, tag, active), init);

        public GameObject Prefab(string name) => Runtime.NewAsset(name);
        public GameObject Obj(GameObject root, string path, string tag = null, bool active = true) =>
            Set(path == "" ? root : root.transform.Find(path).gameObject, tag, active);
        public T Put<T>(GameObject root, string path, Action<T> init = null) where T : Component => Add(Obj(root, path), init);

        public void Resource(string path, UnityEngine.Object asset) => Runtime.AddResource(path, asset);

        static GameObject Set(GameObject go, string tag, bool active)
        {
            if (tag != null) go.tag = tag;
            if (!active) go.SetActive(false);
            return go;
        }
        static T Add<T>(GameObject go, Action<T> init) where T : Component
        {
            T c = typeof(MonoBehaviour).IsAssignableFrom(typeof(T)) ? go.AddComponent<T>() : go.GetComponent<T>();
            init?.Invoke(c);
            return c;
        }
    }
}
