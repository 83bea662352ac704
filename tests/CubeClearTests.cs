/*
 * Drives the CubeClear block puzzle through a scripted Player. Each test starts a mode from the
 * home scene and arranges the board directly by setting cell colours and piece shapes. It then
 * drags pieces using screen coordinates and checks the cells, the text the show command prints,
 * and the saved scores. The helpers find scene objects by hierarchy path, and the board path
 * depends on the mode, so Cell goes through Board. Tests run one at a time because AssemblyInfo
 * disables test parallelization, and objects are found through the global GameObject.Find.
 */
using System.Linq;
using CubeClear;
using Host;
using home;
using UnityEngine;
using Xunit;
using GAMEMODE = home.GameStarterScp.GAMEMODE;

namespace Tests
{
    public class CubeClearTests
    {
        // the home scene's prefs, then the mode button's StartOverGame
        static Player Start(GAMEMODE mode, string dataDir = null)
        {
            // dataDir is null for a fresh profile; passing Application.persistentDataPath, as the
            // restarts below do, reuses the data the previous run saved.
            Player p = new Player("BlockPuzzle", dataDir: dataDir);
            GameStarterScp.StartOverGame(GameStarterScp.GAME.CUBECLEAR, mode);
            // Two frames are run before returning so the tests look up the board and pieces after
            // the start.
            p.Frames(2);
            return p;
        }

        static string Board(GAMEMODE mode)
        {
            // Only LIUBIAN uses BoardSix; every other mode shares BoardFour.
            return mode == GAMEMODE.CUBECLEAR_LIUBIAN ? "CubeClear/BoardSix" : "CubeClear/BoardFour";
        }

        static CubeClearPieceScp Cell(GAMEMODE mode, int x, int y)
        {
            // Cells are named by their coordinates; on BoardSix these can be negative, e.g.
            // Cube_4_-4 in the hex test.
            return GameObject.Find(Board(mode) + "/Cube_" + x + "_" + y).GetComponent<CubeClearPieceScp>();
        }

        static BluePrintScp Piece(string location, int shape)
        {
            BluePrintScp bluePrint = GameObject.Find("CubeClear/BluePrint" + location).GetComponent<BluePrintScp>();
            // A shape of -2 or lower leaves the piece untouched, so Piece(location, -2) is a plain
            // lookup; -1 is passed on to SetShape, the value a used slot reports.
            if (shape >= -1)
                bluePrint.SetShape(shape, 0);
            return bluePrint;
        }

        // drags the piece so that its first cube lands on the cell
        static string Drag(Player p, GAMEMODE mode, string location, int x, int y)
        {
            // Both ends are converted from world positions to screen pixels and truncated to int
            // for the drag command.
            Vector2 from = CubeClearBGScp.GetPositionInScreen(Piece(location, -2).transform.position);
            Vector2 to = CubeClearBGScp.GetPositionInScreen(Cell(mode, x, y).transform.position);
            return p.Do(string.Format("drag {0} {1} {2} {3}", (int)from.x, (int)from.y, (int)to.x, (int)to.y));
        }

        // every square cell filled but a checkerboard of holes: no line can be completed by one cube
        static void Checkerboard(GAMEMODE mode)
        {
            // Cells with an even x + y get colour 1 and the odd ones stay EMPTY, e.g. (0,0) filled
            // and (1,0) empty, so a 3x3 piece fits nowhere.
            for (int x = 0; x < 8; x++)
                for (int y = 0; y < 8; y++)
                    Cell(mode, x, y).SetColour((x + y) % 2 == 0 ? 1 : CubeClearPieceScp.EMPTY);
        }

        static string Text(Player p, string path)
        {
            // Only the first line of the show output, the named object's own entry, is returned.
            return p.Do("show " + path).Split('\n')[0];
        }

        [Fact]
        public void C1_EachModeShowsItsBoard()
        {
            foreach (GAMEMODE mode in new[] { GAMEMODE.CUBECLEAR_BAIBIAN, GAMEMODE.CUBECLEAR_LIUBIAN, GAMEMODE.CUBECLEAR_BAOSHI, GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI })
            {
                Player p = Start(mode);
                string show = p.Do("show CubeClear");
                bool six = mode == GAMEMODE.CUBECLEAR_LIUBIAN;
                // 61 is a hexagon of radius 4 (3·4·5 + 1 cells) and 64 the 8x8 square board; each
                // cell is one dump line starting with its path.
                Assert.Equal(six ? 61 : 64, show.Split('\n').Count(l => l.StartsWith(Board(mode) + "/Cube_")));
                Assert.DoesNotContain(six ? "BoardFour" : "BoardSix", show);
                // Lines under a BluePrint path containing Cube0 are counted to check that each of
                // the three slots shows a piece.
                Assert.Equal(3, show.Split('\n').Count(l => l.StartsWith("CubeClear/BluePrint") && l.Contains("Cube0")));
                Assert.Empty(Runtime.Exceptions);
            }
        }

