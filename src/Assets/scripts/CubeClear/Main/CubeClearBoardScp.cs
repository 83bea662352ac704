/*
 * Runs the CubeClear board. Start builds the cube grid and the list of clearable lines, wires the
 * UI and starts a game. Each drop flows from Update through FindCell and CanPlace to Place, then
 * ClearLines, then AfterChange; AfterChange may call GameOver, whose panel later calls back
 * NextLevel or Relive. PushBoard snapshots the state before each change, and BackBoard pops one
 * snapshot to undo it. Finished scores are saved to PlayerPrefs per game mode.
 */
using System.Collections.Generic;
using home;
using Language;
using ToolsScp;
using AudioControl;
using UnityEngine;
using UnityEngine.UI;

namespace CubeClear
{
    // 棋盘: BoardFour (8x8 正方形格子) 或 BoardSix (边长 5 的六边形格子), 放置, 消除, 计分, 关卡, 道具, 记录
    public class CubeClearBoardScp : MonoBehaviour
    {
        // 方块形状, 每个形状为格子坐标 (x, y) 成对排列, 第一个为拖动时跟随手指的方块
        // BoardFour: (列, 行); BoardSix: 六边形轴坐标 (q, r), 三个方向 (1,0) (0,1) (-1,1)
        private static int[][] shapesFour = new int[][] {
            new int[] {0,0},
            new int[] {0,0, 1,0}, new int[] {0,0, 0,1},
            new int[] {0,0, 1,0, 2,0}, new int[] {0,0, 0,1, 0,2},
            new int[] {0,0, 1,0, 2,0, 3,0}, new int[] {0,0, 0,1, 0,2, 0,3},
            new int[] {0,0, 1,0, 2,0, 3,0, 4,0}, new int[] {0,0, 0,1, 0,2, 0,3, 0,4},
            new int[] {0,0, 1,0, 0,1, 1,1},
            new int[] {0,0, 1,0, 2,0, 0,1, 1,1, 2,1, 0,2, 1,2, 2,2},
            new int[] {0,0, 0,1, 1,1}, new int[] {0,0, 1,0, 0,1}, new int[] {0,0, 1,0, 1,1}, new int[] {1,0, 0,1, 1,1},
            new int[] {0,0, 0,1, 0,2, 1,2, 2,2}, new int[] {0,0, 1,0, 2,0, 0,1, 0,2},
            new int[] {0,0, 1,0, 2,0, 2,1, 2,2}, new int[] {2,0, 2,1, 0,2, 1,2, 2,2},
        };
        /// <summary>
        /// Hex shapes use axial offsets; a blueprint's shape index must be valid for the table of
        /// the current board type.
        /// </summary>
        private static int[][] shapesSix = new int[][] {
            new int[] {0,0},
            new int[] {0,0, 1,0}, new int[] {0,0, 0,1}, new int[] {0,0, -1,1},
            new int[] {0,0, 1,0, 2,0}, new int[] {0,0, 0,1, 0,2}, new int[] {0,0, -1,1, -2,2},
            new int[] {0,0, 1,0, 2,0, 3,0}, new int[] {0,0, 0,1, 0,2, 0,3}, new int[] {0,0, -1,1, -2,2, -3,3},
            new int[] {0,0, 1,0, 0,1}, new int[] {0,0, -1,1, 0,1},
        };
        private const int sizeFour = 8;
        private const int radiusSix = 4;
        /// <summary>
        /// Eight also caps the diamond count in NewLevel on both board types.
        /// </summary>
        private const int toolsTimes = 3;

        public GameObject cubePref;
        public bool isSix;

        // 记录: 局 id -> (分数, 时间戳)
        public Dictionary<string, Tuple<int, int>> scoreRecent = new Dictionary<string, Tuple<int, int>>();
        /// <summary>
        /// Holds the best games by score, trimmed in SaveScore; LoadScore seeds scoreBest from it.
        /// </summary>
        public Dictionary<string, Tuple<int, int>> scoreHistory = new Dictionary<string, Tuple<int, int>>();

