/*
 * Shows Unity Ads videos, rewarded videos and banners. Each placement id comes from AdsConfScp,
 * keyed by the platform and game names stored in PlayerPrefs and by the game mode. Interstitial
 * videos record their show time in StatisticScp so that CanShowVideoAds can space them out;
 * rewarded videos leave that time alone. Show returns false without calling any callback when no
 * placement exists or the ad is not ready, so callers must then grant the outcome themselves.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using home;

namespace Ads
{
    public static class AdsScp
    {
        /*
        广告入口：广告位 id 取自 AdsConfScp（按平台、游戏和模式）。
        视频和奖励视频走 Unity Ads，横幅只有 AdMob 的广告位。
        */
        public enum AdsType
        {
            UNITY, ADMOB
        }
        public enum AdsVideoType
        {
            PLAYGAME
        }
        public enum AdsVideoRewardType
        {
            UNDO, TOOLS, RELIVE
        }
        public enum AdsBannerType
        {
            PLAYGAME
        }

        // 两次插屏视频之间至少间隔的秒数
        const int videoAdsInterval = 180;

        /// <summary>
        /// Enum.Parse throws when the stored string is not a member name, so the platform and game
        /// keys must be written before any ad call.
        /// </summary>
        static AppEntryScp.Platform GetPlatform()
        {
            return (AppEntryScp.Platform)Enum.Parse(typeof(AppEntryScp.Platform), PlayerPrefs.GetString("platform"));
        }

        static GameStarterScp.GAME GetGame()
        {
            return (GameStarterScp.GAME)Enum.Parse(typeof(GameStarterScp.GAME), PlayerPrefs.GetString("_game_"));
        }

        public static void InitAds()
        {
            string gameId = AdsConfScp.GetAdsGameId(AdsType.UNITY, GetPlatform(), GetGame());
            // A null id skips initialization, and once the SDK is initialized, repeat calls do
            // nothing.
            if (gameId != null && !Advertisement.isInitialized)
            {
                Advertisement.Initialize(gameId);
            }
        }

        public static bool CanShowVideoAds()
        {
            // Callers must check this themselves, because ShowVideoAds does not. With 180 seconds
            // required, an interval of 179 gives false and 180 gives true.
            return StatisticScp.GetAdsTimeInterval() >= videoAdsInterval;
        }

        public static bool ShowVideoAds(GameStarterScp.GAMEMODE gameMode, AdsPlayerScp.AdsFinishHandler onFinish, AdsPlayerScp.AdsFinishHandler onFail)
        {
            string placementId = AdsConfScp.GetAdsVideoPlacementId(AdsType.UNITY, GetPlatform(), AdsVideoType.PLAYGAME, GetGame(), gameMode);
            if (!Show(placementId, onFinish, onFail))
            {
                return false;
            }
            // The time is recorded only after a successful show, so a missed attempt does not
            // restart the interval.
            StatisticScp.RecordAdsTime();
            return true;
        }

        public static bool ShowVideoRewardAds(AdsVideoRewardType rewardType, GameStarterScp.GAMEMODE gameMode, AdsPlayerScp.AdsFinishHandler onFinish, AdsPlayerScp.AdsFinishHandler onFail = null)
        {
            string placementId = AdsConfScp.GetAdsVideoRewardPlacementId(AdsType.UNITY, GetPlatform(), rewardType, GetGame(), gameMode);
            return Show(placementId, onFinish, onFail);
        }

        public static bool ShowBannerAds(GameStarterScp.GAMEMODE gameMode)
        {
            string placementId = AdsConfScp.GetAdsBannerPlacementId(AdsType.ADMOB, GetPlatform(), AdsBannerType.PLAYGAME, GetGame(), gameMode);
            if (placementId == null || !Advertisement.isInitialized)
            {
                return false;
            }
            Advertisement.Banner.Show(placementId);
            return true;
        }

        // 广告没准备好时返回 false，由调用者自己发奖励；看完（Finished）才调用 onFinish
        static bool Show(string placementId, AdsPlayerScp.AdsFinishHandler onFinish, AdsPlayerScp.AdsFinishHandler onFail)
        {
            if (placementId == null || !Advertisement.IsReady(placementId))
            {
                return false;
            }
            ShowOptions options = new ShowOptions();
            options.resultCallback = result =>
            {
                // Only Finished leads to onFinish; every other result goes to onFail, and a null
                // handler is ignored.
                AdsPlayerScp.AdsFinishHandler handler = result == ShowResult.Finished ? onFinish : onFail;
                if (handler != null)
                {
                    handler();
                }
            };
            Advertisement.Show(placementId, options);
            return true;
        }
    }
}
