/*
 * Runs a two-sided board game with face-down pieces, one human and one AI, on a 12-row by 5-column
 * grid. It deals the pieces, turns mouse clicks into row/column cells, animates flips and moves,
 * and decides wins and draws. Every change is mirrored into a VirtualChessBoard, which holds the
 * logical state. That board is saved to a per-mode text file after each action, and the scene is
 * rebuilt from it on load or undo. The AI's turn is computed on a background thread from a copy of
 * that board; Update polls the result and replays it through the same Player.OnClick path a human
 * click uses. activeFlag gates Update, so the move, Bianshen and Rangzi coroutines turn it off
 * while they run and back on at their end.
 */
using AudioControl;
using AIScp;
using home;
using PlayerScp;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using ToolsScp;
using UnityEngine;

/// <summary>
/// Pieces live in two parallel grids: pieces holds the scene transforms indexed [row, col], and
/// virtualChessBoard.pieces holds the logical pieces. The methods that change one grid also update
/// the other.
/// </summary>
public class ChessBoardScp : MonoBehaviour
{
    // Picture size
    private const float boardWidthPicture = 1241;
    private const float boardHeightPicture = 2207;
    /// <summary>
    /// Center of cell (0,0) in board-picture pixels, measured from the bottom-left like screen
    /// coordinates, since Screen2RowCol compares them directly against scaled Input.mousePosition
    /// values.
    /// </summary>
    private const float originWidthPicture = 122;
    private const float originHeightPicture = 240;
    /// <summary>
    /// Row spacing is 142.5 between neighbouring rows within a half and 313 across the gap between
    /// rows 5 and 6; RowCol2Screen and Screen2RowCol share the formula.
    /// </summary>
    private const float intervalHeight1Picture = 142.5f;
    private const float intervalHeight2Picture = 313;
    /// <summary>
    /// Column spacing, giving column centers 122, 371, 620, 869 and 1118 for columns 0 to 4.
    /// </summary>
    private const float intervalWidthPicture = 249;
    /// <summary>
    /// Screen pixels per picture pixel, set in Start as Screen.width / 1241 and Screen.height /
    /// 2207. Every coordinate conversion depends on these, so they are zero until Start runs.
    /// </summary>
    private float scaleWidthPicture2Screen;
    private float scaleHeightPicture2Screen;

    /// <summary>
    /// Parsed from PlayerPrefs in Start; it selects the title texture, the save-file name and the
    /// setup rules for ZHADANFANQI, BAIBIANFANQI and RANGZIFANQI.
    /// </summary>
    public GameStarterScp.GAMEMODE gameMode;

    // Scripts
    private VoicePlayScp voicePlayScp;
    private ArmyChess.CanvasScp canvasScp;
    private Rate.CanvasRateScp canvasRateScp;
    private ArmyChess.UndoButtonScp undoButtonScp;
    private VirtualChessBoard virtualChessBoard;

    /// <summary>
    /// Cell types that decide movement in GetNeighbour; the table below uses only the first four.
    /// </summary>
    public enum ENCAMPMENT 
    {
        DABENYIN, XINGYIN, PUTONGYIN, DITIEZHAN, ZHEN
    };
    // 3: 地铁站 0: 大本营 1: 行营 2: 普通营
    static ENCAMPMENT[,] encampmentPosition = {
        { ENCAMPMENT.PUTONGYIN, ENCAMPMENT.DABENYIN, ENCAMPMENT.PUTONGYIN, ENCAMPMENT.DABENYIN, ENCAMPMENT.PUTONGYIN },
        { ENCAMPMENT.DITIEZHAN, ENCAMPMENT.DITIEZHAN, ENCAMPMENT.DITIEZHAN, ENCAMPMENT.DITIEZHAN, ENCAMPMENT.DITIEZHAN },
        { ENCAMPMENT.DITIEZHAN, ENCAMPMENT.XINGYIN, ENCAMPMENT.PUTONGYIN, ENCAMPMENT.XINGYIN, ENCAMPMENT.DITIEZHAN },
        { ENCAMPMENT.DITIEZHAN, ENCAMPMENT.PUTONGYIN, ENCAMPMENT.XINGYIN, ENCAMPMENT.PUTONGYIN, ENCAMPMENT.DITIEZHAN },
        { ENCAMPMENT.DITIEZHAN, ENCAMPMENT.XINGYIN, ENCAMPMENT.PUTONGYIN, ENCAMPMENT.XINGYIN, ENCAMPMENT.DITIEZHAN },
        { ENCAMPMENT.DITIEZHAN, ENCAMPMENT.DITIEZHAN, ENCAMPMENT.DITIEZHAN, ENCAMPMENT.DITIEZHAN, ENCAMPMENT.DITIEZHAN },
        { ENCAMPMENT.DITIEZHAN, ENCAMPMENT.DITIEZHAN, ENCAMPMENT.DITIEZHAN, ENCAMPMENT.DITIEZHAN, ENCAMPMENT.DITIEZHAN },
        { ENCAMPMENT.DITIEZHAN, ENCAMPMENT.XINGYIN, ENCAMPMENT.PUTONGYIN, ENCAMPMENT.XINGYIN, ENCAMPMENT.DITIEZHAN },
        { ENCAMPMENT.DITIEZHAN, ENCAMPMENT.PUTONGYIN, ENCAMPMENT.XINGYIN, ENCAMPMENT.PUTONGYIN, ENCAMPMENT.DITIEZHAN },
        { ENCAMPMENT.DITIEZHAN, ENCAMPMENT.XINGYIN, ENCAMPMENT.PUTONGYIN, ENCAMPMENT.XINGYIN, ENCAMPMENT.DITIEZHAN },
        { ENCAMPMENT.DITIEZHAN, ENCAMPMENT.DITIEZHAN, ENCAMPMENT.DITIEZHAN, ENCAMPMENT.DITIEZHAN, ENCAMPMENT.DITIEZHAN },
        { ENCAMPMENT.PUTONGYIN, ENCAMPMENT.DABENYIN, ENCAMPMENT.PUTONGYIN, ENCAMPMENT.DABENYIN, ENCAMPMENT.PUTONGYIN }
    };

    /// <summary>
    /// There is no bounds check: row must be 0-11 and col 0-4, or the array index throws.
    /// </summary>
    public static ChessBoardScp.ENCAMPMENT GetEncampment(int row, int col)
    {
        return ChessBoardScp.encampmentPosition[row, col];
    }