        /// <summary>
        /// Both world offsets and hit radii scale with this, so it must be set before any cube is
        /// placed.
        /// </summary>
        private float cellSize;
        /// <summary>
        /// Cells are added row by row. This order fixes the snapshot layout in PushBoard and
        /// BackBoard, and decides which cell FindFit and ToolsStart pick first.
        /// </summary>
        private List<Vector2Int> cellCoords = new List<Vector2Int>();
        private Dictionary<Vector2Int, CubeClearPieceScp> cells = new Dictionary<Vector2Int, CubeClearPieceScp>();
        /// <summary>
        /// Each list is one full line. The square board has 16 lines (8 rows, 8 columns); the hex
        /// board has 27 (three directions for k from -4 to 4).
        /// </summary>
        private List<List<Vector2Int>> lines = new List<List<Vector2Int>>();
        private BluePrintScp[] bluePrints;
        /// <summary>
        /// Set on pointer down over a blueprint and cleared on release or game over.
        /// </summary>
        private BluePrintScp dragging = null;
        /// <summary>
        /// Each entry holds the colour of every cell in cellCoords order, then the score, then a
        /// shape and colour pair for each of the three blueprints.
        /// </summary>
        private Stack<int[]> history = new Stack<int[]>();
        /// <summary>
        /// While this is non-null, a press goes to ToolsTap instead of starting a drag.
        /// </summary>
        private ToolsButtonScp toolsButton = null;

        private GameStarterScp.GAMEMODE gameMode;
        private string gameId;
        private int score;
        private int scoreBest;
        private int level;
        /// <summary>
        /// Stops Update from taking input until NewLevel or Relive clears it.
        /// </summary>
        private bool isGameOver;

        private CubeClearBGScp bgScp;
        private VoicePlayScp voicePlayScp;
        private Transform ui;

        void Start()
        {
            bgScp = transform.parent.GetComponent<CubeClearBGScp>();
            gameMode = bgScp.gameMode;
            voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();
            // The 4:3 screen layout uses a separate canvas.
            ui = GameObject.Find(bgScp.screenScale == AppEntryScp.ScreenScale.S_4_3 ? "Canvas2" : "Canvas").transform;
            LoadScore();

            // For example, 1080x1920 gives min(1080, 1080) / 1000 = 1.08, and 1536x2048 gives
            // min(1536, 1152) / 1000 = 1.152.
            cellSize = Mathf.Min(Screen.width, Screen.height * 0.5625f) / 1000.0f; // 16:9 或更窄: 屏宽的 1/10
            int min = isSix ? -radiusSix : 0;
            int max = isSix ? radiusSix : sizeFour - 1;
            // The square board is shifted by 3.5 cells so that its middle sits at the board
            // transform; hex coordinates are already centred on 0.
            float centre = isSix ? 0 : (sizeFour - 1) / 2.0f;
            for (int y = min; y <= max; y++)
            {
                for (int x = min; x <= max; x++)
                {
                    // This skips cells outside the hexagon; for example, x=4, y=1 gives |5| > 4,
                    // leaving 61 cells in all.
                    if (isSix && Mathf.Abs(x + y) > radiusSix)
                        continue;
                    Vector2Int coord = new Vector2Int(x, y);
                    GameObject cube = Instantiate(cubePref, transform);
                    cube.name = string.Format("Cube_{0}_{1}", x, y);
                    cube.transform.position = transform.position + CellOffset(x - centre, y - centre);
                    cells[coord] = cube.GetComponent<CubeClearPieceScp>();
                    cellCoords.Add(coord);
                }
            }
            // 可消除的线: 行, 列 (六边形: 三个方向)
            for (int k = min; k <= max; k++)
            {
                // FindAll runs right away, so each lambda sees the current k even though the loop
                // variable is shared.
                lines.Add(cellCoords.FindAll(c => c.y == k));
                lines.Add(cellCoords.FindAll(c => c.x == k));
                if (isSix)
                    lines.Add(cellCoords.FindAll(c => -c.x - c.y == k));
            }

            // The order must stay left, middle, right, because snapshots store the blueprints in
            // this order.
            bluePrints = new BluePrintScp[] {
                transform.parent.Find("BluePrintLeft").GetComponent<BluePrintScp>(),
                transform.parent.Find("BluePrintMiddle").GetComponent<BluePrintScp>(),
                transform.parent.Find("BluePrintRight").GetComponent<BluePrintScp>(),
            };

            // 界面按钮
            Transform pauseImg = ui.Find("ToolsPauseImg");
            Transform helpImg = pauseImg.Find("CubeClearHelpButton/CubeClearHelpImg");
            ui.Find("ToolsStatisticsButton").GetComponent<Button>().onClick.AddListener(delegate ()
            {
                ui.Find("ToolsStatisticsImg").gameObject.SetActive(true);
                ui.Find("ToolsStatisticsImg").GetComponent<ToolsStatisticsImgScp>().ShowChartFirstTime();
            });
            ui.Find("ToolsPauseButton").GetComponent<Button>().onClick.AddListener(delegate ()
            {
                pauseImg.gameObject.SetActive(true);
                LanguageBase.SetLanguage_Text(pauseImg.Find("Title"));
            });
            pauseImg.Find("Close").GetComponent<Button>().onClick.AddListener(delegate ()
            {
                pauseImg.gameObject.SetActive(false);
            });
            pauseImg.Find("CubeClearHelpButton").GetComponent<Button>().onClick.AddListener(delegate ()
            {
                helpImg.gameObject.SetActive(true);
                LanguageBase.SetLanguage_Text(helpImg.Find("Text"));
            });
            // Closing the undo panel ends the tool without spending a charge.
            ui.Find("ToolsUndoImg/Close").GetComponent<Button>().onClick.AddListener(delegate ()
            {
                ToolsRestor(false);
            });

            bool isLevel = gameMode == GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI;
            ui.Find("ScorePass").gameObject.SetActive(isLevel);
            ui.Find("ScoreLevel").gameObject.SetActive(isLevel);
            ui.Find("ScoreBar").gameObject.SetActive(isLevel);

            // This runs after all wiring, because NewGame already updates the score UI and the
            // blueprints.
            NewGame();
        }

