using UnityEngine;

namespace Host
{
    public static partial class SceneTables
    {
        // The scene `ArmyChess`: the project's scripts on their objects, with their inspector values.
        static void ArmyChess(SceneBuilder b)
        {
        }
    }
}
