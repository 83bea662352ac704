/*
 * Plays the Sudoku home scene through the Player host, one test per feature. The tests check the
 * board, tools, timer, error limit, level and calendar screens, settings and the rating prompt.
 * Each test opens a session with Open, which first quits the previous one. Quit, and Dispose after
 * each test, stop the app and clear the static recorder and statistics table by reflection, so no
 * test sees another's records. Every command goes through Do, which also fails on any exception
 * the runtime logged. Board helpers read game scripts directly: Holes lists empty cells in row
 * order, Answer gives the solution grid, and Write selects a cell and presses a pad digit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Host;
using home;
using Sudoku;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    // The Sudoku app (home scene `Sudoku`) played through the host: one test a job (S1-S15, L7), then the rules they rest on.
    public class SudokuTests : IDisposable
    {
        /// <summary>
        /// The running session; null before the first Open, which Quit checks.
        /// </summary>
        Player p;

        // starts the app on fresh data (again: on the data it left), as a new process would: the game's singletons read it
        // anew (they are touched only once a player has set the data folder, which their static paths take)
        Player Open(bool again = false, bool closeHome = true)
        {
            // The previous session is quit first, so its save thread has stopped and the recorder
            // singleton is gone before the new Player reads the data.
            Quit();
            // With again set, the Player reuses the data folder the last session wrote to;
            // otherwise it starts on fresh data.
            p = again ? new Player("Sudoku", dataDir: Application.persistentDataPath) : new Player("Sudoku");
            if (!again) Stat.Clear();  // other games' tests record in it too
            // On a first start the home panel covers the board; it is closed unless the test wants
            // to see it.
            if (closeHome && Home.IsShow()) Do("click Canvas/SudokuHome/OptionBoard/Return");
            // Gives the scene half a second of frames before the test reads the board.
            p.Wait(0.5f);
            return p;
        }

        /// <summary>
        /// The private static counter table of StatisticScp, reached by reflection so it can be
        /// emptied between sessions.
        /// </summary>
        static Dictionary<string, int> Stat => (Dictionary<string, int>)typeof(StatisticScp).GetField("stat", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        // quits the app (its save thread stops) and leaves no records behind
        void Quit()
        {
            if (p == null) return;
            p.Do("quit");
            // Clearing the static recorder field means the next Open cannot reuse this session's
            // recorder.
            typeof(GameRecorderScp).GetField("gameRecorderScp", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Stat.Clear();
        }

        /// <summary>
        /// xUnit makes a new instance for each test and disposes it afterwards, so every test ends
        /// with a quit.
        /// </summary>
        public void Dispose() => Quit();

        string Do(string command)
        {
            string r = p.Do(command);
            // An exception logged during any command fails the test at that command rather than at
            // a later assertion.
            Assert.Empty(Runtime.Exceptions);
            return r;
        }

        static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
        static SudokuBoardScp Board => Find<SudokuBoardScp>("SudokuBoard");
        static SudokuBGScp BG => Find<SudokuBGScp>("SudokuBG");
        static SudokuHomeScp Home => Find<SudokuHomeScp>("SudokuHome");
        /// <summary>
        /// The solution of the current puzzle, looked up by the board's mode and date and indexed
        /// [row][column]; writing Answer[r][c] into a hole places the number.
        /// </summary>
        static int[][] Answer => SudokuDataScp.GetSudokuDataScp().GetSudokuData(BG.gameMode, BG.dt).T3;
        /// <summary>
        /// A value of 0 or less marks an empty cell.
        /// </summary>
        static int Num(int r, int c) => Board.GetPiece(r, c).GetNum();
        /// <summary>
        /// Scans 9 rows of cols columns in row-major order, so Holes()[0] is the first empty cell
        /// reading row by row; with cols = 21, index 25 is cell (1, 4).
        /// </summary>
        static List<Vector2Int> Holes(int cols = 9) =>
            Enumerable.Range(0, 9 * cols).Select(i => new Vector2Int(i / cols, i % cols)).Where(v => Num(v.x, v.y) <= 0).ToList();
        static string Text(string path) => GameObject.Find(path).GetComponent<Text>().text;
        static Color BGColor(int r, int c) => Board.GetPiece(r, c).transform.Find("BG").GetComponent<RawImage>().color;
        // the print of cell (r, c) and its parts: the cells are printed row by row
        string Cell(int r, int c) => Do("show Canvas/SudokuBoard/Board").Split("Canvas/SudokuBoard/Board/numPref(Clone)  ")[1 + r * 9 + c];

        /// <summary>
        /// Screen coordinates are truncated to whole pixels for the tap command.
        /// </summary>
        void Tap(Vector2 v) => Do("tap " + (int)v.x + " " + (int)v.y);
        /// <summary>
        /// Taps the screen point the board gives for cell (r, c); on the scrolled triplet board
        /// that point does not follow the scroll, as S11 shows.
        /// </summary>
        void Tap(int r, int c) => Tap(Board.RowCol2Screen(r, c));
        /// <summary>
        /// Selects the cell, then presses the pad digit; in pencil mode this adds a note instead of
        /// a number.
        /// </summary>
        void Write(Vector2Int cell, int n)
        {
            Tap(cell.x, cell.y);
            Do("click Canvas/SudokuBoard/NumsBar/Num" + n);
        }
        void Solve()
        {
            foreach (var h in Holes()) Write(h, Answer[h.x][h.y]);
            p.Wait(2.5f);  // the game over check runs each second; the last cells animate for two
        }
        void Lose()
        {
            // Answer % 9 + 1 always differs from the answer (4 gives 5, 9 gives 1), so this makes
            // four errors, one more than the three allowed.
            foreach (var h in Holes().Take(4)) Write(h, Answer[h.x][h.y] % 9 + 1);
            // The wait lets the wrong digits fade, as S3 shows, before the test looks at the
            // round's state.
            p.Wait(1.5f);
        }

        [Fact]
        public void S1_OpenShowsTheDaysPuzzleAndResumesTheSavedRoundOnTheNextStart()
        {
            Open(closeHome: false);
            Assert.True(Home.IsShow());  // first start
            Do("click Canvas/SudokuHome/OptionBoard/Return");
            // The first round is level 1 of the mode titled 简单, with 30 empty cells.
            Assert.Contains("\"简单\"", Do("show Canvas/SudokuBanner/Title"));
            Assert.Contains("\"第 1 关\"", Do("show Canvas/SudokuBanner/Day"));
            Assert.Equal(30, Holes().Count);
            // The first printed digit line belongs to cell (0, 0), the given 7, so it shows the
            // shuzi07 sprite.
            Assert.Contains("[Sudoku/Nums/shuzi07]", Do("show Canvas/SudokuBoard/Board").Split('\n').First(l => l.Contains("/Num  ")));
            var hole = Holes()[0];
            // One hole is filled by hand and the next by the free hint, leaving 28 after the
            // restart.
            Write(hole, Answer[hole.x][hole.y]);
            Tap(Holes()[0].x, Holes()[0].y);
            Do("click Canvas/SudokuBoard/ToolsBar/Tools_Help");
            // Three seconds of play make the timer read 3 to 5 seconds, allowing for the time
            // spent before.
            p.Wait(3);
            Assert.Matches("^00:0[3-5]$", Text("Canvas/SudokuBoard/Timer"));

            Open(again: true);  // quitting stops the save thread after its last save
            // The saved round is resumed instead of showing the home panel.
            Assert.False(Home.IsShow());
            Assert.Equal(28, Holes().Count);
            Assert.Equal(Answer[hole.x][hole.y], Num(hole.x, hole.y));
            // The used hint stays used across the restart: the hint button still asks for an ad.
            Assert.Equal("Ad", Text("Canvas/SudokuBoard/ToolsBar/Tools_Help/Num/Text"));
            // The saved time carries over, so the timer resumes below ten seconds.
            Assert.StartsWith("00:0", Text("Canvas/SudokuBoard/Timer"));
        }

        [Fact]
        public void S2_TapSelectsTheCellAndHighlightsItsRowColumnBlockAndEqualNumbers()
        {
            Open();
            Tap(0, 0);  // a given 7
            // The selected cell and cells holding the same digit get 200 grey. Its row (0, 3),
            // column (5, 0) and block (2, 1) get 220 grey. Unrelated cells such as (4, 4) keep a
            // transparent background.
            Assert.Equal(new Color(200f / 255, 200f / 255, 200f / 255, 1), BGColor(0, 0));
            Assert.Equal(new Color(220f / 255, 220f / 255, 220f / 255, 1), BGColor(0, 3));
            Assert.Equal(new Color(220f / 255, 220f / 255, 220f / 255, 1), BGColor(5, 0));
            Assert.Equal(new Color(220f / 255, 220f / 255, 220f / 255, 1), BGColor(2, 1));
            Assert.Equal(new Color(200f / 255, 200f / 255, 200f / 255, 1), BGColor(7, 1));  // another 7
            Assert.Equal(0, BGColor(4, 4).a);
            // The print shows the same colours in hex: C8 is 200 and DC is 220. A transparent
            // background is printed without a colour.
            Assert.Contains("/BG  [#C8C8C8]", Cell(0, 0));
            Assert.Contains("/Outline  [#FFFFFF]", Cell(0, 0));
            Assert.Contains("/BG  [#DCDCDC]", Cell(0, 3));
            Assert.Contains("/BG  [#DCDCDC]", Cell(5, 0));
            Assert.Contains("/BG  [#DCDCDC]", Cell(2, 1));
            Assert.Contains("/BG  [#C8C8C8]", Cell(7, 1));
            Assert.DoesNotContain("/BG  [", Cell(4, 4));
        }

        [Fact]
        public void S3_ARightNumberIsPlacedAWrongOneCountsAnErrorAndFades()
        {
            Open();
            var right = Holes()[0];
            var wrong = Holes()[1];
            Write(right, Answer[right.x][right.y]);
            Assert.Equal(Answer[right.x][right.y], Num(right.x, right.y));
            // A wrong digit is not kept in the cell: the number stays 0 and its Num image plays
            // the Shake state.
            Write(wrong, Answer[wrong.x][wrong.y] % 9 + 1);
            Assert.Equal(0, Num(wrong.x, wrong.y));
            Assert.Equal("Shake", Board.GetPiece(wrong.x, wrong.y).transform.Find("Num").GetComponent<Animator>().State);
            // After 1.5 s the error counter has risen to one of three and the wrong digit has
            // faded to alpha 0.
            p.Wait(1.5f);
            Assert.Equal("错误: 1/3", Text("Canvas/SudokuBoard/Error"));
            Assert.Equal(0, Board.GetPiece(wrong.x, wrong.y).transform.Find("Num").GetComponent<RawImage>().color.a);
        }

        [Fact]
        public void S4_PencilWritesNotes()
        {
            Open();
            var hole = Holes()[0];
            Do("click Canvas/SudokuBoard/ToolsBar/Tools_Pencil");
            // Turning the pencil on changes its sprite to 009.
            Assert.Contains("[Sudoku/Tools/009]", Do("show Canvas/SudokuBoard/ToolsBar/Tools_Pencil"));
            Write(hole, 3);
            // The cell stays selected, so a second pad digit adds a second note to the same cell.
            Do("click Canvas/SudokuBoard/NumsBar/Num5");
            Assert.Equal(new[] { 3, 5 }, Board.GetPiece(hole.x, hole.y).GetNumDraft().OrderBy(n => n));
            // Notes are not numbers, so the cell stays empty and no error is counted.
            Assert.Equal(0, Num(hole.x, hole.y));
            Assert.Equal("错误: 0/3", Text("Canvas/SudokuBoard/Error"));
            string cell = Cell(hole.x, hole.y);
            Assert.Contains("/NumDraft/Num3  [#", cell);
            Assert.Contains("/NumDraft/Num5  [#", cell);
            Assert.DoesNotContain("/NumDraft/Num4  [", cell);
            // The eraser clears the notes of the selected cell.
            Do("click Canvas/SudokuBoard/ToolsBar/Tools_Eraser");
            Assert.DoesNotContain("/NumDraft/Num3  [", Cell(hole.x, hole.y));
            Assert.DoesNotContain("/NumDraft/Num5  [", Cell(hole.x, hole.y));
        }

        [Fact]
        public void S5_S6_EraserClearsTheNotesAndUndoBringsThemBack()
        {
            Open();
            var hole = Holes()[0];
            Do("click Canvas/SudokuBoard/ToolsBar/Tools_Pencil");
            Write(hole, 3);
            Do("click Canvas/SudokuBoard/NumsBar/Num5");
            Do("click Canvas/SudokuBoard/ToolsBar/Tools_Eraser");
            Assert.Empty(Board.GetPiece(hole.x, hole.y).GetNumDraft());
            p.Wait(0.5f);
            // Undo goes back one step at a time: first the erase, which restores both notes, then
            // the note 5.
            Do("click Canvas/SudokuBoard/ToolsBar/Tools_Undo");
            Assert.Equal(new[] { 3, 5 }, Board.GetPiece(hole.x, hole.y).GetNumDraft().OrderBy(n => n));
            p.Wait(0.5f);
            Do("click Canvas/SudokuBoard/ToolsBar/Tools_Undo");
            Assert.Equal(new[] { 3 }, Board.GetPiece(hole.x, hole.y).GetNumDraft());
        }

        [Fact]
        public void S7_OneHintAPuzzleThenARewardedAdRefillsIt()
        {
            Open();
            var first = Holes()[0];
            var second = Holes()[1];
            Tap(first.x, first.y);
            // The first hint of a puzzle is free and fills the selected cell; afterwards the
            // button shows Ad.
            Do("click Canvas/SudokuBoard/ToolsBar/Tools_Help");
            Assert.Equal(Answer[first.x][first.y], Num(first.x, first.y));
            Assert.Equal("Ad", Text("Canvas/SudokuBoard/ToolsBar/Tools_Help/Num/Text"));
            p.Wait(0.5f);
            Tap(second.x, second.y);
            Do("click Canvas/SudokuBoard/ToolsBar/Tools_Help");  // the ad
            // Watching the ad fills nothing by itself; it refills the hint counter to 1, which the
            // next click spends.
            Assert.Equal(0, Num(second.x, second.y));
            Assert.Equal("1", Text("Canvas/SudokuBoard/ToolsBar/Tools_Help/Num/Text"));
            Do("click Canvas/SudokuBoard/ToolsBar/Tools_Help");
            Assert.Equal(Answer[second.x][second.y], Num(second.x, second.y));
        }

        [Fact]
        public void S8_S9_PauseHidesTheBoardAndStopsTheTimer()
        {
            Open();
            p.Wait(2);
            // Pausing after two seconds freezes the timer at 2 to 4 seconds and hides the board
            // behind the pause image.
            Do("click Canvas/SudokuBoard/PauseButton");
            string timer = Text("Canvas/SudokuBoard/Timer");
            Assert.Matches("^00:0[2-4]$", timer);
            Assert.Equal("not on screen: Canvas/SudokuBoard/Board", Do("show Canvas/SudokuBoard/Board"));
            Assert.Contains("Canvas/SudokuBoard/PauseImg", Do("show Canvas/SudokuBoard/PauseImg"));
            p.Wait(3);
            Assert.Equal(timer, Text("Canvas/SudokuBoard/Timer"));
            // While paused, each tool is refused, the pencil shows its off sprite 09 and the hint
            // counter keeps its 1.
            foreach (string tool in new[] { "Undo", "Eraser", "Pencil", "Help" })
                Assert.Equal("not interactable: Tools_" + tool, Do("click Canvas/SudokuBoard/ToolsBar/Tools_" + tool));
            Assert.Contains("[Sudoku/Tools/09]", Do("show Canvas/SudokuBoard/ToolsBar/Tools_Pencil"));
            Assert.Equal("1", Text("Canvas/SudokuBoard/ToolsBar/Tools_Help/Num/Text"));
            // Resuming restarts the timer and the tools; the pencil can again be switched on and
            // off.
            Do("click Canvas/SudokuBoard/PauseButton");
            p.Wait(2);
            Assert.NotEqual(timer, Text("Canvas/SudokuBoard/Timer"));
            Assert.Equal("错误: 0/3", Text("Canvas/SudokuBoard/Error"));
            Do("click Canvas/SudokuBoard/ToolsBar/Tools_Pencil");
            Assert.Contains("[Sudoku/Tools/009]", Do("show Canvas/SudokuBoard/ToolsBar/Tools_Pencil"));
            Do("click Canvas/SudokuBoard/ToolsBar/Tools_Pencil");

            // a row completed just before a pause: its cells take numbers again in the next round
            var row = Holes().Where(h => h.x == 0).ToList();
            foreach (var h in row) Write(h, Answer[h.x][h.y]);
            // The round is paused and resumed right after the row is completed, then lost.
            Do("click Canvas/SudokuBoard/PauseButton");
            Do("click Canvas/SudokuBoard/PauseButton");
            Lose();
            Thread.Sleep(1200);  // the round is recorded by the save thread
            Do("click Canvas/SudokuGameOver/ButtonBar/SureButton");
            // In the replayed round the first cell of that row takes its digit again, so the
            // completed row is not carried over.
            Write(row[0], Answer[row[0].x][row[0].y]);
            Assert.Equal(Answer[row[0].x][row[0].y], Num(row[0].x, row[0].y));
        }

        [Fact]
        public void S10_AWinGoesToTheNextLevelALossOffersReliveAndReplay()
        {
            Open();
            Solve();
            // A win shows the 完    成 title with the level, and offers no relive.
            Assert.Contains("\"完    成\"", Do("show Canvas/SudokuGameOver/Board/Title"));
            Assert.Contains("\"第 1 关\"", Do("show Canvas/SudokuGameOver/Board/InfoBar/DateInfo"));
            Assert.Equal("not on screen: Canvas/SudokuGameOver/ButtonBar/ReliveButton", Do("show Canvas/SudokuGameOver/ButtonBar/ReliveButton"));
            // Returning from a win starts level 2 with a fresh 30-hole puzzle.
            Do("click Canvas/SudokuGameOver/ButtonBar/ReturnButton");
            Assert.Equal("第 2 关", Text("Canvas/SudokuBanner/Day"));
            Assert.Equal(30, Holes().Count);

            Lose();
            Assert.Contains("\"失    败\"", Do("show Canvas/SudokuGameOver/Board/Title"));
            // Relive clears the errors and keeps the round going, so a second Lose is needed to
            // end it.
            Do("click Canvas/SudokuGameOver/ButtonBar/ReliveButton");
            p.Wait(1.1f);
            Assert.Equal("错误: 0/3", Text("Canvas/SudokuBoard/Error"));
            Assert.False(Board.IsGameOver());
            Lose();
            Assert.True(Board.IsGameOver());
            Thread.Sleep(1200);  // the round is recorded by the save thread
            Do("click Canvas/SudokuGameOver/ButtonBar/SureButton");  // replay
            // The replay restarts level 2 rather than moving on, with all holes back and no
            // errors.
            Assert.False(Board.IsGameOver());
            Assert.Equal("第 2 关", Text("Canvas/SudokuBanner/Day"));
            Assert.Equal(30, Holes().Count);
            Assert.Equal("错误: 0/3", Text("Canvas/SudokuBoard/Error"));
        }

        [Fact]
        public void S11_S14_TheTripletLevelIsA9x21BoardSwipedByThirds()
        {
            Open();
            Do("click Canvas/SudokuBoard/ReturnButton");
            // The Share button on home opens the level list of the 三连体 mode at page 1, and Sure
            // plays level 1.
            Do("click Canvas/SudokuHome/GameBoard/Share");
            p.Wait(1);
            Assert.Equal("三连体", Text("Canvas/SudokuLevel/Board/Banner/Title"));
            Assert.Equal("第 1 页", Text("Canvas/SudokuLevel/Board/Page/Label"));
            Do("click Canvas/SudokuLevel/Board/SureButton");  // level 1 is chosen
            p.Wait(1);
            Assert.Equal("三连体", Text("Canvas/SudokuBanner/Title"));
            // The board is 9 rows by 21 columns, 189 cells, of which 90 are empty.
            Assert.Equal(90, Holes(21).Count);
            Transform board = GameObject.Find("Canvas/SudokuBoard/Board").transform;
            // cell is the on-screen width of one column, taken from the centres of two
            // neighbouring cells.
            float x0 = board.localPosition.x, cell = Board.RowCol2Screen(0, 1).x - Board.RowCol2Screen(0, 0).x;
            Do("drag 600 1000 500 1000");  // two short drags are no swipe
            Do("drag 600 1000 500 1000");
            p.Wait(2);
            Assert.Equal(x0, board.localPosition.x, 1);
            // A long swipe moves the board by six columns.
            Do("drag 900 1000 300 1000");
            p.Wait(2);
            Assert.Equal(x0 - 6 * cell, board.localPosition.x, 1);
            var hole = Holes(21).First(h => h.y >= 6 && h.y < 9);
            Tap(hole.x, hole.y - 6);  // the first column on screen is now column 6
            Do("click Canvas/SudokuBoard/NumsBar/Num" + Answer[hole.x][hole.y]);
            Assert.Equal(Answer[hole.x][hole.y], Num(hole.x, hole.y));
            // The second swipe reaches an offset of 12 columns, the last third. 12 plus the 9
            // columns on screen makes 21, so a third swipe leaves the board where it is.
            Do("drag 900 1000 300 1000");
            p.Wait(2);
            Assert.Equal(x0 - 12 * cell, board.localPosition.x, 1);
            Do("drag 900 1000 300 1000");
            p.Wait(2);
            Assert.Equal(x0 - 12 * cell, board.localPosition.x, 1);
        }

        [Fact]
        public void S12_TheHomePanelOpensTheCalendarOrTheLevelListAndHidesOnATapOutside()
        {
            Open();
            // Return opens the home panel, and the board takes no clicks while it shows.
            Do("click Canvas/SudokuBoard/ReturnButton");
            p.Wait(1);
            Assert.True(Home.IsShow());
            Assert.False(Board.IsClickOn());
            // Tiaozhan opens the calendar. Each of the four mode buttons opens the level list set
            // to SUDOKU_XIUXIAN_ plus the button name in upper case.
            Do("click Canvas/SudokuHome/GameBoard/Tiaozhan");
            Assert.True(Home.GetCalendar().IsShow());
            Do("click Canvas/SudokuCalendar/Board/ReturnButton");
            foreach (var mode in new[] { "Rongyi", "Putong", "Kunnan", "Dashi" })
            {
                Do("click Canvas/SudokuHome/GameBoard/" + mode);
                Assert.True(Home.GetLevel().IsShow());
                Assert.Equal("SUDOKU_XIUXIAN_" + mode.ToUpper(), Home.GetLevel().gameMode.ToString());
                Do("click Canvas/SudokuLevel/Board/ReturnButton");
            }
            p.Wait(1);
            // A tap near the top edge, outside the panel, hides it and makes the board clickable
            // again.
            Do("tap 540 20");
            Assert.False(Home.IsShow());
            Assert.True(Board.IsClickOn());
        }

        [Fact]
        public void S13_TheCalendarPicksADaySwipesMonthsAndPlaysTheChosenDay()
        {
            Open();
            Do("click Canvas/SudokuBoard/ReturnButton");
            Do("click Canvas/SudokuHome/GameBoard/Tiaozhan");
            p.Wait(1);
            // march is the 5th of March one year before the month reached by one step back. For
            // example, January 2025 gives December 2024 and so March 2023.
            DateTime now = DateTime.Now, march = new DateTime(now.AddMonths(-1).Year - 1, 3, 5);
            Assert.Equal(now.ToString("yyyy年MM月"), Text("Canvas/SudokuCalendar/Board/Month/Label"));
            // No day of the current month is done yet, so the progress reads 0 over its day count.
            Assert.Equal("0/" + DateTime.DaysInMonth(now.Year, now.Month), Text("Canvas/SudokuCalendar/Board/Month/Progress"));
            Assert.Equal("开始", Text("Canvas/SudokuCalendar/Board/SureButton/Text"));
            MonthScp month = Find<MonthScp>("Canvas/SudokuCalendar/Board/Month");
            month.SetMonth(now.AddMonths(-11).ToString("yyyyMM"));
            month.AddYear();  // a year on would pass today
            Assert.Equal(now.AddMonths(-11).ToString("yyyy年MM月"), Text("Canvas/SudokuCalendar/Board/Month/Label"));
            month.SetMonth(now.ToString("yyyyMM"));
            Do("drag 200 1000 900 1000");  // back a month
            Assert.Equal(now.AddMonths(-1).ToString("yyyy年MM月"), Text("Canvas/SudokuCalendar/Board/Month/Label"));
            // ArrowDown opens the month list and ArrowLeft goes one year back; the list has 12
            // entries and Drop03 picks March.
            Do("click Canvas/SudokuCalendar/Board/Month/ArrowDown");
            Do("click Canvas/SudokuCalendar/Board/Month/ArrowLeft");  // a year back
            p.Wait(1);
            Assert.Equal(12, GameObject.Find("Canvas/SudokuCalendar/Board/Month/DropList").transform.childCount);
            Do("click Canvas/SudokuCalendar/Board/Month/DropList/Drop03");
            Assert.Equal(march.ToString("yyyy年MM月"), Text("Canvas/SudokuCalendar/Board/Month/Label"));
            // Picking a month closes the list.
            Assert.Equal("not on screen: Canvas/SudokuCalendar/Board/Month/DropList", Do("show Canvas/SudokuCalendar/Board/Month/DropList"));
            p.Wait(1);
            // The day cell is found by its text, 05, and tapped at its screen position; the chosen
            // day gets an outline.
            Transform day5 = GameObject.Find("Canvas/SudokuCalendar/Board/Day").transform.Cast<Transform>().First(d => d.Find("Day").GetComponent<Text>().text == "05");
            Tap(Player.ScreenPosition(day5.gameObject));
            Assert.True(day5.Find("Outline").gameObject.activeSelf);
            // Sure starts that day's daily challenge: the banner shows the date and the puzzle has
            // 45 holes.
            Do("click Canvas/SudokuCalendar/Board/SureButton");
            Assert.Equal("每日挑战", Text("Canvas/SudokuBanner/Title"));
            Assert.Equal(march.ToString("yyyy.MM.dd"), Text("Canvas/SudokuBanner/Day"));
            Assert.Equal(45, Holes().Count);
            Assert.True(Board.IsClickOn());
        }

        [Fact]
        public void S14_TheLevelListPagesBackToAnEarlierLevelAndPlaysIt()
        {
            Open(closeHome: false);  // a session that finished level 5 and level 20 (page 2)
            GameRecorderScp.GetGameRecorder().SetRecorder(RoundRecorder.Decode("SUDOKU_XIUXIAN_RONGYI|4||300|1|0|50|20180105|0||True"));
            GameRecorderScp.GetGameRecorder().SetRecorder(RoundRecorder.Decode("SUDOKU_XIUXIAN_RONGYI|4||300|1|0|100|20180120|0||True"));
            // Saved and then reopened so the level list reads the records from disk.
            GameRecorderScp.GetGameRecorder().Save();
            Open(again: true);
            Do("click Canvas/SudokuBoard/ReturnButton");
            Do("click Canvas/SudokuHome/GameBoard/Rongyi");
            p.Wait(1);
            // The list opens on the page of the latest finished level; there is no page beyond it,
            // so the right arrow is disabled.
            Assert.Equal("第 2 页", Text("Canvas/SudokuLevel/Board/Page/Label"));
            Assert.Contains("{button disabled}", Do("show Canvas/SudokuLevel/Board/Page/ArrowRight"));
            // On page 2, DropNN is level 16 + NN: Drop04 is level 20, finished and marked with
            // Hook, and Drop06 is level 22, disabled.
            Assert.Contains("{button disabled}", Do("show Canvas/SudokuLevel/Board/Page/DropList/Drop06"));  // level 22
            Assert.Contains("Hook", Do("show Canvas/SudokuLevel/Board/Page/DropList/Drop04"));  // level 20, done
            Do("click Canvas/SudokuLevel/Board/Page/ArrowLeft");
            p.Wait(1);
            Assert.Equal("第 1 页", Text("Canvas/SudokuLevel/Board/Page/Label"));
            Do("drag 900 1000 200 1000");  // swipes to the next page and back
            Assert.Equal("第 2 页", Text("Canvas/SudokuLevel/Board/Page/Label"));
            Do("drag 200 1000 900 1000");
            Do("drag 200 1000 900 1000");  // no page before the first
            Assert.Equal("第 1 页", Text("Canvas/SudokuLevel/Board/Page/Label"));
            p.Wait(1);
            Do("click Canvas/SudokuLevel/Board/Page/DropList/Drop07");  // page 1 shows no level chosen: its part 5, level 5, is done
            // Choosing level 7 enables Sure, which starts it.
            Assert.Contains("{button}", Do("show Canvas/SudokuLevel/Board/SureButton"));
            Do("click Canvas/SudokuLevel/Board/SureButton");
            Assert.Equal("第 7 关", Text("Canvas/SudokuBanner/Day"));
        }

        [Fact]
        public void S15_SettingsTurnOffTheTimerTheErrorLimitTheSoundAndNoteHighlight()
        {
            Open();
            Do("click Canvas/SudokuBoard/ReturnButton");
            Do("click Canvas/SudokuHome/OptionBoard/Setting");
            // Prefix of the setting toggles; each toggle's name is appended to it.
            string board = "Canvas/SudokuSetting/Board/SudokuSettingToggle";
            Assert.Contains("\"计时器\"", Do("show " + board + "Timer"));
            // All four settings are turned off: timer, error limit, sound and note highlight.
            Do("toggle " + board + "Timer");
            Do("toggle " + board + "Error");
            Do("toggle " + board + "Audio");
            Do("toggle " + board + "DraftHL");
            Do("click Canvas/SudokuSetting/ReturnButton");
            Do("click Canvas/SudokuHome/OptionBoard/Return");
            p.Wait(1.5f);
            // With the timer and error limit off, their texts are empty; both audio sources are
            // muted and the quick sound button shows m01.
            Assert.Equal("", Text("Canvas/SudokuBoard/Timer"));
            Assert.Equal("", Text("Canvas/SudokuBoard/Error"));
            Assert.Contains("{muted}", Do("show AudioBackground"));
            Assert.Contains("{muted}", Do("show AudioPlay"));
            Assert.Contains("[Sudoku/Button/m01]", Do("show Canvas/SudokuBoard/AudioButton"));
            // The note highlight setting is saved in PlayerPrefs as the string False.
            Assert.Equal("False", PlayerPrefs.GetString("sudoku_draft_highlight"));
            Do("click Canvas/SudokuBoard/AudioButton");  // the sound quick button
            // The quick button and the setting share one state: unmuting here also shows the
            // setting toggle as on.
            Assert.DoesNotContain("{muted}", Do("show AudioBackground"));
            Assert.Contains("[Sudoku/Button/m0]", Do("show Canvas/SudokuBoard/AudioButton"));
            Assert.Contains("{on}", Do("show " + board + "Audio"));
        }

        [Fact]
        public void L7_TheThirdWinAsksForARatingWhoseYesOpensTheStorePage()
        {
            Open();
            // With two wins recorded beforehand, the solved puzzle is the third.
            StatisticScp.RecordWin(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI);
            StatisticScp.RecordWin(GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG);
            Solve();
            // The rating dialog comes first; the game over panel only shows once the dialog is
            // answered.
            Assert.Contains("\"喜欢我们的数独游戏吗?\"", Do("show Canvas/Rate"));
            Assert.False(Find<SudokuGameOverScp>("SudokuGameOver").IsShow());
            Do("click Canvas/Rate/Yes");
            // Yes opens the store page exactly once and closes the dialog.
            Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=YOUR_SUDOKU_APP_ID" }, Application.OpenedUrls);
            Assert.Equal("not on screen: Canvas/Rate", Do("show Canvas/Rate"));
            Assert.True(Find<SudokuGameOverScp>("SudokuGameOver").IsShow());
        }

        [Fact]
        public void L7_NoClosesTheRatingAndShowsTheGameOver()
        {
            Open();
            // Wins of another mode count too: two SUDOKU_SHARE wins and the easy win make three.
            StatisticScp.RecordWin(GameStarterScp.GAMEMODE.SUDOKU_SHARE);
            StatisticScp.RecordWin(GameStarterScp.GAMEMODE.SUDOKU_SHARE);
            Solve();
            // No opens no page and still leads to the game over panel.
            Do("click Canvas/Rate/No");
            Assert.Empty(Application.OpenedUrls);
            Assert.True(Find<SudokuGameOverScp>("SudokuGameOver").IsShow());
        }

        [Fact]
        public void ThreeErrorsAreAllowedTheFourthLosesAndWithoutTheLimitNoneLoses()
        {
            Open();
            // Three wrong digits reach 3/3 without ending the round; the fourth ends it as a loss.
            foreach (var h in Holes().Take(3)) Write(h, Answer[h.x][h.y] % 9 + 1);
            p.Wait(1.5f);
            Assert.False(Board.IsGameOver());
            Assert.Equal("错误: 3/3", Text("Canvas/SudokuBoard/Error"));
            var fourth = Holes()[3];
            Write(fourth, Answer[fourth.x][fourth.y] % 9 + 1);
            p.Wait(1.5f);
            Assert.True(Board.IsGameOver());
            Assert.False(Board.IsWinner());

            // A fresh session with the error limit switched off in settings.
            Open();
            Do("click Canvas/SudokuBoard/ReturnButton");
            Do("click Canvas/SudokuHome/OptionBoard/Setting");
            Do("toggle Canvas/SudokuSetting/Board/SudokuSettingToggleError");
            Do("click Canvas/SudokuHome/OptionBoard/Return");
            // Without the limit, eight wrong digits do not end the round.
            Lose();
            Lose();
            Assert.False(Board.IsGameOver());
        }

        [Fact]
        public void CompletingARowPlaysItsSoundAndTheNinthCopyHidesThePadDigit()
        {
            Open();
            var row = Holes().Where(h => h.x == 0).ToList();  // row 0 has three holes
            foreach (var h in row) Write(h, Answer[h.x][h.y]);
            // Completing a row plays the CompletePart clip on AudioPlay.
            Assert.Equal("Sudoku/Audio/CompletePart", Find<AudioSource>("AudioPlay").clip.name);
            int digit = Answer[row[0].x][row[0].y];
            // Filling every hole that holds this digit places its ninth copy, and the pad key for
            // it fades to alpha 0.
            foreach (var h in Holes().Where(h => Answer[h.x][h.y] == digit)) Write(h, digit);
            Assert.Equal(0, GameObject.Find("Canvas/SudokuBoard/NumsBar/Num" + digit + "/NumImg").GetComponent<RawImage>().color.a);
            var other = Holes()[0];
            // Pressing the faded key on another hole does nothing: no number is placed and no
            // error is counted.
            Tap(other.x, other.y);
            Do("click Canvas/SudokuBoard/NumsBar/Num" + digit);
            Assert.Equal("错误: 0/3", Text("Canvas/SudokuBoard/Error"));
        }

        [Fact]
        public void OnlyNotesAreUndoneAndARightNumberOrANewPuzzleForgetsThem()
        {
            Open();
            var holes = Holes();
            Do("click Canvas/SudokuBoard/ToolsBar/Tools_Pencil");
            Write(holes[1], 4);
            Do("click Canvas/SudokuBoard/ToolsBar/Tools_Pencil");
            // After a right number, undo neither removes that number nor reaches the note written
            // before it.
            Write(holes[0], Answer[holes[0].x][holes[0].y]);
            Do("click Canvas/SudokuBoard/ToolsBar/Tools_Undo");
            Assert.Equal(new[] { 4 }, Board.GetPiece(holes[1].x, holes[1].y).GetNumDraft());
            Assert.Equal(Answer[holes[0].x][holes[0].y], Num(holes[0].x, holes[0].y));

            Do("click Canvas/SudokuBoard/ToolsBar/Tools_Pencil");
            Write(holes[2], 6);
            Do("click Canvas/SudokuBoard/ToolsBar/Tools_Pencil");
            // The note on holes[2] is followed by a lost round and a replay of the same puzzle.
            Lose();
            Thread.Sleep(1200);  // the round is recorded by the save thread
            Do("click Canvas/SudokuGameOver/ButtonBar/SureButton");  // the same puzzle afresh
            p.Wait(0.5f);
            // The replay starts with no undo history, so the note does not come back.
            Do("click Canvas/SudokuBoard/ToolsBar/Tools_Undo");
            Assert.Empty(Board.GetPiece(holes[2].x, holes[2].y).GetNumDraft());
            Do("click Canvas/SudokuBoard/NumsBar/Num1");  // no cell is selected
            p.Wait(1.1f);
            // With no cell selected, the digit lands nowhere: all 30 holes and no errors remain.
            Assert.Equal(30, Holes().Count);
            Assert.Equal("错误: 0/3", Text("Canvas/SudokuBoard/Error"));
        }

        [Fact]
        public void ATapInTheBoardsRightMarginSelectsNothing()
        {
            Open();
            Tap(0, 0);
            // Column 8's centre plus 0.55 of a column width lies just past the last column's
            // half-cell edge. The tap hits no cell, and (0, 0) stays selected.
            Vector2 margin = Board.RowCol2Screen(0, 8) + new Vector2(Board.RowCol2Screen(0, 1).x - Board.RowCol2Screen(0, 0).x, 0) * 0.55f;
            Tap(margin);
            Assert.Equal(new Color(200f / 255, 200f / 255, 200f / 255, 1), BGColor(0, 0));
        }
    }
}