        void Update()
        {
            // Any open panel or a finished game blocks dragging and tool taps.
            if (isGameOver || IsPanelShowing())
                return;
            Vector2 mouse = CubeClearBGScp.GetMousePositionInScreen();
            if (Input.GetMouseButtonDown(0))
            {
                if (toolsButton != null)
                {
                    ToolsTap(mouse);
                    return;
                }
                foreach (BluePrintScp bluePrint in bluePrints)
                {
                    // The loop has no break, so when several blueprints lie within a sixth of the
                    // screen width, the last one in the array wins.
                    if (bluePrint.shape >= 0 && Vector2.Distance(mouse, CubeClearBGScp.GetPositionInScreen(bluePrint.transform.position)) < Screen.width / 6.0f)
                        dragging = bluePrint;
                }
                if (dragging != null)
                    bgScp.StopFinger();
            }
            if (dragging == null)
                return;
            Vector3 pos = CubeClearBGScp.GetPositionInWorld(mouse);
            // Keeping the blueprint's own height leaves only x and z driven by the pointer.
            pos.y = dragging.transform.position.y;
            dragging.Follow(pos);
            if (Input.GetMouseButtonUp(0))
            {
                Vector2Int anchor;
                // pos is where Cube0 sits, so the nearest cell becomes the anchor for cells[0],
                // matching CanPlace.
                if (FindCell(pos, out anchor) && CanPlace(dragging.cells, anchor))
                    Place(dragging, anchor);
                else
                    dragging.Back();
                dragging = null;
            }
        }

        public Vector2Int[] GetShape(int shape)
        {
            // Data is stored as flat x, y pairs; for example, {0,0, 1,0} becomes (0,0) and (1,0).
            int[] data = isSix ? shapesSix[shape] : shapesFour[shape];
            Vector2Int[] shapeCells = new Vector2Int[data.Length / 2];
            for (int i = 0; i < shapeCells.Length; i++)
            {
                shapeCells[i] = new Vector2Int(data[2 * i], data[2 * i + 1]);
            }
            return shapeCells;
        }

        // 格子坐标到世界位移 (世界在 XZ 平面, z 向上)
        public Vector3 CellOffset(float x, float y)
        {
            // Each hex row shifts half a cell in x and the rows are 0.866 cell sizes apart, so
            // CellOffset(0,1) gives (0.5, 0, -0.866) times cellSize; larger y moves down the
            // screen in both layouts.
            if (isSix)
                return new Vector3((x + y / 2) * cellSize, 0, -y * cellSize * 0.866f);
            return new Vector3(x * cellSize, 0, -y * cellSize);
        }

