/*
 * Drives the sliding level-picker panel, which maps calendar days onto pages of 16 parts. Show
 * fixes the game mode and jumps to the page and part of a given date. AddPage and MinusPage page
 * between the page of the calendar start date and the page of the latest recorded round for the
 * mode, falling back to the start date when there is none. The panel passes its navigation flags
 * to SudokuLevelPageScp. Later, the chosen part is turned back into a day string. The static
 * helpers convert between a date, a (page, part) pair and a level number, all measured in whole
 * days from SudokuCalendarScp.GetStartDate.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using home;

namespace Sudoku
{
    public class SudokuLevelScp : MonoBehaviour
    {
        /// <summary>
        /// Days per page: day offsets 0..15 from the start date land on page 1, offsets 16..31 on
        /// page 2, and so on.
        /// </summary>
        public const int partCntOfOnePage = 16;
        public GameStarterScp.GAMEMODE gameMode { get; private set; }

        private Vector3 positionHide;
        private Vector3 positionShow;
        private float moveSpeed;
        private float moveDistance;
        /// <summary>
        /// isShow records which way the panel was last sent. moveStatus is the slide in progress: 1
        /// toward the shown position, -1 toward the hidden one, 0 when still.
        /// </summary>
        private bool isShow = false;
        private int moveStatus = 0;

        private int page;
        private int part;
        private SudokuLevelPageScp pageScp;
        private Text title;
        private Button sureButton;

        void Start()
        {
            // The scene position at start-up becomes the hidden spot. Dividing the gap by 0.3
            // makes a full slide take about 0.3 s; for example, a 600-unit gap gives 2000 units/s,
            // about 33 units per frame at 60 fps.
            positionHide = transform.position;
            positionShow = GameObject.Find("SudokuLevelShow").transform.position;
            moveDistance = Vector3.Distance(positionShow, positionHide);
            moveSpeed = moveDistance / 0.3f;

            pageScp = transform.Find("Board").Find("Page").GetComponent<SudokuLevelPageScp>();
            title = transform.Find("Board").Find("Banner").Find("Title").GetComponent<Text>();
            sureButton = transform.Find("Board").Find("SureButton").GetComponent<Button>();
        }
        void Update()
        {
            if (moveStatus != 0)
            {
                Vector3 target = moveStatus > 0 ? positionShow : positionHide;
                // Once within 1% of the whole trip, the panel snaps exactly onto the target and
                // stops, so it never creeps forward by ever smaller steps.
                if (Vector3.Distance(transform.position, target) < moveDistance / 100)
                {
                    transform.position = target;
                    moveStatus = 0;
                }
                else
                {
                    float realSpeed = moveSpeed * Time.deltaTime;
                    transform.position = Vector3.MoveTowards(transform.position, target, realSpeed);
                }
            }
        }
        public bool IsShow()
        {
            return isShow;
        }
        public void Show(GameStarterScp.GAMEMODE _gameMode, DateTime _dt)
        {
            this.gameMode = _gameMode;
            
            // The page and part are recomputed on every call, so calling Show while the panel is
            // already visible still re-targets it to the new date without restarting the slide.
            Vector2Int pap = GetPageAndPart(_dt);
            page = pap.x;
            part = pap.y;
            SetPage(page, part);

            Language.LanguageBase.SetLanguage_Text(title.transform, gameMode.ToString());

            if (!IsShow())
            {
                moveStatus = 1;
                isShow = true;
            }
        }
        public void Hide()
        {
            if (IsShow())
            {
                moveStatus = -1;
                isShow = false;
            }
        }
        public void AddPage()
        {
            // Moves forward only while the current page is before the page holding the latest
            // played day, so the player cannot page past it.
            if (PageScaleEnd(gameMode, page) < 0)
            {
                page++;
                SetPage(page, part);
            }
        }
        public void MinusPage()
        {
            // Moves back only while the current page is after the page holding the calendar start
            // date.
            if (PageScaleBegin(gameMode, page) > 0)
            {
                page--;
                SetPage(page, part);
            }
        }
        private void SetPage(int _page, int _part)
        {
            // The two flags tell the page view whether a previous page and a next page exist.
            pageScp.ShowPage(_page, _part, PageScaleBegin(gameMode, _page) > 0, PageScaleEnd(gameMode, _page) < 0);
        }
        public Vector2Int GetChoosePageAndPart()
        {
            int _part = pageScp.GetChoosedPart();
            return new Vector2Int(page, _part);
        }
        public String GetChooseDay()
        {
            Vector2Int pap = GetChoosePageAndPart();
            int _page = pap.x, _part = pap.y;
            String day = null;
            // A part of zero or less from the page view yields null, which SudokuLevelSureScp
            // treats as no selection. Otherwise the day is formatted like 20240131 (year, month,
            // day).
            if (_part > 0)
                day = GetDateTime(page, _part).ToString("yyyyMMdd");
            return day;
        }
        /// <summary>
        /// Returns -1, 0 or 1 as page is before, on or after the page of the calendar start date.
        /// </summary>
        private static float PageScaleBegin(GameStarterScp.GAMEMODE gameMode, int page)
        {
            GameRecorderScp gameRecorder = GameRecorderScp.GetGameRecorder();
            RoundRecorder roundRecorder = gameRecorder.GetLatestRoundRecoder(gameMode);
            DateTime dtToday = SudokuCalendarScp.GetStartDate();
            int firstPage = GetPageAndPart(dtToday).x;

            if (page < firstPage)
                return -1;
            else if (page == firstPage)
                return 0;
            return 1;
        }
        /// <summary>
        /// Returns -1, 0 or 1 as page is before, on or after the page of the latest round's day for
        /// this mode, or of the start date when no round is recorded.
        /// </summary>
        private static float PageScaleEnd(GameStarterScp.GAMEMODE gameMode, int page)
        {
            GameRecorderScp gameRecorder = GameRecorderScp.GetGameRecorder();
            RoundRecorder roundRecorder = gameRecorder.GetLatestRoundRecoder(gameMode);
            DateTime dtToday = roundRecorder==null ? SudokuCalendarScp.GetStartDate() : roundRecorder.GetTimeDay();
            int latestPage = GetPageAndPart(dtToday).x;

            if (page < latestPage)
                return -1;
            else if (page == latestPage)
                return 0;
            return 1;
        }
        /// <summary>
        /// Returns -1 for a day strictly later than the latest played day (or the start date), 1
        /// for a day with a completed round, and 0 otherwise. The future check runs first, so a
        /// later day is never reported as complete.
        /// </summary>
        public static int GetPartStatus(GameStarterScp.GAMEMODE gameMode, int page, int part)
        {
            GameRecorderScp gameRecorder = GameRecorderScp.GetGameRecorder();
            RoundRecorder roundRecorder = gameRecorder.GetLatestRoundRecoder(gameMode);
            DateTime dtToday = roundRecorder == null ? SudokuCalendarScp.GetStartDate() : roundRecorder.GetTimeDay();
            DateTime dtQuery = GetDateTime(page, part);
            RoundRecorder roundRecorderQuery = gameRecorder.GetRoundRecorder(gameMode, dtQuery);
            if ((dtQuery - dtToday).TotalSeconds > 0) return -1;
            else if (roundRecorderQuery != null && roundRecorderQuery.IsComplete()) return 1;
            return 0;
        }
        public static Vector2Int GetPageAndPart(DateTime dt)
        {
            DateTime dtStart = SudokuCalendarScp.GetStartDate();
            // The cast drops partial days. For example, 20 days after the start gives gapDay 20,
            // page 20/16+1 = 2 and part 20%16+1 = 5. A day before the start gives gapDay -1, which
            // truncates to page 1 and part 0.
            int gapDay = (int)(dt - dtStart).TotalDays;
            int page = gapDay / partCntOfOnePage;
            int part = gapDay % partCntOfOnePage;
            return new Vector2Int(page + 1, part + 1);
        }
        public static Vector3Int GetPageAndPartAndLevel(DateTime dt)
        {
            Vector2Int pap = GetPageAndPart(dt);
            int page = pap.x, part = pap.y;
            int level = GetLevel(page, part);
            return new Vector3Int(page, part, level);
        }
        public static int GetLevel(int page, int part)
        {
            // 1-based level number; page 2, part 5 gives 16+5 = 21, and page 1, part 1 gives 1.
            return (page - 1) * partCntOfOnePage + part;
        }
        public static DateTime GetDateTime(int page, int part)
        {
            // Inverse of GetPageAndPart: page 2, part 5 gives offset 16+4 = 20 days after the
            // start date.
            int gapDay = (page - 1) * partCntOfOnePage + (part - 1);
            return SudokuCalendarScp.GetStartDate().AddDays(gapDay);
        }
        public void SetSureButton(bool canInteractive)
        {
            sureButton.interactable = canInteractive;
        }
    }
}
