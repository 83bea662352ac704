using UnityEngine;

namespace Host
{
    public static partial class SceneTables
    {
        // The scene `BlockPuzzle`: the project's scripts on their objects, with their inspector values.
        static void BlockPuzzle(SceneBuilder b)
        {
        }
    }
}