        public string GetGameId()
        {
            return gameId;
        }

        private bool FindCell(Vector3 pos, out Vector2Int coord)
        {
            coord = Vector2Int.zero;
            // Only a cell centre closer than half a cell counts, measured in the XZ plane with
            // height ignored.
            float best = cellSize / 2;
            foreach (Vector2Int c in cellCoords)
            {
                Vector3 d = cells[c].transform.position - pos;
                float dist = Mathf.Sqrt(d.x * d.x + d.z * d.z);
                if (dist < best)
                {
                    best = dist;
                    coord = c;
                }
            }
            // On a miss this returns false and coord stays zero, so callers must check the result.
            return best < cellSize / 2;
        }

        private bool CanPlace(Vector2Int[] shapeCells, Vector2Int anchor)
        {
            foreach (Vector2Int c in shapeCells)
            {
                CubeClearPieceScp cell;
                // A target missing from the dictionary is off the board; for example, shape
                // (1,0),(0,1),(1,1) at anchor (3,3) needs (3,3), (2,4) and (3,4).
                if (!cells.TryGetValue(anchor + c - shapeCells[0], out cell) || !cell.IsEmpty())
                    return false;
            }
            return true;
        }

        private bool FindFit(Vector2Int[] shapeCells, out Vector2Int anchor)
        {
            anchor = Vector2Int.zero;
            foreach (Vector2Int c in cellCoords)
            {
                // The first fitting anchor in cellCoords order is returned, for the game-over
                // check and the hint finger.
                if (CanPlace(shapeCells, c))
                {
                    anchor = c;
                    return true;
                }
            }
            return false;
        }

        private void Place(BluePrintScp bluePrint, Vector2Int anchor)
        {
            // The snapshot is taken before any change, so BackBoard restores the board as it was
            // before the drop.
            PushBoard();
            foreach (Vector2Int c in bluePrint.cells)
            {
                cells[anchor + c - bluePrint.cells[0]].SetColour(bluePrint.colour);
            }
            // Each placed cube scores one point, before any line bonus.
            score += bluePrint.cells.Length;
            // Shape -1 marks the slot as used and hides it.
            bluePrint.SetShape(-1, 0);
            StartCoroutine(voicePlayScp.PlayAudio_CubeClear_Place());
            // Lines are cleared before AfterChange, so the fit check sees the freed cells.
            ClearLines();
            AfterChange();
        }

        // 消除满的线; 一次消除的越多, 得分越多
        private void ClearLines()
        {
            HashSet<Vector2Int> clear = new HashSet<Vector2Int>();
            int n = 0;
            foreach (List<Vector2Int> line in lines)
            {
                if (line.TrueForAll(c => !cells[c].IsEmpty()))
                {
                    n++;
                    // A cell where a row and a column cross is cleared once, but both lines add to
                    // n.
                    clear.UnionWith(line);
                }
            }
            if (n == 0)
                return;
            int d = 0;
            foreach (Vector2Int c in clear)
            {
                // Diamonds are counted before they are cleared to empty.
                if (cells[c].colour == CubeClearPieceScp.DIAMOND)
                    d++;
                cells[c].SetColour(CubeClearPieceScp.EMPTY);
            }
            // Triangular bonus: n=1 gives 10, n=2 gives 30, n=3 gives 60.
            int add = 10 * n * (n + 1) / 2;
            object[] info = new object[] { n, add };
            if (gameMode == GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI)
            {
                // In this mode the score is cells times lines; for example, a full row plus a full
                // column on the square board is 15 cells times 2 lines times 10, which is 300.
                add = 10 * clear.Count * n;
                info = new object[] { clear.Count, add };
            }
            else if (gameMode == GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI)
            {
                // Two cleared diamonds add 100 * 2 * 3 / 2 = 300.
                add += 100 * d * (d + 1) / 2;
                info = new object[] { n, d, add };
            }
            score += add;
            // The number of info values differs by mode, so each mode's localized format must
            // match it.
            LanguageBase.SetLanguage_Text(ui.Find("ScoreInfoText"), null, info);
            // The praise index is n-1 capped at 3, so four or more lines share the top praise.
            ui.Find("PraiseImg").GetComponent<PraiseImgScp>().ShowPraise((PraiseImgScp.PraiseType)Mathf.Min(n - 1, 3));
            StartCoroutine(voicePlayScp.PlayAudio_CubeClear_Clear());
        }

