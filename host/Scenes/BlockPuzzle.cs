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
                HomeButton<CubeClearBaibianButtonScp>(b, canvas + "/MainDialog/CubeClearBaibianButton");
                HomeButton<CubeClearLiubianButtonScp>(b, canvas + "/MainDialog/CubeClearLiubianButton");
                HomeButton<CubeClearBaoshiButtonScp>(b, canvas + "/MainDialog/CubeClearBaoshiButton");
                HomeButton<CubeClearXiaomiefangkuaiButtonScp>(b, canvas + "/MainDialog/CubeClearXiaomiefangkuaiButton");
            }
        }
    }
}
