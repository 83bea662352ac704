/*
 * Shows a month calendar panel that slides over the Sudoku board, lets the player pick a day by
 * tapping its cell or change month by swiping sideways, and starts the chosen day's puzzle.
 * SudokuCalendarScp moves the panel and holds the chosen day and game mode. SudokuCalendarBoardScp
 * maps between board-picture pixels, screen points and world positions, both to place one day
 * object per date and to hit-test taps. The sure button saves the day and mode to PlayerPrefs and
 * hands over to the Sudoku board. The board's cached screen rectangle is rebuilt by ResetSize at
 * Start and each time the panel stops moving.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using home;
using ToolsScp;
using Language;

namespace Sudoku
{
    /// <summary>
    /// Builds the day grid for one month and turns releases of the left mouse button into cell
    /// choices or month changes. Cell centers are kept in board-picture pixels, with row 0 at the
    /// bottom, and are converted to screen points with the per-axis scale and screen rectangle that
    /// ResetSize caches.
    /// </summary>
    public class SudokuCalendarBoardScp : MonoBehaviour
    {
        // board picture is 1242 x 1200 pixels;
        private static Vector2 sizeBoardPicture = new Vector2(1242, 1200);

        // 6 rows, 7 columns
        private static Vector2Int rowColTotal = new Vector2Int(6, 7);
        /**
         * C-----D
         * |     |
         * A-----B
         * A(originPiecePicture): the distance from the left bottom of board to left bottom of piece;
         * B:                     the distance from the right bottom of board to right bottom of piece;
         * C:                     the distance from the left top of board to left top of piece;
         * D:                     the distance from the right top of board to right top of piece;
         */
        private static Vector2 originPiecePicture = new Vector2(184, 192);
        /**
         * A-----B
         * |     |
         * C-----D
         * A(sizePiecePicture.x): the width of the piece;
         * B:                     the space between piece and piece;
         * C(sizePiecePicture.y): the height of the piece;
         * D:                     the space between piece and piece;
         * E : the space size
         */
        private static Vector3 sizePiecePicture = new Vector3(146.5f, 146.5f, 0);
        /// <summary>
        /// Found by name in Start and used to convert between world and screen positions, so
        /// ResetSize and RowCol2Unit need Start to have run first.
        /// </summary>
        private CameraScp cameraScp;
        /// <summary>
        /// Template cloned once per day of the shown month by SetCalendar.
        /// </summary>
        public Transform dayPref;
        
        /// <summary>
        /// Screen points per picture pixel along x, set by ResetSize as the rect width over the
        /// picture width.
        /// </summary>
        private float scaleWidthPicture2Screen;
        private float scaleHeightPicture2Screen;
        /// <summary>
        /// Center of each cell in picture pixels, indexed [row, col]; filled by ResetSize and
        /// searched by Screen2RowCol.
        /// </summary>
        private Vector2[,] centerPosPictureArr;
        /// <summary>
        /// Computed as the board's screen position minus half its size, and rightTopScreen as plus
        /// half; points outside these corners count as off the board.
        /// </summary>
        private Vector2 leftBottomScreen;
        private Vector2 rightTopScreen;
        private MonthScp monthScp;
        /// <summary>
        /// Day component for each grid cell, or null where the shown month has no date; cleared and
        /// refilled by SetCalendar.
        /// </summary>
        private DayPrefScp[,] daysArr;
        /// <summary>
        /// Parent panel, told about each change of the chosen day.
        /// </summary>
        private SudokuCalendarScp sudokuCalendarScp;

        /// <summary>
        /// Press and release points of the last left-button gesture, compared to tell a swipe from
        /// a tap.
        /// </summary>
        private Vector2 mouseDownPositionScreen;
        private Vector2 mouseUpPositionScreen;

        /// <summary>
        /// Lets the size change in OnEnable run only on the first enable; repeating it would apply
        /// the 0.7 factor again to an already shrunk rect.
        /// </summary>
        private bool inited = false;
        /// <summary>
        /// Cleared by DisableClick to ignore taps and swipes while the panel stays shown.
        /// </summary>
        private bool clickEnable = true;
        private void OnEnable()
        {
            if (!inited)
            {
                RectTransform rectTransform = GetComponent<RectTransform>();
                float width = rectTransform.rect.width;
                // Keeps the picture's aspect ratio: a rect 1000 wide gets a height of 1000 * 1200
                // / 1242 ≈ 966.2.
                float height = (sizeBoardPicture.y / (sizeBoardPicture.x)) * width;

                // in 4:3 screen
                AppEntryScp.ScreenScale screenScale =  (AppEntryScp.ScreenScale)System.Enum.Parse(typeof(AppEntryScp.ScreenScale), PlayerPrefs.GetString("screen_scale"));
                // Enum.Parse above throws unless the screen_scale pref holds a ScreenScale name.
                // On the 4:3 layout the board shrinks to 70%, so 1000 x 966.2 becomes 700 x 676.3.
                if (screenScale == AppEntryScp.ScreenScale.S_4_3)
                {
                    width *= 0.7f;
                    height *= 0.7f;
                }

                Tools.SetRectTransformSize(rectTransform, new Vector2(width, height));
                inited = true;

            }
        }

        /// <summary>
        /// Recomputes the board's screen rectangle, the picture-to-screen scale and every cell
        /// center. Call it whenever the board moves on screen, because Screen2RowCol and
        /// RowCol2Screen read only these cached values.
        /// </summary>
        public void ResetSize()
        {
            RectTransform rectTransform = GetComponent<RectTransform>();
            // The transform position is treated as the rectangle's center, which is why the
            // corners below subtract and add half the rect size.
            Vector2 positionInScreen = cameraScp.GetPositionInScreen(transform.position);
            float width = rectTransform.rect.width;
            float height = rectTransform.rect.height;
            leftBottomScreen = new Vector2(positionInScreen.x - width / 2.0f, positionInScreen.y - height / 2.0f);
            rightTopScreen = new Vector2(positionInScreen.x + width / 2.0f, positionInScreen.y + height / 2.0f);
            float widthPicture = sizeBoardPicture.x;
            float heightPicture = sizeBoardPicture.y;
            // Separate x and y scales keep clicks mapped correctly even when the rect is not
            // exactly in the 1242:1200 ratio.
            scaleWidthPicture2Screen = width / widthPicture;
            scaleHeightPicture2Screen = height / heightPicture;
            int rowTotal = rowColTotal.x;
            int colTotal = rowColTotal.y;
            float originX = originPiecePicture.x;
            float originY = originPiecePicture.y;
            float pieceWidth = sizePiecePicture.x;
            float pieceHeight = sizePiecePicture.y;
            float pieceSpace = sizePiecePicture.z;
            centerPosPictureArr = new Vector2[rowTotal, colTotal];
            for (int i = 0; i < rowTotal; i++)
            {
                for (int j = 0; j < colTotal; j++)
                {
                    // The gap z is 0, so centers step 146.5 pixels: [0,0] is (184, 192) and [5,6]
                    // is (184 + 6 * 146.5, 192 + 5 * 146.5) = (1063, 924.5).
                    float centerX = originX + (pieceWidth + pieceSpace) * j;
                    // Row index grows upward in picture space, so row 0 is the bottom row.
                    float centerY = originY + (pieceHeight + pieceSpace) * i;
                    centerPosPictureArr[i, j] = new Vector2(centerX, centerY);
                }
            }
        }
        void Start()
        {
            cameraScp = GameObject.Find("UICamera").GetComponent<CameraScp>();
            // Must follow the camera lookup, because ResetSize converts the board position through
            // it.
            ResetSize();

            // Set before SetCalendar, whose ResetDays calls SetChooseDay on this parent component.
            sudokuCalendarScp = transform.parent.GetComponent<SudokuCalendarScp>();
            // Opens on the current month with today auto-selected.
            SetCalendar(System.DateTime.Now);
        }

        void Update()
        {
            // Input is read only while isShow is true, which Show sets as the slide-in starts.
            if (sudokuCalendarScp.IsShow())
            {
                if (Input.GetMouseButtonDown(0))
                {
                    mouseDownPositionScreen = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                }
                if (Input.GetMouseButtonUp(0))
                {
                    mouseUpPositionScreen = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                }

                // Acts only on the release frame, after both points are recorded above. A press
                // made while clicks were disabled still supplies the start point.
                if (clickEnable && Input.GetMouseButtonUp(0))
                {
                    // slider and click
                    MouseSliderScp.SlideDirection slideDirection = MouseSliderScp.GetSlideDirection(mouseDownPositionScreen, mouseUpPositionScreen);
                    
                    // A left or right swipe changes the month; any other direction result is
                    // handled as a tap at the release point.
                    if (slideDirection == MouseSliderScp.SlideDirection.RIGHT || 
                        slideDirection == MouseSliderScp.SlideDirection.LEFT)
                    {
                        OnSlide(slideDirection);
                    }
                    else
                    {
                        // Off-board or unmatched points give (-1, -1), which OnClick ignores.
                        Vector2Int rowColClickPosition = Screen2RowCol(mouseUpPositionScreen);
                        OnClick(rowColClickPosition.x, rowColClickPosition.y);
                    }
                }
            }
        }

        public void EnableClick()
        {
            clickEnable = true;
        }

        public void DisableClick()
        {
            clickEnable = false;
        }

        /**
         * set current date
         */
        public void SetCalendar()
        {
            // Same as passing DateTime.Now: shows the current month and selects today.
            SetCalendar(System.DateTime.Now);
        }

        /**
         * set the calendar to specific month
        */
        public void SetCalendar(System.DateTime dateTime)
        {
            // Refreshed on every call; OnSlide also uses this reference.
            monthScp = transform.Find("Month").GetComponent<MonthScp>();
            // strMonth (yyyyMM) drives the month label and the day list, and strDay (yyyyMMdd)
            // marks which generated day to auto-select.
            string strMonth = dateTime.ToString("yyyyMM");
            string strDay = dateTime.ToString("yyyyMMdd");
            monthScp.SetMonth(strMonth);

            // Old day objects are removed before new ones are created, so each cell holds at most
            // one.
            ResetDays();

            Transform parentTransform = transform.Find("Day");
            // Stays (-1, -1) when no generated day equals strDay, and then nothing is
            // auto-selected.
            Vector2Int rowColChooseDay = new Vector2Int(-1, -1);
            foreach (Triple<string, int, int> dayOfMonth in GetDaysOfMonth(strMonth))
            {
                string day = dayOfMonth.T1;
                int weekth = dayOfMonth.T2;
                int week = dayOfMonth.T3;
                // weekth counts weeks within the month from 1 and week is the weekday with Sunday
                // as 0, so weekth 1, week 3 lands on row 5, column 3.
                Vector2Int rowCol = WeekToRowCol(weekth, week);
                int row = rowCol.x;
                int col = rowCol.y;
                if (day == strDay)
                {
                    rowColChooseDay = new Vector2Int(row, col);
                }
                Vector3 positionUnit = RowCol2Unit(row, col);
                // Placed at the cell's world x and z, 0.1 above the board's y, and parented under
                // the Day child.
                Transform dayTransform = Transform.Instantiate(dayPref, new Vector3(positionUnit.x, transform.position.y + 0.1f, positionUnit.z), transform.rotation, parentTransform);
                // Each day object is sized to one cell in screen units, so ResetSize's scale must
                // be current.
                Tools.SetRectTransformSize(dayTransform.GetComponent<RectTransform>(), GetPieceSizeScreen());
                DayPrefScp dayPrefScp = dayTransform.GetComponent<DayPrefScp>();
                dayPrefScp.SetDay(day, weekth, week);
                // Indexed by the same row and column that Screen2RowCol returns, which is how a
                // tap finds its day.
                daysArr[row, col] = dayPrefScp;
            }

            if (rowColChooseDay.x >= 0 && rowColChooseDay.y >= 0)
            {
                // Selection waits half a second in OnClickAfterWhile, and OnClick then applies its
                // usual interactive check.
                StartCoroutine(OnClickAfterWhile(rowColChooseDay.x, rowColChooseDay.y));
            }
        }

        /// <summary>
        /// Empties the grid: allocates it on first use, otherwise destroys every existing day
        /// object. Then it clears the chosen day, so the sure button shows PLAY.
        /// </summary>
        private void ResetDays()
        {
            int rowTotal = rowColTotal.x;
            int colTotal = rowColTotal.y;
            if (daysArr == null)
            {
                daysArr = new DayPrefScp[rowTotal, colTotal];
                for (int row = 0; row < rowTotal; row++)
                {
                    for (int col = 0; col < colTotal; col++)
                    {
                        daysArr[row, col] = null;
                    }
                }
            }
            else
            {
                for (int row = 0; row < rowTotal; row++)
                {
                    for (int col = 0; col < colTotal; col++)
                    {
                        if (daysArr[row, col] != null)
                        {
                            // DestroyImmediate removes the object at once rather than at frame
                            // end, so the old cells are gone before new ones are instantiated
                            // under the same parent in this call.
                            GameObject.DestroyImmediate(daysArr[row, col].gameObject);
                            daysArr[row, col] = null;
                        }
                    }
                }
            }

            sudokuCalendarScp.SetChooseDay(null);
        }

        /// <summary>
        /// Maps a week of the month (from 1) and a weekday (0 to 6) to a grid cell with the first
        /// week on the top row: weekth 1 gives row 5 and weekth 6 gives row 0.
        /// </summary>
        public static Vector2Int WeekToRowCol(int weekth, int week)
        {
            int rowTotal = rowColTotal.x;
            int colTotal = rowColTotal.y;
            int row = (rowTotal - 1) - (weekth - 1);
            int col = week;

            return new Vector2Int(row, col);
        }

        /// <summary>
        /// Yields every date of the month as (yyyyMMdd, week of month, weekday), with the week
        /// number going up after each Saturday.
        /// </summary>
        public static IEnumerable<Triple<string, int, int>> GetDaysOfMonth(string month)
        {
            string day = string.Format("{0}01", month);
            // Converts to a Tools timestamp so the days below can be stepped by adding seconds.
            int tsBegin = Tools.GetTimeStamp(System.DateTime.ParseExact(day, "yyyyMMdd", CultureInfo.InvariantCulture));

            System.DateTime dtBegin = Tools.GetDateTime(tsBegin);
            int year = int.Parse(dtBegin.ToString("yyyy"));
            int mon = int.Parse(dtBegin.ToString("MM"));

            // DaysInMonth accounts for leap years, so February yields 28 or 29 entries.
            int daysInMon = System.DateTime.DaysInMonth(year, mon);

            int weekth = 1;
            for (int i = 0; i < daysInMon; i++)
            {
                // Adds whole days of 86400 seconds to the first day's timestamp.
                int ts = tsBegin + (60 * 60 * 24) * i;
                System.DateTime dt = Tools.GetDateTime(ts);
                string strDay = dt.ToString("yyyyMMdd");
                int week = GetWeekOfDay(strDay);
                yield return new Triple<string, int, int>(strDay, weekth, week);
                // DayOfWeek 6 is Saturday, so the following Sunday starts a new row. A 31-day
                // month whose 1st is a Saturday puts the 1st alone in week 1 and ends in week 6,
                // still within the 6 rows.
                if (week >= 6)
                {
                    weekth ++;
                }
            }
        }

        /// <summary>
        /// Returns the weekday of a yyyyMMdd string as DayOfWeek's number, Sunday 0 through
        /// Saturday 6; ParseExact throws on any other format.
        /// </summary>
        public static int GetWeekOfDay(string day)
        {
            int ts = Tools.GetTimeStamp(System.DateTime.ParseExact(day, "yyyyMMdd", CultureInfo.InvariantCulture));
            System.DateTime dt = Tools.GetDateTime(ts);
            int numOfWeek = (int)(dt.DayOfWeek);
            return numOfWeek;
        }

        private void OnClick(int row, int col)
        {
            
            // Negative values are Screen2RowCol's miss marker.
            if (row < 0 || col < 0)
            {
                return;
            }
            else
            {
                DayPrefScp dayPrefScp = daysArr[row, col];
                // Empty cells and days whose IsInteractive is false are ignored, and the current
                // choice stays as it was.
                if (dayPrefScp != null && dayPrefScp.IsInteractive())
                {
                    // Deselects every day and clears the choice first, so only the tapped day
                    // stays selected before the chosen day is set to it.
                    DeClickAll();
                    dayPrefScp.OnClick();
                    sudokuCalendarScp.SetChooseDay(dayPrefScp.GetDay());
                }
            }
        }

        private void OnSlide(MouseSliderScp.SlideDirection direction)
        {
            switch (direction)
            {
                // A leftward swipe moves to the next month and a rightward swipe to the previous
                // one, through MonthScp.
                case MouseSliderScp.SlideDirection.LEFT:
                    monthScp.AddMonth();
                    break;
                case MouseSliderScp.SlideDirection.RIGHT:
                    monthScp.MinusMonth();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Coroutine started by SetCalendar to select a cell after 0.5 seconds.
        /// </summary>
        IEnumerator OnClickAfterWhile(int row, int col)
        {
            yield return new WaitForSeconds(0.5f);
            OnClick(row, col);
        }

        private void DeClickAll()
        {
            foreach (DayPrefScp dayPrefScp in DayPrefScpIter())
            {
                dayPrefScp.DeClick();
            }
            sudokuCalendarScp.SetChooseDay(null);
        }

        /// <summary>
        /// Yields the non-null cells row by row, starting from the bottom row.
        /// </summary>
        private IEnumerable<DayPrefScp> DayPrefScpIter()
        {
            int rowTotal = rowColTotal.x;
            int colTotal = rowColTotal.y;
            for (int i = 0; i < rowTotal; i++)
            {
                for (int j = 0; j < colTotal; j++)
                {
                    DayPrefScp dayPrefScp = daysArr[i, j];
                    if (dayPrefScp != null)
                    {
                        yield return dayPrefScp;
                    }
                }
            }
        }

        /// <summary>
        /// Converts a screen point to an offset from the board's bottom-left corner, or returns
        /// (-1, -1) when the point lies outside the cached rectangle; points on the edges count as
        /// inside.
        /// </summary>
        private Vector2 ScreenMapFull2Board(float widthScreenFull, float heightScreenFull)
        {
            if (widthScreenFull >= leftBottomScreen.x && widthScreenFull <= rightTopScreen.x && 
                heightScreenFull >= leftBottomScreen.y && heightScreenFull <= rightTopScreen.y)
            {
                float widthScreenBoard = widthScreenFull - leftBottomScreen.x;
                float heightScreenBoard = heightScreenFull - leftBottomScreen.y;
                return new Vector2(widthScreenBoard, heightScreenBoard);
            }
            else
            {
                return new Vector2(-1, -1);
            }
        }

        /// <summary>
        /// Inverse of ScreenMapFull2Board, without the bounds check.
        /// </summary>
        private Vector2 ScreenMapBoard2Full(float widthScreenBoard, float heightScreenBoard)
        {
            float widthScreenFull = widthScreenBoard + leftBottomScreen.x;
            float heightScreenFull = heightScreenBoard + leftBottomScreen.y;
            return new Vector2(widthScreenFull, heightScreenFull);
        }

        /**
         * convert the mouse click event to (-1, -1) or (row, col)
         * click out of the board will get result (-1,-1)
         * click on the space between two pieces will get result (-1, -1)
         * click inside of a piece will get result(row, col)
        */
        public Vector2Int Screen2RowCol(Vector2 screenPos)
        {
            // Starts at the miss marker, which is returned for points off the board.
            int retRow = -1;
            int retCol = -1;

            float widthScreenFull = screenPos.x;
            float heightScreenFull = screenPos.y;

            Vector2 positionScreenBoard = ScreenMapFull2Board(widthScreenFull, heightScreenFull);

            if (positionScreenBoard.x < 0 || positionScreenBoard.y < 0)
            {
                return new Vector2Int(retRow, retCol);
            }
            else
            {
                // Converts back to picture pixels so the distance test below works against the
                // stored centers.
                float widthPicture = SpaceMap.Screen2Picture(positionScreenBoard.x, scaleWidthPicture2Screen);
                float heightPicture = SpaceMap.Screen2Picture(positionScreenBoard.y, scaleHeightPicture2Screen);
                int rowTotal = rowColTotal.x;
                int colTotal = rowColTotal.y;
                float minDistance = float.MaxValue;

                // Finds the nearest center by checking all 42 cells. Because of the strict
                // less-than, a tie keeps the first cell found, the lowest row and then the lowest
                // column.
                for (int i = 0; i < rowTotal; i++)
                {
                    for (int j = 0; j < colTotal; j++)
                    {
                        Vector2 positionPicturePiece = centerPosPictureArr[i, j];
                        float distanceTemp = Vector2.Distance(positionPicturePiece, new Vector2(widthPicture, heightPicture));
                        if (distanceTemp < minDistance)
                        {
                            retRow = i;
                            retCol = j;
                            minDistance = distanceTemp;
                        }
                    }
                }

                float pieceWidth = sizePiecePicture.x;
                float pieceHeight = sizePiecePicture.y;
                // Half the diagonal of a 146.5 x 146.5 piece, about 103.6 picture pixels: the
                // radius of a circle through the piece's corners.
                float pieceSquareSide = Mathf.Sqrt(Mathf.Pow(pieceWidth, 2) + Mathf.Pow(pieceHeight, 2)) / 2;

                // Points farther than this from every center, such as the board's outer margin,
                // give (-1, -1). With a zero gap, any point inside the grid's outer edge is within
                // this distance of some center.
                if (minDistance > pieceSquareSide)
                {
                    return new Vector2Int(-1, -1);
                }
                else
                {
                    return new Vector2Int(retRow, retCol);
                }
            }
        }

        /// <summary>
        /// Screen point of a cell's center: picture pixels scaled per axis, then offset by the
        /// board's bottom-left corner. row must be 0..5 and col 0..6.
        /// </summary>
        public Vector2 RowCol2Screen(int row, int col)
        {
            Vector2 positionPicturePiece = centerPosPictureArr[row, col];

            float positionScreenBoardX = SpaceMap.Picture2Screen(positionPicturePiece.x, scaleWidthPicture2Screen);
            float positionScreenBoardY = SpaceMap.Picture2Screen(positionPicturePiece.y, scaleHeightPicture2Screen);

            Vector2 positionScreenFull = ScreenMapBoard2Full(positionScreenBoardX, positionScreenBoardY);
            
            return positionScreenFull;
        }

        /// <summary>
        /// World position of a cell's center through the UI camera; SetCalendar places day objects
        /// here.
        /// </summary>
        public Vector3 RowCol2Unit(int row, int col)
        {
            Vector2 positionScreen = RowCol2Screen(row, col);
            return cameraScp.GetPositionInWorld(positionScreen.x, positionScreen.y);
        }

        /// <summary>
        /// Screen size of one cell: 146.5 picture pixels scaled on each axis.
        /// </summary>
        public Vector2 GetPieceSizeScreen() 
        {
            // This local shadows the static field of the same name and holds the same value.
            Vector3 sizePiecePicture = SudokuCalendarBoardScp.sizePiecePicture;
            float width = sizePiecePicture.x;
            float height = sizePiecePicture.y;
            float widthinScreen = SpaceMap.Picture2Screen(width, scaleWidthPicture2Screen);
            float heightinScreen = SpaceMap.Picture2Screen(height, scaleHeightPicture2Screen);
            return new Vector2(widthinScreen, heightinScreen);
        }
    }

    /// <summary>
    /// Back button on the calendar panel: labels its Text child through the language system and
    /// hides the panel two levels up.
    /// </summary>
    public class SudokuCalendarReturnButtonScp : MonoBehaviour
    {
        void Start()
        {
            transform.Find("Text").SetLanguage_Text();
         }

        public void Click()
        {
            transform.parent.parent.GetComponent<SudokuCalendarScp>().Hide();
        }
    }

    /// <summary>
    /// Holds the calendar panel's chosen day and game mode and slides the panel between its scene
    /// position and the SudokuCalendarShow marker.
    /// </summary>
    public class SudokuCalendarScp : MonoBehaviour
    {
        /// <summary>
        /// Base date for puzzle numbering: SudokuDataScp counts days from it, and the one-argument
        /// DateScale measures from it.
        /// </summary>
        public const string startDay = "20180101";
        /// <summary>
        /// yyyyMMdd of the selected day, or null when none; read by the sure button.
        /// </summary>
        private string chooseDay = null;

        /// <summary>
        /// Mode the calendar was opened for; used for the title and the round lookup, and saved
        /// with the chosen day.
        /// </summary>
        public GameStarterScp.GAMEMODE gameMode;

        private SudokuBoardScp sudokuBoardScp;
        private SudokuCalendarBoardScp sudokuCalendarBoard;
        private Text title;
        private Vector3 positionHide;
        private Vector3 positionShow;
        /// <summary>
        /// True from the start of a show move until Hide; the board reads it to decide whether to
        /// accept input.
        /// </summary>
        private bool isShow = false;
        private float moveSpeed;
        private float moveDistance;
        /// <summary>
        /// 1 while moving to the show position, -1 while moving back, 0 when still.
        /// </summary>
        private int moveStatus = 0;
        public static System.DateTime GetStartDate()
        {
            System.DateTime dtStart = System.DateTime.ParseExact(startDay, "yyyyMMdd", CultureInfo.InvariantCulture);
            return dtStart;
        }

        void Start()
        {
            // The panel's position at Start is its hidden position; the show position comes from a
            // marker object.
            positionHide = transform.position;
            positionShow = GameObject.Find("SudokuCalendarShow").transform.position;
            sudokuCalendarBoard = transform.Find("Board").GetComponent<SudokuCalendarBoardScp>();
            title = transform.Find("Board").Find("Banner").Find("Title").GetComponent<Text>();
            sudokuBoardScp = GameObject.Find("SudokuBoard").GetComponent<SudokuBoardScp>();

            moveDistance = Vector3.Distance(positionShow, positionHide);
            // Speed that covers the whole distance in 0.3 seconds.
            moveSpeed = moveDistance / 0.3f;
        }

        void Update()
        {
            if (moveStatus != 0)
            {
                Vector3 positionTo = moveStatus > 0 ? positionShow : positionHide;
                // Snaps to the target once within 1% of the full distance, e.g. 5 units for a
                // 500-unit move, then rebuilds the board's screen rectangle because hit tests
                // depend on the new position.
                if (Vector3.Distance(transform.position, positionTo) < moveDistance / 100.0f)
                {
                    transform.position = positionTo;
                    sudokuCalendarBoard.ResetSize();
                    moveStatus = 0;
                }
                else
                {
                    // Step scaled by frame time; MoveTowards does not overshoot the target.
                    float moveDistanceInThisFrame = moveSpeed * Time.deltaTime;
                    transform.position = Vector3.MoveTowards(transform.position, positionTo, moveDistanceInThisFrame);
                }
            }
        }

        /// <summary>
        /// Gives where dtNow falls between dtBegin and dtEnd as a timestamp fraction: 0 at the
        /// beginning, 1 at the end, 0.5 halfway, and outside 0..1 for dates beyond them.
        /// </summary>
        public static float DateScale(System.DateTime dtBegin, System.DateTime dtEnd, System.DateTime dtNow)
        {
            return ((float)Tools.GetTimeStamp(dtNow) - Tools.GetTimeStamp(dtBegin)) / (Tools.GetTimeStamp(dtEnd) - (float)Tools.GetTimeStamp(dtBegin));
        }

        /// <summary>
        /// Measures from startDay to the current moment.
        /// </summary>
        public static float DateScale(System.DateTime dtNow)
        {
            System.DateTime dtBegin = SudokuCalendarScp.GetStartDate();
            System.DateTime dtEnd = System.DateTime.Now;
            return DateScale(dtBegin, dtEnd, dtNow);
        }

        public bool IsShow()
        {
            return isShow;
        }

        /// <summary>
        /// Rebuilds the calendar for the date's month and retitles it on every call. It starts the
        /// slide-in and turns off the Sudoku board's clicks only when the panel was hidden.
        /// </summary>
        public void Show(GameStarterScp.GAMEMODE _gameMode, System.DateTime _dt)
        {
            gameMode = _gameMode;
            gameObject.SetActive(true);
            sudokuCalendarBoard.SetCalendar(_dt);
            title.transform.SetLanguage_Text(gameMode.ToString());

            if (!IsShow())
            {
                moveStatus = 1;
                sudokuBoardScp.ClickOff();
                isShow = true;
            }
        }

        /// <summary>
        /// Starts the slide back; the object stays active and the board keeps its days.
        /// </summary>
        public void Hide()
        {
            if (IsShow())
            {
                moveStatus = -1;
                isShow = false;
            }
        }


        IEnumerator MoveCoroutine(Vector3 positionTo)
        {

            float timeCost = 0.5f;
            Vector3 positionFrom = transform.position;
            float theta = 0 * Mathf.PI;
            while (theta <= 0.5f * Mathf.PI)
            {
                float ratio = Mathf.Sin(theta);
                transform.position = Vector3.Lerp(positionFrom, positionTo, ratio);
                float delta = Mathf.PI / (timeCost / Time.deltaTime);
                theta += delta;
                yield return new WaitForSeconds(Time.deltaTime);
            }
            transform.position = positionTo;
            sudokuCalendarBoard.ResetSize();
        }

        /// <summary>
        /// Stores the choice and relabels the sure button: REPLAY when a completed round is
        /// recorded for this mode and day, otherwise PLAY. A non-null day must be in yyyyMMdd form.
        /// </summary>
        public void SetChooseDay(string day)
        {
            chooseDay = day;
            if (chooseDay == null)
            {
                transform.Find("Board").Find("SureButton").GetComponent<SudokuCalendarSureButtonScp>().SetText_Play();
            }
            else
            {
                GameRecorderScp gameRecorder = GameRecorderScp.GetGameRecorder();
                RoundRecorder rr = gameRecorder.GetRoundRecorder(gameMode, System.DateTime.ParseExact(chooseDay, "yyyyMMdd", CultureInfo.InvariantCulture));
                if (rr != null && rr.IsComplete())
                {
                    transform.Find("Board").Find("SureButton").GetComponent<SudokuCalendarSureButtonScp>().SetText_Replay();
                }
                else
                {
                    transform.Find("Board").Find("SureButton").GetComponent<SudokuCalendarSureButtonScp>().SetText_Play();
                }

            }
        }

        public string GetChooseDay()
        {
            return chooseDay;
        }
    }
    public class SudokuCalendarSureButtonScp : MonoBehaviour
    {
        private SudokuCalendarScp sudokuCalendarScp;
        void Start()
        {
            // Calendar panel, two levels up.
            sudokuCalendarScp = transform.parent.parent.GetComponent<SudokuCalendarScp>();
            // Starts on PLAY because no day is chosen yet.
            SetText_Play();
        }

        public void SetText_Play()
        {
            transform.Find("Text").SetLanguage_Text("PLAY");
        }

        public void SetText_Replay()
        {
            transform.Find("Text").SetLanguage_Text("REPLAY");
        }

        /// <summary>
        /// Does nothing until a day is chosen. Otherwise it first saves game, mode and day to
        /// PlayerPrefs, then resets the background, loads the puzzle, shows the banner and hides
        /// both the calendar and the Sudoku home.
        /// </summary>
        public void Click()
        {
            string chooseDay = sudokuCalendarScp.GetChooseDay();
            if (chooseDay != null)
            {
                PlayerPrefs.SetString("game", GameStarterScp.GAME.SUDOKU.ToString());
                PlayerPrefs.SetString("game_mode", sudokuCalendarScp.gameMode.ToString());
                PlayerPrefs.SetString("sudoku_day", chooseDay);
                GameObject.Find("SudokuBG").GetComponent<SudokuBGScp>().ResetArgs();
                GameObject.Find("SudokuBoard").GetComponent<SudokuBoardScp>().LoadSudoku();
                GameObject.Find("SudokuBanner").GetComponent<SudokuBannerScp>().ShowBanner();
                sudokuCalendarScp.Hide();
                GameObject.Find("SudokuHome").GetComponent<SudokuHomeScp>().Hide();
            }
        }
    }
}
