/*
 * Drives the launcher scenes through the Player host. Each test starts, waits or clicks, then
 * checks PlayerPrefs, the active scene, the statistics file and the ad and SDK flags. A Player is
 * created with a home scene and, optionally, a screen size and a data folder. It is then driven by
 * Do commands that return printed text, and by Wait and Frames. The tests share static game state
 * (PlayerPrefs, StatisticScp counters, the CallBack and NativeHandle flags, Statistic.txt), so
 * counters are compared against values read earlier in the same test rather than against fixed
 * numbers.
 */
using System;
using System.IO;
using System.Linq;
using Ads;
using Host;
using home;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using GAMEMODE = home.GameStarterScp.GAMEMODE;

namespace Tests
{
    public class LauncherTests
    {
        /// <summary>
        /// Path of the file the statistics are saved to; tests read it after a click or a record to
        /// check that the new counter reached disk.
        /// </summary>
        static string StatFile => Path.Combine(Application.persistentDataPath, "Statistic.txt");

        /// <summary>
        /// Reads several PlayerPrefs strings and joins them with '|' so one Assert.Equal checks
        /// them all; for example, the keys game and game_mode give "JUNQI|JUNQI_RANGZIFANQI".
        /// </summary>
        static string Prefs(params string[] keys) => string.Join("|", keys.Select(k => PlayerPrefs.GetString(k)));

        static string Scene => SceneManager.GetActiveScene().name;

        [Fact]  // L1
        public void AppStartWritesThePrefsAndShowsTheCanvasThatFitsTheScreen()
        {
            new Player("Junqi", 1080, 1920);
            // A 1080 by 1920 screen is recorded as S_16_9 and gets Canvas, with Canvas2 left
            // inactive.
            Assert.Equal("ANDROID|Junqi|YOUR_JUNQI_APP_ID|JUNQI|CH|S_16_9",
                Prefs("platform", "home_scene", "app_id", "_game_", "language_type", "screen_scale"));
            Assert.True(GameObject.Find("Canvas").activeSelf);
            Assert.False(GameObject.Find("Canvas2").activeSelf);
            Assert.Equal(9.6f, GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize, 3);

            // A 1536 by 2048 screen maps to S_4_3 and swaps the canvases: Canvas is hidden and the
            // buttons of Canvas2 are shown instead. The BlockPuzzle home writes CUBECLEAR as
            // _game_.
            Player p = new Player("BlockPuzzle", 1536, 2048);
            Assert.Equal("BlockPuzzle|YOUR_BLOCKPUZZLE_APP_ID|CUBECLEAR|S_4_3", Prefs("home_scene", "app_id", "_game_", "screen_scale"));
            // An inactive object is printed as "not on screen: " followed by its path.
            Assert.Equal("not on screen: Canvas", p.Do("show Canvas"));
            Assert.Contains("Canvas2/MainDialog/CubeClearLiubianButton  {button}", p.Do("show Canvas2"));
        }

        [Fact]  // L1, the splash
        public void SplashOpensTheBlockPuzzleHomeAfterThreeSeconds()
        {
            Player p = new Player("Splash");
            // Waiting 2.9 s and then 3.1 s in total brackets the three-second switch to the
            // BlockPuzzle scene.
            p.Wait(2.9f);
            Assert.Equal("Splash", Scene);
            p.Wait(0.2f);
            Assert.Equal("BlockPuzzle", Scene);
        }

        [Fact]  // L2
        public void JunqiButtonStartsItsModeInArmyChess()
        {
            Player p = new Player("Junqi");
            // The click count is read first because other tests record into the same statistics;
            // after the click, the saved file must hold exactly one more.
            int clicks = StatisticScp.GetGameClick(GAMEMODE.JUNQI_RANGZIFANQI);
            p.Do("click Canvas/MainDialog/ArmyChessRangziButton");
            Assert.Equal("ArmyChess", Scene);
            Assert.Equal("JUNQI|JUNQI_RANGZIFANQI", Prefs("game", "game_mode"));
            Assert.Contains("JUNQI_RANGZIFANQI_CLICK:" + (clicks + 1), File.ReadAllText(StatFile));
        }

