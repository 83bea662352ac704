/*
 * Holds the session state of the sudoku scene: the game, mode, day, language, platform and screen
 * scale, exposed as read-only properties that are set only inside this class. Awake runs the app's
 * start-up work, reads the stored settings and calls InitArgs. InitArgs chooses the mode and day,
 * moves on when that round is already complete, writes the choice back to PlayerPrefs and records
 * a game click. ResetArgs later re-reads mode and day from PlayerPrefs, and the position helpers
 * forward to the UI camera found in Awake. A coroutine started in Start unloads unused assets
 * every three seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using home;

namespace Sudoku
{
    public class SudokuBGScp : MonoBehaviour
    {
        CameraScp cameraScp;

        private GameStarterScp.GAME __game;
        public GameStarterScp.GAME game
        {
            get { return __game; }
        }

        private GameStarterScp.GAMEMODE __gameMode;
        public GameStarterScp.GAMEMODE gameMode
        {
            get { return __gameMode; }
        }

        private Language.LanguageBase.LanguageType __languageType;
        public Language.LanguageBase.LanguageType languageType
        {
            get { return __languageType; }
        }

        private DateTime __dt;
        public DateTime dt
        {
            get { return __dt; }
        }

        private AppEntryScp.Platform __platform;
        public AppEntryScp.Platform platform
        {
            get { return __platform; }
        }

        private AppEntryScp.ScreenScale __screenScale;
        public AppEntryScp.ScreenScale screenScale
        {
            get { return __screenScale; }
        }

        private SudokuHomeScp __sudokuHomeScp;
        public SudokuHomeScp sudokuHomeScp
        {
            get { return __sudokuHomeScp; }
        }

        private bool __isFirstStartUp = false;
        public bool isFirstStartUp
        {
            get { return __isFirstStartUp; }
        }

        void Awake()
        {
            // This check must come before InitArgs, which writes game_mode; otherwise a first
            // launch would not be detected.
            if (PlayerPrefs.HasKey("game_mode") == false)//玩家刚开始玩
            {
                __isFirstStartUp = true;
            }

            Application.targetFrameRate = 60;
            __sudokuHomeScp = GameObject.Find("SudokuHome").GetComponent<SudokuHomeScp>();
            AppEntryScp.AwakeInit();   //启动最开始的初始化工作
            cameraScp = GameObject.Find("UICamera").GetComponent<CameraScp>();

            //读取的设置
            __screenScale = (AppEntryScp.ScreenScale)Enum.Parse(typeof(AppEntryScp.ScreenScale), PlayerPrefs.GetString("screen_scale"));
            // Enum.Parse throws if a stored string is empty or not a member name, so these keys
            // must hold valid names here; AppEntryScp.AwakeInit is called before they are read.
            __platform = (AppEntryScp.Platform)Enum.Parse(typeof(AppEntryScp.Platform), PlayerPrefs.GetString("platform"));

            __languageType = (Language.LanguageBase.LanguageType)Enum.Parse(typeof(Language.LanguageBase.LanguageType), PlayerPrefs.GetString("language_type"));

            InitArgs();

            SudokuDataScp.GetSudokuDataScp();
        }

        void Start()
        {
            StartCoroutine(MemoryRelease());
        }

        public void InitArgs()
        {
            __game = GameStarterScp.GAME.SUDOKU;

            string __sudokuModeTmp;
            // Without a stored mode the default is SUDOKU_XIUXIAN_RONGYI, and without a stored day
            // the recorder's latest date for the mode is used.
            if (PlayerPrefs.HasKey("game_mode"))
            {
                __sudokuModeTmp = PlayerPrefs.GetString("game_mode");
            }
            else
            {
                __sudokuModeTmp = GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI.ToString();
            }
            __gameMode = (GameStarterScp.GAMEMODE)Enum.Parse(typeof(GameStarterScp.GAMEMODE), __sudokuModeTmp);

            string dayTmp;
            if (PlayerPrefs.HasKey("sudoku_day"))
            {
                dayTmp = PlayerPrefs.GetString("sudoku_day");
            }
            else
            {
                dayTmp = GameRecorderScp.GetGameRecorder().GetLatestDate(gameMode).ToString("yyyyMMdd");
            }
            __dt = DateTime.ParseExact(dayTmp, "yyyyMMdd", CultureInfo.InvariantCulture);

            GameRecorderScp gameRecorderScp = GameRecorderScp.GetGameRecorder();
            RoundRecorder roundRecorder = gameRecorderScp.GetRoundRecorder(gameMode, dt);
            // A completed round moves the session on. SUDOKU_MEIRITIAOZHAN switches to
            // SUDOKU_XIUXIAN_PUTONG at that mode's latest date, while other modes advance one day,
            // so a finished 20240315 becomes 20240316.
            if (roundRecorder != null && roundRecorder.IsComplete())
            {
                if (gameMode == GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN)//结束的是mrtz
                {
                    __gameMode = GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG;
                    {
                        dayTmp = GameRecorderScp.GetGameRecorder().GetLatestDate(gameMode).ToString("yyyyMMdd");
                        __dt = DateTime.ParseExact(dayTmp, "yyyyMMdd", CultureInfo.InvariantCulture);
                    }
                }
                else//结束的是其他
                {
                    __dt = __dt.AddDays(1);
                    dayTmp = __dt.ToString("yyyyMMdd");
                }
            }

            // The chosen values are written back so ResetArgs and the next InitArgs read the same
            // mode and day.
            PlayerPrefs.SetString("game", game.ToString());
            PlayerPrefs.SetString("game_mode", gameMode.ToString());
            PlayerPrefs.SetString("sudoku_day", dt.ToString("yyyyMMdd"));

            // Statistics are loaded before the click for the chosen mode is recorded.
            StatisticScp.Load();
            StatisticScp.RecordGameClick(gameMode);
            GameStatScp.StatGameClick(gameMode);
        }

        /// <summary>
        /// Fixed set-up that uses SUDOKU_SHARE and the calendar's start date, without checking
        /// recorded rounds.
        /// </summary>
        public void InitArgsTest()
        {
            __game = GameStarterScp.GAME.SUDOKU;
            __gameMode = GameStarterScp.GAMEMODE.SUDOKU_SHARE;

            __dt = SudokuCalendarScp.GetStartDate();

            PlayerPrefs.SetString("game", game.ToString());
            PlayerPrefs.SetString("game_mode", gameMode.ToString());
            PlayerPrefs.SetString("sudoku_day", dt.ToString("yyyyMMdd"));

            StatisticScp.Load();
            StatisticScp.RecordGameClick(gameMode);
            GameStatScp.StatGameClick(gameMode);
        }

        /// <summary>
        /// Reads mode and day straight from PlayerPrefs, so both keys must already hold valid
        /// values; unlike InitArgs, it skips StatisticScp.Load.
        /// </summary>
        public void ResetArgs()
        {
            __gameMode = (GameStarterScp.GAMEMODE)Enum.Parse(typeof(GameStarterScp.GAMEMODE), PlayerPrefs.GetString("game_mode"));
            __dt = DateTime.ParseExact(PlayerPrefs.GetString("sudoku_day"), "yyyyMMdd", CultureInfo.InvariantCulture);

            StatisticScp.RecordGameClick(gameMode);
            GameStatScp.StatGameClick(gameMode);
        }

        /// <summary>
        /// Sums StatisticScp wins over every GAMEMODE member whose name starts with SUDOKU.
        /// </summary>
        public static int GetWinCount()
        {
            int winCount = 0;
            foreach (GameStarterScp.GAMEMODE gameModeTmp in Enum.GetValues(typeof(GameStarterScp.GAMEMODE)))
            {
                if (gameModeTmp.ToString().StartsWith("SUDOKU"))
                {
                    winCount += StatisticScp.GetWin(gameModeTmp);
                }
            }
            return winCount;
        }

        /// <summary>
        /// The position helpers use cameraScp, which is set in Awake.
        /// </summary>
        public Vector2 GetPositionInScreen(Vector3 position)
        {
            return cameraScp.GetPositionInScreen(position);
        }

        public Vector3 GetPositionInWorld(float widthScreen, float heightScreen)
        {
            return cameraScp.GetPositionInWorld(widthScreen, heightScreen);
        }

        /// <summary>
        /// Drops the z component of Input.mousePosition.
        /// </summary>
        public Vector2 GetMousePositionInScreen()
        {
            return new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        }

        public Vector3 GetPositionInWorld(Vector2 screenPosition)
        {
            return cameraScp.GetPositionInWorld(screenPosition);
        }

        /// <summary>
        /// Waits three seconds, then calls Resources.UnloadUnusedAssets every three seconds for as
        /// long as the coroutine runs on this object.
        /// </summary>
        IEnumerator MemoryRelease()
        {
            yield return new WaitForSeconds(3);

            while (true)
            {
                Resources.UnloadUnusedAssets();

                yield return new WaitForSeconds(3);
            }
        }
    }
}
