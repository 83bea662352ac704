/*
 * Drives the Junqi app through the host Player and checks its results. Start builds the Junqi
 * home, optionally writes a save file for the mode, clicks the mode's button and runs two frames.
 * At, Tap and Count then read and touch the board through ChessBoardScp, and most checks read
 * "show" output text or StatisticScp counters. Battle, Routes and Winner instead build a
 * VirtualChessBoard, or a game, from a Saved string and query its rules directly. The AI moves on
 * its own thread, so Until polls frames with real sleeps instead of counting frames.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using AIScp;
using Host;
using home;
using UnityEngine;
using Xunit;
using CAMP = PieceScp.CAMP;
using ROLE = PieceScp.ROLE;
using GAMEMODE = home.GameStarterScp.GAMEMODE;

namespace Tests
{
    public class ArmyChessTests
    {
        const GAMEMODE Classic = GAMEMODE.JUNQI_JINGDIANFANQI;

        // the Junqi home (a fresh data folder, or the last one to resume), a saved board if given, then the mode's button
        static Player Start(GAMEMODE mode, string board = null, bool resume = false)
        {
            Player p = resume ? new Player("Junqi", dataDir: Application.persistentDataPath) : new Player("Junqi");
            // The save is written after the Player is built, into Application.persistentDataPath,
            // so it lands in the data folder that this Player reads when the button opens the
            // mode.
            if (board != null)
                File.WriteAllText(Path.Combine(Application.persistentDataPath, "ChessBoardRecord_" + mode + ".txt"), board);
            // The button name is picked by the mode's enum value, so this relies on GAMEMODE
            // values 0 to 3 following the order Classical, Zhadan, Rangzi, Baibian.
            string button = new[] { "Classical", "Zhadan", "Rangzi", "Baibian" }[(int)mode];
            p.Do("click Canvas/MainDialog/ArmyChess" + button + "Button");
            p.Frames(2);
            return p;
        }

        // a save file: pieces "CAMP,ROLE,STATUS,row,col", the player RED
        static string Saved(params string[] pieces)
        {
            // Only the piece list differs between tests; the fields after the first '|' are the
            // same in every saved board.
            return string.Join(";", pieces) + "|RED|BLUE|0|0|0|0|1";
        }

        /// <summary>
        /// Both flags, face up, are put on most test boards: Winner below shows that a missing red
        /// flag already makes BLUE the winner.
        /// </summary>
        static readonly string[] Flags = { "RED,JUNQI,FRONT,0,1", "BLUE,JUNQI,FRONT,11,1" };

        static ChessBoardScp Board => GameObject.Find("ChessBoard").GetComponent<ChessBoardScp>();

        static PieceScp At(int row, int col)
        {
            Transform t = Board.GetPiece(row, col);
            // GetPiece gives null for an empty cell, which At passes on, and Of prints as "-".
            return t == null ? null : t.GetComponent<PieceScp>();
        }

        static string Of(PieceScp piece) => piece == null ? "-" : piece.GetCamp() + " " + piece.GetRole() + " " + piece.GetStatus();

        // taps where the screen shows the piece (or the empty cell), and lets a move slide
        static void Tap(Player p, int row, int col)
        {
            // An occupied cell is tapped where its piece object shows; an empty cell is tapped
            // where RowCol2Screen places it. The coordinates are truncated to whole pixels for the
            // tap command.
            Vector3 s = At(row, col) != null ? Player.ScreenPosition(At(row, col).gameObject) : Board.RowCol2Screen(new Vector2(row, col));
            p.Do(string.Format("tap {0} {1}", (int)s.x, (int)s.y));
            p.Wait(1);
        }

        // the AI thinks in real time, on its own thread
        static void Until(Player p, Func<bool> done)
        {
            // At most 500 frames with 20 ms sleeps, about 10 seconds of real time, before the
            // final assert fails.
            for (int i = 0; i < 500 && !done(); i++)
            {
                p.Frames(1);
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        /// <summary>
        /// Keeps only the first line of the show output, the object itself, without its children.
        /// </summary>
        static string Show(Player p, string path) => p.Do("show " + path).Split('\n')[0];

        static int Count(Func<VirtualPiece, bool> f)
        {
            // The board is 12 rows by 5 columns, so index i maps to row i / 5 and column i % 5;
            // for example, 17 is row 3, column 2.
            return Enumerable.Range(0, 60).Count(i => At(i / 5, i % 5) != null && f(VirtualPiece.Create(At(i / 5, i % 5))));
        }

        [Fact]
        public void A1_EnterGame_DealsFaceDownAndShowsTheModeRules()
        {
            Player p = Start(Classic);
            // A fresh deal puts all 50 pieces face down, 25 per camp.
            Assert.Equal(25, Count(v => v.camp == CAMP.RED && v.status == PieceScp.STATUS.BACK));
            Assert.Equal(25, Count(v => v.camp == CAMP.BLUE && v.status == PieceScp.STATUS.BACK));
            string rules = p.Do("show Canvas/MenuImage/MenuRule2Image");
            Assert.Contains("MenuRule2Image/JUNQI_JINGDIANFANQI", rules);
            Assert.DoesNotContain("MenuRule2Image/JUNQI_ZHADANFANQI", rules);
            Assert.Contains("biaoti03", Show(p, "ChessBoard/ChessBoardTitle"));
            Tap(p, 0, 0); // the board waits for the rules to be closed
            Assert.Equal(PieceScp.STATUS.BACK, At(0, 0).GetStatus());
            p.Do("click Canvas/MenuImage/MenuRule2Image/MenuRule2SureButton");
            // Hidden objects are reported with the prefix "not on screen".
            Assert.StartsWith("not on screen", p.Do("show Canvas/MenuImage"));
        }

        [Fact]
        public void A1_EnterGame_BombModeSwapsPlatoonLeadersForBombs_NotUndoable()
        {
            Player p = Start(GAMEMODE.JUNQI_ZHADANFANQI);
            Assert.Equal(0, Count(v => v.role == ROLE.PAIZHANG));
            // The bomb mode deals 10 bombs and no platoon leaders.
            Assert.Equal(10, Count(v => v.role == ROLE.ZHADAN));
            p.Do("click Canvas/MenuImage/MenuRule2Image/MenuRule2SureButton");
            // An undo before any move changes nothing, and the count still reads 1.
            p.Do("click Canvas/UndoButton");
            Assert.Equal(10, Count(v => v.role == ROLE.ZHADAN));
            Assert.Contains("\"1\"", Show(p, "Canvas/UndoButton/UndoCountText"));
        }

        [Fact]
        public void A1_EnterGame_HandicapWheelAfterTheRulesRemovesARedPiece()
        {
            Player p = Start(GAMEMODE.JUNQI_RANGZIFANQI);
            // The handicap wheel stays hidden until the mode's rules are closed.
            Assert.StartsWith("not on screen", p.Do("show Canvas/BianshenImage"));
            p.Do("click Canvas/MenuImage/MenuRule2Image/MenuRule2SureButton");
            p.Wait(0.5f);
            Assert.Contains("让子中", p.Do("show Canvas/BianshenImage"));
            string[] wheel = p.Do("show Canvas/BianshenImage/WheelImage").Split('\n').Where(l => l.EndsWith(")") && l.Contains("PieceInUI(Clone)  ")).ToArray();
            Assert.Equal(10, wheel.Length);
            // Splitting on '(' and ',' picks out the x coordinate: "…PieceInUI(Clone)  @(500,960)"
            // gives "…PieceInUI", "Clone)  @", "500" and "960)", and the third part is checked.
            Assert.All(wheel, l => Assert.InRange(int.Parse(l.Split('(', ',')[2]), 440, 640));  // around the wheel at (540,960)
            p.Do("click Canvas/BianshenImage/BianshenSureButton");
            p.Wait(1.5f);
            Assert.Contains("已选定角色", p.Do("show Canvas/BianshenImage"));
            p.Do("click Canvas/BianshenImage/BianshenSureButton");
            p.Wait(1);
            Assert.StartsWith("not on screen", p.Do("show Canvas/BianshenImage"));
            // One of the 25 red pieces has been removed by the handicap.
            Assert.Equal(24, Count(v => v.camp == CAMP.RED));
            Assert.Equal(CAMP.RED, Board.campPlayer);
        }

        [Fact]
        public void A2_FlipAPiece_FirstFlipDecidesTheCamp()
        {
            Player p = Start(Classic);
            p.Do("click Canvas/MenuImage/MenuRule2Image/MenuRule2SureButton");
            CAMP camp = At(0, 0).GetCamp();
            // The letter O in "1O6" makes the command fail with a message, so nothing is tapped.
            Assert.Equal("not a number: tap 1O6 209", p.Do("tap 1O6 209"));
            Tap(p, 0, 0);
            // Right after the flip the camp banner text is still empty.
            Assert.Contains("Canvas/CampPlayer/Text  \"\"", p.Do("show Canvas/CampPlayer"));
            p.Wait(4);
            Assert.DoesNotContain("\"", p.Do("show Canvas/CampPlayer"));  // the camp banner has faded out
            Assert.Equal(PieceScp.STATUS.FRONT, At(0, 0).GetStatus());
            Assert.Equal(camp, Board.campPlayer);
            Assert.NotEqual(camp, Board.campAI);
            // The flipped piece must be saved as, for example, "RED,SILING,FRONT,0,0": Of gives
            // "RED SILING FRONT", and the spaces and status are rewritten into the record's form.
            Assert.Contains(Of(At(0, 0)).Replace(" ", ",").Replace("FRONT", "FRONT,0,0"), File.ReadAllText(Path.Combine(Application.persistentDataPath, "ChessBoardRecord_JUNQI_JINGDIANFANQI.txt")));
        }

        [Fact]
        public void A3_MoveAndAttackByTaps_IllegalMovesRefused()
        {
            Player p = Start(Classic, Saved(Flags[0], Flags[1], "RED,SILING,FRONT,5,0", "RED,LIANZHANG,FRONT,1,1", "BLUE,SIZHANG,FRONT,1,0", "BLUE,DILEI,BACK,11,4"));
            Tap(p, 1, 1);
            Tap(p, 1, 0); // a company commander cannot take a division commander
            Tap(p, 5, 0);
            Tap(p, 3, 1); // not on a road from there
            Assert.Equal("RED SILING FRONT", Of(At(5, 0)));
            Assert.Equal("BLUE SIZHANG FRONT", Of(At(1, 0)));
            // Picking the division commander again and tapping (1,0) moves it and attacks: it
            // beats the BLUE SIZHANG, so (5,0) empties.
            Tap(p, 5, 0);
            Tap(p, 1, 0); // down the railway
            Assert.Equal("-", Of(At(5, 0)));
            Assert.Equal("RED SILING FRONT", Of(At(1, 0)));
        }

        [Fact]
        public void A4_TheAIAnswers()
        {
            Player p = Start(Classic, Saved(Flags[0], Flags[1], "RED,LIANZHANG,FRONT,5,4", "BLUE,YINZHANG,FRONT,7,0", "BLUE,PAIZHANG,BACK,10,4"));
            p.Do("click Canvas/MenuButton");
            p.Do("select Canvas/MenuImage/ThreadNumDropDown 1"); // 2 threads
            p.Do("click Canvas/MenuImage/MenuSureButton");
            // threadNum is private, so it is read by reflection to confirm that the dropdown
            // choice reached the board.
            Assert.Equal(2, typeof(ChessBoardScp).GetField("threadNum", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Board));
            Tap(p, 5, 4);
            Tap(p, 4, 4);
            // A snapshot of all 60 cells, compared against until the AI's move changes any of
            // them.
            string before = string.Join(",", Enumerable.Range(0, 60).Select(i => Of(At(i / 5, i % 5))));
            Until(p, () => string.Join(",", Enumerable.Range(0, 60).Select(i => Of(At(i / 5, i % 5)))) != before);
        }

        [Fact]
        public void A5_A6_WinAtOnceWhenTheFlagIsTaken_PlayAgainRecordsIt()
        {
            Player p = Start(Classic, Saved(Flags[0], Flags[1], "RED,GONGBING,FRONT,11,0", "BLUE,LIANZHANG,FRONT,5,4"));
            // The win count is read before the game, so the check holds whatever earlier tests
            // recorded.
            int win = StatisticScp.GetWin(Classic);
            Tap(p, 11, 0);
            Tap(p, 11, 1);
            Assert.Contains("恭喜胜利！", p.Do("show Canvas/GameOverImage"));
            Assert.Contains("caidanzailaiyiju", p.Do("show Canvas/GameOverImage"));
            p.Do("click Canvas/GameOverImage/GameOverSureButton");
            p.Frames(2);
            Assert.Equal(win + 1, StatisticScp.GetWin(Classic));
            // Confirming the win deals a new game, all face down.
            Assert.Equal(50, Count(v => v.status == PieceScp.STATUS.BACK));
        }

        [Fact]
        public void A5_LossWhenTheAITakesTheFlag()
        {
            Player p = Start(Classic, Saved("RED,JUNQI,FRONT,0,1", "BLUE,JUNQI,FRONT,11,1", "BLUE,GONGBING,FRONT,0,0", "RED,LIANZHANG,FRONT,5,4"));
            Tap(p, 5, 4);
            Tap(p, 4, 4);
            // Polls the game-over panel, since the AI's flag capture arrives on its own thread.
            Until(p, () => GameObject.Find("Canvas/GameOverImage").activeSelf);
            Assert.Contains("遗憾失利", p.Do("show Canvas/GameOverImage"));
        }

        [Fact]
        public void A5_A6_DrawOfferAfter20QuietActions_RefuseTakesTheMoveBack_Draw70()
        {
            string board = Saved(Flags[0], Flags[1], "RED,LIANZHANG,FRONT,5,4", "BLUE,YINZHANG,FRONT,7,0");
            Player p = Start(Classic, board);
            StatisticScp.RecordWin(Classic);  // a win streak that the draw ends
            // The counter is set to 19 so that this move makes 20 and brings up the draw offer.
            Board.drawPieceActionCnt = 19;
            Tap(p, 5, 4);
            Tap(p, 4, 4);
            Assert.Contains("求和", p.Do("show Canvas/GameOverImage"));
            Assert.Contains("caidanAnniujujue", p.Do("show Canvas/GameOverImage"));
            // Refusing the offer closes the panel and takes back the move, so the company
            // commander is back on (5,4).
            p.Do("click Canvas/GameOverImage/GameOverReturnButton");
            Assert.StartsWith("not on screen", p.Do("show Canvas/GameOverImage"));
            Assert.Equal("RED LIANZHANG FRONT", Of(At(5, 4)));
            int draw = StatisticScp.GetDraw(Classic);
            Tap(p, 5, 4);
            // Set to 69 so that the next move reaches 70, which ends the game as a draw.
            Board.drawPieceActionCnt = 69;
            Tap(p, 4, 4);
            Assert.Contains("和棋", p.Do("show Canvas/GameOverImage"));
            p.Do("click Canvas/GameOverImage/GameOverSureButton");
            Assert.Equal(draw + 1, StatisticScp.GetDraw(Classic));
            // This holds only if the draw reset the streak: at 0, one win gives a streak of 1, but
            // had the streak stayed at 1, two more wins would make it 3.
            int wins = StatisticScp.GetWinStreak(Classic) + 1;
            for (int i = 0; i < wins; i++) StatisticScp.RecordWin(Classic);
            Assert.Equal(wins, StatisticScp.GetWinStreak(Classic));
        }

        [Fact]
        public void A7_UndoOnceThenTheAdRefillsIt()
        {
            Player p = Start(Classic, Saved(Flags[0], Flags[1], "RED,LIANZHANG,FRONT,5,4", "BLUE,YINZHANG,FRONT,7,0", "BLUE,PAIZHANG,BACK,10,4"));
            Tap(p, 5, 4);
            Tap(p, 4, 4);
            // The AI has answered once it has taken the piece off (7,0) or flipped the piece on
            // (10,4).
            Until(p, () => At(7, 0) == null || At(10, 4).GetStatus() != PieceScp.STATUS.BACK);
            p.Frames(2);
            p.Do("click Canvas/UndoButton");
            Assert.Equal("RED LIANZHANG FRONT", Of(At(5, 4)));
            Assert.Equal("BLUE YINZHANG FRONT", Of(At(7, 0)));
            Assert.Equal("BLUE PAIZHANG BACK", Of(At(10, 4)));
            // With the one free undo spent, the count reads "Ad"; the next click shows an ad that
            // reports itself finished at once, refilling the count to 1.
            Assert.Contains("\"Ad\"", Show(p, "Canvas/UndoButton/UndoCountText"));
            p.Do("click Canvas/UndoButton");
            Assert.Contains("\"1\"", Show(p, "Canvas/UndoButton/UndoCountText"));
        }

        [Fact]
        public void A8_MenuRulesStartOverAndBackHome()
        {
            Player p = Start(Classic, Saved(Flags[0], Flags[1], "RED,LIANZHANG,FRONT,5,4", "BLUE,YINZHANG,FRONT,7,0"));
            p.Do("click Canvas/MenuButton");
            p.Do("click Canvas/MenuImage/MenuRuleButton");
            // The rules image sits at the centre of the default 1080 by 1920 screen.
            Assert.Equal("Canvas/MenuImage/MenuRuleImage  @(540,960)", Show(p, "Canvas/MenuImage/MenuRuleImage"));
            Tap(p, 5, 4);
            Tap(p, 4, 4); // the board waits while the menu is open
            Assert.Equal("RED LIANZHANG FRONT", Of(At(5, 4)));
            p.Do("click Canvas/MenuImage/MenuRuleImage/MenuRuleSureButton");
            Assert.StartsWith("not on screen", p.Do("show Canvas/MenuImage"));
            int lose = StatisticScp.GetLose(Classic);
            p.Do("click Canvas/MenuButton");
            p.Do("click Canvas/MenuImage/MenuStartOverButton");
            p.Frames(2);
            // Starting over counts as a loss.
            Assert.Equal(lose + 1, StatisticScp.GetLose(Classic));
            Assert.Equal(50, Count(v => v.status == PieceScp.STATUS.BACK));
            p.Do("click Canvas/MenuImage/MenuRule2Image/MenuRule2SureButton");
            p.Do("click Canvas/MenuButton");
            p.Do("click Canvas/MenuImage/MenuReturnButton");
            p.Frames(2);
            // Returning goes back to the home, where the mode buttons exist again.
            Assert.NotNull(GameObject.Find("Canvas/MainDialog/ArmyChessClassicalButton"));
        }

        [Fact]
        public void A9_TransformModeWheelTurnsAFlippedPlatoonLeader()
        {
            Player p = Start(GAMEMODE.JUNQI_BAIBIANFANQI, Saved(Flags[0], Flags[1], "RED,PAIZHANG,BACK,5,4", "BLUE,YINZHANG,FRONT,7,0"));
            Tap(p, 5, 4);
            p.Wait(1);
            Assert.Contains("变身中", p.Do("show Canvas/BianshenImage"));
            p.Do("click Canvas/BianshenImage/BianshenSureButton");
            p.Wait(1.5f);
            // The chosen role is read before the second click closes the wheel.
            string chosen = p.Do("show Canvas/BianshenImage/BianshenInfo");
            p.Do("click Canvas/BianshenImage/BianshenSureButton");
            p.Wait(1);
            Assert.Equal(CAMP.RED, At(5, 4).GetCamp());
            Assert.NotEqual(ROLE.PAIZHANG, At(5, 4).GetRole());
            Assert.Contains("已选定角色", chosen);
            Assert.Equal(1, Board.bianshengCntRed);

            VirtualChessBoard b = new VirtualChessBoard(Saved(Flags[0], Flags[1], "RED,PAIZHANG,BACK,5,4"));  // a change of camp undone
            b.ChangePiece(b.pieces[5, 4], new VirtualPiece(CAMP.BLUE, ROLE.SILING, PieceScp.STATUS.FRONT, new Vector2(5, 4)));
            // BackPice takes back the change, so the camp and the piece counts of both sides are
            // as before.
            b.BackPice();
            Assert.Equal(CAMP.RED, b.pieces[5, 4].camp);
            Assert.Equal(1, b.GetPieceNum(CAMP.RED, ROLE.PAIZHANG));
            Assert.Equal(0, b.GetPieceNum(CAMP.BLUE, ROLE.SILING));
        }

        [Fact]
        public void A10_A11_ResumeAfterQuitting_StatsOfAResumedBombGame_TestSaveLoad()
        {
            Player p = Start(Classic, Saved(Flags[0], Flags[1], "RED,LIANZHANG,FRONT,5,4", "BLUE,YINZHANG,FRONT,7,0", "BLUE,PAIZHANG,BACK,10,4"));
            Tap(p, 5, 4);
            Tap(p, 4, 4);
            // This quits after the player's move, before the AI's answer; the resumed Player
            // reuses the same data folder.
            p.Do("quit");  // before the AI answers: it answers on the next start
            p = Start(Classic, null, true);
            Until(p, () => At(7, 0) == null || At(10, 4).GetStatus() != PieceScp.STATUS.BACK);

            p = Start(GAMEMODE.JUNQI_ZHADANFANQI);
            p.Do("click Canvas/MenuImage/MenuRule2Image/MenuRule2SureButton");
            Tap(p, 0, 0);
            string flipped = Of(At(0, 0));
            p.Do("quit");
            p = Start(GAMEMODE.JUNQI_ZHADANFANQI, null, true);
            // A resumed game skips the mode's rules panel.
            Assert.StartsWith("not on screen", p.Do("show Canvas/MenuImage"));
            Assert.Equal(flipped, Of(At(0, 0)));
            Until(p, () => Count(v => v.status == PieceScp.STATUS.FRONT) == 2);  // the AI flips after the flip
            p.Do("click Canvas/MenuButton");
            p.Do("click Canvas/MenuImage/MenuStatButton");
            string stat = p.Do("show Canvas/MenuImage/MenuStatImage");
            // The statistics show 10 bomb images for the bomb mode, and no platoon leader ones.
            Assert.Equal(10, stat.Split('\n').Count(l => l.Contains("/Zhadan_")));
            Assert.DoesNotContain("/Paizhang_", stat);
            Assert.Contains(StatisticScp.GetWin(GAMEMODE.JUNQI_ZHADANFANQI) + "胜/", stat);
            p.Do("click Canvas/MenuImage/MenuStatImage/MenuStatSureButton");
            p.Do("click Canvas/MenuButton");
            p.Do("click Canvas/MenuImage/TestSaveChessBoardButton");
            p.Do("click Canvas/MenuImage/MenuStartOverButton");  // a new deal, all face down
            p.Frames(2);
            Assert.Equal(PieceScp.STATUS.BACK, At(0, 0).GetStatus());
            // Loading the test save brings back the flipped piece that the new deal turned face
            // down.
            p.Do("click Canvas/MenuImage/TestLoadChessBoardButton");
            Assert.Equal(flipped, Of(At(0, 0)));
        }

        // 战斗规则: >0 attacker wins, 0 both die, <0 not allowed
        [Fact]
        public void Battle_RanksBombsMinesFlagAndCamps()
        {
            VirtualChessBoard b = new VirtualChessBoard(Saved("RED,SILING,FRONT,5,0", "BLUE,JUNZHANG,FRONT,6,0", "RED,SILING,FRONT,6,4", "BLUE,ZHADAN,FRONT,7,4",
                "RED,GONGBING,FRONT,10,0", "BLUE,DILEI,FRONT,11,0", "RED,ZHADAN,FRONT,10,4", "BLUE,JUNQI,FRONT,11,1", "RED,LIANZHANG,FRONT,3,1", "BLUE,PAIZHANG,FRONT,2,1",
                "RED,LVZHANG,FRONT,1,2", "BLUE,LVZHANG,FRONT,0,2", "RED,JUNQI,BACK,0,1", "BLUE,SIZHANG,BACK,4,0", "RED,DILEI,FRONT,0,0"));
            // This wraps PieceScp.Compare for the pieces at two cells of the virtual board.
            Func<int, int, int, int, int> compare = (r1, c1, r2, c2) => PieceScp.Compare(b, b.pieces[r1, c1], b.pieces[r2, c2]);
            Assert.True(compare(5, 0, 6, 0) > 0);
            Assert.True(compare(6, 0, 5, 0) < 0);
            Assert.Equal(0, compare(1, 2, 0, 2));
            Assert.Equal(0, compare(6, 4, 7, 4));
            Assert.Equal(0, compare(7, 4, 6, 4));
            Assert.True(compare(10, 0, 11, 0) > 0);
            Assert.True(compare(5, 0, 11, 0) < 0);
            Assert.Equal(0, compare(10, 4, 11, 0));
            // An engineer cannot take the flag while BLUE still has its mine on (11,0).
            Assert.True(compare(10, 0, 11, 1) < 0); // a mine is left
            Assert.True(compare(3, 1, 2, 1) < 0); // safe in a camp
            Assert.True(compare(5, 0, 4, 0) < 0); // face down
            // A mine cannot attack, and neither can a piece attack its own camp's piece.
            Assert.True(compare(0, 0, 1, 0) < 0 && compare(5, 0, 6, 4) < 0);
            b.pieces[11, 0] = null;
            // This clears both the cell and BLUE's mine count, since the flag rule is checked
            // against that count.
            b.pieceNum[CAMP.BLUE][ROLE.DILEI] = 0;
            Assert.True(compare(10, 0, 11, 1) > 0);
            Assert.True(compare(5, 0, 11, 1) < 0);
        }

        [Fact]
        public void Routes_RailwaysStraightUnlessEngineer_RoadsOneStep()
        {
            VirtualChessBoard b = new VirtualChessBoard(Saved("RED,SILING,FRONT,5,0", "RED,GONGBING,FRONT,6,0", "BLUE,LIANZHANG,FRONT,1,0",
                "RED,LVZHANG,FRONT,3,0", "RED,TUANZHANG,FRONT,5,1", "RED,YINZHANG,FRONT,0,4", "RED,DILEI,FRONT,0,0"));
            Assert.True(b.IsRoutePass(5, 0, 4, 0));
            Assert.False(b.IsRoutePass(5, 0, 2, 0)); // blocked by its own piece
            Assert.True(b.IsRoutePass(3, 0, 1, 0));
            Assert.False(b.IsRoutePass(5, 0, 10, 4)); // only the engineer turns
            Assert.True(b.IsRoutePass(6, 0, 10, 4));
            Assert.True(b.IsRoutePass(6, 0, 1, 4));
            Assert.True(b.IsRoutePass(3, 0, 2, 1) && b.IsRoutePass(3, 0, 4, 1)); // into the camps
            Assert.False(b.IsRoutePass(5, 1, 6, 1)); // no road over the mountain
            Assert.True(b.IsRoutePass(0, 4, 1, 4));
            Assert.False(b.IsRoutePass(0, 4, 2, 4));
            Assert.False(b.IsRoutePass(0, 0, 0, 1));
        }

        [Fact]
        public void Winner_FlagThenMobilityOnceAllAreFlipped()
        {
            Func<string, CAMP> winner = board =>
            {
                // Each call starts a fresh game from the board and asks ChessBoardScp.Winner
                // directly.
                Start(Classic, board);
                return Board.Winner();
            };
            // Without a red flag, BLUE wins at once.
            Assert.Equal(CAMP.BLUE, winner(Saved("BLUE,JUNQI,FRONT,11,1", "RED,SILING,FRONT,5,0")));
            // With a BLUE piece still face down, the game is undecided.
            Assert.Equal(CAMP.NONE, winner(Saved(Flags[0], Flags[1], "RED,DILEI,FRONT,0,0", "BLUE,SILING,BACK,5,0")));
            // Once all pieces are face up, RED holding only a mine loses to BLUE.
            Assert.Equal(CAMP.BLUE, winner(Saved(Flags[0], Flags[1], "RED,DILEI,FRONT,0,0", "BLUE,SILING,FRONT,5,0")));
            // If each side holds only a mine, the result is BOTH.
            Assert.Equal(CAMP.BOTH, winner(Saved(Flags[0], Flags[1], "RED,DILEI,FRONT,0,0", "BLUE,DILEI,FRONT,11,0")));
            // If both sides can still move, there is no winner yet.
            Assert.Equal(CAMP.NONE, winner(Saved(Flags[0], Flags[1], "RED,SILING,FRONT,5,0", "BLUE,SILING,FRONT,6,4")));
        }
    }
}