        // 每步之后: 分数, 新蓝图, 过关, 无处安放
        private void AfterChange()
        {
            ShowScore();
            // New shapes come only once all three slots are used.
            if (System.Array.TrueForAll(bluePrints, b => b.shape < 0))
                NewBluePrints();
            bool isLevel = gameMode == GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI;
            bool passed = score >= GetPassScore(level);
            // A level passes only with enough points and no diamond left; level 2, for example,
            // needs 600.
            if (isLevel && passed && !cellCoords.Exists(c => cells[c].colour == CubeClearPieceScp.DIAMOND))
            {
                GameOver(GameOverImgScp.STATUS.NEXTLEVEL);
                return;
            }
            Vector2Int anchor;
            // The game ends only when none of the remaining blueprints fits anywhere.
            if (!System.Array.Exists(bluePrints, b => b.shape >= 0 && FindFit(b.cells, out anchor)))
            {
                if (!isLevel)
                    GameOver(GameOverImgScp.STATUS.GAMEOVER_NOPUT);
                else
                    GameOver(passed ? GameOverImgScp.STATUS.NEXTLEVEL_NOPUT : GameOverImgScp.STATUS.GAMEOVER_NOSCORE);
            }
        }

        private void ShowScore()
        {
            // The best score follows the current game live, even before it is saved.
            scoreBest = Mathf.Max(scoreBest, score);
            ui.Find("ScoreCurrent").GetComponent<ScoreScp>().ShowScore(score);
            ui.Find("ScoreHighest").GetComponent<ScoreScp>().ShowScore(scoreBest);
            if (gameMode == GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI)
            {
                ui.Find("ScorePass").GetComponent<ScoreScp>().ShowScore(GetPassScore(level));
                ui.Find("ScoreLevel").GetComponent<ScoreScp>().ShowScore(level);
                ui.Find("ScoreBar").GetComponent<ScoreBarScp>().ShowScore(score, GetPassScore(level));
            }
        }

        private int GetPassScore(int _level)
        {
            // Level 1 needs 300 points, level 2 needs 600, and so on.
            return 300 * _level;
        }

        private void NewBluePrints()
        {
            foreach (BluePrintScp bluePrint in bluePrints)
            {
                // Random.Range with ints excludes the upper bound, so every shape index and colour
                // stays in range.
                bluePrint.SetShape(Random.Range(0, isSix ? shapesSix.Length : shapesFour.Length), Random.Range(0, CubeClearPieceScp.COLOUR_NUM));
            }
        }

        private void NewGame()
        {
            // The ticks string keys this game's records and its rank lookup.
            gameId = System.DateTime.Now.Ticks.ToString();
            score = 0;
            level = 1;
            NewLevel();
            Vector2Int anchor;
            // The hint finger shows the first blueprint moving to its first fitting cell.
            if (FindFit(bluePrints[0].cells, out anchor))
                bgScp.MoveFinger(bluePrints[0].transform.position, cells[anchor].transform.position);
        }

        // 清空棋盘, 消灭方块模式放置钻石 (第 n 关 n+2 个)
        private void NewLevel()
        {
            isGameOver = false;
            // Undo cannot reach back past the start of a level.
            history.Clear();
            foreach (Vector2Int c in cellCoords)
            {
                cells[c].SetColour(CubeClearPieceScp.EMPTY);
            }
            if (gameMode == GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI)
            {
                // Level 1 places 3 diamonds, and from level 6 on the count stays at 8.
                for (int i = 0; i < Mathf.Min(level + 2, sizeFour); i++)
                {
                    // Cells that already hold a diamond are excluded, so every new diamond lands
                    // on a different cell.
                    List<Vector2Int> noDiamond = cellCoords.FindAll(c => cells[c].colour != CubeClearPieceScp.DIAMOND);
                    cells[noDiamond[Random.Range(0, noDiamond.Count)]].SetColour(CubeClearPieceScp.DIAMOND);
                }
                RoundBoardScp roundBoard = ui.Find("RoundBoard").GetComponent<RoundBoardScp>();
                roundBoard.gameObject.SetActive(true);
                roundBoard.GetComponent<RawImage>().color = Color.white; // HideAfterWhile 淡出了横幅, 恢复颜色
                roundBoard.transform.Find("Info").GetComponent<Text>().color = Color.white;
                roundBoard.SetLevel(level);
                roundBoard.SetInfo();
                roundBoard.HideAfterWhile();
            }
            NewBluePrints();
            ShowScore();
        }