    /// <summary>
    /// Returns the cells one step away as Vector2(row, col), following the cell type's connections;
    /// occupancy is not looked at, so callers get candidates only.
    /// </summary>
    public static List<Vector2> GetNeighbour(int row, int col)
    {
        ENCAMPMENT encampment = GetEncampment(row, col);
        List<Vector2> neighbors = new List<Vector2>();
        // 大本营
        if (encampment == ENCAMPMENT.DABENYIN)
        {
            // DABENYIN cells sit at columns 1 and 3, so col-1 and col+1 stay in range. The
            // vertical step goes toward the middle: (0,1) yields (0,0), (0,2) and (1,1); (11,3)
            // yields (11,2), (11,4) and (10,3).
            neighbors.Add(new Vector2(row, col - 1));
            neighbors.Add(new Vector2(row, col + 1));

            if (row < 5)
                neighbors.Add(new Vector2(row + 1, col));
            else
                neighbors.Add(new Vector2(row - 1, col));
        }
        // 行营
        else if (encampment == ENCAMPMENT.XINGYIN)
        {
            // XINGYIN cells all lie in rows 2-4 or 7-9 and columns 1-3, so all eight surrounding
            // cells exist and no bounds checks are needed.
            neighbors.Add(new Vector2(row - 1, col - 1));
            neighbors.Add(new Vector2(row - 1, col));
            neighbors.Add(new Vector2(row - 1, col + 1));

            neighbors.Add(new Vector2(row, col - 1));
            neighbors.Add(new Vector2(row, col + 1));

            neighbors.Add(new Vector2(row + 1, col - 1));
            neighbors.Add(new Vector2(row + 1, col));
            neighbors.Add(new Vector2(row + 1, col + 1));
        }
        // 普通营
        else if (encampment == ENCAMPMENT.PUTONGYIN)
        {
            // Orthogonal steps only, each guarded by the board edges; PUTONGYIN cells on rows 0
            // and 11 and in corners are where these guards apply.
            if (row > 0)
                neighbors.Add(new Vector2(row - 1, col));
            if (col > 0)
                neighbors.Add(new Vector2(row, col - 1));
            if (col < 4)
                neighbors.Add(new Vector2(row, col + 1));
            if (row < 11)
                neighbors.Add(new Vector2(row + 1, col));
        }
        // 地铁站
        else if (encampment == ENCAMPMENT.DITIEZHAN)
        {
            // Diagonal links exist only where a DITIEZHAN cell touches a XINGYIN corner. For
            // example, (3,4) gets (2,3) here and (4,3) below, and both are XINGYIN.
            if (row==3 && col==4 || row == 5 && col == 2 || row == 5 && col == 4 || row == 8 && col == 4 || row == 10 && col == 2 || row == 10 && col == 4)
            {
                neighbors.Add(new Vector2(row - 1, col - 1));
            }
            // Vertical moves across the middle gap are cut at columns 1 and 3: row 6 cannot step
            // up and row 5 cannot step down there. Only columns 0, 2 and 4 connect the two halves.
            if (row > 0 && !(row == 6 && col == 1) && !(row == 6 && col == 3))
            {
                neighbors.Add(new Vector2(row - 1, col));
            }
            // Up-right diagonal, mirroring the up-left list; for example, (3,0) gets (2,1) and
            // (10,2) gets (9,3).
            if (row == 3 && col == 0 || row == 5 && col == 0 || row == 5 && col == 2 || row == 8 && col == 0 || row == 10 && col == 0 || row == 10 && col == 2)
            {
                neighbors.Add(new Vector2(row - 1, col + 1));
            }

            if (col > 0)
                neighbors.Add(new Vector2(row, col - 1));
            if (col < 4)
                neighbors.Add(new Vector2(row, col + 1));

            // Down-left diagonal; for example, (1,2) gets (2,1) and (1,4) gets (2,3).
            if (row == 1 && col == 2 || row == 1 && col == 4 || row == 3 && col == 4 || row == 6 && col == 2 || row == 6 && col == 4 || row == 8 && col == 4)
            {
                neighbors.Add(new Vector2(row + 1, col - 1));
            }
            if (row < 11 && !(row == 5 && col == 1) && !(row == 5 && col == 3))
            {
                neighbors.Add(new Vector2(row + 1, col));
            }
            // Down-right diagonal; for example, (1,0) gets (2,1) and (8,0) gets (9,1).
            if (row == 1 && col == 0 || row == 1 && col == 2 || row == 3 && col == 0 || row == 6 && col == 0 || row == 6 && col == 2 || row == 8 && col == 0)
            {
                neighbors.Add(new Vector2(row + 1, col + 1));
            }
        }

        return neighbors;
    }

    /// <summary>
    /// Grid size matching encampmentPosition: 5 columns by 12 rows.
    /// </summary>
    private const int boardWidth = 5;
    private const int boardHeight = 12;

    /// <summary>
    /// Defaults to RED. In a new game, RollPiece reassigns the sides from the first flipped piece,
    /// except in RANGZIFANQI; a loaded save overrides both values.
    /// </summary>
    public PieceScp.CAMP campPlayer = PieceScp.CAMP.RED;
    public PieceScp.CAMP campAI = PieceScp.CAMP.BLUE;
    /// <summary>
    /// Set by GameOver to the decided result. It also becomes BOTH when a draw offer is shown.
    /// </summary>
    public PieceScp.CAMP campWinner = PieceScp.CAMP.NONE;
    /// <summary>
    /// True until the first flip of a new game; RollPiece uses it to assign the camps once.
    /// </summary>
    private bool isFirstStep = true;
    /// <summary>
    /// Scene pieces indexed [row, col]; null means an empty cell.
    /// </summary>
    private Transform[,] pieces = new Transform[boardHeight, boardWidth];

    /// <summary>
    /// Set when an AI thread starts and cleared once its action has been replayed, so Update never
    /// starts a second thread for the same turn.
    /// </summary>
    private bool AIRunFlag = false;
    /// <summary>
    /// Update does nothing while this is false; coroutines, dialogs and game end switch it.
    /// </summary>
    private bool activeFlag = true;
    private bool activeMenuFlag = false;
    private bool activeBianshenFlag = false;
    PlayerScp.Player playerRed;
    PlayerScp.Player playerBlue;
    /// <summary>
    /// The player whose turn it is. TurnPlayer swaps it between playerRed and playerBlue and copies
    /// its camp into virtualChessBoard.campCurrent.
    /// </summary>
    PlayerScp.Player playerCurrent;
    private List<Transform> arrowList = new List<Transform>();

    /// <summary>
    /// Counts moves since the last capture attempt, flip or undo. GameOver offers a draw at 20 and
    /// declares one at 70, but only once no face-down pieces remain.
    /// </summary>
    public int drawPieceActionCnt = 0;

    /// <summary>
    /// Bianshen and Rangzi counts per camp, kept in step with the same fields on virtualChessBoard
    /// so they survive a save and load.
    /// </summary>
    public int bianshengCntRed = 0;
    public int bianshengCntBlue = 0;
    public int rangziCntRed = 0;
    public int rangziCntBlue = 0;
    /// <summary>
    /// Undo charges left: Undo spends one, ResetUndo sets it back to 1, and the value is saved with
    /// the board.
    /// </summary>
    public int undoCntPlayer = 1;

    /// <summary>
    /// Per-mode save name such as ChessBoardRecord_JUNQI_ZHADANFANQI.txt, so each mode keeps its
    /// own game in progress.
    /// </summary>
    string chessBoardRecordFileName;

    /// <summary>
    /// Title texture per mode; a mode missing from this dictionary makes the lookup in Start throw
    /// KeyNotFoundException.
    /// </summary>
    Dictionary<GameStarterScp.GAMEMODE, string> chessBoardTitleSourcePathDict = new Dictionary<GameStarterScp.GAMEMODE, string> {
        { GameStarterScp.GAMEMODE.JUNQI_JINGDIANFANQI, "ArmyChess/ChessBoard/biaoti03" },
        { GameStarterScp.GAMEMODE.JUNQI_ZHADANFANQI, "ArmyChess/ChessBoard/biaoti01" },
        { GameStarterScp.GAMEMODE.JUNQI_BAIBIANFANQI, "ArmyChess/ChessBoard/biaoti04" },
        { GameStarterScp.GAMEMODE.JUNQI_RANGZIFANQI, "ArmyChess/ChessBoard/biaoti02" },
    };

    /// <summary>
    /// Last clicked cell as (row, col), written by PlayerRun.
    /// </summary>
    public Vector2 playerClick = new Vector2(0, 0);
    public Transform piecePrefab;
    public Transform arrowPrefab;


    /// <summary>
    /// Number of search threads passed to Player.AIRun; AIRunThread reads one AIEffect entry per
    /// thread.
    /// </summary>
    private int threadNum = 1;
    /// <summary>
    /// Written by the AI thread and polled by Update on the main thread; a non-null value means an
    /// action is ready to replay.
    /// </summary>
    private PieceAction aiPieceAction = null;
    /// <summary>
    /// Per-thread figures from AIEffect (T1 and T2), replaced with new lists on each AI run.
    /// </summary>
    private List<int> aiPieceActionTotalList = new List<int>();
    private List<int> aiPieceActionUsageList = new List<int>();

    /// <summary>
    /// Sets the active state directly, overriding the menu and Bianshen flags until one of them
    /// changes again.
    /// </summary>
    public void SetActive(bool flag)
    {
        activeFlag = flag;
    }

    /// <summary>
    /// The board is active only while neither the menu nor the Bianshen wheel is open.
    /// </summary>
    private void SetActive()
    {
        activeFlag = !(activeMenuFlag || activeBianshenFlag);
    }