        [Fact]
        public void C2_DragPlacesOrReturnsThenNewPieces()
        {
            GAMEMODE mode = GAMEMODE.CUBECLEAR_BAIBIAN;
            Player p = Start(mode);
            Piece("Left", 10); // 3x3
            Piece("Middle", 0);
            Piece("Right", 0);
            // The slot's world position is kept to check that a rejected drag puts the piece back
            // exactly there.
            Vector3 slot = Piece("Left", -2).transform.position;
            // A 3x3 dropped at (6,6) would reach index 8, beyond the board's 0..7.
            Drag(p, mode, "Left", 6, 6); // does not fit: goes back
            Assert.Equal(slot, Piece("Left", -2).transform.position);
            Assert.True(Cell(mode, 6, 6).IsEmpty());
            Drag(p, mode, "Left", 0, 0);
            // Placed at (0,0), the 3x3 covers 0..2 on both axes, so its far corner (2,2) is
            // filled.
            Assert.False(Cell(mode, 2, 2).IsEmpty());
            Assert.EndsWith("place", GameObject.Find("VoicePlay").GetComponent<AudioSource>().Played.Last());
            // A used slot reports shape -1 until new pieces are dealt.
            Assert.Equal(-1, Piece("Left", -2).shape);
            Drag(p, mode, "Middle", 1, 1); // on a filled cell: back
            // Shape still 0 shows the piece was not consumed by the rejected drop.
            Assert.Equal(0, Piece("Middle", -2).shape);
            Drag(p, mode, "Middle", 7, 7);
            Drag(p, mode, "Right", 7, 6);
            // Once all three slots have been used, every slot holds a new shape again.
            Assert.True(new[] { "Left", "Middle", "Right" }.All(l => Piece(l, -2).shape >= 0));
        }

        [Fact]
        public void C3_FullLinesClearWithScoreAndPraise_BestScoreKept()
        {
            GAMEMODE mode = GAMEMODE.CUBECLEAR_BAIBIAN;
            Player p = Start(mode);
            // Row 0 and column 0 get 7 cells each, leaving only their shared cell (0,0) empty.
            for (int x = 1; x < 8; x++)
            {
                Cell(mode, x, 0).SetColour(2);
                Cell(mode, 0, x).SetColour(2);
            }
            Piece("Left", 0);
            // Filling (0,0) completes both lines at once, so the info text reports 2 lines and a
            // score of 30.
            Drag(p, mode, "Left", 0, 0);
            Assert.True(Cell(mode, 5, 0).IsEmpty() && Cell(mode, 0, 5).IsEmpty());
            Assert.Contains("行/列:<color=#00FF00FF> 2 </color>, 得分:<color=#FFFF00FF> 30 </color>", Text(p, "Canvas/ScoreInfoText"));
            Assert.Contains("zititaobangle", Text(p, "Canvas/PraiseImg"));
            // The running total is asserted at 31, while the info text for the move shows 30.
            Assert.Equal(31, GameObject.Find("Canvas/ScoreCurrent").GetComponent<ScoreScp>().GetScore());
            // The checkerboard leaves room only for the single cube. After it lands at (1,0), the
            // two 3x3 pieces fit nowhere and the game ends.
            Checkerboard(mode);
            Piece("Left", 0);
            Piece("Middle", 10);
            Piece("Right", 10);
            Drag(p, mode, "Left", 1, 0);
            Assert.True(GameObject.Find("Canvas/GameOverImg").activeSelf);

            p = Start(mode, Application.persistentDataPath); // the app run again on the same data
            // 32 is the game above kept as the best score, 31 plus the last placement; the current
            // score starts again at 0.
            Assert.Equal(32, GameObject.Find("Canvas/ScoreHighest").GetComponent<ScoreScp>().GetScore());
            Assert.Equal(0, GameObject.Find("Canvas/ScoreCurrent").GetComponent<ScoreScp>().GetScore());
        }