        public void NextLevel()
        {
            level++;
            NewLevel();
        }

        // 复活: 清空棋盘中心的方块, 换新蓝图
        public void Relive()
        {
            isGameOver = false;
            foreach (Vector2Int c in cellCoords)
            {
                // On the square board this clears the central 4x4 block (a corner at 1.5, 1.5
                // cells is 2.12 away, while one at 2.5, 0.5 is 2.55). On the hex board it clears
                // the centre and the two rings around it, 19 cells, because the third ring starts
                // at about 2.65.
                if (Vector3.Distance(cells[c].transform.position, transform.position) < 2.5f * cellSize)
                    cells[c].SetColour(CubeClearPieceScp.EMPTY);
            }
            NewBluePrints();
            // If nothing fits even after the refresh, the game ends again at once.
            AfterChange();
        }

        private void GameOver(GameOverImgScp.STATUS status)
        {
            // Clearing dragging here keeps a drag in progress from placing after the panel opens.
            isGameOver = true;
            dragging = null;
            bgScp.StopFinger();
            // Only real losses save the score, play the losing sound and check the daily rank;
            // advancing to the next level skips all three.
            if (status == GameOverImgScp.STATUS.GAMEOVER_NOPUT || status == GameOverImgScp.STATUS.GAMEOVER_NOSCORE)
            {
                SaveScore();
                StartCoroutine(voicePlayScp.PlayAudio_CubeClear_Lose());
                int rank = ToolsStatisticsDimButtonScp.GetCurrentGameRank(gameId, ToolsStatisticsDimButtonScp.Dimension.DAY);
                if (rank > 0)
                {
                    ScoreRankPraiseImgScp rankPraise = ui.Find("ScoreRankPraiseImg").GetComponent<ScoreRankPraiseImgScp>();
                    rankPraise.gameObject.SetActive(true);
                    rankPraise.ShowScoreRank(ToolsStatisticsDimButtonScp.Dimension.DAY, rank);
                    rankPraise.HideAfterWhile();
                }
            }
            // The panel shows the next level's target; from level 1 that is 600.
            ui.Find("GameOverImg").GetComponent<GameOverImgScp>().Show(status, score, GetPassScore(level + 1));
        }

        private void LoadScore()
        {
            // Records are stored under CubeClear_Score0 (recent) and CubeClear_Score1 (history),
            // each followed by the mode, as "id,score,time" entries joined by ';'.
            Dictionary<string, Tuple<int, int>>[] records = new Dictionary<string, Tuple<int, int>>[] { scoreRecent, scoreHistory };
            for (int i = 0; i < records.Length; i++)
            {
                foreach (string record in PlayerPrefs.GetString(string.Format("CubeClear_Score{0}_{1}", i, gameMode)).Split(';'))
                {
                    string[] fields = record.Split(',');
                    // Entries without exactly three fields, such as the lone empty one from an
                    // unset key, are skipped.
                    if (fields.Length == 3)
                        records[i][fields[0]] = new Tuple<int, int>(int.Parse(fields[1]), int.Parse(fields[2]));
                }
            }
            foreach (Tuple<int, int> record in scoreHistory.Values)
            {
                scoreBest = Mathf.Max(scoreBest, record.T1);
            }
        }

