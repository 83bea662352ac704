/*
 * Runs a single Sudoku board screen: it lays out the 9x9 cells on a fixed board picture, turns
 * touches into cell selections, checks written numbers against the answer grid, and decides win or
 * loss. Start measures the board, builds the picture-space cell centres and the three horizontal
 * pan positions, then loads a saved or new puzzle, starts a once-per-second recorder coroutine and
 * a background save thread. The coroutine and the save thread share the round record, guarded by
 * gameSaveLock. Tool scripts call Write, Erase and Help, which act on the cell stored in
 * clickRowCol. In share mode a horizontal swipe slides the board between three segments.
 */
namespace Sudoku
{
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;
	using Rate;
	using ToolsScp;
	using Audio;
	using home;
	using System.Collections;
	using Ads;
	using System.Threading;

	/// <summary>
	/// Must sit on a RectTransform whose children include Board, Grid, NumsBar, the slide signs,
	/// the timer, the error text and the buttons that Start looks up by name.
	/// </summary>
	public class SudokuBoardScp: MonoBehaviour
	{
		private int curHorizontalSeg = 0;
		private int curVerticalSeg = 0;
		/// <summary>
		/// Segment width in cells; with orderBlock this gives the 6-cell step between pan segments.
		/// </summary>
		private readonly int segOrder = 9;//的确是9
		private readonly int numNum = 9;
		/// <summary>
		/// Copies of each digit in a full grid, recomputed by SetSudoku; RefreshNum hides a digit
		/// button once this many are on the board.
		/// </summary>
		private int numCnt = 9;
		private int rowTotalNum = 9;//不会改
		/// <summary>
		/// Width in cells of the storage array and of the picture's cell-centre grid.
		/// </summary>
		private int colTotalNum = 21;//不会改
		/// <summary>
		/// Actual puzzle height and width, taken from the loaded data by SetSudoku; loops over the
		/// live cells use these, not the totals.
		/// </summary>
		private int rowNum = 9;//数据存取
		private int colNum = 9;//数据存取
		private readonly int orderBlock = 3;//块的规模，只会是3
		/// <summary>
		/// Jagged [rowTotalNum][colTotalNum] array of cell objects, allocated once; cells are
		/// instantiated lazily and reused across puzzles.
		/// </summary>
		private SudokuNumPrefScp[][] numPrefArr = null;
		/// <summary>
		/// Selected cell in puzzle coordinates; (-1,-1) means nothing is selected, and Write, Erase
		/// and Help then do nothing.
		/// </summary>
		private Vector2Int clickRowCol = new Vector2Int(-1, -1);
		private bool isPause = false;
		private bool isClickOn = true;
		private bool isGameOver = false;
		private bool isWinner = true;
		/// <summary>
		/// Background thread that saves every second; gameSaveQuitSignal asks it to stop after its
		/// current pass.
		/// </summary>
		private Thread gameSaveThr = null;
		private bool gameSaveQuitSignal = false;
		private readonly object gameSaveLock = new object();//保存线程与主线程共用记录的锁
		private bool inited = false;
		//每张图片大小
		public float originWidth;
		public float originHeight;
		//按照模式分别建立每张图片的大小
		//每张图片大小
		private static Dictionary<GameStarterScp.GAMEMODE, Vector2> sizeBoardPictureDict = new Dictionary<GameStarterScp.GAMEMODE, Vector2>()
		{
			{ GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN, new Vector2(1242, 1334)},
			{ GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI, new Vector2(1242, 1334)},
			{ GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG, new Vector2(1242, 1334)},
			{ GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN, new Vector2(1242, 1334)},
			{ GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI, new Vector2(1242, 1334)},
			{ GameStarterScp.GAMEMODE.SUDOKU_SHARE, new Vector2(1242, 1334)}
		};
		/// <summary>
		/// Cell-centre grid size per mode: x counts rows and y counts columns, despite being read
		/// into cntWidth and cntHeight.
		/// </summary>
		private static Dictionary<GameStarterScp.GAMEMODE, Vector2Int> rowColTotalDict = new Dictionary<GameStarterScp.GAMEMODE, Vector2Int>()
		{
			{ GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN, new Vector2Int(9, 21)},
			{ GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI, new Vector2Int(9, 21)},
			{ GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG, new Vector2Int(9, 21)},
			{ GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN, new Vector2Int(9, 21)},
			{ GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI, new Vector2Int(9, 21)},
			{ GameStarterScp.GAMEMODE.SUDOKU_SHARE, new Vector2Int(9, 21)}
		};
		//左下角第一棋子的位置
		private static Dictionary<GameStarterScp.GAMEMODE, Vector2> originPiecePictureDict = new Dictionary<GameStarterScp.GAMEMODE, Vector2>()
		{
			{ GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN, new Vector2(89, 150)},
			{ GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI, new Vector2(89, 150)},
			{ GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG, new Vector2(89, 150)},
			{ GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN, new Vector2(89, 150)},
			{ GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI, new Vector2(89, 150)},
			{ GameStarterScp.GAMEMODE.SUDOKU_SHARE, new Vector2(89, 150)}
		};
		//每个棋子的大小
		private static Dictionary<GameStarterScp.GAMEMODE, Vector3> sizePiecePictureDict = new Dictionary<GameStarterScp.GAMEMODE, Vector3>()
		{
			{ GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN, new Vector3(133, 133, 0)},
			{ GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI, new Vector3(133, 133, 0)},
			{ GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG, new Vector3(133, 133, 0)},
			{ GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN, new Vector3(133, 133, 0)},
			{ GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI, new Vector3(133, 133, 0)},
			{ GameStarterScp.GAMEMODE.SUDOKU_SHARE, new Vector3(133, 133, 0)}
		};
		//各个变量
		private float scaleWidthPicture2Screen;
		private float scaleHeightPicture2Screen;
		/// <summary>
		/// Picture-space centre of each cell, indexed [row, col]; filled in Start and searched by
		/// Screen2RowCol.
		/// </summary>
		private Vector2[,] centerPosPictureArr;
		/// <summary>
		/// Screen-space corners of the board rectangle, used to decide whether a touch is on the
		/// board.
		/// </summary>
		private Vector2 leftBottomScreen;
		private Vector2 rightTopScreen;
		private SudokuBGScp sudokuBGScp;
		private Audio.AudioPlayerSudokuBGScp audioBG;
		private Audio.AudioPlayerSudokuScp audioPlay;
		private bool isMouseDown = false;
		private bool isMouseUp = false;
		private bool isMouseMoved = false;
		/// <summary>
		/// Three pan targets (segments 0, 1 and 2) for the board and grid, as local and anchored
		/// positions.
		/// </summary>
		private Dictionary<int, Vector3> boardHorizontalPosition;
		private Dictionary<int, Vector3> gridHorizontalPosition;
		private Dictionary<int, Vector2> boardHorizontalAnchorPosition;
		private Dictionary<int, Vector2> gridHorizontalAnchorPosition;
		/// <summary>
		/// Segment being animated towards; -1 means no target has been chosen yet for the current
		/// release.
		/// </summary>
		private int nextHorizontalSeg = -1;
		private Vector3 curBoardVelocity = Vector3.zero;
		private Vector3 curGridVelocity = Vector3.zero;
		private Vector2 curBoardVelocity2D = Vector2.zero;
		private Vector2 curGridVelocity2D = Vector2.zero;
		/// <summary>
		/// Multiplied by Time.deltaTime to give the SmoothDamp time, so the snap takes only a few
		/// frames.
		/// </summary>
		private float moveTime = 2f;
		private float moveTotal = 0f;
		private SudokuDataScp sudokuData;
		private int sudokuId;
		private SudokuNumScp[] numArr;
		private int[][] numAnswer;
		private RectTransform boardRect;
		private RectTransform gridRect;
		private RawImage slideSign_left;
		private RawImage slideSign_right;
		private Tools_PencilScp toolsPencilScp;
		private Tools_EraserScp toolsEraserScp;
		private Tools_UndoScp toolsUndoScp;
		private Tools_HelpScp toolsHelpScp;
		private Button pauseButton;
		private Button returnButton;
		private Text errorText;
		private Text timerText;
		private RawImage pauseImg;
		private int errorCnt = 0;
		/// <summary>
		/// Error limit; ShowError sets it to 3, or int.MaxValue when the error counter setting is
		/// off, which makes loss impossible.
		/// </summary>
		private int errorTotal = 3;
		/// <summary>
		/// Play time in whole seconds, advanced once per second by the recorder coroutine.
		/// </summary>
		private int timeCost = 0;
		private SudokuGameOverScp sudokuGameOverScp;
		public Transform numPref;
		private GameRecorderScp gameRecorderScp;
		private RoundRecorder roundRecorder;
		private IEnumerator hideSlideSignCoroutine = null;
		private Vector2 mouseScreenPosDown;
		private Vector2 mouseScreenPosBefore;
		private Vector2 mouseScreenPosCur;


