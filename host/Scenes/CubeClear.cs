using UnityEngine;

namespace Host
{
    public static partial class SceneTables
    {
        // The scene `CubeClear`: the project's scripts on their objects, with their inspector values.
        static void CubeClear(SceneBuilder b)
        {
        }
    }
}