    public void SetMenuActive(bool flag)
    {
        activeMenuFlag = flag;
        SetActive();
    }

    public void SetBianshenActive(bool flag)
    {
        activeBianshenFlag = flag;
        SetActive();
    }

    public void SetThreadNum(int n)
    {
        threadNum = n;
    }


    /// <summary>
    /// Runs on a background thread with its own board copy, so the search works on a snapshot while
    /// the main thread keeps rendering.
    /// </summary>
    private void AIRunThread(object _vChessBoard)
    {
        var start = System.DateTime.Now;

        // record the total time of puttting the action and used time
        aiPieceActionTotalList = new List<int>();
        aiPieceActionUsageList = new List<int>();

        VirtualChessBoard vChessBoard = (VirtualChessBoard)_vChessBoard;
        // Reads playerCurrent once; it is the AI player, because Update only starts this thread on
        // the AI's turn.
        PlayerScp.Player player = playerCurrent;
        PieceAction pieceAction = player.AIRun(vChessBoard, threadNum);

        var end = System.DateTime.Now;
        double interval = end.Subtract(start).TotalMilliseconds;

        // Pads each AI turn to at least 1.5 s. A search of 400 ms sleeps another 1100 ms; a search
        // of 2000 ms does not sleep at all.
        if (interval < 1500)
        {
            Thread.Sleep(1500 - (int)interval);
        }

        // Publishing the action is what lets Update proceed; the statistics below are filled in
        // afterwards.
        aiPieceAction = pieceAction;

        for (int i = 0; i < threadNum; ++i)
        {
            var prop = player.AIEffect(i);
            aiPieceActionTotalList.Add(prop.T1);
            aiPieceActionUsageList.Add(prop.T2);
        }

    }

    /// <summary>
    /// Forwards a human click to the current player, which handles selection, flipping or moving.
    /// GameOver then checks whether that click ended the game.
    /// </summary>
    private void PlayerRun(int row, int col)
    {
        playerClick = new Vector2(row, col);
        playerCurrent.OnClick(row, col);
        GameOver();
    }

    /// <summary>
    /// With no camp given, it asks Winner() for the result. A camp passed in, as Update does when
    /// the AI has no action, skips that check.
    /// </summary>
    private void GameOver(PieceScp.CAMP camp = PieceScp.CAMP.NONE)
    {
        if (camp == PieceScp.CAMP.NONE)
        {
            camp = Winner();
        }

        if (camp != PieceScp.CAMP.NONE)
        {
            campWinner = camp;
            SetActive(false);
            if (camp == campPlayer)
            {
                string title;
                string description;

                // The win is added locally only for the message. With 3 wins, 1 draw and 2 losses
                // stored, it reports 7 games and 4 wins; the stored figures are not changed here.
                int win = StatisticScp.GetWin(gameMode);
                int draw = StatisticScp.GetDraw(gameMode);
                int lose = StatisticScp.GetLose(gameMode);
                win++;
                int cnt = win + draw + lose;
                title = "恭喜胜利！";
                description = string.Format("您已征战{0}盘\n其中获胜{1}盘", cnt, win);

                canvasScp.GameOver(title, description, true);
                SetActive(false);

                StartCoroutine(voicePlayScp.PlayAudio_ArmyChess_GameWin());
            }
            else if (camp == campAI)
            {
                string title, description;
                title = "遗憾失利";
                description = "胜败乃兵家常事\n再接再厉";
                canvasScp.GameOver(title, description, false);
                SetActive(false);

                StartCoroutine(voicePlayScp.PlayAudio_ArmyChess_GameLose());
            }
            else if (camp == PieceScp.CAMP.BOTH)
            {
                string title, description;
                title = "和棋";
                description = "还差一点点就取胜\n加油";
                canvasScp.GameOver(title, description, false);
                SetActive(false);

                StartCoroutine(voicePlayScp.PlayAudio_ArmyChess_GameDraw());
            }
        }
        else
        {
            // 无暗棋且行棋步数达到70步则和棋
            if (virtualChessBoard.GetPieceBackNum() <= 0 && drawPieceActionCnt >= 70)
            {
                campWinner = PieceScp.CAMP.BOTH;
                string title = "和棋";
                string description = "还差一点点就取胜\n加油";
                canvasScp.GameOver(title, description, false);
                SetActive(false);

                StartCoroutine(voicePlayScp.PlayAudio_ArmyChess_GameDraw());
            }
            // 行棋步数大于等于20步可求和
            else if (virtualChessBoard.GetPieceBackNum() <= 0 && drawPieceActionCnt >= 20)
            {
                // campWinner is already set to BOTH when the offer dialog opens, before any answer
                // is given.
                campWinner = PieceScp.CAMP.BOTH;
                string title = "求和";
                string description = "与其你死我亡\n不如握手言和";
                canvasScp.GameDrawQuest(title, description);
                SetActive(false);

                StartCoroutine(voicePlayScp.PlayAudio_ArmyChess_GameDraw());
            }
        }
    }

    private void Awake()
    {
        // Caps rendering at 30 fps, which also sets the pace of the move animation, since that
        // animation waits a frame per step.
        Application.targetFrameRate = 30;
    }

    private void Start()
    {
        // A stored name that is not a GAMEMODE member makes Enum.Parse throw, which stops Start.
        gameMode = (GameStarterScp.GAMEMODE)System.Enum.Parse(typeof(GameStarterScp.GAMEMODE), PlayerPrefs.GetString("game_mode"));

        chessBoardRecordFileName = string.Format("ChessBoardRecord_{0}.txt", gameMode);

        var titlePath = chessBoardTitleSourcePathDict[gameMode];
        var titleImg = transform.Find("ChessBoardTitle").GetComponent<MeshRenderer>();
        titleImg.material.mainTexture = Resources.Load(titlePath) as Texture;

        voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();
        canvasScp = GameObject.Find("Canvas").GetComponent<ArmyChess.CanvasScp>();
        canvasRateScp = GameObject.Find("CanvasRate").GetComponent<Rate.CanvasRateScp>();
        int totalGame = StatisticScp.GetWin(gameMode) + StatisticScp.GetDraw(gameMode) + StatisticScp.GetLose(gameMode);
        // A video ad is attempted only after at least one recorded game in this mode.
        if (totalGame > 0 && Ads.AdsScp.CanShowVideoAds())
        {
            Ads.AdsScp.ShowVideoAds(gameMode, null, null);
        }

        undoButtonScp = GameObject.Find("UndoButton").GetComponent<ArmyChess.UndoButtonScp>();
        
        // Scales the board's x and z by screen pixels / 1000; a 1080x1920 screen gives 1.08 and
        // 1.92.
        transform.localScale = new Vector3(Screen.width / 100.0f / 10.0f, 1, Screen.height / 100.0f / 10.0f);

        scaleWidthPicture2Screen = Screen.width / boardWidthPicture;
        scaleHeightPicture2Screen = Screen.height / boardHeightPicture;

        // A saved game takes priority; a new random layout is dealt only when there is no save.
        bool loadFlag = LoadChessBoard();
        // 如果LoadChessBoard成功
        if (loadFlag)
        {
            // The camps come from the save, so the first flip must not reassign them.
            isFirstStep = false;
            canvasScp.SetCamp(campPlayer, campAI);
            canvasScp.ShowGameTitle();
        }
        else
        {
            // Init Param
            isFirstStep = true;
            // Init Player
            InitPlayers();
            // Init Pieces
            InitPieces();
            // virtualChessBoard stays null until here in a new game; InitPlayers and InitPieces
            // above do not touch it.
            virtualChessBoard = VirtualChessBoard.Create(this);
            canvasScp.ShowRuleImage(gameMode);

            // 炸弹翻棋，双方排长全部变成炸弹
            if (gameMode == GameStarterScp.GAMEMODE.JUNQI_ZHADANFANQI)
            {
                // Each PAIZHANG is rebuilt as a ZHADAN with the same camp, face state and cell, in
                // both the scene and the virtual board.
                foreach (VirtualPiece vPiece in virtualChessBoard.PieceIter())
                {
                    // 排长->炸弹
                    if (vPiece.role == PieceScp.ROLE.PAIZHANG)
                    {
                        int row = (int)vPiece.rowCol.x;
                        int col = (int)vPiece.rowCol.y;
                        var newVPiece = new VirtualPiece(vPiece.camp, PieceScp.ROLE.ZHADAN, vPiece.status, vPiece.rowCol);
                        DestroyPiece(row, col);
                        InitOnePiece(newVPiece, true);
                        virtualChessBoard.ChangePiece(vPiece, newVPiece);
                    }
                }
                // 开局变换不可悔棋
                virtualChessBoard.stepStack.Clear();
            }
            // 让子翻棋，红方让子
            if (gameMode == GameStarterScp.GAMEMODE.JUNQI_RANGZIFANQI)
            {
                // RANGZIFANQI fixes the human as RED regardless of the first flip; RollPiece skips
                // reassignment in this mode.
                campPlayer = PieceScp.CAMP.RED;
                campAI = PieceScp.CAMP.BLUE;
                // The coroutine waits for the board to become active before spinning the Rangzi
                // wheel.
                StartCoroutine(Rangzi(campPlayer));
            }
        }
        // Shows the undo count: either 1 or the value restored from the save.
        undoButtonScp.SetUndoCount(undoCntPlayer);
    }