        [Fact]  // L3
        public void CubeClearButtonStartsAtOnceWithoutSdkAndWaitsForTheLoginWithIt()
        {
            CallBack.IsSuccPermission = NativeHandle.IsInitSDK = false;  // a phone where the SDK never ran
            Player p = new Player("BlockPuzzle");
            p.Do("click Canvas/MainDialog/CubeClearBaibianButton");
            // With both flags false, the Baibian button loads CubeClear on the first click and
            // sets its mode.
            Assert.Equal("CubeClear|CUBECLEAR_BAIBIAN", Scene + "|" + PlayerPrefs.GetString("game_mode"));

            p = new Player("BlockPuzzle");
            p.Frames(1);  // the Xiaomiefangkuai button has the permission, starts the SDK and logs in
            Assert.True(NativeHandle.IsInitSDK && CallBack.IsLoginSucc);
            // After logging out, the next click of the Xiaomiefangkuai button logs in again
            // instead of starting the game, so two clicks are needed before CubeClear loads.
            NativeHandle.LoginOut();
            p.Do("click Canvas/MainDialog/CubeClearXiaomiefangkuaiButton");  // logs in, no game yet
            Assert.Equal("BlockPuzzle", Scene);
            Assert.True(CallBack.IsLoginSucc);
            p.Do("click Canvas/MainDialog/CubeClearXiaomiefangkuaiButton");
            Assert.Equal("CubeClear|CUBECLEAR_XIAOMIEFANGKUAI", Scene + "|" + PlayerPrefs.GetString("game_mode"));
        }

        [Fact]  // L4
        public void SoundSwitchTurnsTheSoundOffAndOnAndTheSoundPlayerLivesOn()
        {
            Player p = new Player("Junqi");
            // Kept so the test can later check that this same VoicePlay object survives into
            // ArmyChess.
            GameObject voicePlay = GameObject.Find("VoicePlay");
            // One click mutes: the switch sprite changes to anniushenyin01 and VoicePlay is
            // printed muted, while its clip is still the touch sound. A second click restores
            // both.
            p.Do("click Canvas/VoiceSwitch");
            Assert.StartsWith("Canvas/VoiceSwitch  {button}  [Home/anniushenyin01]", p.Do("show Canvas/VoiceSwitch"));
            Assert.StartsWith("VoicePlay  {muted}", p.Do("show VoicePlay"));
            Assert.Equal("Audio/touch", voicePlay.GetComponent<AudioSource>().clip.name);
            p.Do("click Canvas/VoiceSwitch");
            Assert.StartsWith("Canvas/VoiceSwitch  {button}  [Home/anniushenyin]", p.Do("show Canvas/VoiceSwitch"));
            Assert.DoesNotContain("{muted}", p.Do("show VoicePlay"));

            // Muted again before leaving home, so the muted state has to carry into the ArmyChess
            // scene.
            p.Do("click Canvas/VoiceSwitch");
            p.Do("click Canvas/MainDialog/ArmyChessClassicalButton");
            p.Frames(2);
            // Exactly one object tagged VoicePlay exists after the scene load, and it is the one
            // from home, not a new copy.
            Assert.Same(voicePlay, Assert.Single(GameObject.FindGameObjectsWithTag("VoicePlay")));
            Assert.StartsWith("VoicePlay  {muted}", p.Do("show VoicePlay"));
            p.Do("click Canvas/MenuImage/MenuRule2Image/MenuRule2SureButton");
            p.Wait(1.1f);  // the begin sound after the touch sound
            Assert.Equal("Audio/armychess_begin", voicePlay.GetComponent<AudioSource>().clip.name);

            voicePlay.GetComponent<AudioControl.VoicePlayScp>().IsReload = true;  // the home scene again, once
            // After the wait the home scene is back, and its classical button can start a game
            // again.
            p.Wait(2.1f);
            p.Do("click Canvas/MainDialog/ArmyChessClassicalButton");
            p.Frames(2);
            Assert.NotNull(GameObject.Find("ChessBoard"));
        }

