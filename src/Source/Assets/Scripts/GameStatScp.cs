/*
 * Sends usage statistics through MtaService. Lookup keys are built by joining the ToString values
 * of the arguments with "|", and three dictionaries map them to app keys, event ids and per-mode
 * attribute keys. The game and platform come from the "_game_" and "platform" PlayerPrefs written
 * by AppEntryScp.AwakeInit. Enum.Parse throws if the stored text is not a member name, so
 * StatStart and StatGameClick depend on that step having run. StatStart starts the service, and
 * StatGameClick sends one custom event for each game start.
 */
using System.Collections.Generic;
using UnityEngine;

namespace home
{
public class GameStatScp
{
    enum EventType{
        GAMECLICK
    }
    /// <summary>
    /// Keyed by game and platform, e.g. GetKey(GAME.JUNQI, Platform.IOS) gives "JUNQI|IOS".
    /// </summary>
    public static Dictionary<string, string> appKeyDict = new Dictionary<string, string>()
    {
        {GetKey(GameStarterScp.GAME.JUNQI, AppEntryScp.Platform.IOS), "YOUR_JUNQI_IOS_APP_KEY"},
        {GetKey(GameStarterScp.GAME.JUNQI, AppEntryScp.Platform.ANDROID), "YOUR_JUNQI_ANDROID_APP_KEY"},

        {GetKey(GameStarterScp.GAME.CUBECLEAR, AppEntryScp.Platform.IOS), "YOUR_CUBECLEAR_IOS_APP_KEY"},
        {GetKey(GameStarterScp.GAME.CUBECLEAR, AppEntryScp.Platform.ANDROID), "YOUR_CUBECLEAR_ANDROID_APP_KEY"},

        {GetKey(GameStarterScp.GAME.SUDOKU, AppEntryScp.Platform.IOS), "YOUR_SUDOKU_IOS_APP_KEY"},
        {GetKey(GameStarterScp.GAME.SUDOKU, AppEntryScp.Platform.ANDROID), "YOUR_SUDOKU_ANDROID_APP_KEY"}
    };

    /// <summary>
    /// Three-part keys such as "SUDOKU|GAMECLICK|ANDROID". Both platforms of a game share one event
    /// id.
    /// </summary>
    public static Dictionary<string, string> eventIdDict = new Dictionary<string, string>()
    {
        {GetKey(GameStarterScp.GAME.JUNQI, EventType.GAMECLICK, AppEntryScp.Platform.IOS), "click_junqi"},
        {GetKey(GameStarterScp.GAME.JUNQI, EventType.GAMECLICK, AppEntryScp.Platform.ANDROID), "click_junqi"},
        {GetKey(GameStarterScp.GAME.CUBECLEAR, EventType.GAMECLICK, AppEntryScp.Platform.IOS), "click_cube"},
        {GetKey(GameStarterScp.GAME.CUBECLEAR, EventType.GAMECLICK, AppEntryScp.Platform.ANDROID), "click_cube"},
        {GetKey(GameStarterScp.GAME.SUDOKU, EventType.GAMECLICK, AppEntryScp.Platform.IOS), "click_sudoku"},
        {GetKey(GameStarterScp.GAME.SUDOKU, EventType.GAMECLICK, AppEntryScp.Platform.ANDROID), "click_sudoku"}
    };

