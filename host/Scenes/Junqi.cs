using UnityEngine;
using AudioControl;
using home;
using Home;

namespace Host
{
    public static partial class SceneTables
    {
        // The scene `Junqi`: the Junqi app's home, its four mode buttons on the 16:9 Canvas and on the 4:3 Canvas2
        // (AppEntryScp shows the one that fits the screen).
        static void Junqi(SceneBuilder b)
        {
            HomeScene(b);
            foreach (string canvas in new[] { "Canvas", "Canvas2" })
            {
                HomeButton<ArmyChessClassicalButtonScp>(b, canvas + "/MainDialog/ArmyChessClassicalButton");
                HomeButton<ArmyChessZhadanButtonScp>(b, canvas + "/MainDialog/ArmyChessZhadanButton");
                HomeButton<ArmyChessRangziButtonScp>(b, canvas + "/MainDialog/ArmyChessRangziButton");
                HomeButton<ArmyChessBaibianButtonScp>(b, canvas + "/MainDialog/ArmyChessBaibianButton");
            }
        }

        // What the Junqi and BlockPuzzle homes both hold: the app entry, the camera, the sound player that lives
        // on through the games (with the clips the games play) and the sound switch on each canvas.
        static void HomeScene(SceneBuilder b)
        {
            AudioClip Clip(string name) => Resources.Load<AudioClip>("Audio/" + name);  // blank, named after what it plays
            b.Put<AppEntryScp>("AppEntry");
            b.Put<MainCameraScp>("Main Camera", tag: "MainCamera");
            b.Put<AudioSource>("VoicePlay", tag: "VoicePlay");
            b.Put<VoicePlayScp>("VoicePlay", v =>
            {
                v.acTouch = Clip("touch");
                v.acArmyChessGameBegin = Clip("armychess_begin");
                v.acArmyChessGameWin = Clip("armychess_win");
                v.acArmyChessGameDraw = Clip("armychess_draw");
                v.acArmyChessGameLose = Clip("armychess_lose");
                v.acArmyChessPieceMove = Clip("armychess_move");
                v.acArmyChessPieceAttack = Clip("armychess_attack");
                v.acArmyChessPieceAttackZhadan = Clip("armychess_attack_zhadan");
                v.acArmyChessPieceAttackJunqi = Clip("armychess_attack_junqi");
                v.acCubeClearLose = Clip("cubeclear_lose");
                v.acCubeClearPlace = Clip("cubeclear_place");
                v.acCubeClearClear = Clip("cubeclear_clear");
            }, tag: "VoicePlay");
            HomeButton<VoiceSwitchScp>(b, "Canvas/VoiceSwitch");
            HomeButton<VoiceSwitchScp>(b, "Canvas2/VoiceSwitch");
        }

        // A button of the home: its Button and the script whose Click the scene wires to it.
        static void HomeButton<T>(SceneBuilder b, string path) where T : MonoBehaviour
        {
            b.Put<UnityEngine.UI.Button>(path);
            b.Put<T>(path);
        }
    }
}
