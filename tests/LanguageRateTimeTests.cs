/*
 * Checks language choice in Sudoku, the rate prompt in Junqi, and Junqi's play-time limits and
 * kill switch, all through a scripted Player. The time tests first set process-wide state:
 * TimeMgr's statics and CallBack's adult and holiday flags. They then feed minutes through
 * NativeHandle, advance with Frames and Wait, and read warnings from the canvas dump. The rate
 * tests rewrite the rate records with StatisticScp.Decode between clicks to move the last prompt
 * time back. This state is static and one test sets an environment variable, so these tests rely
 * on AssemblyInfo disabling parallelization.
 */
using System;
using System.IO;
using System.Threading;
using Host;
using home;
using UnityEngine;
using Xunit;

namespace Tests
{
    // L5 change language, L6 rate prompt (Junqi / CubeClear), L8 healthy play time (TimeMgr, WarnDialog, kill switch)
    public class LanguageRateTimeTests
    {
        // the Junqi app as the SDK reports its player (TimeMgr's counts are statics, as in a fresh app process)
        static Player Junqi(bool adult, bool holiday = false)
        {
            // TimeMgr's counts are statics, so they are cleared and IsEnalbeGame is reset;
            // otherwise a previous test's minutes or kill-switch result would carry over.
            TimeMgr.ClearTime();
            TimeMgr.IsEnalbeGame = true;
            // The adult and holiday flags are set before the Player is created, so the scene
            // starts with them.
            CallBack.IsAdult = adult;
            CallBack.IsHoliday = holiday;
            return new Player("Junqi");
        }

        // minutes already played today, as the SDK hands them back (NativeHandle.OnlineTime, GetOnlineTime)
        static void Played(Player p, int minutes)
        {
            // One frame is run after the report so the new total is reflected before the canvas is
            // read.
            NativeHandle.OnlineTime(minutes);
            p.Frames(1);
        }

        static string Canvas(Player p)
        {
            return p.Do("show Canvas");
        }

        // the Junqi game with its rate prompt, the rate records as Statistic.txt holds them
        static Player ArmyChess(string rateRecords)
        {
            Player p = new Player("Junqi");
            p.Do("click Canvas/MainDialog/ArmyChessClassicalButton");
            p.Frames(2);
            // The records are set after the two frames, so they are in place before any prompt is
            // requested.
            StatisticScp.Decode(rateRecords);
            return p;
        }

        static string DaysAgo(int days)
        {
            // The prompt's last-shown time is moved back the given number of days, as a ToolsScp
            // timestamp.
            return "RATETIME:" + ToolsScp.Tools.GetTimeStamp(DateTime.Now.AddDays(-days));
        }

        [Fact]
        public void LanguageChosenInSudokuSettingsHoldsAfterTheReloadAndTheNextStart()
        {
            // This one home-screen label is read as a marker of the active language.
            string easy = "show Canvas/SudokuHome/GameBoard/Rongyi/Text";
            Player p = new Player("Sudoku");
            Assert.Contains("\"简单\"", p.Do(easy));
            p.Do("click Canvas/SudokuHome/OptionBoard/Setting");
            Assert.Contains("{1: 简体中文}", p.Do("show Canvas/SudokuSetting/Board/LanguageSetting"));
            // Selecting index 0 reloads the scene with the label reading Easy.
            p.Do("select Canvas/SudokuSetting/Board/LanguageSetting 0");
            p.Frames(1);  // the scene reloaded
            Assert.Contains("\"Easy\"", p.Do(easy));

            p.Do("quit");
            // Starting again on the same data shows the choice was saved, not only held in memory.
            p = new Player("Sudoku", dataDir: Application.persistentDataPath);  // the next start
            Assert.Contains("\"Easy\"", p.Do(easy));
            p.Do("click Canvas/SudokuHome/OptionBoard/Setting");
            p.Do("select Canvas/SudokuSetting/Board/LanguageSetting 1");
            p.Frames(1);  // the scene reloaded
            Assert.Contains("\"简单\"", p.Do(easy));
            p.Do("quit");  // Sudoku's save thread stops
        }

