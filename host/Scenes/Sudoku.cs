using UnityEngine;

namespace Host
{
    public static partial class SceneTables
    {
        // The scene `Sudoku`: the project's scripts on their objects, with their inspector values.
        static void Sudoku(SceneBuilder b)
        {
        }
    }
}