        // 本局分数存入记录: 近期保留 31 天, 历史保留前 7 名
        private void SaveScore()
        {
            // Timestamps are in seconds, since the cut-off below subtracts 31 days counted in
            // seconds.
            int now = Tools.GetTimeStamp(System.DateTime.Now);
            scoreRecent[gameId] = new Tuple<int, int>(score, now);
            scoreHistory[gameId] = new Tuple<int, int>(score, now);
            List<string> ids = new List<string>(scoreHistory.Keys);
            // Sorted from highest score to lowest; everything past the chart's bar count is then
            // dropped.
            ids.Sort((a, b) => scoreHistory[b].T1.CompareTo(scoreHistory[a].T1));
            for (int i = ToolsStatisticsImgScp.GetBarNum(); i < ids.Count; i++)
            {
                scoreHistory.Remove(ids[i]);
            }
            // The keys are copied first, because entries are removed while looping.
            foreach (string id in new List<string>(scoreRecent.Keys))
            {
                if (scoreRecent[id].T2 < now - 31 * 24 * 60 * 60)
                    scoreRecent.Remove(id);
            }
            Dictionary<string, Tuple<int, int>>[] records = new Dictionary<string, Tuple<int, int>>[] { scoreRecent, scoreHistory };
            for (int i = 0; i < records.Length; i++)
            {
                List<string> list = new List<string>();
                foreach (KeyValuePair<string, Tuple<int, int>> kv in records[i])
                {
                    list.Add(string.Format("{0},{1},{2}", kv.Key, kv.Value.T1, kv.Value.T2));
                }
                PlayerPrefs.SetString(string.Format("CubeClear_Score{0}_{1}", i, gameMode), string.Join(";", list.ToArray()));
            }
            PlayerPrefs.Save();
        }

        // 悔棋记录: 格子颜色, 分数, 三个蓝图
        private void PushBoard()
        {
            // On the square board a snapshot holds 64 + 1 + 6 = 71 ints, and on the hex board 61 +
            // 1 + 6 = 68.
            List<int> state = new List<int>();
            foreach (Vector2Int c in cellCoords)
            {
                state.Add(cells[c].colour);
            }
            state.Add(score);
            foreach (BluePrintScp bluePrint in bluePrints)
            {
                state.Add(bluePrint.shape);
                state.Add(bluePrint.colour);
            }
            history.Push(state.ToArray());
        }

        public void BackBoard()
        {
            // With no snapshot left, undo does nothing.
            if (history.Count == 0)
                return;
            int[] state = history.Pop();
            for (int i = 0; i < cellCoords.Count; i++)
            {
                cells[cellCoords[i]].SetColour(state[i]);
            }
            score = state[cellCoords.Count];
            for (int i = 0; i < bluePrints.Length; i++)
            {
                // SetShape rebuilds each blueprint and returns it to its slot. The level and
                // game-over state are not in the snapshot and are left as they are.
                bluePrints[i].SetShape(state[cellCoords.Count + 1 + 2 * i], state[cellCoords.Count + 2 + 2 * i]);
            }
            // scoreBest is not lowered by an undo.
            ShowScore();
        }

        private bool IsPanelShowing()
        {
            // If any of these panels is active, Update ignores input.
            foreach (string panel in new string[] { "GameOverImg", "ToolsPauseImg", "ToolsStatisticsImg", "ToolsUndoImg", "ToolsGiftImg" })
            {
                if (ui.Find(panel).gameObject.activeSelf)
                    return true;
            }
            return false;
        }

        // 道具开始 (ToolsButtonScp.Click, 剩余次数 > 0)
        public void ToolsStart(ToolsButtonScp button)
        {
            toolsButton = button;
            // For ADD this picks the first empty cell, and for the other tools the first filled
            // one. With no match, Find returns (0,0), which is a cell on both boards.
            Vector2Int anchor = cellCoords.Find(c => cells[c].IsEmpty() == (button.toolsType == ToolsButtonScp.ToolsType.TOOLS_ADD));
            switch (button.toolsType)
            {
                // Lucky can complete lines, so they are cleared before the fit check.
                case ToolsButtonScp.ToolsType.TOOLS_LUCKY:
                    PushBoard();
                    Lucky();
                    ToolsRestor(true);
                    ClearLines();
                    AfterChange();
                    break;
                case ToolsButtonScp.ToolsType.TOOLS_COLOUR:
                    PushBoard();
                    foreach (Vector2Int c in cellCoords)
                    {
                        // Empty cells and diamonds keep their state. No line check follows,
                        // because full lines depend only on cells being filled, not on their
                        // colour.
                        if (!cells[c].IsEmpty() && cells[c].colour != CubeClearPieceScp.DIAMOND)
                            cells[c].SetColour(Random.Range(0, CubeClearPieceScp.COLOUR_NUM));
                    }
                    ToolsRestor(true);
                    break;
                case ToolsButtonScp.ToolsType.TOOLS_REFRESH:
                    PushBoard();
                    NewBluePrints();
                    ToolsRestor(true);
                    AfterChange();
                    break;
                // These tools only show a hint here; toolsButton stays set, so the next press goes
                // to ToolsTap.
                case ToolsButtonScp.ToolsType.TOOLS_HAMMER:
                case ToolsButtonScp.ToolsType.TOOLS_ADD:
                    bgScp.ScaleFinger(cells[anchor].transform.position);
                    break;
                // The undo panel then blocks Update until it is closed.
                case ToolsButtonScp.ToolsType.TOOLS_UNDO:
                    ui.Find("ToolsUndoImg").gameObject.SetActive(true);
                    break;
            }
        }

