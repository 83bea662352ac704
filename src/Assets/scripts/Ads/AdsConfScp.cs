/*
 * Maps advertising settings to string identifiers: the ad network's app ID for each network,
 * platform and game, and the video, rewarded video and banner placement IDs for each network, ad
 * kind and game mode. All four tables are static dictionaries keyed by strings that GetKey builds
 * by joining the ToString() values of its arguments with "|". A table entry and a lookup match
 * only when both were built from the same values in the same order. Each public getter builds its
 * key, using the ad network to decide whether the platform is part of it. It then returns the
 * stored ID, or logs a warning and returns null. Nothing in the class changes after type
 * initialization.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Ads;
using home;

namespace Ads{
    /// <summary>
    /// All members are static, so callers use it through the type name and no instance holds any
    /// state.
    /// </summary>
    public class AdsConfScp{

        /// <summary>
        /// Ad network app IDs keyed as network|platform|game. Collection initializers call Add, so
        /// a repeated key would throw during type initialization, and every later use of this class
        /// would then fail. Only SUDOKU has AdMob entries, so an AdMob lookup for any other game
        /// misses and returns null.
        /// </summary>
        static Dictionary<string, string> adsGameIdDict = new Dictionary<string, string>(){
            {GetKey(AdsScp.AdsType.UNITY, AppEntryScp.Platform.IOS, GameStarterScp.GAME.JUNQI), "YOUR_UNITY_GAME_ID_JUNQI_IOS"},
            {GetKey(AdsScp.AdsType.UNITY, AppEntryScp.Platform.ANDROID, GameStarterScp.GAME.JUNQI), "YOUR_UNITY_GAME_ID_JUNQI_ANDROID"},
            {GetKey(AdsScp.AdsType.UNITY, AppEntryScp.Platform.IOS, GameStarterScp.GAME.CUBECLEAR), "YOUR_UNITY_GAME_ID_CUBECLEAR_IOS"},
            {GetKey(AdsScp.AdsType.UNITY, AppEntryScp.Platform.ANDROID, GameStarterScp.GAME.CUBECLEAR), "YOUR_UNITY_GAME_ID_CUBECLEAR_ANDROID"},
            {GetKey(AdsScp.AdsType.UNITY, AppEntryScp.Platform.IOS, GameStarterScp.GAME.SUDOKU), "YOUR_UNITY_GAME_ID_SUDOKU_IOS"},
            {GetKey(AdsScp.AdsType.UNITY, AppEntryScp.Platform.ANDROID, GameStarterScp.GAME.SUDOKU), "YOUR_UNITY_GAME_ID_SUDOKU_ANDROID"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.IOS, GameStarterScp.GAME.SUDOKU), "YOUR_ADMOB_APP_ID_IOS"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.ANDROID, GameStarterScp.GAME.SUDOKU), "YOUR_ADMOB_APP_ID_ANDROID"}
        };

        /// <summary>
        /// Video placement IDs. Unity entries use the three-part network|video type|mode key with
        /// no platform, while AdMob entries put the platform second. This matches how
        /// GetAdsVideoPlacementId builds its key for each network. Several modes share one value,
        /// which is allowed because only the keys must be unique.
        /// </summary>
        static Dictionary<string, string> adsVideoPlacementsDict = new Dictionary<string, string>(){

            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.JUNQI_JINGDIANFANQI), "vedio_junqi_jindian"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.JUNQI_ZHADANFANQI), "vedio_junqi_zhadan"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.JUNQI_BAIBIANFANQI), "vedio_junqi_baibian"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.JUNQI_RANGZIFANQI), "vedio_junqi_rangzi"},

            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN), "vedio_cube_baibian"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN), "vedio_cube_liubian"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI), "vedio_cube_xiaoxiao"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI), "vedio_cube_baoshi"},

            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN), "video_sudoku"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI), "video_sudoku"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG), "video_sudoku"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN), "video_sudoku"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI), "video_sudoku"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_SHARE), "video_sudoku"},


            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.IOS, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN), "YOUR_ADMOB_VIDEO_UNIT_ID_IOS"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.IOS, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI), "YOUR_ADMOB_VIDEO_UNIT_ID_IOS"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.IOS, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG), "YOUR_ADMOB_VIDEO_UNIT_ID_IOS"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.IOS, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN), "YOUR_ADMOB_VIDEO_UNIT_ID_IOS"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.IOS, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI), "YOUR_ADMOB_VIDEO_UNIT_ID_IOS"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.IOS, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_SHARE), "YOUR_ADMOB_VIDEO_UNIT_ID_IOS"},

            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.ANDROID, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN), "YOUR_ADMOB_VIDEO_UNIT_ID_ANDROID"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.ANDROID, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI), "YOUR_ADMOB_VIDEO_UNIT_ID_ANDROID"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.ANDROID, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG), "YOUR_ADMOB_VIDEO_UNIT_ID_ANDROID"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.ANDROID, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN), "YOUR_ADMOB_VIDEO_UNIT_ID_ANDROID"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.ANDROID, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI), "YOUR_ADMOB_VIDEO_UNIT_ID_ANDROID"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.ANDROID, AdsScp.AdsVideoType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_SHARE), "YOUR_ADMOB_VIDEO_UNIT_ID_ANDROID"}

        };


        /// <summary>
        /// Rewarded video placement IDs, keyed in the same two shapes as the video table. The
        /// reward kinds differ per game: UNDO appears only with JUNQI modes, TOOLS with CUBECLEAR
        /// and SUDOKU modes, and RELIVE only with CUBECLEAR modes. AdMob entries exist only for
        /// TOOLS with SUDOKU modes, so any other combination ends in the warning and null.
        /// </summary>
        static Dictionary<string, string> adsVideoRewardPlacementsDict = new Dictionary<string, string>(){

            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoRewardType.UNDO, GameStarterScp.GAMEMODE.JUNQI_JINGDIANFANQI), "vedio_reward_junqi_jingdian"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoRewardType.UNDO, GameStarterScp.GAMEMODE.JUNQI_ZHADANFANQI), "vedio_reward_junqi_zhadan"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoRewardType.UNDO, GameStarterScp.GAMEMODE.JUNQI_BAIBIANFANQI), "vedio_reward_junqi_baibian"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoRewardType.UNDO, GameStarterScp.GAMEMODE.JUNQI_RANGZIFANQI), "vedio_reward_junqi_rangzi"},

            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoRewardType.TOOLS, GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN), "vedio_reward_cube_gift"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoRewardType.TOOLS, GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN), "vedio_reward_cube_gift"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoRewardType.TOOLS, GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI), "vedio_reward_cube_gift"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoRewardType.TOOLS, GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI), "vedio_reward_cube_gift"},

            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoRewardType.TOOLS, GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN), "video_reward_sudoku"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoRewardType.TOOLS, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI), "video_reward_sudoku"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoRewardType.TOOLS, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG), "video_reward_sudoku"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoRewardType.TOOLS, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN), "video_reward_sudoku"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoRewardType.TOOLS, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI), "video_reward_sudoku"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoRewardType.TOOLS, GameStarterScp.GAMEMODE.SUDOKU_SHARE), "video_reward_sudoku"},

            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoRewardType.RELIVE, GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN), "vedio_reward_cube_relive"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoRewardType.RELIVE, GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN), "vedio_reward_cube_relive"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoRewardType.RELIVE, GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI), "vedio_reward_cube_relive"},
            {GetKey(AdsScp.AdsType.UNITY, AdsScp.AdsVideoRewardType.RELIVE, GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI), "vedio_reward_cube_relive"},

            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.IOS, AdsScp.AdsVideoRewardType.TOOLS, GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN), "YOUR_ADMOB_REWARD_UNIT_ID_IOS"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.IOS, AdsScp.AdsVideoRewardType.TOOLS, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI), "YOUR_ADMOB_REWARD_UNIT_ID_IOS"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.IOS, AdsScp.AdsVideoRewardType.TOOLS, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG), "YOUR_ADMOB_REWARD_UNIT_ID_IOS"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.IOS, AdsScp.AdsVideoRewardType.TOOLS, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN), "YOUR_ADMOB_REWARD_UNIT_ID_IOS"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.IOS, AdsScp.AdsVideoRewardType.TOOLS, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI), "YOUR_ADMOB_REWARD_UNIT_ID_IOS"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.IOS, AdsScp.AdsVideoRewardType.TOOLS, GameStarterScp.GAMEMODE.SUDOKU_SHARE), "YOUR_ADMOB_REWARD_UNIT_ID_IOS"},

            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.ANDROID, AdsScp.AdsVideoRewardType.TOOLS, GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN), "YOUR_ADMOB_REWARD_UNIT_ID_ANDROID"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.ANDROID, AdsScp.AdsVideoRewardType.TOOLS, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI), "YOUR_ADMOB_REWARD_UNIT_ID_ANDROID"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.ANDROID, AdsScp.AdsVideoRewardType.TOOLS, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG), "YOUR_ADMOB_REWARD_UNIT_ID_ANDROID"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.ANDROID, AdsScp.AdsVideoRewardType.TOOLS, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN), "YOUR_ADMOB_REWARD_UNIT_ID_ANDROID"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.ANDROID, AdsScp.AdsVideoRewardType.TOOLS, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI), "YOUR_ADMOB_REWARD_UNIT_ID_ANDROID"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.ANDROID, AdsScp.AdsVideoRewardType.TOOLS, GameStarterScp.GAMEMODE.SUDOKU_SHARE), "YOUR_ADMOB_REWARD_UNIT_ID_ANDROID"}

        };


        /// <summary>
        /// Banner placement IDs. Every entry uses the four-part AdMob key, so a banner lookup with
        /// the Unity network builds a three-part key that matches nothing here. Such a lookup
        /// always logs and returns null.
        /// </summary>
        static Dictionary<string, string> adsBannerPlacementsDict = new Dictionary<string, string>(){

            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.IOS, AdsScp.AdsBannerType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN), "YOUR_ADMOB_BANNER_UNIT_ID_IOS"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.IOS, AdsScp.AdsBannerType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI), "YOUR_ADMOB_BANNER_UNIT_ID_IOS"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.IOS, AdsScp.AdsBannerType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG), "YOUR_ADMOB_BANNER_UNIT_ID_IOS"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.IOS, AdsScp.AdsBannerType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN), "YOUR_ADMOB_BANNER_UNIT_ID_IOS"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.IOS, AdsScp.AdsBannerType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI), "YOUR_ADMOB_BANNER_UNIT_ID_IOS"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.IOS, AdsScp.AdsBannerType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_SHARE), "YOUR_ADMOB_BANNER_UNIT_ID_IOS"},

            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.ANDROID, AdsScp.AdsBannerType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN), "YOUR_ADMOB_BANNER_UNIT_ID_ANDROID"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.ANDROID, AdsScp.AdsBannerType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI), "YOUR_ADMOB_BANNER_UNIT_ID_ANDROID"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.ANDROID, AdsScp.AdsBannerType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG), "YOUR_ADMOB_BANNER_UNIT_ID_ANDROID"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.ANDROID, AdsScp.AdsBannerType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN), "YOUR_ADMOB_BANNER_UNIT_ID_ANDROID"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.ANDROID, AdsScp.AdsBannerType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI), "YOUR_ADMOB_BANNER_UNIT_ID_ANDROID"},
            {GetKey(AdsScp.AdsType.ADMOB, AppEntryScp.Platform.ANDROID, AdsScp.AdsBannerType.PLAYGAME, GameStarterScp.GAMEMODE.SUDOKU_SHARE), "YOUR_ADMOB_BANNER_UNIT_ID_ANDROID"}

        };


        /// <summary>
        /// Builds a lookup key by joining the ToString() of each argument with "|". For enum values
        /// ToString() gives the member name, so UNITY, PLAYGAME, SUDOKU_SHARE becomes
        /// UNITY|PLAYGAME|SUDOKU_SHARE. Order matters: the same values in another order make a
        /// different key.
        /// </summary>
        static string GetKey(params object[] args){
            List<string> keyParams = new List<string>();
            // The params object[] signature boxes each enum value, so values of any enum type can
            // be mixed in one key.
            foreach(var arg in args){
                // A null argument is skipped rather than written as an empty segment, so the key
                // gets fewer parts and will not line up with an entry built from more values.
                if (arg == null)
                    continue;
                keyParams.Add(arg.ToString());
            }
            // The "|" separator keeps adjacent parts from running together, which assumes no
            // argument's ToString() result itself contains a bar.
            return string.Join("|", keyParams.ToArray());
        }

        /// <summary>
        /// Returns the app ID for a network, platform and game, or null when that combination has
        /// no entry. This key always includes the platform, unlike the Unity placement keys.
        /// </summary>
        public static string GetAdsGameId(AdsScp.AdsType adsType, AppEntryScp.Platform platform, GameStarterScp.GAME game){
            string key = GetKey(adsType, platform, game);
            // A hit returns at once. A miss logs the exact key tried, showing its segments and
            // their order, and then falls through to the null return.
            if (adsGameIdDict.ContainsKey(key))
                return adsGameIdDict[key];
            else
                Debug.LogWarning(string.Format("Ads game id [{0}] not found.", key));
            // A miss gives null, not an exception, so the caller has to check the result before
            // using it as an ID.
            return null;
        }

        /// <summary>
        /// Returns the video placement ID for a network, platform, video type and game mode, or
        /// null after a warning. The key shape depends on the network, so the same arguments
        /// produce a different key for Unity than for AdMob.
        /// </summary>
        public static string GetAdsVideoPlacementId(
            AdsScp.AdsType adsType,
            AppEntryScp.Platform platform,
            AdsScp.AdsVideoType adsVideoType,
            GameStarterScp.GAME game,
            GameStarterScp.GAMEMODE gameMode
        ){
            string key;

            // The branch taken here must agree with how the adsVideoPlacementsDict entries were
            // written. Changing either side alone makes every lookup for that network miss.
            switch(adsType){
                case AdsScp.AdsType.UNITY:
                    // Unity keys leave out the platform. For example, UNITY, PLAYGAME,
                    // SUDOKU_XIUXIAN_PUTONG gives UNITY|PLAYGAME|SUDOKU_XIUXIAN_PUTONG, which
                    // finds video_sudoku on either platform.
                    key = GetKey(adsType, adsVideoType, gameMode);
                    break;
                case AdsScp.AdsType.ADMOB:
                    // AdMob keys put the platform between the network and the video type, as in
                    // ADMOB|IOS|PLAYGAME|SUDOKU_SHARE, because the table holds a different ID for
                    // iOS and for Android.
                    key = GetKey(adsType, platform, adsVideoType, gameMode);
                    break;
                // Other network values get no key shape of their own. The lookup below still runs,
                // and on a miss it logs the key it tried.
                default:
                    key = "";
                    break;
            }

            // The default string comparer is used, so only an exact, case-sensitive match of the
            // whole key succeeds.
            if (adsVideoPlacementsDict.ContainsKey(key))
                return adsVideoPlacementsDict[key];
            else
                Debug.LogWarning(string.Format("Ads video placement [{0}] not found.", key));
            return null;
        }


        /// <summary>
        /// Returns the rewarded video placement ID. The key is built as in the video getter, with a
        /// reward type in place of the video type.
        /// </summary>
        public static string GetAdsVideoRewardPlacementId(
            AdsScp.AdsType adsType,
            AppEntryScp.Platform platform,
            AdsScp.AdsVideoRewardType adsVideoRewardType,
            GameStarterScp.GAME game,
            GameStarterScp.GAMEMODE gameMode
        ){
            string key;
            // As in the video getter, Unity keys omit the platform and AdMob keys include it. For
            // example, UNITY, RELIVE, CUBECLEAR_BAOSHI gives UNITY|RELIVE|CUBECLEAR_BAOSHI and
            // maps to vedio_reward_cube_relive.
            switch(adsType){
                case AdsScp.AdsType.UNITY:
                    key = GetKey(adsType, adsVideoRewardType, gameMode);
                    break;
                case AdsScp.AdsType.ADMOB:
                    // ADMOB, ANDROID, UNDO, JUNQI_JINGDIANFANQI builds a well-formed key, but the
                    // table has no AdMob UNDO entries, so that lookup returns null.
                    key = GetKey(adsType, platform, adsVideoRewardType, gameMode);
                    break;
                default:
                    key = "";
                    break;
            }

            // The warning text names the video reward placement, so a log line shows which of the
            // three placement tables the miss came from.
            if (adsVideoRewardPlacementsDict.ContainsKey(key))
                return adsVideoRewardPlacementsDict[key];
            else
                Debug.LogWarning(string.Format("Ads video reward placement [{0}] not found.", key));
            return null;
        }

        /// <summary>
        /// Returns the banner placement ID using the same key rules as the other placement getters.
        /// Given what adsBannerPlacementsDict holds, only the AdMob branch can find an entry.
        /// </summary>
        public static string GetAdsBannerPlacementId(
            AdsScp.AdsType adsType,
            AppEntryScp.Platform platform,
            AdsScp.AdsBannerType adsBannerType,
            GameStarterScp.GAME game,
            GameStarterScp.GAMEMODE gameMode
        ){
            string key;

            switch(adsType){
                case AdsScp.AdsType.UNITY:
                    // This three-part Unity key never matches the four-part entries in the banner
                    // table.
                    key = GetKey(adsType, adsBannerType, gameMode);
                    break;
                case AdsScp.AdsType.ADMOB:
                    // For example, ADMOB, IOS, PLAYGAME, SUDOKU_MEIRITIAOZHAN gives
                    // ADMOB|IOS|PLAYGAME|SUDOKU_MEIRITIAOZHAN, which maps to the iOS banner unit
                    // ID.
                    key = GetKey(adsType, platform, adsBannerType, gameMode);
                    break;
                default:
                    key = "";
                    break;
            }

            // A hit returns the stored ID. A miss logs the attempted key, and the method then
            // returns null.
            if (adsBannerPlacementsDict.ContainsKey(key))
                return adsBannerPlacementsDict[key];
            else
                Debug.LogWarning(string.Format("Ads banner [{0}] not found.", key));
            return null;
        }

    }
}
