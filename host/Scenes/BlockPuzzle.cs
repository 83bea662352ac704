using home;

namespace Host
{
    public static partial class SceneTables
    {
        // The scene `BlockPuzzle`: the CubeClear app's home, its four mode buttons on the 16:9 Canvas and on the
        // 4:3 Canvas2 (AppEntryScp shows the one that fits the screen).
        static void BlockPuzzle(SceneBuilder b)
        {
            HomeScene(b);
            foreach (string canvas in new[] { "Canvas", "Canvas2" })
            {
                b.Put<CubeClearBaibianButtonScp>(canvas + "/MainDialog/CubeClearBaibianButton");
                b.Put<CubeClearLiubianButtonScp>(canvas + "/MainDialog/CubeClearLiubianButton");
                b.Put<CubeClearBaoshiButtonScp>(canvas + "/MainDialog/CubeClearBaoshiButton");
                b.Put<CubeClearXiaomiefangkuaiButtonScp>(canvas + "/MainDialog/CubeClearXiaomiefangkuaiButton");
            }
        }
    }
}