		/// <summary>
		/// Resizes the board so it keeps the board picture's aspect ratio: height = 1334/1242 *
		/// width, e.g. 1242 wide gives 1334 high. On 4:3 screens both are scaled by 0.7. This runs
		/// before Start, so Start measures the resized rect.
		/// </summary>
		private void OnEnable()
		{
			sudokuBGScp = GameObject.Find("SudokuBG").GetComponent<SudokuBGScp>();
			//使用棋盘大小
			audioBG = GameObject.Find("AudioBackground").GetComponent<AudioPlayerSudokuBGScp>();
			audioPlay = GameObject.Find("AudioPlay").GetComponent<AudioPlayerSudokuScp>();
			RectTransform rt = GetComponent<RectTransform>();
			float width = rt.rect.width;
			float height = sizeBoardPictureDict[sudokuBGScp.gameMode].y / sizeBoardPictureDict[sudokuBGScp.gameMode].x * width;
			//4/3的情况需要调整
			if (sudokuBGScp.screenScale == AppEntryScp.ScreenScale.S_4_3)
			{
				width *= 0.7f;
				height *= 0.7f;
			}
			rt.SetRectTransformSize(new Vector2(width, height));
		}
		/// <summary>
		/// The order matters: boardRect, gridRect and the pan dictionaries must exist before
		/// LoadSudoku, because SetSudoku moves the board to segment 0. The save thread starts only
		/// after a puzzle is loaded.
		/// </summary>
		private void Start()
		{
			//初始化三个过渡变量
			RectTransform rt = GetComponent<RectTransform>();
			// Ratio of the actual rect to the designed size, used only to scale the font sizes
			// below.
			float scaleWidth = rt.rect.width / originWidth;
			float scaleHeight = rt.rect.height / originHeight;
			//初始化各参数
			Vector2 boardCenterWorld = sudokuBGScp.GetPositionInScreen(transform.position);
			float boardWidthScreen = rt.rect.width;
			float boardHeightScreen = rt.rect.height;
			//左下和右上角都用屏幕坐标
			leftBottomScreen = new Vector2(boardCenterWorld.x - (boardWidthScreen / 2), boardCenterWorld.y - (boardHeightScreen / 2));
			rightTopScreen = new Vector2(boardCenterWorld.x + (boardWidthScreen / 2), boardCenterWorld.y + (boardHeightScreen / 2));
			//每张图片大小
			float widthPicture = sizeBoardPictureDict[sudokuBGScp.gameMode].x;
			float heightPicture = sizeBoardPictureDict[sudokuBGScp.gameMode].y;
			//求横纵比例
			scaleWidthPicture2Screen = boardWidthScreen / widthPicture;
			scaleHeightPicture2Screen = boardHeightScreen / heightPicture;
			//计算每个棋子图片中心
			int cntWidth = rowColTotalDict[sudokuBGScp.gameMode].x;//以行数为准(横坐标就要乘横比例)
			int cntHeight = rowColTotalDict[sudokuBGScp.gameMode].y;//以行数为准(纵坐标就要乘纵比例)
			float originX = originPiecePictureDict[sudokuBGScp.gameMode].x;//原点的x
			float originY = originPiecePictureDict[sudokuBGScp.gameMode].y;//原点的y
			float sizeWidth = sizePiecePictureDict[sudokuBGScp.gameMode].x;//单个棋子大小x
			float sizeHeight = sizePiecePictureDict[sudokuBGScp.gameMode].y;//单个棋子大小y
			float EachOffsetPictureSize = sizePiecePictureDict[sudokuBGScp.gameMode].z;//两个棋子之间的间隔 
			centerPosPictureArr = new Vector2[cntWidth, cntHeight];
			for (int i = 0; i < cntWidth; i++)
			{
				for (int j = 0; j < cntHeight; j++)
				{
					// Column j moves along x and row i along y. For example, row 1, column 2 gives
					// (89 + 133*2, 150 + 133) = (355, 283).
					float rowCenterPosPictureX = originX + (sizeWidth + EachOffsetPictureSize) * j;
					float rowCenterPosPictureY = originY + (sizeHeight + EachOffsetPictureSize) * i;
					centerPosPictureArr[i, j] = new Vector2(rowCenterPosPictureX, rowCenterPosPictureY);
				}
			}
			//初始化按钮、文本框
			toolsPencilScp = GameObject.Find("Tools_Pencil").GetComponent<Tools_PencilScp>();
			toolsEraserScp = GameObject.Find("Tools_Eraser").GetComponent<Tools_EraserScp>();
			toolsUndoScp = GameObject.Find("Tools_Undo").GetComponent<Tools_UndoScp>();
			toolsHelpScp = GameObject.Find("Tools_Help").GetComponent<Tools_HelpScp>();
			slideSign_left = transform.Find("SlideSign_Left").GetComponent<RawImage>();
			slideSign_right = transform.Find("SlideSign_Right").GetComponent<RawImage>();
			pauseButton = transform.Find("PauseButton").GetComponent<Button>();
			returnButton = transform.Find("ReturnButton").GetComponent<Button>();
			errorText = transform.Find("Error").GetComponent<Text>();
			errorText.fontSize = (int)(errorText.fontSize * scaleWidth);
			timerText = transform.Find("Timer").GetComponent<Text>();
			timerText.fontSize = (int)(timerText.fontSize * scaleWidth);
			pauseImg = transform.Find("PauseImg").GetComponent<RawImage>();
			pauseImg.gameObject.SetActive(false);
			sudokuGameOverScp = GameObject.Find("SudokuGameOver").GetComponent<SudokuGameOverScp>();
			numArr = new SudokuNumScp[numNum];//不会改
			for (int i = 0; i < numNum; ++i)
			{
				numArr[i] = transform.Find("NumsBar").Find(string.Format("Num{0}", i + 1)).GetComponent<SudokuNumScp>();
			}
			//board
			//grid
			boardRect = transform.Find("Board").GetComponent<RectTransform>();
			gridRect = transform.Find("Grid").GetComponent<RectTransform>();
			Vector3 curBoardPos = boardRect.localPosition;
			Vector2 curBoardAnchorPos = boardRect.anchoredPosition;
			Vector3 targetBoardPos = new Vector3(0, curBoardPos.y, curBoardPos.z);
			Vector2 targetBoardAnchorPos = new Vector2(0, curBoardAnchorPos.y);
			// Distance from the current x to 0. Segment 1 is shifted left by this once and segment
			// 2 twice, so a board starting at x = 300 gets targets 300, 0 and -300.
			float horizontalOffset = Mathf.Abs(curBoardPos.x - targetBoardPos.x);
			boardHorizontalPosition = new Dictionary<int, Vector3>();
			boardHorizontalAnchorPosition = new Dictionary<int, Vector2>();
			boardHorizontalPosition[0] = curBoardPos;
			boardHorizontalPosition[1] = new Vector3(curBoardPos.x - horizontalOffset, curBoardPos.y, curBoardPos.z);
			boardHorizontalPosition[2] = new Vector3(curBoardPos.x - horizontalOffset * 2, curBoardPos.y, curBoardPos.z);
			boardHorizontalAnchorPosition[0] = curBoardAnchorPos;
			// A Vector3 is built here but stored in a Vector2 dictionary; the implicit conversion
			// drops z.
			boardHorizontalAnchorPosition[1] = new Vector3(curBoardAnchorPos.x - horizontalOffset, curBoardAnchorPos.y);
			boardHorizontalAnchorPosition[2] = new Vector3(curBoardAnchorPos.x - horizontalOffset * 2, curBoardAnchorPos.y);
			// The same three pan targets are computed for the grid from its own starting position.
			curBoardPos = gridRect.localPosition;
			curBoardAnchorPos = gridRect.anchoredPosition;
			targetBoardPos = new Vector3(0, curBoardPos.y, curBoardPos.z);
			targetBoardAnchorPos = new Vector2(0, curBoardAnchorPos.y);
			horizontalOffset = Mathf.Abs(curBoardPos.x - targetBoardPos.x);
			gridHorizontalPosition = new Dictionary<int, Vector3>();
			gridHorizontalAnchorPosition = new Dictionary<int, Vector2>();
			gridHorizontalPosition[0] = curBoardPos;
			gridHorizontalPosition[1] = new Vector3(curBoardPos.x - horizontalOffset, curBoardPos.y, curBoardPos.z);
			gridHorizontalPosition[2] = new Vector3(curBoardPos.x - horizontalOffset * 2, curBoardPos.y, curBoardPos.z);
			gridHorizontalAnchorPosition[0] = curBoardAnchorPos;
			gridHorizontalAnchorPosition[1] = new Vector3(curBoardAnchorPos.x - horizontalOffset, curBoardAnchorPos.y);
			gridHorizontalAnchorPosition[2] = new Vector3(curBoardAnchorPos.x - horizontalOffset * 2, curBoardAnchorPos.y);
			//判断是否存在已有游戏
			LoadSudoku();
			StartCoroutine(GameRecorderCoroutine());
			GameSaveStart();
			AdsScp.ShowBannerAds(sudokuBGScp.gameMode);
		}
		//写保存线程
		private void GameSave()
		{
			Debug.Log("Start game save thread.");
			while (true)
			{
				Thread.Sleep(1000);
				if (!IsPause() && IsClickOn())
				{
					lock (gameSaveLock)
					{
						UpdateRoundRecorder();
						gameRecorderScp.Save();
					}
				}
				if (gameSaveQuitSignal) break;
			}
			Debug.Log("Quit game save thread.");
		}
		/// <summary>
		/// Stops any running save thread before creating a new one, so at most one is ever running.
		/// </summary>
		private void GameSaveStart()
		{
			GameSaveQuit();
			gameSaveThr = new Thread(GameSave);
			gameSaveQuitSignal = false;
			gameSaveThr.Start();
		}
		private void GameSaveQuit()
		{
			// Join blocks the calling thread until the saver sees the signal and leaves its loop.
			if (gameSaveThr != null)
			{
				gameSaveQuitSignal = true;
				gameSaveThr.Join();//等待进程推出
				gameSaveThr = null;
			}
		}
		private void OnDestroy()
		{
			GameSaveQuit();
		}
		private void OnApplicationQuit()
		{
			GameSaveQuit();
		}
		private void Update()
		{
			// On the first frame only: starts the background music, and shows the home screen on
			// the first start-up.
			if (!inited)
			{
				inited = true;
				//播放BGM
				audioBG.Play();
				//显示home界面
				if (sudokuBGScp.isFirstStartUp)
				{
					sudokuBGScp.sudokuHomeScp.Show();
				}
			}
			if (!IsGameOver())
			{
				//游戏处于不暂停状态
				if (!IsPause())
				{
					//游戏页面处于非禁用状态
					if (IsClickOn())
					{
						// On press, record the touch position and arm dragging only when it hits a
						// cell. A tap is then accepted on release, if no swipe was detected, using
						// the press position rather than the release position.
						if (Input.GetMouseButtonDown(0))
						{
							isMouseUp = false;
							moveTotal = 0;
							mouseScreenPosDown = sudokuBGScp.GetMousePositionInScreen();
							mouseScreenPosBefore = mouseScreenPosDown;
							//首先获取屏幕上的棋盘位置(按下才给出标记)
							Vector2Int local = Screen2RowCol(mouseScreenPosDown);
							Vector2Int global = RowColSegmentToGlobal(local.x, local.y);
							int row = global.x;
							int col = global.y;
							if (row >= 0 && col >= 0)
							{
								isMouseDown = true;
							}
						}
						else
						{
							if (Input.GetMouseButtonUp(0))
							{
								if (!isMouseMoved)
								{
									Vector2Int local = Screen2RowCol(mouseScreenPosDown);
									Vector2Int global = RowColSegmentToGlobal(local.x, local.y);
									int row = global.x;
									int col = global.y;
									if (row >= 0 && col >= 0)
									{
										Click(row, col);
									}
								}
							}
						}
					}
				}
			}
			//鼠标抬起
			if (Input.GetMouseButtonUp(0))
			{
				isMouseDown = false;
				isMouseUp = true;
				nextHorizontalSeg = -1;
			}
			// Only share mode supports swiping between segments; other modes stop here.
			if (sudokuBGScp.gameMode != GameStarterScp.GAMEMODE.SUDOKU_SHARE) return;
			if (isMouseDown)
			{
				//检测横轴
				mouseScreenPosCur = sudokuBGScp.GetMousePositionInScreen();
				float mouseWidthOffset = mouseScreenPosCur.x - mouseScreenPosBefore.x;
				moveTotal += mouseWidthOffset;
				mouseScreenPosBefore = mouseScreenPosCur;
				// A swipe counts once the total horizontal drag reaches an eighth of the screen
				// width, e.g. 135 px on a 1080-wide screen. While isMouseMoved is true, releases
				// do not register as taps.
				if (Mathf.Abs(moveTotal) >= Screen.width / 8f) isMouseMoved = true;
			}
			else
			{
				if (isMouseUp && isMouseMoved)
				{
					if (nextHorizontalSeg < 0)
					{
						// A drag to the right (positive) moves to the previous segment and a drag
						// to the left moves to the next one, clamped to 0..2.
						nextHorizontalSeg = curHorizontalSeg + (moveTotal > 0 ? -1 : 1);
						if (nextHorizontalSeg < 0) nextHorizontalSeg = 0;
						if (nextHorizontalSeg >= boardHorizontalAnchorPosition.Count) nextHorizontalSeg = boardHorizontalAnchorPosition.Count - 1;
					}
					//检测运动过程
					boardRect.anchoredPosition = Vector2.SmoothDamp(boardRect.anchoredPosition, boardHorizontalAnchorPosition[nextHorizontalSeg], ref curBoardVelocity2D, moveTime * Time.deltaTime);
					gridRect.anchoredPosition = Vector2.SmoothDamp(gridRect.anchoredPosition, gridHorizontalAnchorPosition[nextHorizontalSeg], ref curGridVelocity2D, moveTime * Time.deltaTime);
					// When either rect is within 1% of the screen width of its target, both snap
					// exactly into place and the swipe state resets.
					if (Vector3.Distance(boardRect.localPosition, boardHorizontalPosition[nextHorizontalSeg]) < Screen.width / 100f ||
						Vector3.Distance(gridRect.localPosition, gridHorizontalPosition[nextHorizontalSeg]) < Screen.width / 100f)
					{
						boardRect.localPosition = boardHorizontalPosition[nextHorizontalSeg];
						gridRect.localPosition = gridHorizontalPosition[nextHorizontalSeg];
						//记录信息
						isMouseUp = false;//切换位置
						curBoardVelocity = Vector3.zero;//一定要清除，不然很容易出现误差积累
						curGridVelocity = Vector3.zero;//一定要清除，不然很容易出现误差积累
						curBoardVelocity2D = Vector2.zero;
						curGridVelocity2D = Vector2.zero;
						curHorizontalSeg = nextHorizontalSeg;
						nextHorizontalSeg = -1;
						isMouseMoved = false;
						moveTotal = 0;
					}
				}
			}
		}
		//记录器协程
		private IEnumerator GameRecorderCoroutine()
		{
			while (true)
			{
				//游戏未结束且处于不暂停状态
				if (!IsGameOver() && !IsPause())
				{
					//游戏页面处于非禁用状态
					if (IsClickOn())
					{
						timeCost += 1;
						ShowError();
						ShowTimer();
					}
				}
				//游戏未处于结束状态
				if (!IsGameOver())
				{
					//检测游戏是否结束
					if (GameOver())
					{
						bool rateShow = false;
						//判断是赢还是输
						if (IsWinner())
						{
							//胜利三次及以上时尝试显示评分界面
							audioPlay.Play_Win();
							StatisticScp.RecordWin(sudokuBGScp.gameMode);
							// After three or more wins the rating prompt may be shown, with
							// ShowGameOver as its callback; the game-over panel is shown directly
							// only if the prompt was not shown.
							if (SudokuBGScp.GetWinCount() >= 3) rateShow = RateScp.ShowRate(ShowGameOver);
						}
						else
						{
							//播放游戏相关音频
							audioPlay.Play_Fail();
						}
						if (!rateShow) ShowGameOver();
					}
				}
				yield return new WaitForSeconds(1f);
			}
		}
		/// <summary>
		/// Sets the end state as a side effect. A win needs every cell to report a positive number
		/// and is checked before a loss. A loss needs errorCnt to exceed errorTotal, so with a
		/// limit of 3 the fourth wrong entry ends the game.
		/// </summary>
		private bool GameOver()
		{
			//游戏已经判定为失败或结束
			if (IsGameOver()) return true;
			//胜利判定
			bool winnerDecision = true;
			foreach (var tp in NumPrefIter())
			{
				//num is row,col, numPref
				SudokuNumPrefScp numPref = tp.T2;
				//胜利条件是已经填写（正确填写）全部数字
				if (numPref.GetNum() <= 0)
				{
					winnerDecision = false;
					break;
				}
			}

			//失败判定(错误次数超过上限)
			bool loserDecision = errorCnt > errorTotal;
			if (winnerDecision)
			{
				//胜利判定
				isGameOver = true;
				isWinner = true;
				return true;
			}
			else if (loserDecision)
			{
				//失败判定
				isGameOver = true;
				isWinner = false;
				return true;
			}
			else
			{
				//还在游戏
				return false;
			}
		}
		public void ShowGameOver()
		{
			sudokuGameOverScp.GameOver(IsWinner());
		}
		/// <summary>
		/// Lets play continue after a loss: clears the error count and the pause, click-block and
		/// game-over flags, so the recorder coroutine resumes the timer.
		/// </summary>
		public void Relive()
		{
			errorCnt = 0;
			isPause = false;
			isClickOn = true;
			isGameOver = false;
		}
		/// <summary>
		/// Clearing roundRecorder under the lock makes the next save pass create and register a
		/// fresh record.
		/// </summary>
		public void DeleteRecord()
		{
			lock (gameSaveLock)
			{
				gameRecorderScp.Delete(roundRecorder);
				roundRecorder = null;
			}
		}
		//迭代器，方便遍历二维数组
		private IEnumerable<Tuple<Vector2Int, SudokuNumPrefScp>> NumPrefIter()
		{
			for (int i = 0; i < rowNum; ++i)
			{
				for (int j = 0; j < colNum; ++j)
				{
					yield return new Tuple<Vector2Int, SudokuNumPrefScp>(new Vector2Int(i, j), numPrefArr[i][j]);
				}
			}
		}
		/// <summary>
		/// ShowError runs first because it sets errorTotal from the settings, and LoadOldSudoku
		/// compares the saved error count against it. The lock keeps the save thread from writing a
		/// half-loaded board.
		/// </summary>
		public void LoadSudoku()
		{
			ShowError();
			//将数据取出为二维数组
			sudokuData = SudokuDataScp.GetSudokuDataScp();
			gameRecorderScp = GameRecorderScp.GetGameRecorder();
			lock (gameSaveLock)
			{
				//判断是否存在已有游戏
				if (!LoadOldSudoku())
				{
					//新建游戏
					LoadNewSudoku();
				}
				isGameOver = false;
			}
		}
		private bool LoadOldSudoku()
		{
			// Looks up a saved round for this mode and date. A finished or already lost round is
			// discarded, so a new puzzle is loaded instead.
			roundRecorder = gameRecorderScp.GetRoundRecorder(sudokuBGScp.gameMode, sudokuBGScp.dt);
			if (roundRecorder != null)
			{
				if (roundRecorder.IsComplete() || roundRecorder.errorCnt > errorTotal)
				{
					roundRecorder = null;
					return false;
				}
				else
				{
					//此处应使用上次游戏状态初始化计时器和帮助次数，然后再用SetSudoku()函数做进一步初始化
					errorCnt = roundRecorder.errorCnt;
					timeCost = roundRecorder.timeCost;
					toolsHelpScp.SetCnt(roundRecorder.toolsHelpRemain);
					SetSudoku(roundRecorder.id,
						roundRecorder.data,
						sudokuData.GetSudokuData(sudokuBGScp.gameMode, roundRecorder.GetTimeDay()).T3
						);
					return true;
				}
			}
			return false;
		}
		private void LoadNewSudoku()
		{
			//2.SudokuData
			Triple<int, int[][], int[][]> sudokuArr = sudokuData.GetSudokuData(sudokuBGScp.gameMode, sudokuBGScp.dt);
			//计时器有关参数初始化
			errorCnt = 0;
			timeCost = 0;
			//帮助次数复原
			toolsHelpScp.ResetCnt();
			//根据获取的数据完成数据的分配
			SetSudoku(sudokuArr.T1, sudokuArr.T2, sudokuArr.T3);
		}
		/// <summary>
		/// Adopts a puzzle: data1 holds the cell values and data2 the answers. numCnt = 9*9/(3*3) =
		/// 9 copies per digit. The board returns to segment 0, and the selection and undo history
		/// are cleared. Cells are reused when they already exist, otherwise the storage array is
		/// allocated at its full size first. Saved drafts are replayed only when a round record was
		/// restored.
		/// </summary>
		private void SetSudoku(int id, int[][] data1, int[][] data2)
		{
			rowNum = data1.Length;
			colNum = data1[0].Length;
			numCnt = rowNum * colNum / (orderBlock * orderBlock);
			//设置好棋盘和答案
			curHorizontalSeg = curVerticalSeg = 0;
			boardRect.localPosition = boardHorizontalPosition[curHorizontalSeg];
			gridRect.localPosition = gridHorizontalPosition[curHorizontalSeg];
			sudokuId = id;
			numAnswer = data2;
			clickRowCol = new Vector2Int(-1, -1);//新题清除选中和撤消记录
			toolsUndoScp.Clear();
			if (numPrefArr != null)
			{
				for (int i = 0; i < rowNum; ++i)
				{
					for (int j = 0; j < colNum; ++j)
					{
						int num = data1[i][j];
						InitNumPref(i, j, num);
					}
				}
			}
			else
			{
				//初始话自身棋盘
				numPrefArr = new SudokuNumPrefScp[rowTotalNum][];
				for (int i = 0; i < rowTotalNum; ++i)
				{
					numPrefArr[i] = new SudokuNumPrefScp[colTotalNum];
				}
				//在within Rect Transform上实例化n * n个SudokuNumPref对象
				for (int i = 0; i < rowNum; ++i)
				{
					for (int j = 0; j < colNum; ++j)
					{
						int num = data1[i][j];
						InitNumPref(i, j, num);
					}
				}
			}
			RefreshNum();
			if (roundRecorder != null)
			{
				RefreshDraft();
			}
			ShowError();
			ShowTimer();
			if (sudokuBGScp.gameMode == GameStarterScp.GAMEMODE.SUDOKU_SHARE)
			{
				ShowSlideSign();
			}
			else
			{
				HideSlideSignNow();
			}
		}
		/// <summary>
		/// Creates the cell on first use at its world position, slightly offset on y, parented to
		/// Board and sized to one piece. Every call, for new or reused cells, resets it to value n.
		/// </summary>
		private void InitNumPref(int row, int col, int n)
		{
			//1.实例化
			if (numPrefArr[row][col] == null)
			{
				Vector3 unitPos = RowCol2Unit(row, col);
				//生成在board中
				Transform p = Instantiate(original: numPref, position: new Vector3(unitPos.x, transform.position.y + 0.1f, unitPos.z), rotation: transform.rotation, parent: boardRect.transform);
				//设置图片大小
				p.GetComponent<RectTransform>().SetRectTransformSize(GetPieceSizeScreen());
				//存储
				numPrefArr[row][col] = p.GetComponent<SudokuNumPrefScp>();
			}
			//2.初始化
			numPrefArr[row][col].Init(n);
		}
		/// <summary>
		/// Called by the save thread under gameSaveLock. The record is created and registered on
		/// the first save of a round, with the start time and the day as yyyyMMdd; every call
		/// refreshes the grid, timer, help count, errors and drafts.
		/// </summary>
		private void UpdateRoundRecorder()
		{
			if (roundRecorder == null)
			{
				roundRecorder = new RoundRecorder();
				roundRecorder.gameMode = sudokuBGScp.gameMode;
				roundRecorder.id = sudokuId;
				roundRecorder.timeBegin = Tools.GetTimeStamp(System.DateTime.Now);
				roundRecorder.timeDay = sudokuBGScp.dt.ToString("yyyyMMdd");
				gameRecorderScp.SetRecorder(roundRecorder);
			}
			roundRecorder.data = GetData();
			roundRecorder.timeCost = timeCost;
			roundRecorder.toolsHelpRemain = toolsHelpScp.GetCnt();
			roundRecorder.timeRecord = Tools.GetTimeStamp(System.DateTime.Now);
			roundRecorder.errorCnt = errorCnt;
			roundRecorder.dataDraft = GetDataDraft();
		}
		//确定方格当前状态，从而实现存储
		private int[][] GetData()
		{
			List<int[]> data = new List<int[]>();
			for (int i = 0; i < rowNum; ++i)
			{
				List<int> row = new List<int>();
				for (int j = 0; j < colNum; ++j)
				{
					int num = numPrefArr[i][j].GetNum();
					row.Add(num);
				}
				data.Add(row.ToArray());
			}
			return data.ToArray();
		}
		/// <summary>
		/// Only cells with at least one pencil mark get an entry, so an empty dictionary means no
		/// drafts.
		/// </summary>
		private Dictionary<Vector2Int, HashSet<int>> GetDataDraft()
		{
			Dictionary<Vector2Int, HashSet<int>> d = new Dictionary<Vector2Int, HashSet<int>>();
			foreach (var tp in NumPrefIter())
			{
				var pos = tp.T1;
				var pref = tp.T2;
				var draft = pref.GetNumDraft();
				if (draft.Length > 0)
				{
					d[pos] = new HashSet<int>(draft);
				}
			}
			return d;
		}
		//全局重置
		private void ResetBoard()
		{
			foreach (var tp in NumPrefIter())
			{
				var pref = tp.T2;
				pref.Reset();
			}
		}
		//点击第i行，第j列的空
		private void Click(int row, int col)
		{
			//参数不合法则返回
			if (row < 0 || col < 0 || row >= rowNum || col >= colNum)
			{
				return;
			}
			//重置
			ResetBoard();
			//设置描边
			SudokuNumPrefScp numPref = numPrefArr[row][col];
			numPref.Choose();
			clickRowCol = new Vector2Int(row, col);
			//描亮匹配的数字
			HighlightMatchNum();
			//描亮同行列块的数字
			HighlightSameRowColBlock();
		}
		/// <summary>
		/// Highlights the peers of the selected cell: its other row cells, column cells and 3x3
		/// block cells. Cells shared by the row or column and the block are highlighted twice.
		/// </summary>
		private void HighlightSameRowColBlock()
		{
			int row = clickRowCol.x;
			int col = clickRowCol.y;
			//参数不合法则返回
			if (row < 0 || col < 0)
			{
				return;
			}
			//此处标亮次序是先行再列最后是块
			//亮行
			foreach (var rc in GetRowOfRowCol(row, col))
			{
				int i = rc.x;
				int j = rc.y;
				numPrefArr[i][j].Highlight();
			}
			//亮列
			foreach (var rc in GetColOfRowCol(row, col))
			{
				int i = rc.x;
				int j = rc.y;
				numPrefArr[i][j].Highlight();
			}
			//亮块
			foreach (var rc in GetBlockOfRowCol(row, col))
			{
				int i = rc.x;
				int j = rc.y;
				numPrefArr[i][j].Highlight();
			}
		}
		/// <summary>
		/// Only acts when the selected cell holds a number. Cells with the same number are chosen;
		/// if draft highlighting is on, cells whose pencil marks include that number are chosen for
		/// it; every other cell is reset.
		/// </summary>
		public void HighlightMatchNum()
		{
			int row = clickRowCol.x;
			int col = clickRowCol.y;
			//参数不合法则返回
			if (row < 0 || col < 0)
			{
				return;
			}
			//判断num是否有正确数字,若有则根据num描边
			SudokuNumPrefScp numPref = numPrefArr[row][col];
			int num = numPref.GetNum();
			if (num > 0)
			{
				bool matchDraft = SudokuSettingToggleScp.GetValue(SudokuSettingToggleScp.ToggleSettingType.DRAFT_HIGHLIGHT);//草稿高亮
				foreach (var rcTp in NumPrefIter())
				{
					//再遍历以找到和num相同的值
					SudokuNumPrefScp curPref = rcTp.T2;
					int curNum = curPref.GetNum();
					HashSet<int> curDraft = new HashSet<int>(curPref.GetNumDraft());
					if (num == curNum)
					{
						curPref.Choose();
					}
					else if (matchDraft && curDraft.Contains(num))
					{
						curPref.Choose(num);
					}
					else
					{
						curPref.Reset();
					}
				}
			}
		}
		//写入第i行，第j列的空
		public bool Write(int n)
		{
			int row = clickRowCol.x;
			int col = clickRowCol.y;
			//参数不合法则返回
			if (row < 0 || col < 0)
			{
				return false;
			}
			SudokuNumPrefScp numPref = numPrefArr[row][col];
			//空才写入
			int num = numPref.GetNum();
			if (num <= 0 && !numPref.IsWriting())
			{
				//音频部分
				audioPlay.Play_Write();
				//判断是以铅笔还是正常书写填入，以便于记录
				if (toolsPencilScp.IsOnClick())
				{
					//根据铅笔模式写入草稿
					toolsUndoScp.RecordTools(ToolsRecorder.RecordType.PENCILE, row, col, new int[] { n });
					numPref.WriteDraft(n);
				}
				else
				{
					//检测正误
					bool isRight = numAnswer[row][col] == n;
					//根据正误的不同，展示不同的动画
					numPref.Write(n, isRight);
					if (isRight)
					{
						//为指定棋子播放示意正确的动画
						if (!Fulled())//填满一行/列/块调用增加音效
						{
							numPref.PlayWriteRight();
						}
						else
						{
							audioPlay.Play_CompletePart();
						}
						//其余草稿需要清除
						ClearDraft(row, col);
						//重新计算
						RefreshNum();
						//清空撤消记录
						toolsUndoScp.Clear();
						//写对了，重新点击切换状态
						Click(row, col);
					}
					else
					{
						//为指定棋子添加震动动画示意错误
						numPref.PlayWriteWrong();
						//计数，超过上限就游戏结束
						errorCnt += 1;
					}
				}
				return true;
			}
			return false;
		}
		/// <summary>
		/// Checks whether the selected cell's row, column or block is now fully filled. Every cell
		/// of each full group, plus the selected cell itself (which the peer lists leave out),
		/// plays the full animation. Returns true if at least one group was full.
		/// </summary>
		private bool Fulled()
		{
			int row = clickRowCol.x;
			int col = clickRowCol.y;
			HashSet<Vector2Int> result = new HashSet<Vector2Int>();//记录填满的同行/列/块
			//判断当前行
			bool curRowAllFull = true;
			foreach (var rc in GetRowOfRowCol(row, col))
			{
				int i = rc.x;
				int j = rc.y;
				SudokuNumPrefScp pref = numPrefArr[i][j];
				//当前为0，则设置为false
				if (pref.GetNum() <= 0)
				{
					curRowAllFull = false;
					break;
				}
			}
			if (curRowAllFull)
			{
				foreach (var rc in GetRowOfRowCol(row, col))
				{
					result.Add(rc);
				}
			}
			//判断当前列
			bool curColAllFull = true;
			foreach (var rc in GetColOfRowCol(row, col))
			{
				int i = rc.x;
				int j = rc.y;
				SudokuNumPrefScp pref = numPrefArr[i][j];
				//当前为0，则设置为false
				if (pref.GetNum() <= 0)
				{
					curColAllFull = false;
					break;
				}
			}
			if (curColAllFull)
			{
				foreach (var rc in GetColOfRowCol(row, col))
				{
					result.Add(rc);
				}
			}
			//判断当前块
			bool curBlockAllFull = true;
			foreach (var rc in GetBlockOfRowCol(row, col))
			{
				int i = rc.x;
				int j = rc.y;
				SudokuNumPrefScp pref = numPrefArr[i][j];
				//当前为0，则设置为false
				if (pref.GetNum() <= 0)
				{
					curBlockAllFull = false;
					break;
				}
			}
			if (curBlockAllFull)
			{
				foreach (var rc in GetBlockOfRowCol(row, col))
				{
					result.Add(rc);
				}
			}
			if (result.Count > 0)
			{
				//对里面的每个空都调用PlayFull()函数显示出彩色
				result.Add(new Vector2Int(row, col));
				foreach (var rc in result)
				{
					int i = rc.x;
					int j = rc.y;
					SudokuNumPrefScp pref = numPrefArr[i][j];
					pref.PlayFull();
				}
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Counts each digit on the board, using the value as a 1-based index, and hides its button
		/// once it has numCnt copies; e.g. with nine 7s placed, the 7 button is hidden.
		/// </summary>
		private void RefreshNum()
		{
			int[] hsArr = new int[numNum];
			//找到数组中各个数字出现的个数
			for (int i = 0; i < numNum; ++i)
			{
				hsArr[i] = 0;
			}
			foreach (var tp in NumPrefIter())
			{
				//num is row,col, numPref
				var numPref = tp.T2;
				int num = numPref.GetNum();
				if (num > 0)
				{
					hsArr[num - 1] += 1;
				}
			}
			//若数字个数达到上限，则隐藏相关数字的组件
			for (int i = 0; i < numNum; ++i)
			{
				if (hsArr[i] >= numCnt)
				{
					numArr[i].Hide();
				}
				else
				{
					numArr[i].Show();
				}
			}
		}
		/// <summary>
		/// Replays the saved pencil marks onto the restored cells.
		/// </summary>
		private void RefreshDraft()
		{
			foreach (var kvp in roundRecorder.dataDraft)
			{
				int row = kvp.Key.x;
				int col = kvp.Key.y;
				//num是HashSet<int>
				var numPref = numPrefArr[row][col];
				foreach (int n in kvp.Value)
				{
					numPref.WriteDraft(n);
				}
			}
		}
		/// <summary>
		/// Removes the digit just placed from the pencil marks of its peers in the same row, column
		/// and block; the cell itself is not in those lists.
		/// </summary>
		private void ClearDraft(int row, int col)
		{
			SudokuNumPrefScp numPref = numPrefArr[row][col];
			int num = numPref.GetNum();
			//缩小遍历范围永远是最快的，而在里面检查是非常慢的
			foreach (var rcTp in GetRowOfRowCol(row, col))
			{
				//num is row,col
				int curRow = rcTp.x;
				int curCol = rcTp.y;
				//num is numPref
				SudokuNumPrefScp curNumPref = numPrefArr[curRow][curCol];
				curNumPref.ClearDraft(num);
			}
			foreach (var rcTp in GetColOfRowCol(row, col))
			{
				//num is row,col
				int curRow = rcTp.x;
				int curCol = rcTp.y;
				//num is numPref
				SudokuNumPrefScp curNumPref = numPrefArr[curRow][curCol];
				curNumPref.ClearDraft(num);
			}
			foreach (var rcTp in GetBlockOfRowCol(row, col))
			{
				//num is row,col
				int curRow = rcTp.x;
				int curCol = rcTp.y;
				//num is numPref
				SudokuNumPrefScp curNumPref = numPrefArr[curRow][curCol];
				curNumPref.ClearDraft(num);
			}
		}
		//擦除第i行，第j列的空
		public bool Erase()
		{
			int row = clickRowCol.x;
			int col = clickRowCol.y;
			//参数不合法则返回
			if (row < 0 || col < 0)
			{
				return false;
			}
			SudokuNumPrefScp numPref = numPrefArr[row][col];
			//记录撤消信息
			toolsUndoScp.RecordTools(ToolsRecorder.RecordType.ERASER, row, col, numPref.GetNumDraft());
			//擦除草稿
			numPref.EraseDraft();
			return true;
		}
		//帮助填写在第i行，第j列的空
		public bool Help()
		{
			int row = clickRowCol.x;
			int col = clickRowCol.y;
			//参数不合法则返回
			if (row < 0 || col < 0)
			{
				return false;
			}
			SudokuNumPrefScp numPref = numPrefArr[row][col];
			int num = numPref.GetNum();
			//空才写入
			if (num <= 0)
			{
				int n = numAnswer[row][col];
				//判断是以铅笔还是正常书写填入，以便于记录
				bool onPencile = toolsPencilScp.IsOnClick();
				if (onPencile)
				{
					//是铅笔就关掉再打上
					toolsPencilScp.Click();
				}
				Write(n);
				if (onPencile)
				{
					//还原	
					toolsPencilScp.Click();
				}
				return true;
			}
			return false;
		}
		public bool IsPause()
		{
			return isPause;
		}
		public bool IsClickOn()
		{
			return isClickOn;
		}
		public bool IsGameOver()
		{
			return isGameOver;
		}
		/// <summary>
		/// True only after the game has ended, so an ongoing game never counts as won.
		/// </summary>
		public bool IsWinner()
		{
			return isGameOver && isWinner;
		}
		/// <summary>
		/// Toggles pause: the board and grid are hidden behind the pause image and the tool buttons
		/// are disabled.
		/// </summary>
		public void PauseEvent()
		{
			isPause = !isPause;
			pauseImg.gameObject.SetActive(isPause);
			boardRect.gameObject.SetActive(!isPause);
			gridRect.gameObject.SetActive(!isPause);
			toolsUndoScp.GetComponent<Button>().enabled = !isPause;
			toolsEraserScp.GetComponent<Button>().enabled = !isPause;
			toolsPencilScp.GetComponent<Button>().enabled = !isPause;
			toolsHelpScp.GetComponent<Button>().enabled = !isPause;
		}
		/// <summary>
		/// Unlike pause, this also enables the return and pause buttons, and it lets the timer, the
		/// saving and the tap handling run.
		/// </summary>
		public void ClickOn()
		{
			isClickOn = true;
			toolsUndoScp.GetComponent<Button>().enabled = isClickOn;
			toolsEraserScp.GetComponent<Button>().enabled = isClickOn;
			toolsPencilScp.GetComponent<Button>().enabled = isClickOn;
			toolsHelpScp.GetComponent<Button>().enabled = isClickOn;
			returnButton.enabled = isClickOn;
			pauseButton.enabled = isClickOn;
		}
		public void ClickOff()
		{
			isClickOn = false;
			toolsUndoScp.GetComponent<Button>().enabled = isClickOn;
			toolsEraserScp.GetComponent<Button>().enabled = isClickOn;
			toolsPencilScp.GetComponent<Button>().enabled = isClickOn;
			toolsHelpScp.GetComponent<Button>().enabled = isClickOn;
			returnButton.enabled = isClickOn;
			pauseButton.enabled = isClickOn;
		}
		//获取小时、分钟、秒
		public Triple<int, int, int> GetTimeCost()
		{
			int hour = Mathf.FloorToInt(timeCost / 3600f);
			int minute = Mathf.FloorToInt((timeCost - hour * 3600) / 60f);
			int second = timeCost - hour * 3600 - minute * 60;
			return new Triple<int, int, int>(hour, minute, second);
		}
		//获取错误次数
		public Tuple<int, int> GetError()
		{
			return new Tuple<int, int>(errorCnt, errorTotal);
		}
		//显示时间
		private void ShowTimer()
		{
			Triple<int, int, int> time = GetTimeCost();
			int h = time.T1;
			int m = time.T2;
			int s = time.T3;
			bool showTimer = SudokuSettingToggleScp.GetValue(SudokuSettingToggleScp.ToggleSettingType.TIMER);
			if (showTimer)
			{
				// The hour format is used only once at least an hour has passed.
				if (h > 0)
				{
					Language.LanguageBase.SetLanguage_Text(timerText.transform, "ON_2", h, m, s);
				}
				else
				{
					Language.LanguageBase.SetLanguage_Text(timerText.transform, "ON_1", m, s);
				}
			}
			else
			{
				Language.LanguageBase.SetLanguage_Text(timerText.transform, "OFF");
			}
		}
		//显示错误个数
		private void ShowError()
		{
			bool showError = SudokuSettingToggleScp.GetValue(SudokuSettingToggleScp.ToggleSettingType.ERROR);
			// Refreshing the label also sets the error limit, so turning the setting on or off
			// takes effect on the next tick.
			errorTotal = showError ? 3 : int.MaxValue;
			//判断是出现哪种开关才出现这个界面的
			string name = showError ? "ON" : "OFF";
			Language.LanguageBase.SetLanguage_Text(errorText.transform, name, errorCnt, errorTotal);
		}
		/// <summary>
		/// Restarts the fade: stops any fade in progress, sets both arrows fully opaque, then
		/// starts a new fade-out.
		/// </summary>
		private void ShowSlideSign()
		{
			if (hideSlideSignCoroutine != null)
			{
				StopCoroutine(hideSlideSignCoroutine);
				hideSlideSignCoroutine = null;
			}
			slideSign_left.color = new Color(slideSign_left.color.r, slideSign_left.color.g, slideSign_left.color.b, 1);
			slideSign_right.color = new Color(slideSign_right.color.r, slideSign_right.color.g, slideSign_right.color.b, 1);
			hideSlideSignCoroutine = HideSlideSignAfterwhile();
			StartCoroutine(hideSlideSignCoroutine);
		}
		private void HideSlideSignNow()
		{
			slideSign_left.color = new Color(slideSign_left.color.r, slideSign_left.color.g, slideSign_left.color.b, 0);
			slideSign_right.color = new Color(slideSign_right.color.r, slideSign_right.color.g, slideSign_right.color.b, 0);
		}
		/// <summary>
		/// Fades alpha along cos(theta). Each step adds (pi/2)/(2/deltaTime), so theta reaches pi/2
		/// after about 2 seconds; e.g. at deltaTime 0.02 that is about 100 steps. The loop ends
		/// once the cosine turns negative, and the arrows are then made fully transparent.
		/// </summary>
		private IEnumerator HideSlideSignAfterwhile()
		{
			float timeCost = 2f;
			float theta = 0;
			while (Mathf.Cos(theta) >= 0)
			{
				theta += (0.5f * Mathf.PI) / (timeCost / Time.deltaTime);
				slideSign_left.color = new Color(slideSign_left.color.r, slideSign_left.color.g, slideSign_left.color.b, Mathf.Cos(theta));
				slideSign_right.color = new Color(slideSign_right.color.r, slideSign_right.color.g, slideSign_right.color.b, Mathf.Cos(theta));
				yield return new WaitForSeconds(Time.deltaTime);
			}
			HideSlideSignNow();
			hideSlideSignCoroutine = null;
		}
		/// <summary>
		/// Returns the cell object at a storage position without bounds checks.
		/// </summary>
		public SudokuNumPrefScp GetPiece(int row, int col)
		{
			return numPrefArr[row][col];
		}
		//这个函数主要是在local级别的，第row行col列的数字行列块
		private List<Vector2Int> GetRowOfRowCol(int row, int col)
		{
			List<Vector2Int> result = new List<Vector2Int>();
			for (int j = 0; j < colNum; ++j)
			{
				if (j == col)
				{
					continue;
				}
				result.Add(new Vector2Int(row, j));
			}
			return result;
		}
		private List<Vector2Int> GetColOfRowCol(int row, int col)
		{
			List<Vector2Int> result = new List<Vector2Int>();
			for (int i = 0; i < rowNum; ++i)
			{
				if (i == row)
				{
					continue;
				}
				result.Add(new Vector2Int(i, col));
			}
			return result;
		}
		/// <summary>
		/// The block start is rounded down to a multiple of 3; e.g. row 4, column 7 gives rows 3..5
		/// and columns 6..8, minus the cell itself.
		/// </summary>
		private List<Vector2Int> GetBlockOfRowCol(int row, int col)
		{
			List<Vector2Int> result = new List<Vector2Int>();
			int startRow = Mathf.FloorToInt((row * 1.0f) / orderBlock) * orderBlock;
			int endRow = startRow + orderBlock - 1;
			int startCol = Mathf.FloorToInt((col * 1.0f) / orderBlock) * orderBlock;
			int endCol = startCol + orderBlock - 1;
			for (int i = startRow; i <= endRow; ++i)
			{
				for (int j = startCol; j <= endCol; ++j)
				{
					if (i == row && j == col)
					{
						continue;
					}
					result.Add(new Vector2Int(i, j));
				}
			}
			return result;
		}
		/// <summary>
		/// Each segment shifts by 9 - 3 = 6 cells; e.g. local column 2 becomes 8 in segment 1 and
		/// 14 in segment 2.
		/// </summary>
		private Vector2Int RowColSegmentToGlobal(int row, int col)
		{
			return new Vector2Int(row + curVerticalSeg * (segOrder - orderBlock), col + curHorizontalSeg * (segOrder - orderBlock));
		}
		/// <summary>
		/// Reverses RowColSegmentToGlobal by subtracting the same offsets.
		/// </summary>
		private Vector2Int RowColGlobalToSegment(int row, int col)
		{
			return new Vector2Int(row - curVerticalSeg * (segOrder - orderBlock), col - curHorizontalSeg * (segOrder - orderBlock));
		}
		//输入点击的绝对位置
		private Vector2 ScreenMapFull2Board(float widthScreenFull, float heightScreenFull)
		{
			//判断是否在棋盘上，如果不是则不进行映射
			if (widthScreenFull >= leftBottomScreen.x && widthScreenFull <= rightTopScreen.x
			   && heightScreenFull >= leftBottomScreen.y && heightScreenFull <= rightTopScreen.y)
			{
				//求出相对于棋盘原点的相对距离
				float widthScreenBoard = widthScreenFull - leftBottomScreen.x;
				float heightScreenBoard = heightScreenFull - leftBottomScreen.y;
				return new Vector2(widthScreenBoard, heightScreenBoard);
			}
			else
			{
				// (-1,-1) marks a point off the board; callers test for negative values.
				return new Vector2(-1.0f, -1.0f);
			}
		}
		private Vector2 ScreenMapBoard2Full(float widthScreenBoard, float heightScreenBoard)
		{
			float widthScreenFull = widthScreenBoard + leftBottomScreen.x;
			float heightScreenFull = heightScreenBoard + leftBottomScreen.y;
			return new Vector2(widthScreenFull, heightScreenFull);
		}
		//输出的是坐标0开始
		//输入屏幕坐标得到位置
		public Vector2Int Screen2RowCol(Vector2 screenPos)
		{
			int row = -1; int col = -1;
			float widthScreenFull = screenPos.x; float heightScreenFull = screenPos.y;
			Vector2 boardPosInScreen = ScreenMapFull2Board(widthScreenFull, heightScreenFull);
			//棋盘的实际大小
			if (boardPosInScreen.x < 0 || boardPosInScreen.y < 0)
			{
				return new Vector2Int(row, col);
			}
			float widthPicture = ToolsScp.SpaceMap.Screen2Picture(boardPosInScreen.x, scaleWidthPicture2Screen);
			float heightPicture = ToolsScp.SpaceMap.Screen2Picture(boardPosInScreen.y, scaleHeightPicture2Screen);
			//遍历二维数组找出距离最近的中心
			int cntWidth = rowColTotalDict[sudokuBGScp.gameMode].x;//以行数为准(横坐标就要乘横比例)
			int cntHeight = rowColTotalDict[sudokuBGScp.gameMode].y;//以行数为准(纵坐标就要乘纵比例)
			float minDist = float.MaxValue;
			for (int i = 0; i < cntWidth; i++)
			{
				for (int j = 0; j < cntHeight; j++)
				{
					Vector2 center = centerPosPictureArr[i, j];
					float dist = Vector2.Distance(center, new Vector2(widthPicture, heightPicture));
					if (dist < minDist)
					{
						row = i; col = j;
						minDist = dist;
					}
				}
			}
			//对距离进行二次判断，超过半个对角线则返回无效位置
			float widthPiece = sizePiecePictureDict[sudokuBGScp.gameMode].x;
			float heightPiece = sizePiecePictureDict[sudokuBGScp.gameMode].y;
			float halfDiagonalSize = Mathf.Sqrt(Mathf.Pow(widthPiece, 2) + Mathf.Pow(heightPiece, 2)) / 2;
			if (minDist > halfDiagonalSize)
			{
				return new Vector2Int(-1, -1);
			}
			return new Vector2Int(row, col);
		}
		//输出的是unity屏幕坐标
		//总结：Unit Screen=>Screen=>Picture<=>RowCol=>Unit=>World
		//输入棋盘上的坐标得到绝对位置，注意不能是无效位置，也不能超上限
		public Vector2 RowCol2Screen(int row, int col)
		{
			//找到实际连中心点
			Vector2 center = centerPosPictureArr[row, col];
			float pieceWidthPicture = center.x;
			float pieceHeightPicture = center.y;
			//从图片大小映射到全屏上
			float pieceWidthScreen = ToolsScp.SpaceMap.Picture2Screen(pieceWidthPicture, scaleWidthPicture2Screen);
			float pieceHeightScreen = ToolsScp.SpaceMap.Picture2Screen(pieceHeightPicture, scaleHeightPicture2Screen);
			Vector2 screenPos = ScreenMapBoard2Full(pieceWidthScreen, pieceHeightScreen);
			return screenPos;
		}
		/// <summary>
		/// Converts the cell's screen position to a world position; InitNumPref places new cells
		/// there.
		/// </summary>
		public Vector3 RowCol2Unit(int row, int col)
		{
			Vector2 screenPos = RowCol2Screen(row, col);
			return sudokuBGScp.GetPositionInWorld(screenPos.x, screenPos.y);
		}
		/// <summary>
		/// Scales one piece's picture size to screen size; InitNumPref uses this to size each cell.
		/// </summary>
		public Vector2 GetPieceSizeScreen()
		{
			Vector3 sizePiece = sizePiecePictureDict[sudokuBGScp.gameMode];
			float widthPicture = sizePiece.x;
			float heightPicture = sizePiece.y;
			//从图片大小映射到全屏上
			float widthScreen = ToolsScp.SpaceMap.Picture2Screen(widthPicture, scaleWidthPicture2Screen);
			float heightScreen = ToolsScp.SpaceMap.Picture2Screen(heightPicture, scaleHeightPicture2Screen);
			return new Vector2(widthScreen, heightScreen);
		}
	}
}