        [Fact]
        public void C4_C7_NothingFitsEndsTheGameWithChartRankAndNewGame()
        {
            GAMEMODE mode = GAMEMODE.CUBECLEAR_BAIBIAN;
            Player p = Start(mode);
            for (int k = 0; k < 10; k++)
            {
                for (int i = 0; i < 8; i++)
                    for (int j = 0; j < 8; j++)
                        Cell(mode, i, j).SetColour(i < 3 && j < 3 || i >= 3 && j >= 3 ? CubeClearPieceScp.EMPTY : 1);
                Piece("Left", 10);
                Drag(p, mode, "Left", 0, 0); // 6 lines: 210 + 9
            }
            // Ten rounds of 219 give 2190, and the single cube placed at (1,0) below brings the
            // total to the 2191 asserted.
            Checkerboard(mode);
            Piece("Left", 0);
            Piece("Middle", 10);
            Piece("Right", 10);
            Drag(p, mode, "Left", 1, 0);
            string over = p.Do("show Canvas/GameOverImg");
            Assert.Contains("游戏结束", over);
            Assert.Contains("无处安放!", over);
            // On a fresh profile this score ranks first on both the history chart and today's
            // chart.
            Assert.Contains("历史 </color>榜单第<color=#FFFF00FF> 1", over);
            Assert.Contains("今日 </color>榜单第<color=#FFFF00FF> 1", Text(p, "Canvas/ScoreRankPraiseImg/Text"));
            Assert.Contains("2191", over);
            p.Do("click Canvas/GameOverImg/ButtonLayout/GameOverSureButton");
            // Two frames pass after the confirm click before the dialog and a cell are checked.
            p.Frames(2);
            Assert.False(GameObject.Find("Canvas/GameOverImg").activeSelf);
            Assert.True(Cell(mode, 0, 1).IsEmpty());
        }

        [Fact]
        public void C5_LevelPassesOnDiamondsAndFailsOnScore()
        {
            GAMEMODE mode = GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI;
            Player p = Start(mode);
            // The round board states the level goal, and the first level shows 3 diamond cells.
            Assert.Contains("消除钻石方块过关", p.Do("show Canvas/RoundBoard"));
            Assert.Equal(3, p.Do("show " + Board(mode)).Split('\n').Count(l => l.Contains("zuanshi")));
            for (int x = 0; x < 8; x++)
                for (int y = 0; y < 8; y++)
                    Cell(mode, x, y).SetColour(y == 0 && x > 0 ? CubeClearPieceScp.DIAMOND : CubeClearPieceScp.EMPTY);
            Piece("Left", 0);
            Drag(p, mode, "Left", 0, 0);
            string over = p.Do("show Canvas/GameOverImg");
            Assert.Contains("恭喜过关", over);
            Assert.Contains("下关过关分数 600", over);
            Assert.Contains("钻石:<color=#00FF00FF> 7", Text(p, "Canvas/ScoreInfoText"));
            // The next-level button raises the level counter to 2.
            p.Do("click Canvas/GameOverImg/ButtonLayout/GameOverNextButton");
            Assert.Equal(2, GameObject.Find("Canvas/ScoreLevel").GetComponent<ScoreScp>().GetScore());
            for (int level = 2; level <= 20; level++) // level + 2 diamonds (at most 8), each on its own cell
            {
                // For example, level 2 expects 4 diamonds, and from level 6 onward the count stays
                // at the cap of 8.
                Assert.Equal(Mathf.Min(level + 2, 8), p.Do("show " + Board(mode)).Split('\n').Count(l => l.Contains("zuanshi")));
                // NextLevel is called directly to step through the levels without playing them.
                GameObject.Find(Board(mode)).GetComponent<CubeClearBoardScp>().NextLevel();
            }

            // A fresh start at level 1 ends through the checkerboard, and the game-over dialog
            // must give the score failure message.
            p = Start(mode);
            Checkerboard(mode);
            Piece("Left", 0);
            Piece("Middle", 10);
            Piece("Right", 10);
            Drag(p, mode, "Left", 1, 0);
            Assert.Contains("分数不足!", p.Do("show Canvas/GameOverImg"));
        }

        [Fact]
        public void C6_ToolsThreeTimesThenRefused_UndoAndGift()
        {
            GAMEMODE mode = GAMEMODE.CUBECLEAR_BAOSHI;
            Player p = Start(mode);
            // Four hammer uses in a row on (0,4) to (3,4): the first three empty their cell and
            // the fourth is refused, so (3,4) keeps its colour.
            for (int i = 0; i < 4; i++)
            {
                Cell(mode, i, 4).SetColour(3);
                p.Do("click Canvas/ToolsHammerButton");
                Vector2 pos = CubeClearBGScp.GetPositionInScreen(Cell(mode, i, 4).transform.position);
                p.Do(string.Format("tap {0} {1}", (int)pos.x, (int)pos.y));
                Assert.Equal(i < 3, Cell(mode, i, 4).IsEmpty());
            }
            // The refusal shows the over-limit clue, and the hammer counter reads 0.
            Assert.Contains("道具使用已超过 3 次", p.Do("show Canvas/ToolsOverClueImg"));
            Assert.Contains("\"0\"", p.Do("show Canvas/ToolsHammerButton/Number"));

            // Undoing the placement of shape 3 at (0,0) must empty the cell, return that shape to
            // the Left slot and close the confirm panel.
            Piece("Left", 3);
            Drag(p, mode, "Left", 0, 0);
            p.Do("click Canvas/ToolsUndoButton");
            p.Do("click Canvas/ToolsUndoImg/ToolsUndoSureButton");
            Assert.True(Cell(mode, 0, 0).IsEmpty());
            Assert.Equal(3, Piece("Left", -2).shape);
            Assert.False(GameObject.Find("Canvas/ToolsUndoImg").activeSelf);

            // Using the gift raises its counter to 1 after the wait.
            p.Do("click Canvas/ToolsGiftButton");
            p.Do("click Canvas/ToolsGiftImg/ToolsGiftUseButton");
            p.Do("wait 2");
            Assert.Contains("\"1\"", p.Do("show Canvas/ToolsGiftButton/Number"));
            Assert.Empty(Runtime.Exceptions);
        }