        [Fact]
        public void RatePromptLikeOpensTheStoreAndDoesNotAskAgain()
        {
            // All rate records start at zero, and the prompt appears only when RateInAppTest
            // requests it.
            Player p = ArmyChess("RATEOUTER:0;COMMENT:0;RATETIME:0");
            Assert.Equal("not on screen: CanvasRate/LikeImage", p.Do("show CanvasRate/LikeImage"));
            p.Do("click CanvasRate/RateInAppTest");
            string prompt = p.Do("show CanvasRate/LikeImage");
            Assert.Contains("LikeImage/Title  \"感谢有你\"", prompt);
            Assert.Contains("LikeButton/Text  \"走心点赞\"", prompt);
            p.Do("click CanvasRate/LikeImage/LikeButton");
            Assert.Equal("not on screen: CanvasRate/LikeImage", p.Do("show CanvasRate/LikeImage"));
            // Liking opens the store page for Application.identifier, which is recorded in
            // OpenedUrls.
            Assert.Contains("https://play.google.com/store/apps/details?id=" + Application.identifier, Application.OpenedUrls);
            // Even with the last prompt two days back, a player who liked is not asked again.
            StatisticScp.Decode(DaysAgo(2));
            p.Do("click CanvasRate/RateInAppTest");
            Assert.Equal("not on screen: CanvasRate/LikeImage", p.Do("show CanvasRate/LikeImage"));
        }

        [Fact]
        public void RatePromptSkipWaitsADayAndCommentEndsIt()
        {
            Player p = ArmyChess("RATEOUTER:0;COMMENT:0;RATETIME:0");
            p.Do("click CanvasRate/RateInAppTest");
            // Skipping hides the prompt, and a request made right after it is refused.
            p.Do("click CanvasRate/LikeImage/SkipButton");
            Assert.Equal("not on screen: CanvasRate/LikeImage", p.Do("show CanvasRate/LikeImage"));
            p.Do("click CanvasRate/RateInAppTest");
            Assert.Equal("not on screen: CanvasRate/LikeImage", p.Do("show CanvasRate/LikeImage"));

            // Moving the last prompt two days back lets the next request show it again.
            StatisticScp.Decode(DaysAgo(2));
            p.Do("click CanvasRate/RateInAppTest");
            p.Do("click CanvasRate/LikeImage/CommentButton");
            Assert.Contains("Placeholder  \"写下你的评论...\"", p.Do("show CanvasRate/CommentImage"));
            p.Do("click CanvasRate/CommentImage/CommentSureButton");
            Assert.Equal("not on screen: CanvasRate/CommentImage", p.Do("show CanvasRate/CommentImage"));
            Assert.Contains("\"我们已收到反馈\\n感谢您的建议\"", p.Do("show CanvasRate/CommentConfirmImage"));
            p.Do("click CanvasRate/CommentConfirmImage/CommentConfirmButton");
            // After the comment flow, only the canvas root and the test button remain on screen.
            Assert.Equal("CanvasRate  @(540,960)\nCanvasRate/RateInAppTest  @(540,960)", p.Do("show CanvasRate"));

            // A player who commented is not asked again, even two days later.
            StatisticScp.Decode(DaysAgo(2));
            p.Do("click CanvasRate/RateInAppTest");
            Assert.Equal("not on screen: CanvasRate/LikeImage", p.Do("show CanvasRate/LikeImage"));
        }

        [Fact]
        public void PlayTimeShowsHealthWarnsAnAdultAndTheWarningStaysClosed()
        {
            Player p = Junqi(adult: true);
            // Before any minutes are reported, the healthy-time label shows in #99FF00.
            Assert.Contains("Canvas/HealthTime/Text  \"健康时间\" #99FF00", Canvas(p));
            // 209 minutes passes the 3-hour mark, so the adult gets the activity warning and the
            // label turns to the fatigue text in #FF4C00.
            Played(p, 209);
            Assert.Contains("\"您累计在线时间已满3小时,请做适当的身体活动\"", Canvas(p));
            Assert.Contains("\"疲劳时间(50%奖励)\" #FF4C00", Canvas(p));
            p.Do("click Canvas/WarnDialog(Clone)/Button");
            // Dismissing an adult's warning closes it without quitting.
            Assert.DoesNotContain("WarnDialog", Canvas(p));

            // After the wait, a further fatigue warning appears. Once dismissed, it stays closed
            // through later frames and the app keeps running.
            p.Wait(61);
            Assert.Contains("\"您已经进入疲劳游戏时间", Canvas(p));
            p.Do("click Canvas/WarnDialog(Clone)/Button");
            p.Wait(2);
            Assert.DoesNotContain("WarnDialog", Canvas(p));
            Assert.False(p.Quitted);
        }