        [Fact]  // L9
        public void RewardAdGrantsTheRewardOnceFinishedAndLeavesItToTheCallerWithoutAnAd()
        {
            new Player("Junqi");
            int granted = 0;
            // The reward callback has already run when the call returns true, so granted is 1 at
            // once.
            Assert.True(AdsScp.ShowVideoRewardAds(AdsScp.AdsVideoRewardType.UNDO, GAMEMODE.JUNQI_BAIBIANFANQI, () => granted++, null));
            Assert.Equal(1, granted);
            // no undo ad for CubeClear
            Assert.False(AdsScp.ShowVideoRewardAds(AdsScp.AdsVideoRewardType.UNDO, GAMEMODE.CUBECLEAR_BAIBIAN, () => granted++));
            // False means no ad was shown and the callback was not called; the caller grants or
            // refuses the reward itself.
            Assert.Equal(1, granted);
        }

        [Fact]  // L10
        public void StatisticsAreLoadedAtStartSavedOnEachRecordAndGameStartsAreReported()
        {
            new Player("Junqi");
            // Written after the first Player so that persistentDataPath points at the test data
            // folder; the second Player reuses that folder and loads these counters at start.
            File.WriteAllText(StatFile, "JUNQI_BAIBIANFANQI_WIN:7;JUNQI_BAIBIANFANQI_DRAW:2");
            Player p = new Player("Junqi", dataDir: Application.persistentDataPath);
            Assert.Equal(7, StatisticScp.GetWin(GAMEMODE.JUNQI_BAIBIANFANQI));
            Assert.Equal(2, StatisticScp.GetDraw(GAMEMODE.JUNQI_BAIBIANFANQI));
            int lost = StatisticScp.GetLose(GAMEMODE.JUNQI_BAIBIANFANQI);
            // Recording a loss saves the whole table, so the loaded WIN count of 7 is still in the
            // file next to the new LOSE count.
            StatisticScp.RecordLose(GAMEMODE.JUNQI_BAIBIANFANQI);
            Assert.Contains("JUNQI_BAIBIANFANQI_LOSE:" + (lost + 1), File.ReadAllText(StatFile));
            Assert.Contains("JUNQI_BAIBIANFANQI_WIN:7", File.ReadAllText(StatFile));

            // Standard error is captured because the analytics event is printed there; the finally
            // block restores it even if the click throws.
            TextWriter err = Console.Error;
            StringWriter log = new StringWriter();
            Console.SetError(log);
            try
            {
                p.Do("click Canvas/MainDialog/ArmyChessBaibianButton");
            }
            finally
            {
                Console.SetError(err);
            }
            Assert.Contains("MTA event click_junqi {click_junqi_baibian: 1} (app YOUR_JUNQI_ANDROID_APP_KEY)", log.ToString());
        }

        [Fact]
        public void VideoAdWaitsForTheIntervalSinceTheLastAdOrGameStart()
        {
            Player p = new Player("Junqi");
            // Sets the last ad time to 0, so the interval has long passed.
            StatisticScp.Decode("ADSTIME:0");  // the last ad long ago
            Assert.True(AdsScp.CanShowVideoAds());
            Assert.True(AdsScp.ShowVideoAds(GAMEMODE.JUNQI_ZHADANFANQI, null, null));
            // Showing an ad restarts the interval.
            Assert.False(AdsScp.CanShowVideoAds());
            StatisticScp.Decode("ADSTIME:0");
            // After the time is reset again, starting a game also restarts the interval, so no
            // video ad is allowed right after it.
            p.Do("click Canvas/MainDialog/ArmyChessZhadanButton");
            Assert.False(AdsScp.CanShowVideoAds());
        }
    }
}