    void Update()
    {
        if (!activeFlag)
        {
            return;
        }

        // Launches the AI once per turn on a copy of the board; the thread's result is picked up
        // on a later frame.
        if (playerCurrent.GetCamp() == campAI && !AIRunFlag)
        {
            Thread aiThread = new Thread(AIRunThread);
            aiThread.IsBackground = true;

            aiThread.Start(virtualChessBoard.Copy());
            AIRunFlag = true;
        }

        // No AI action is replayed and no click is accepted while any piece is still flipping.
        if (HasPieceRolling())
        {
            return;
        }

        if (aiPieceAction != null)
        {
            // The AI's choice is replayed as clicks on the Player, so it follows the same path and
            // animations as a human move.
            switch (aiPieceAction.id)
            {
                case PieceAction.ID.ROLL:
                    {
                        int row = (int)aiPieceAction.roll.x;
                        int col = (int)aiPieceAction.roll.y;

                        playerCurrent.OnClick(row, col);
                    }
                    break;
                case PieceAction.ID.MOVE:
                    {
                        int rowFrom = (int)aiPieceAction.move.x;
                        int colFrom = (int)aiPieceAction.move.y;
                        int rowTo = (int)aiPieceAction.move.z;
                        int colTo = (int)aiPieceAction.move.w;
                        // A move is two clicks: the first selects the source, the second the
                        // target.
                        playerCurrent.OnClick(rowFrom, colFrom);
                        playerCurrent.OnClick(rowTo, colTo);
                    }
                    break;
                case PieceAction.ID.NONE:
                    {
                        // NONE means the AI found nothing to do, which ends the game as a win for
                        // the human; return skips the generic GameOver below.
                        AIRunFlag = false;
                        aiPieceAction = null;
                        GameOver(campPlayer);
                    }
                    return;
            }
            // Reset so the next AI turn can start a new thread.
            AIRunFlag = false;
            aiPieceAction = null;
            GameOver();
        }
        else if (playerCurrent.GetCamp() == campPlayer)
        {
            // left mouse button is pressed
            if (Input.GetMouseButtonDown(0))
            {
                // Only x and y of the click matter to Screen2RowCol; z is the board's depth from
                // the camera.
                Vector3 planePos = Camera.main.WorldToScreenPoint(transform.position);
                Vector3 screenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, planePos.z);

                Vector2 clickRowCol = Screen2RowCol(screenPos);

                // Clicks between cells or off the board yield -1 and are ignored.
                if (clickRowCol.x < 0 || clickRowCol.y < 0)
                {
                    return;
                }

                int row = (int)clickRowCol.x;
                int col = (int)clickRowCol.y;
                PlayerRun(row, col);
            }
        }
    }

    // Save and Load
    public void Save(string filePath)
    {
        // Writes the same text as SaveChessBoard, but to a path chosen by the caller.
        File.WriteAllText(filePath, virtualChessBoard.ToString(), System.Text.Encoding.UTF8);
    }

    /// <summary>
    /// Autosaves to the per-mode file in persistentDataPath. It is called after every flip, move,
    /// undo, Bianshen and Rangzi, so LoadChessBoard resumes from the last action.
    /// </summary>
    public void SaveChessBoard()
    {
        string filePath = Application.persistentDataPath + "/" + chessBoardRecordFileName;
        File.WriteAllText(filePath, virtualChessBoard.ToString(), System.Text.Encoding.UTF8);
    }

    /// <summary>
    /// Unlike LoadChessBoard, this restores only the camps, players and pieces; the undo, Bianshen
    /// and Rangzi counters keep their current values.
    /// </summary>
    public void Load(string filePath)
    {
        string content = File.ReadAllText(filePath, System.Text.Encoding.UTF8);
        VirtualChessBoard _vChessBoard = new VirtualChessBoard(content);
        campPlayer = _vChessBoard.campPlayer;
        campAI = _vChessBoard.campAI;

        InitPlayers();
        InitPieces(_vChessBoard);
        virtualChessBoard = _vChessBoard;
        // InitPlayers starts on the human's side, so a single TurnPlayer hands the move to the AI
        // when the saved turn was the AI's.
        if (virtualChessBoard.campCurrent == campAI)
        {
            TurnPlayer();
        }
    }

    /// <summary>
    /// Returns false with nothing changed when no save exists for this mode.
    /// </summary>
    public bool LoadChessBoard()
    {
        string filePath = Application.persistentDataPath + "/" + chessBoardRecordFileName;
        if (File.Exists(filePath))
        {
            string content = File.ReadAllText(filePath, System.Text.Encoding.UTF8);
            VirtualChessBoard _vChessBoard = new VirtualChessBoard(content);
            campPlayer = _vChessBoard.campPlayer;
            campAI = _vChessBoard.campAI;

            bianshengCntRed = _vChessBoard.bianshengCntRed;
            bianshengCntBlue = _vChessBoard.bianshengCntBlue;
            rangziCntRed = _vChessBoard.rangziCntRed;
            rangziCntBlue = _vChessBoard.rangziCntBlue;
            undoCntPlayer = _vChessBoard.undoCntPlayer;

            InitPlayers();
            InitPieces(_vChessBoard);
            virtualChessBoard = _vChessBoard;
            // 存档时轮到AI走棋，则由AI继续
            if (virtualChessBoard.campCurrent == campAI)
            {
                TurnPlayer();
            }

            return true;
        }
        return false;
    }
    /// <summary>
    /// Deletes the autosave, so the next Start deals a new game.
    /// </summary>
    public void ClearChessBoard()
    {
        string filePath = Application.persistentDataPath + "/" + chessBoardRecordFileName;
        if (File.Exists(filePath))
        {
            File.Delete(filePath);
        }
    }

    /// <summary>
    /// Works on a copy, so SearchRoute leaves the live board alone. Checks run in order: a missing
    /// RED JUNQI means BLUE wins, and this is tested before BLUE's. While any face-down piece
    /// remains, immobility is not judged. After that, neither side able to move is a draw (BOTH),
    /// and a single immobile side loses.
    /// </summary>
    public PieceScp.CAMP Winner()
    {
        bool junqiRedFlag = false;
        bool junqiBlueFlag = false;
        bool haveWalkRed = false;
        bool haveWalkBlue = false;

        bool haveBackPiece = false;

        VirtualChessBoard _vChessBoard = virtualChessBoard.Copy();
        foreach (VirtualPiece vPiece in _vChessBoard.PieceIter())
        {
            if (vPiece.status == PieceScp.STATUS.BACK)
            {
                haveBackPiece = true;
            }

            PieceScp.CAMP camp = vPiece.camp;
            int row = (int)vPiece.rowCol.x;
            int col = (int)vPiece.rowCol.y;
            // A JUNQI counts whether it is face up or down, and is never checked for routes.
            if (vPiece.role == PieceScp.ROLE.JUNQI)
            {
                if (camp == PieceScp.CAMP.RED)
                {
                    junqiRedFlag = true;
                }
                else if (camp == PieceScp.CAMP.BLUE)
                {
                    junqiBlueFlag = true;
                }
            }
            else
            {
                // A side can move if at least one of its non-JUNQI pieces has a route. This is
                // computed for face-down pieces too, but only used once none remain.
                bool haveRoute = _vChessBoard.SearchRoute(row, col).Count > 0;
                if (haveRoute)
                {
                    if (camp == PieceScp.CAMP.RED)
                    {
                        haveWalkRed = true;
                    }
                    else if (camp == PieceScp.CAMP.BLUE)
                    {
                        haveWalkBlue = true;
                    }
                }
            }
        }

        if (!junqiRedFlag)
        {
            return PieceScp.CAMP.BLUE;
        }
        else if (!junqiBlueFlag)
        {
            return PieceScp.CAMP.RED;
        }
        else if (haveBackPiece)
        {
            return PieceScp.CAMP.NONE;
        }
        else if (!haveWalkRed && !haveWalkBlue)
        {
            return PieceScp.CAMP.BOTH;
        }
        else if (!haveWalkRed)
        {
            return PieceScp.CAMP.BLUE;
        }
        else if (!haveWalkBlue)
        {
            return PieceScp.CAMP.RED;
        }
        else
        {
            return PieceScp.CAMP.NONE;
        }
    }

    public void TurnPlayer()
    {
        // Clears the outgoing player's pending click state before handing over, then keeps
        // virtualChessBoard.campCurrent in step.
        playerCurrent.ClearClick();
        if (playerCurrent == playerRed)
        {
            playerCurrent = playerBlue;
        }
        else if (playerCurrent == playerBlue)
        {
            playerCurrent = playerRed;
        }
        virtualChessBoard.campCurrent = playerCurrent.GetCamp();
    }

    public Transform GetPiece(int row, int col)
    {
        return pieces[row, col];
    }

    /// <summary>
    /// Counts from the virtual board, nested by camp, role and status.
    /// </summary>
    public Dictionary<PieceScp.CAMP, Dictionary<PieceScp.ROLE, Dictionary<PieceScp.STATUS, int>>> GetPieceStat()
    {
        return virtualChessBoard.GetStatistic();
    }

    /// <summary>
    /// DestroyImmediate removes the object in the same frame, so a new piece can take the cell at
    /// once; an empty cell is simply left null.
    /// </summary>
    public void DestroyPiece(int row, int col)
    {
        if (pieces[row, col] != null)
        {
            Transform oldTransform = pieces[row, col];
            GameObject.DestroyImmediate(oldTransform.gameObject);
        }
        pieces[row, col] = null;
    }

    public void DestroyPieceAll()
    {
        for (int row = 0; row < pieces.GetLength(0); ++row)
        {
            for (int col = 0; col < pieces.GetLength(1); ++col)
            {
                DestroyPiece(row, col);
            }
        }
    }

    /// <summary>
    /// Animates a move along its route, then applies it to both grids, plays a sound, records the
    /// action and autosaves. A compare value of 0 removes the moving piece as well as the target.
    /// </summary>
    IEnumerator MovePieceCoroutin(int rowFrom, int colFrom, int rowTo, int colTo, int compare)
    {
        DeAllArrow();
        ZoomOutline(rowFrom, colFrom, false);

        Transform pieceFrom = pieces[rowFrom, colFrom];
        Vector3 posSrc = pieceFrom.transform.position;
        // Lifts the piece half a unit while it travels; it is lowered back after the loop.
        pieceFrom.transform.position = new Vector3(posSrc.x, posSrc.y + 0.5f, posSrc.z);

        // routes[0] is the start cell and each later entry is one hop, so the hops are consecutive
        // pairs.
        List<Vector2Int> routes = virtualChessBoard.SearchRoute2(rowFrom, colFrom, rowTo, colTo);

        Vector2Int rowColOld = routes[0];
        foreach (Vector2Int rowColNew in routes.GetRange(1, routes.Count - 1))
        {
            Transform arrow = GameObject.Instantiate(arrowPrefab, new Vector3(0, 0, 0), arrowPrefab.rotation);
            arrow.GetComponent<ArrowScp>().InitParam(transform, rowColOld, rowColNew);
            arrowList.Add(arrow);

            Vector3 screenPosOld = RowCol2Screen(new Vector2(rowColOld.x, rowColOld.y));
            Vector3 screenPosNew = RowCol2Screen(new Vector2(rowColNew.x, rowColNew.y));
            float widthOld = WidthScreen2Unit(screenPosOld.x);
            float heightOld = HeightScreen2Unit(screenPosOld.y);
            float widthNew = WidthScreen2Unit(screenPosNew.x);
            float heightNew = HeightScreen2Unit(screenPosNew.y);

            var positionOld = new Vector3(widthOld, pieceFrom.position.y, heightOld);
            var positionNew = new Vector3(widthNew, pieceFrom.position.y, heightNew);
            // Each hop is four quarter-steps, and each step waits at least one frame, so at 30 fps
            // one hop takes about 0.13 s.
            for (int i = 1; i <= 4; ++i)
            {
                var positionLerp = Vector3.Lerp(positionOld, positionNew, 0.25f * i);

                pieceFrom.transform.position = positionLerp;
                yield return new WaitForSeconds(0.001f);
            }
            rowColOld = rowColNew;
        }
        pieceFrom.transform.position = new Vector3(pieceFrom.transform.position.x, posSrc.y, pieceFrom.transform.position.z);

        // The target's scene piece is removed before the mover takes its cell.
        DestroyPiece(rowTo, colTo);
        pieceFrom.GetComponent<PieceScp>().Move(rowTo, colTo);

        pieces[rowTo, colTo] = pieceFrom;
        pieces[rowFrom, colFrom] = null;

        // When compare is 0, both pieces go: the mover, now at the target cell, is destroyed too.
        if (compare == 0)
        {
            DestroyPiece(rowTo, colTo);
            pieces[rowTo, colTo] = null;
        }

        // The virtual board still holds the pre-move state here, so the sound choice compares the
        // real attacker and defender.
        VirtualPiece vPieceFrom = virtualChessBoard.pieces[rowFrom, colFrom];
        VirtualPiece vPieceTo = virtualChessBoard.pieces[rowTo, colTo];
        if (vPieceTo == null)
        {
            StartCoroutine(voicePlayScp.PlayAudio_ArmyChess_PieceMove());
        }
        else if (vPieceFrom.role == PieceScp.ROLE.ZHADAN || vPieceTo.role == PieceScp.ROLE.ZHADAN)
        {
            StartCoroutine(voicePlayScp.PlayAudio_ArmyChess_PieceAttackZhadan());
        }
        else if (vPieceFrom.role == vPieceTo.role)
        {
            StartCoroutine(voicePlayScp.PlayAudio_ArmyChess_GameDraw());
        }
        else
        {
            StartCoroutine(voicePlayScp.PlayAudio_ArmyChess_PieceAttack());
        }
        
        // A move onto an occupied cell resets the draw counter; a move to an empty cell increments
        // it.
        bool isKillPieceAction = false;
        if (virtualChessBoard.pieces[rowTo, colTo] != null)
        {
            isKillPieceAction = true;
        }
        PieceAction pieceAction = new PieceAction();
        pieceAction.id = PieceAction.ID.MOVE;
        pieceAction.move = new Vector4(rowFrom, colFrom, rowTo, colTo);
        // The action describes the mover as it was before the move.
        pieceAction.camp = virtualChessBoard.pieces[rowFrom, colFrom].camp;
        pieceAction.role = virtualChessBoard.pieces[rowFrom, colFrom].role;
        pieceAction.status = virtualChessBoard.pieces[rowFrom, colFrom].status;

        virtualChessBoard.RecordPieceAction(pieceAction);
        virtualChessBoard.ActionPiece(pieceAction);
        if (isKillPieceAction)
        {
            drawPieceActionCnt = 0;
        }
        else
        {
            drawPieceActionCnt += 1;
        }

        SaveChessBoard();

        // Re-enables input, then checks for a result, which may disable it again.
        SetActive(true);
        GameOver();
    }

    public void MovePiece(int rowFrom, int colFrom, int rowTo, int colTo, int compare)
    {
        // Disables input before the animation starts, so Update neither takes clicks nor replays
        // AI actions mid-move.
        SetActive(false);
        StartCoroutine(MovePieceCoroutin(rowFrom, colFrom, rowTo, colTo, compare));
    }

    /// <summary>
    /// Flips a face-down piece: it selects and enlarges the piece's outline and starts the flip.
    /// While the piece has ROLLING status, Update waits.
    /// </summary>
    public void RollPiece(int row, int col)
    {
        DeAllArrow();
        Transform pieceTransform = pieces[row, col];
        PieceScp piece = pieceTransform.GetComponent<PieceScp>();
        AddOutline(row, col);
        ZoomOutline(row, col, true);
        piece.Rolling();
        if (piece.GetRole() == PieceScp.ROLE.JUNQI)
        {
            StartCoroutine(voicePlayScp.PlayAudio_ArmyChess_PieceRollJunqi());
        }

        // The first flip of a new game gives the human the camp of the flipped piece. Flipping a
        // BLUE piece makes the human BLUE, the AI RED and playerBlue current. RANGZIFANQI keeps
        // the camps set in Start.
        if (isFirstStep)
        {
            if (gameMode != GameStarterScp.GAMEMODE.JUNQI_RANGZIFANQI)
            {
                PieceScp.CAMP camp = piece.GetCamp();
                playerCurrent = (camp == PieceScp.CAMP.RED) ? playerRed : playerBlue;
                campPlayer = (camp == PieceScp.CAMP.RED) ? PieceScp.CAMP.RED : PieceScp.CAMP.BLUE;
                campAI = (camp == PieceScp.CAMP.RED) ? PieceScp.CAMP.BLUE : PieceScp.CAMP.RED;

                virtualChessBoard.campPlayer = campPlayer;
                virtualChessBoard.campAI = campAI;
            }

            canvasScp.SetCamp(campPlayer, campAI);
            isFirstStep = false;
        }

        // 百变翻棋，排长翻出时做变身
        if (gameMode == GameStarterScp.GAMEMODE.JUNQI_BAIBIANFANQI && piece.GetRole() == PieceScp.ROLE.PAIZHANG)
        {
            // The PAIZHANG is flipped directly in the virtual board without a recorded action;
            // Bianshen then replaces it and re-enables input.
            SetActive(false);

            virtualChessBoard.pieces[row, col].Roll();
            StartCoroutine(Bianshen(row, col));
        }
        else
        {
            PieceAction pieceAction = new PieceAction();
            pieceAction.id = PieceAction.ID.ROLL;
            pieceAction.roll = new Vector2(row, col);
            pieceAction.camp = virtualChessBoard.pieces[row, col].camp;
            pieceAction.role = virtualChessBoard.pieces[row, col].role;
            pieceAction.status = virtualChessBoard.pieces[row, col].status;

            virtualChessBoard.RecordPieceAction(pieceAction);
            virtualChessBoard.ActionPiece(pieceAction);
            // 翻棋后轮到对方
            virtualChessBoard.campCurrent = (playerCurrent == playerRed) ? PieceScp.CAMP.BLUE : PieceScp.CAMP.RED;
            SaveChessBoard();
        }
        // Every flip resets the draw counter, including one that leads to Bianshen.
        drawPieceActionCnt = 0;
    }

    public void Undo()
    {
        // An undo is spent only when a charge is left, the board allows stepping back, and
        // BackPiece succeeds on the human's turn. The save here stores the lowered count.
        if (undoCntPlayer > 0)
        {
            if (virtualChessBoard.CanBackPiece())
            {
                bool retFlag = BackPiece();
                if (retFlag)
                {
                    undoCntPlayer = undoCntPlayer - 1;
                    virtualChessBoard.undoCntPlayer = undoCntPlayer;
                    undoButtonScp.SetUndoCount(undoCntPlayer);
                    drawPieceActionCnt = 0;
                    SaveChessBoard();
                }
            }
        }
    }

    /// <summary>
    /// Restores a single undo charge and resets the draw counter, then saves.
    /// </summary>
    public void ResetUndo()
    {
        undoCntPlayer = 1;
        virtualChessBoard.undoCntPlayer = undoCntPlayer;
        undoButtonScp.SetUndoCount(undoCntPlayer);

        drawPieceActionCnt = 0;

        SaveChessBoard();
    }

    /// <summary>
    /// Reverts two steps, the AI's last and the human's last, so the human moves again; the scene
    /// is rebuilt from the virtual board. Returns false and changes nothing on the AI's turn.
    /// </summary>
    public bool BackPiece()
    {
        if (playerCurrent.GetCamp() == campPlayer)
        {
            virtualChessBoard.BackPice();
            virtualChessBoard.BackPice();
            virtualChessBoard.ClearPieceActionQueue();
            InitPieces(virtualChessBoard);
            drawPieceActionCnt = 0;
            SaveChessBoard();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Reverts one step at a time, switching turns each time, until it is the human's turn. Called
    /// on the human's turn it reverts two steps; called on the AI's turn it reverts one.
    /// </summary>
    public void BackPiece2()
    {
        virtualChessBoard.BackPice();
        TurnPlayer();

        while (playerCurrent.GetCamp() != campPlayer)
        {
            virtualChessBoard.BackPice();
            TurnPlayer();
        }
        virtualChessBoard.ClearPieceActionQueue();
        InitPieces(virtualChessBoard);
        drawPieceActionCnt = 0;
        SaveChessBoard();
    }

    /// <summary>
    /// Bianshen sequence for a flipped PAIZHANG: it spins a wheel of ten roles and replaces the
    /// piece with the result in both grids. It then counts the change for the piece's camp and
    /// saves.
    /// </summary>
    IEnumerator Bianshen(int row, int col)
    {
        // Waits one second before opening the wheel.
        yield return new WaitForSeconds(1.0f);

        VirtualPiece vPieceOld = virtualChessBoard.pieces[row, col].Copy();

        Transform bianshenImg = canvasScp.GetBianshenImage();
        ArmyChess.BianshenImageScp bianshenImgScp = bianshenImg.GetComponent<ArmyChess.BianshenImageScp>();
        bianshenImgScp.SetTitle("变身中");
        bianshenImgScp.gameObject.SetActive(true);

        // 生成随机转盘中的棋子
        List<PieceScp.ROLE> roleList = new List<PieceScp.ROLE> {
            PieceScp.ROLE.SILING,
            PieceScp.ROLE.DILEI,
            PieceScp.ROLE.SIZHANG,
            PieceScp.ROLE.YINZHANG,
            PieceScp.ROLE.LVZHANG,
            PieceScp.ROLE.JUNZHANG,
            PieceScp.ROLE.LIANZHANG,
            PieceScp.ROLE.TUANZHANG,
            PieceScp.ROLE.ZHADAN,
            PieceScp.ROLE.GONGBING
        };
        bianshenImgScp.StartWheel(vPieceOld.camp, roleList);

        // Polls the wheel every 0.1 s until it reports that it has stopped.
        while (!bianshenImgScp.IsOver())
        {
            yield return new WaitForSeconds(0.1f);
        }

        VirtualPiece vPieceNew = bianshenImgScp.GetWheelPiece();

        // 防止导致状态缺失出错
        vPieceNew.status = vPieceOld.status;
        vPieceNew.rowCol = vPieceOld.rowCol;

        yield return new WaitForSeconds(0.5f);
        bianshenImgScp.ClearWheel();
        bianshenImgScp.gameObject.SetActive(false);

        // The scene piece and the virtual piece are swapped together, so the two grids stay
        // consistent; the new scene piece is created with its outline on.
        DestroyPiece(row, col);
        InitOnePiece(vPieceNew, true);
        virtualChessBoard.ChangePiece(vPieceOld, vPieceNew);

        playerCurrent.ClearClick();

        if (vPieceOld.camp == PieceScp.CAMP.RED)
        {
            bianshengCntRed += 1;
            virtualChessBoard.bianshengCntRed += 1;
        }
        else if (vPieceOld.camp == PieceScp.CAMP.BLUE)
        {
            bianshengCntBlue += 1;
            virtualChessBoard.bianshengCntBlue += 1;
        }

        SaveChessBoard();

        SetActive(true);
    }

    /// <summary>
    /// Rangzi sequence: it spins a wheel and removes one piece of the given camp whose role matches
    /// the result.
    /// </summary>
    IEnumerator Rangzi(PieceScp.CAMP camp)
    {
        // Waits until the board becomes active, then keeps it inactive while the wheel runs.
        while (!activeFlag)
        {
            yield return new WaitForSeconds(0.1f);
        }
        SetActive(false);

        Transform bianshenImg = canvasScp.GetBianshenImage();
        ArmyChess.BianshenImageScp bianshenImgScp = bianshenImg.GetComponent<ArmyChess.BianshenImageScp>();
        bianshenImgScp.SetTitle("让子中");
        bianshenImgScp.gameObject.SetActive(true);

        // 生成随机转盘中的棋子
        List<PieceScp.ROLE> roleList = new List<PieceScp.ROLE> {
            PieceScp.ROLE.SILING,
            PieceScp.ROLE.LVZHANG,
            PieceScp.ROLE.SIZHANG,
            PieceScp.ROLE.JUNZHANG,
            PieceScp.ROLE.ZHADAN,
            PieceScp.ROLE.JUNZHANG,
            PieceScp.ROLE.ZHADAN,
            PieceScp.ROLE.SIZHANG,
            PieceScp.ROLE.SILING,
            PieceScp.ROLE.LVZHANG,
        };
        // The role list holds five roles, twice each: SILING, LVZHANG, SIZHANG, JUNZHANG and
        // ZHADAN.
        bianshenImgScp.StartWheel(camp, roleList);

        while (!bianshenImgScp.IsOver())
        {
            yield return new WaitForSeconds(0.1f);
        }

        VirtualPiece vPieceChoose = bianshenImgScp.GetWheelPiece();

        yield return new WaitForSeconds(0.5f);
        bianshenImgScp.ClearWheel();
        bianshenImgScp.gameObject.SetActive(false);

        // 摧毁让子的棋子
        foreach (VirtualPiece vPiece in virtualChessBoard.PieceIter(camp))
        {
            // Only the first matching piece is removed, because of the break. If none matches,
            // nothing is removed and no save happens.
            if (vPiece.role == vPieceChoose.role)
            {
                int row = (int)vPiece.rowCol.x;
                int col = (int)vPiece.rowCol.y;
                DestroyPiece(row, col);
                // HandicapPiece removes the piece from the virtual board; the counters mirror the
                // removal into the save.
                virtualChessBoard.HandicapPiece(row, col);
                if (camp == PieceScp.CAMP.RED)
                {
                    rangziCntRed += 1;
                    virtualChessBoard.rangziCntRed += 1;
                }
                else if (camp == PieceScp.CAMP.BLUE)
                {
                    rangziCntBlue += 1;
                    virtualChessBoard.rangziCntBlue += 1;
                }
                SaveChessBoard();
                break;
            }
        }

        canvasScp.ShowGameTitle();

        SetActive(true);
    }

    // 外框选中
    public void AddOutline(int row, int col)
    {
        // Clears every outline first, so at most one piece is highlighted; pieces[row, col] must
        // not be null here.
        Transform t = pieces[row, col];

        DeAllPiecesOutline();
        t.GetComponent<PieceScp>().AddOutline();

        StartCoroutine(voicePlayScp.PlayAudio_Touch());
    }

    public void ZoomOutline(int row, int col, bool zoom)
    {
        Transform t = pieces[row, col];
        t.GetComponent<PieceScp>().ZoomOutline(zoom);
    }

    /// <summary>
    /// Removes outlines from all scene pieces, skipping empty cells.
    /// </summary>
    public void DeAllPiecesOutline()
    {
        Transform[,] pieces = this.pieces;

        int rowMax = pieces.GetUpperBound(0);
        int colMax = pieces.GetUpperBound(1);

        for (int row = pieces.GetLowerBound(0); row <= rowMax; ++row)
        {
            for (int col = pieces.GetLowerBound(1); col <= colMax; ++col)
            {
                Transform t = pieces[row, col];
                if (t != null)
                {
                    t.GetComponent<PieceScp>().DeOutline();
                }
            }
        }
    }

    /// <summary>
    /// Destroys all the path arrows from the last move and starts a new list.
    /// </summary>
    public void DeAllArrow()
    {
        foreach (Transform arrow in arrowList)
        {
            GameObject.DestroyImmediate(arrow.gameObject);
        }
        arrowList = new List<Transform>();
    }

    // 判断是否有棋子尚在翻转
    public bool HasPieceRolling()
    {
        Transform[,] pieces = this.pieces;

        int rowMax = pieces.GetUpperBound(0);
        int colMax = pieces.GetUpperBound(1);

        for (int row = pieces.GetLowerBound(0); row <= rowMax; ++row)
        {
            for (int col = pieces.GetLowerBound(1); col <= colMax; ++col)
            {
                Transform t = pieces[row, col];
                if (t == null)
                {
                    continue;
                }

                PieceScp piece = t.GetComponent<PieceScp>();
                PieceScp.STATUS status = piece.GetStatus();
                // A single rolling piece is enough to report true.
                if (status == PieceScp.STATUS.ROLLING)
                {
                    return true;
                }
            }
        }
        return false;
    }

    // Picture size
    public float WidthPicture2Screen(float widthPicture)
    {
        // Converts picture pixels to screen pixels; at 1080 px screen width, 620 becomes about
        // 539.6.
        return widthPicture * scaleWidthPicture2Screen;
    }

    public float HeightPicture2Screen(float heightPicture)
    {
        return heightPicture * scaleHeightPicture2Screen;
    }

    public float WidthScreen2Picture(float widthScreen)
    {
        // Inverse of WidthPicture2Screen. It divides by the scale, so it needs Start to have run.
        return widthScreen / scaleWidthPicture2Screen;
    }

    public float HeightScreen2Picture(float heightScreen)
    {
        return heightScreen / scaleHeightPicture2Screen;
    }

    public float WidthScreen2Unit(float widthScreen)
    {
        // Converts screen pixels to world units around the screen center, at 100 pixels per unit:
        // on a 1080 px screen, x 540 gives 0 and x 1080 gives 5.4.
        return (widthScreen - Screen.width / 2.0f) / 100.0f;
    }

    public float HeightScreen2Unit(float heightScreen)
    {
        return (heightScreen - Screen.height / 2.0f) / 100.0f;
    }

    /// <summary>
    /// Finds the cell whose center window contains the point: ±93.6 picture px horizontally and
    /// ±46.8 vertically. Points between windows give -1 for that axis. On a 1080x1920 screen, (540,
    /// 830) maps to picture (620.5, 954.1), which is column 2, row 5.
    /// </summary>
    public Vector2 Screen2RowCol(Vector3 screenPos)
    {
        int row = -1;
        int col = -1;

        float widthScreen = screenPos.x;
        float heightScreen = screenPos.y;

        float widthPicture = WidthScreen2Picture(widthScreen);
        float heightPicture = HeightScreen2Picture(heightScreen);

        float widthCenter;
        float heightCenter;

        for (int _col = 0; _col < boardWidth; ++_col)
        {
            widthCenter = originWidthPicture + (_col) * 1.0f * intervalWidthPicture;
            if (widthPicture >= widthCenter - 93.6f && widthPicture <= widthCenter + 93.6f)
            {
                col = _col;
                break;
            }
        }

        for (int _row = 0; _row < boardHeight; ++_row)
        {
            if (_row < 6)
            {
                // Lower half; for example, row 5's center is 240 + 5*142.5 = 952.5.
                heightCenter = originHeightPicture + _row * 1.0f * intervalHeight1Picture;
            }
            else
            {
                // The upper half drops one interval and adds the wider middle gap; row 6 is 240 +
                // 5*142.5 + 313 = 1265.5.
                heightCenter = originHeightPicture + (_row - 1) * 1.0f * intervalHeight1Picture + intervalHeight2Picture;
            }
            if (heightPicture >= heightCenter - 46.8f && heightPicture <= heightCenter + 46.8f)
            {
                row = _row;
                break;
            }
        }

        return new Vector2(row, col);
    }

    /// <summary>
    /// Inverse of Screen2RowCol: returns the screen position of a cell's center, and (-1,-1,-1) for
    /// negative input. Row 7, column 1 is picture (371, 1408), which on a 1080x1920 screen is about
    /// (322.9, 1224.9).
    /// </summary>
    public Vector3 RowCol2Screen(Vector2 rowCol)
    {
        int row = (int)rowCol.x;
        int col = (int)rowCol.y;

        if (row < 0 || col < 0)
        {
            return new Vector3(-1, -1, -1);
        }

        float widthPicture = originWidthPicture + (col) * intervalWidthPicture;
        float heightPicture;
        if (row < 6)
        {
            heightPicture = originHeightPicture + row * intervalHeight1Picture;
            
        }
        else
        {
            heightPicture = originHeightPicture + (row - 1) * intervalHeight1Picture + intervalHeight2Picture;
        }

        float widthScreen = WidthPicture2Screen(widthPicture);
        float heightScreen = HeightPicture2Screen(heightPicture);

        return new Vector3(widthScreen, heightScreen, 0);
    }

    /// <summary>
    /// Creates new players for both camps and starts on the human's side; callers resuming an AI
    /// turn follow this with TurnPlayer.
    /// </summary>
    private void InitPlayers()
    {
        playerRed = new PlayerScp.Player(transform, PieceScp.CAMP.RED);
        playerBlue = new PlayerScp.Player(transform, PieceScp.CAMP.BLUE);
        playerCurrent = (campPlayer == PieceScp.CAMP.RED) ? playerRed : playerBlue;
    }

    /// <summary>
    /// Places one piece at its cell center, half a unit above the board, and stores it in pieces.
    /// Face-down pieces are turned 180 degrees about their local z axis.
    /// </summary>
    private void InitOnePiece(
        int row, int col, PieceScp.CAMP camp, PieceScp.ROLE role, PieceScp.STATUS status, bool outline = false)
    {
        Vector3 screenPos = RowCol2Screen(new Vector2(row, col));
        float width = WidthScreen2Unit(screenPos.x);
        float height = HeightScreen2Unit(screenPos.y);

        Transform tNew = GameObject.Instantiate(
            piecePrefab, new Vector3(width, 0.5f, height), piecePrefab.rotation
        );
        tNew.GetComponent<PieceScp>().InitParam(
            transform, camp, role, status, new Vector2(row, col), outline
        );
        if (status == PieceScp.STATUS.BACK)
        {
            tNew.Rotate(new Vector3(0, 0, 180), Space.Self);
        }
        pieces[row, col] = tNew;
    }

    private void InitOnePiece(VirtualPiece vPiece, bool outline = false)
    {
        int row = (int)vPiece.rowCol.x;
        int col = (int)vPiece.rowCol.y;
        InitOnePiece(row, col, vPiece.camp, vPiece.role, vPiece.status, outline);
    }

    /// <summary>
    /// Deals a new random layout: each camp gets the same 25 roles, shuffled separately, and the 50
    /// cells that are not XINGYIN are filled face down.
    /// </summary>
    private void InitPieces()
    {
        DeAllArrow();
        DestroyPieceAll();

        PieceScp.ROLE[] roles = {
            PieceScp.ROLE.JUNQI,
            PieceScp.ROLE.SILING, PieceScp.ROLE.JUNZHANG, PieceScp.ROLE.SIZHANG, PieceScp.ROLE.SIZHANG, PieceScp.ROLE.LVZHANG,
            PieceScp.ROLE.LVZHANG, PieceScp.ROLE.TUANZHANG, PieceScp.ROLE.TUANZHANG, PieceScp.ROLE.YINZHANG,
            PieceScp.ROLE.YINZHANG, PieceScp.ROLE.LIANZHANG, PieceScp.ROLE.LIANZHANG, PieceScp.ROLE.LIANZHANG,
            PieceScp.ROLE.PAIZHANG, PieceScp.ROLE.PAIZHANG, PieceScp.ROLE.PAIZHANG, PieceScp.ROLE.GONGBING,
            PieceScp.ROLE.GONGBING, PieceScp.ROLE.GONGBING, PieceScp.ROLE.DILEI, PieceScp.ROLE.DILEI, PieceScp.ROLE.DILEI,
            PieceScp.ROLE.ZHADAN, PieceScp.ROLE.ZHADAN
        };
        PieceScp.ROLE[] rolesRed = new PieceScp.ROLE[roles.Length];
        PieceScp.ROLE[] rolesBlue = new PieceScp.ROLE[roles.Length];
        roles.CopyTo(rolesRed, 0);
        roles.CopyTo(rolesBlue, 0);

        PieceScp.ROLE tmpRole;
        // Each index swaps with a random index over the whole array, for red and blue
        // independently.
        for (int i = 0; i < roles.Length; ++i)
        {
            int j = Random.Range(0, roles.Length);
            if (i != j)
            {
                tmpRole = rolesRed[i];
                rolesRed[i] = rolesRed[j];
                rolesRed[j] = tmpRole;
            }

            int k = Random.Range(0, roles.Length);
            if (i != k)
            {
                tmpRole = rolesBlue[i];
                rolesBlue[i] = rolesBlue[k];
                rolesBlue[k] = tmpRole;
            }
        }

        int numRed = 0;
        int numBlue = 0;

        for (int r = 0; r < boardHeight; ++r)
        {
            for (int c = 0; c < boardWidth; ++c)
            {
                // These ten cells are the XINGYIN cells of encampmentPosition, which start empty.
                if (
                    (r == 2 && c == 1) || (r == 2 && c == 3) || (r == 3 && c == 2) || (r == 4 && c == 1) || (r == 4 && c == 3) 
                    || (r == 7 && c == 1) || (r == 7 && c == 3) || (r == 8 && c == 2) || (r == 9 && c == 1) || (r == 9 && c == 3)
                )
                {
                    pieces[r, c] = null;
                    continue;
                }

                PieceScp.CAMP camp;
                PieceScp.ROLE role;

                // Each cell picks a camp at random and falls back to the other once that camp's 25
                // pieces are used up. The 50 free cells match the 50 pieces, so both stocks run
                // out on the last cell.
                int randCamp = Random.Range(0, 2);
                if (randCamp == 0 && numRed < roles.Length)
                {
                    camp = PieceScp.CAMP.RED;
                    role = rolesRed[numRed++];
                }
                else if (randCamp == 1 && numBlue < roles.Length)
                {
                    camp = PieceScp.CAMP.BLUE;
                    role = rolesBlue[numBlue++];
                }
                else if (numRed < roles.Length)
                {
                    camp = PieceScp.CAMP.RED;
                    role = rolesRed[numRed++];
                }
                else if (numBlue < roles.Length)
                {
                    camp = PieceScp.CAMP.BLUE;
                    role = rolesBlue[numBlue++];
                }
                else
                {
                    Debug.Log("Error");
                    continue;
                }

                InitOnePiece(r, c, camp, role, PieceScp.STATUS.BACK);
            }
        }
    }

    /// <summary>
    /// Rebuilds the scene from a virtual board, as after a load or undo; the arrows and all old
    /// pieces are removed first.
    /// </summary>
    private void InitPieces(VirtualChessBoard vChessBoard)
    {
        DeAllArrow();
        DestroyPieceAll();

        foreach (VirtualPiece vPiece in vChessBoard.PieceIter())
        {
            InitOnePiece(vPiece);
        }
    }
}
