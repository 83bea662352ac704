/*
 * Starts a chosen game. It stores the mode in a static field and in PlayerPrefs, resets shared
 * state, loads the scene mapped to the game, and then records the click in the statistics.
 */
using System.Collections.Generic;
using UnityEngine;
using SceneManager = UnityEngine.SceneManagement.SceneManager;

namespace home
{
public class GameStarterScp
{
    /// <summary>
    /// Every GAME value needs an entry, or StartOverGame throws KeyNotFoundException when it looks
    /// up the scene.
    /// </summary>
    public static Dictionary<GAME, string> sceneOfGame = new Dictionary<GAME, string>()
    {
        {GAME.JUNQI, "ArmyChess"},
        {GAME.CUBECLEAR, "CubeClear"},
        {GAME.SUDOKU, "Sudoku"}
    };

    public enum GAME{
        JUNQI,
        CUBECLEAR,
        SUDOKU
    }

    /// <summary>
    /// Modes carry their game's prefix, but StartOverGame does not check that the mode matches the
    /// game argument.
    /// </summary>
    public enum GAMEMODE{
        JUNQI_JINGDIANFANQI,
        JUNQI_ZHADANFANQI,
        JUNQI_RANGZIFANQI,
        JUNQI_BAIBIANFANQI,
        CUBECLEAR_BAIBIAN, CUBECLEAR_LIUBIAN, CUBECLEAR_BAOSHI, CUBECLEAR_XIAOMIEFANGKUAI,
        SUDOKU_MEIRITIAOZHAN, SUDOKU_XIUXIAN_RONGYI, SUDOKU_XIUXIAN_PUTONG, SUDOKU_XIUXIAN_KUNNAN, SUDOKU_XIUXIAN_DASHI, SUDOKU_SHARE
    }

    /// <summary>
    /// Static, so it survives the scene load and scripts in the new scene can read which mode was
    /// chosen.
    /// </summary>
    public static GAMEMODE CurrentGameMode;

    public static void StartOverGame(GAME game, GAMEMODE gameMode){
        CurrentGameMode = gameMode;
        // Runs for every game, not only CubeClear.
        CubeClear.CubeClearPieceScp.InitTexture();
        PlayerPrefs.SetString("game", game.ToString());
        PlayerPrefs.SetString("game_mode", gameMode.ToString());
        
        if (game == GAME.JUNQI){
            // The ArmyChess board record is reset only when JUNQI starts.
            AIScp.VirtualChessBoardRecord.reset();
        }

        string sceneName = sceneOfGame[game];
        // Unity finishes a LoadScene on the next frame, so the statistics calls below still run in
        // the current scene.
        SceneManager.LoadScene(sceneName);

        // GameStatScp.StatGameClick reads the "_game_" and "platform" prefs written by
        // AppEntryScp.AwakeInit, so that must have run earlier.
        StatisticScp.RecordGameClick(gameMode);
        StatisticScp.RecordAdsTime();
        GameStatScp.StatGameClick(gameMode);
    }
}
}