        [Fact]
        public void C7_ChartTabsAndClose()
        {
            Player p = Start(GAMEMODE.CUBECLEAR_LIUBIAN);
            p.Do("click Canvas/ToolsStatisticsButton");
            // Every tab is clicked with Day last, so the first bar's label is read on the Day
            // view.
            foreach (string dim in new[] { "Week", "Month", "History", "Day" })
                p.Do("click Canvas/ToolsStatisticsImg/DimLayout/Dim" + dim + "Button");
            Assert.Contains("\"200\"", p.Do("show Canvas/ToolsStatisticsImg/BarLayout/Bar0/Y"));
            p.Do("click Canvas/ToolsStatisticsImg/Close");
            Assert.False(GameObject.Find("Canvas/ToolsStatisticsImg").activeSelf);
        }

        [Fact]
        public void C8_HelpPanel()
        {
            Player p = Start(GAMEMODE.CUBECLEAR_LIUBIAN);
            p.Do("click Canvas/ToolsPauseButton");
            p.Do("click Canvas/ToolsPauseImg/CubeClearHelpButton");
            // The help text is shown inside the pause panel, and its confirm button hides it
            // again.
            Assert.Contains("可横向、斜向消除", p.Do("show Canvas/ToolsPauseImg"));
            p.Do("click Canvas/ToolsPauseImg/CubeClearHelpButton/CubeClearHelpImg/CubeClearHelpSureButton");
            Assert.False(GameObject.Find("Canvas/ToolsPauseImg/CubeClearHelpButton/CubeClearHelpImg").activeSelf);
            // Each tool button plays its own TOOLS_ video, named by the upper-cased tool, and
            // VideoBG is hidden again after the wait.
            foreach (string tool in new[] { "Lucky", "Colour", "Refresh", "Hammer", "Add", "Undo" })
            {
                p.Do("click Canvas/Tools" + tool + "Button");
                Assert.Contains("{playing CubeClear/Video/TOOLS_" + tool.ToUpper() + "}", p.Do("show Canvas/VideoBG"));
                p.Do("wait 4");
                Assert.False(GameObject.Find("Canvas/VideoBG").activeSelf);
            }
        }

        [Fact]
        public void HexObliqueLineClears_BaoshiCountsBlocks()
        {
            GAMEMODE mode = GAMEMODE.CUBECLEAR_LIUBIAN;
            Player p = Start(mode);
            // Cells (q, -q) for q from -4 to 4 form the 9-cell line through the centre; all of
            // them except (0,0) get colour 0.
            for (int q = -4; q <= 4; q++)
                if (q != 0)
                    Cell(mode, q, -q).SetColour(0); // the line q + r = 0 but its centre
            Piece("Left", 0);
            // The single cube on (0,0) completes the line, so an end cell such as (4,-4) is
            // cleared and the move scores 10.
            Drag(p, mode, "Left", 0, 0);
            Assert.True(Cell(mode, 4, -4).IsEmpty());
            Assert.Contains("得分<color=#FFFF00FF> 10", Text(p, "Canvas/ScoreInfoText"));

            // BAOSHI uses the square board. The same cross as in C3 clears 8 + 8 - 1 = 15 blocks
            // and scores 300.
            mode = GAMEMODE.CUBECLEAR_BAOSHI;
            p = Start(mode);
            for (int x = 1; x < 8; x++)
            {
                Cell(mode, x, 0).SetColour(2);
                Cell(mode, 0, x).SetColour(2);
            }
            Piece("Left", 0);
            Drag(p, mode, "Left", 0, 0);
            Assert.Contains("方块<color=#00FF00FF> 15 </color>, 得分<color=#FFFF00FF> 300", Text(p, "Canvas/ScoreInfoText"));
        }
    }
}