    /// <summary>
    /// Two-part keys such as "SUDOKU_SHARE|GAMECLICK". A mode without an entry makes StatGameClick
    /// throw KeyNotFoundException.
    /// </summary>
    public static Dictionary<string, string> eventKeyDict = new Dictionary<string, string>()
    {
        {GetKey(GameStarterScp.GAMEMODE.JUNQI_JINGDIANFANQI, EventType.GAMECLICK), "click_junqi_jingdian"},
        {GetKey(GameStarterScp.GAMEMODE.JUNQI_BAIBIANFANQI, EventType.GAMECLICK), "click_junqi_baibian"},
        {GetKey(GameStarterScp.GAMEMODE.JUNQI_RANGZIFANQI, EventType.GAMECLICK), "click_junqi_rangzi"},
        {GetKey(GameStarterScp.GAMEMODE.JUNQI_ZHADANFANQI, EventType.GAMECLICK), "click_junqi_zhadan"},
        {GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN, EventType.GAMECLICK), "click_cube_baibian"},
        {GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN, EventType.GAMECLICK), "click_cube_liubian"},
        {GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI, EventType.GAMECLICK), "click_cube_xiaoxiao"},
        {GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI, EventType.GAMECLICK), "click_cube_baoshi"},
        {GetKey(GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN, EventType.GAMECLICK), "click_sudoku_tiaozhan"},
        {GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI, EventType.GAMECLICK), "click_sudoku_rongyi"},
        {GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG, EventType.GAMECLICK), "click_sudoku_putong"},
        {GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN, EventType.GAMECLICK), "click_sudoku_kunnan"},
        {GetKey(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI, EventType.GAMECLICK), "click_sudoku_dashi"},
        {GetKey(GameStarterScp.GAMEMODE.SUDOKU_SHARE, EventType.GAMECLICK), "click_sudoku_share"}
    };

    static AppEntryScp.Platform GetPlatform()
    {
        return (AppEntryScp.Platform)System.Enum.Parse(typeof(AppEntryScp.Platform), PlayerPrefs.GetString("platform"));
    }

    static GameStarterScp.GAME GetGame()
    {
        return (GameStarterScp.GAME)System.Enum.Parse(typeof(GameStarterScp.GAME), PlayerPrefs.GetString("_game_"));
    }

    /// <summary>
    /// The argument order must match the order used when the dictionaries were filled, because
    /// "JUNQI|IOS" and "IOS|JUNQI" are different keys.
    /// </summary>
    static string GetKey(params object[] args)
    {
        List<string> key_content = new List<string>();
        foreach (var arg in args)
        {
            key_content.Add(arg.ToString());
        }
        return string.Join("|", key_content.ToArray());
    }

    static string GetAppKey()
    {
        var game = GetGame();
        var platform = GetPlatform();
        // Throws KeyNotFoundException if the stored game and platform pair has no entry.
        return appKeyDict[GetKey(game, platform)];
    }

    /// <summary>
    /// Any platform other than IOS yields "googleplay".
    /// </summary>
    static string GetChannel()
    {
        AppEntryScp.Platform platform = GetPlatform();
        if (platform == AppEntryScp.Platform.IOS)
        {
            return "appstore";
        }
        else
        {
            return "googleplay";
        }
    }

    static string GetEventId(EventType eventType)
    {
        var game = GetGame();
        var platform = GetPlatform();
        return eventIdDict[GetKey(game, eventType, platform)];
    }

    static string GetEventKey(GameStarterScp.GAMEMODE gameMode, EventType eventType)
    {
        return eventKeyDict[GetKey(gameMode, eventType)];
    }

    public static void StatStart()
    {
        // These settings are applied before StartStatServiceWithAppKey so that they are in effect
        // when the service starts.
        MtaService.SetDebugEnable(false);
        MtaService.SetCustomUserId("YOUR_CUSTOM_USER_ID");
        MtaService.SetStatSendStrategy(MtaService.MTAStatReportStrategy.INSTANT);
        string appKey = GetAppKey();
        MtaService.StartStatServiceWithAppKey(appKey);
        // Fills one monitor record with constant values and sends it once per StatStart call.
        MtaAppMonitor mtaAppMonitor = new MtaAppMonitor("download");
        mtaAppMonitor.RequestSize = 1000;
        mtaAppMonitor.ResponseSize = 304;
        mtaAppMonitor.MillisecondsConsume = 1000;
        mtaAppMonitor.ResultType = MtaAppMonitor.SUCCESS_RESULT_TYPE;
        mtaAppMonitor.ReturnCode = 0;
        mtaAppMonitor.Sampling = 1;
        MtaService.ReportAppMonitorStat(mtaAppMonitor);
    }

    public static void StatGameClick(GameStarterScp.GAMEMODE gameMode)
    {
        
        // The event id depends only on the game, so the mode is told apart by the single attribute
        // key, which is sent with the value "1".
        Dictionary<string, string> attributes = new Dictionary<string, string>();
        string eventId = GetEventId(EventType.GAMECLICK);
        string key = GetEventKey(gameMode, EventType.GAMECLICK);
        attributes.Add(key, "1");
        MtaService.TrackCustomKVEvent(eventId, attributes);
    }

    public static void StatGameCommentClick(GameStarterScp.GAMEMODE gameMode)
    {
    }

}
}
