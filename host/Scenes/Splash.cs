namespace Host
{
    public static partial class SceneTables
    {
        // The BlockPuzzle app's first scene (build index 0; the home `BlockPuzzle` is index 1, which VoicePlayScp
        // reloads): the splash, whose Wait2MainMenu goes on to `BlockPuzzle`.
        static void Splash(SceneBuilder b)
        {
            b.Put<Wait2MainMenu>("Wait2MainMenu");
        }
    }
}
