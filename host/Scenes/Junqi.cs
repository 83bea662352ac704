using UnityEngine;

namespace Host
{
    public static partial class SceneTables
    {
        // The scene `Junqi`: the project's scripts on their objects, with their inspector values.
        static void Junqi(SceneBuilder b)
        {
        }
    }
}