        // 幸运: 在最满的一条线的空格上增加最多 3 个颜色最多的方块
        private void Lucky()
        {
            int[] count = new int[CubeClearPieceScp.COLOUR_NUM];
            List<Vector2Int> lineBest = null;
            // Diamonds are left out of the colour count.
            foreach (Vector2Int c in cellCoords)
            {
                if (!cells[c].IsEmpty() && cells[c].colour != CubeClearPieceScp.DIAMOND)
                    count[cells[c].colour]++;
            }
            foreach (List<Vector2Int> line in lines)
            {
                int empty = line.FindAll(c => cells[c].IsEmpty()).Count;
                // The line chosen has the fewest empty cells, but at least one; on a tie, the
                // earlier line in lines is kept.
                if (empty > 0 && (lineBest == null || empty < lineBest.FindAll(c => cells[c].IsEmpty()).Count))
                    lineBest = line;
            }
            // Ties go to the lowest colour index, and with no coloured cells the colour is 0.
            int colour = 0;
            for (int i = 1; i < count.Length; i++)
            {
                if (count[i] > count[colour])
                    colour = i;
            }
            List<Vector2Int> empties = lineBest.FindAll(c => cells[c].IsEmpty());
            // Up to three empty cells are filled, in the line's order.
            for (int i = 0; i < Mathf.Min(3, empties.Count); i++)
            {
                cells[empties[i]].SetColour(colour);
            }
        }

        // 锤子 / 增加: 点击格子
        private void ToolsTap(Vector2 mouse)
        {
            Vector2Int c;
            bool hit = FindCell(CubeClearBGScp.GetPositionInWorld(mouse), out c);
            // A miss, or a cell of the wrong kind for the tool, ends the tool without spending a
            // charge.
            if (hit && toolsButton.toolsType == ToolsButtonScp.ToolsType.TOOLS_HAMMER && !cells[c].IsEmpty())
            {
                PushBoard();
                bgScp.PlayHammer(cells[c].transform.position);
                cells[c].SetColour(CubeClearPieceScp.EMPTY);
                ToolsRestor(true);
                AfterChange();
            }
            else if (hit && toolsButton.toolsType == ToolsButtonScp.ToolsType.TOOLS_ADD && cells[c].IsEmpty())
            {
                PushBoard();
                bgScp.PlayAdd(cells[c].transform.position);
                cells[c].SetColour(Random.Range(0, CubeClearPieceScp.COLOUR_NUM));
                ToolsRestor(true);
                // Only adding a cube can complete a line; the hammer branch needs no line check.
                ClearLines();
                AfterChange();
            }
            else
            {
                ToolsRestor(false);
            }
        }

        // 关闭道具或统计面板; used: 道具已使用, 次数减一
        public void ToolsRestor(bool used)
        {
            // A charge is taken only when the tool was used; the undo and statistics panels are
            // closed in either case.
            if (used && toolsButton != null)
                toolsButton.AddNumber(-1);
            toolsButton = null;
            ui.Find("ToolsUndoImg").gameObject.SetActive(false);
            ui.Find("ToolsStatisticsImg").gameObject.SetActive(false);
            bgScp.StopFinger();
        }
    }
}