        [Fact]
        public void MinorOnASchoolDayIsWarnedAtOneHourAndQuitsAtOneAndAHalf()
        {
            Player p = Junqi(adult: false);
            // At 59 minutes there is no warning; the wait carries the count past the hour and
            // brings the half-hour-left warning.
            Played(p, 59);
            Assert.DoesNotContain("WarnDialog", Canvas(p));
            p.Wait(61);
            Assert.Contains("还能玩0.5个小时", Canvas(p));
            p.Do("click Canvas/WarnDialog(Clone)/Button");
            Assert.DoesNotContain("WarnDialog", Canvas(p));

            // The next report reaches the 1.5-hour limit, and dismissing that warning quits the
            // app.
            Played(p, 30);
            Assert.Contains("\"登录1.5个小时：", Canvas(p));
            Assert.Contains("\"疲劳时间(50%奖励)\" #FF4C00", Canvas(p));
            p.Do("click Canvas/WarnDialog(Clone)/Button");
            Assert.True(p.Quitted);
        }

        [Fact]
        public void MinorLimitIsOneAndAHalfHoursOnSchoolDaysAndThreeOnHolidays()
        {
            Player p = Junqi(adult: false);
            // On a school day, 120 minutes is already over the 1.5-hour limit.
            Played(p, 120);
            Assert.Contains("\"您已在线超过1.5个小时", Canvas(p));

            // On a holiday the same minor is warned at 2 hours and may keep playing, then must
            // quit at 3 hours.
            p = Junqi(adult: false, holiday: true);
            Played(p, 179);
            Assert.Contains("\"登录2个小时：您已在线2个小时，您是未成年人，今天是节假日，还能玩1个小时。\"", Canvas(p));
            p.Do("click Canvas/WarnDialog(Clone)/Button");
            Assert.False(p.Quitted);
            p.Wait(61);
            Assert.Contains("\"登录3个小时：", Canvas(p));
            p.Do("click Canvas/WarnDialog(Clone)/Button");
            Assert.True(p.Quitted);
        }

        [Fact]
        public void PlainWarningAfterAQuittingOneClosesTheDialog()
        {
            Player p = Junqi(adult: true);
            // The later, plain warning decides the button's effect: clicking closes the dialog and
            // the app keeps running.
            WarnDialog.OpenWarnDialog("quit", true);
            WarnDialog.OpenWarnDialog("plain");
            p.Do("click Canvas/WarnDialog(Clone)/Button");
            Assert.DoesNotContain("WarnDialog", Canvas(p));
            Assert.False(p.Quitted);
        }

        // the kill switch's address is the setting APP_CONTROLLER_URL, here a local file
        [Fact]
        public void KillSwitchQuitsTheAppOrStopsTheCount()
        {
            string file = Path.GetTempFileName();
            // The variable is process-wide, so the finally block clears it and deletes the file
            // before later tests run.
            Environment.SetEnvironmentVariable("APP_CONTROLLER_URL", file);
            try
            {
                // With this content the minor's app quits. The loop polls up to 100 frames with a
                // 10 ms sleep each, waiting in real time for the result.
                File.WriteAllText(file, "false_true");
                Player p = Junqi(adult: false);
                for (int i = 0; i < 100 && !p.Quitted; i++) { Thread.Sleep(10); p.Frames(1); }
                Assert.True(p.Quitted);

                // With this content timeOff falls to 0 and the count stops, so 59 minutes plus the
                // wait bring neither a warning nor a quit.
                File.WriteAllText(file, "true_false");
                p = Junqi(adult: false);
                TimeMgr timeMgr = GameObject.Find("TimeMgr").GetComponent<TimeMgr>();
                for (int i = 0; i < 100 && timeMgr.timeOff != 0; i++) { Thread.Sleep(10); p.Frames(1); }
                Played(p, 59);
                p.Wait(61);
                Assert.DoesNotContain("WarnDialog", Canvas(p));
                Assert.False(p.Quitted);
            }
            finally
            {
                Environment.SetEnvironmentVariable("APP_CONTROLLER_URL", null);
                File.Delete(file);
            }
        }
    }
}
