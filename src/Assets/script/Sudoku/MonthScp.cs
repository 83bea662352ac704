/*
 * Runs the month header of the calendar board: it shows the current month label and progress,
 * steps one month or one year at a time, and opens or closes the month drop list with its year
 * arrows. Every move parses the stored yyyyMM month as the first of that month and checks the
 * target with SudokuCalendarScp.DateScale. Only when the result lies in 0 to 1 does it update this
 * header through SetMonth and the board through SetCalendar. While the drop list is open, clicks
 * on the board are turned off, and HideMonthDropList turns them back on. References are found in
 * Start, so the other methods need Start to have run.
 */
using System;
using System.Globalization;

using UnityEngine;
using UnityEngine.UI;

namespace Sudoku
{
    public class MonthScp : MonoBehaviour
    {
        private string month;
        private Text label;
        private Text progress;
        private MonthDropListScp monthDropList;
        private SudokuCalendarBoardScp sudokuCalendarBoardScp;
        private MonthProgressScp monthProgressScp;

        private Transform arrowDown;
        private Transform arrowLeft;
        private Transform arrowRight;

        private void Start()
        {
            label = transform.Find("Label").GetComponent<Text>();
            progress = transform.Find("Progress").GetComponent<Text>();
            monthDropList = transform.Find("DropList").GetComponent<MonthDropListScp>();
            monthProgressScp = transform.Find("Progress").GetComponent<MonthProgressScp>();
            arrowDown = transform.Find("ArrowDown");
            arrowLeft = transform.Find("ArrowLeft");
            arrowRight = transform.Find("ArrowRight");
            sudokuCalendarBoardScp = transform.parent.GetComponent<SudokuCalendarBoardScp>();
        }

        /// <summary>
        /// Lets Update hide the drop list exactly once, on the first frame: the counter goes from 1
        /// to 2 and the branch is never taken again. This leaves the list and arrows hidden and
        /// board clicks enabled at the outset.
        /// </summary>
        int frameCnt = 1;
        private void Update()
        {
            if (frameCnt == 1)
            {
                HideMonthDropList();
                frameCnt++;
            }
        }

        /// <summary>
        /// month must be set here before any stepping or drop-list call, since all of them read it
        /// as yyyyMM.
        /// </summary>
        public void SetMonth(string _month)
        {
            month = _month;
            ShowMonth();
            monthProgressScp.Show(month);
        }

        /// <summary>
        /// For example "202412" becomes 1 December 2024 and then 1 January 2025; if that date's
        /// scale falls outside 0 to 1, nothing changes.
        /// </summary>
        public void AddMonth()
        {
            string dStr = $"{month}01";
            DateTime d = DateTime.ParseExact(dStr, "yyyyMMdd", CultureInfo.InvariantCulture);
            DateTime dAfter = d.AddMonths(1);
            float dateScale = SudokuCalendarScp.DateScale(dAfter);
            if (dateScale >= 0 && dateScale <= 1)
            {
                SetMonth(dAfter.ToString("yyyyMM"));
                sudokuCalendarBoardScp.SetCalendar(dAfter);
            }
        }

        public void MinusMonth()
        {
            string dStr = $"{month}01";
            DateTime d = DateTime.ParseExact(dStr, "yyyyMMdd", CultureInfo.InvariantCulture);
            DateTime dMinus1 = d.AddMonths(-1);
            float dateScale = SudokuCalendarScp.DateScale(dMinus1);
            if (dateScale >= 0 && dateScale <= 1)
            {
                SetMonth(dMinus1.ToString("yyyyMM"));
                sudokuCalendarBoardScp.SetCalendar(dMinus1);
            }
        }

        public void AddYear()
        {
            string dayBeginTmp = $"{month}01";
            int timeStamp = ToolsScp.Tools.GetTimeStamp(DateTime.ParseExact(dayBeginTmp, "yyyyMMdd", CultureInfo.InvariantCulture));
            DateTime dt = ToolsScp.Tools.GetDateTime(timeStamp);

            DateTime dtAfter1 = dt.AddYears(1);
            float dateScale = SudokuCalendarScp.DateScale(dtAfter1);
            if (dateScale >= 0 && dateScale <= 1)
            {
                SetMonth(dtAfter1.ToString("yyyyMM"));
                sudokuCalendarBoardScp.SetCalendar(dtAfter1);

                // Reopens the list so its entries and arrow states are rebuilt for the new year.
                ShowMonthDropList();
            }
        }

        public void MinusYear()
        {
            string dayBeginTmp = $"{month}01";
            int timeStamp = ToolsScp.Tools.GetTimeStamp(DateTime.ParseExact(dayBeginTmp, "yyyyMMdd", CultureInfo.InvariantCulture));
            DateTime dt = ToolsScp.Tools.GetDateTime(timeStamp);

            DateTime dtMinusYear1 = dt.AddYears(-1);
            float dateScale = SudokuCalendarScp.DateScale(dtMinusYear1);
            if (dateScale >= 0 && dateScale <= 1)
            {
                SetMonth(dtMinusYear1.ToString("yyyyMM"));
                sudokuCalendarBoardScp.SetCalendar(dtMinusYear1);

                ShowMonthDropList();
            }
        }

        private void ShowMonth()
        {
            string dayBeginTmp = $"{month}01";
            int timeStamp = ToolsScp.Tools.GetTimeStamp(DateTime.ParseExact(dayBeginTmp, "yyyyMMdd", CultureInfo.InvariantCulture));
            DateTime dt = ToolsScp.Tools.GetDateTime(timeStamp);

            string year = dt.ToString("yyyy");
            string month2 = dt.ToString("MM");

            // The two-digit month and four-digit year are passed as arguments to the localised
            // label text.
            Language.LanguageBase.SetLanguage_Text(label.transform, month2, year);
        }

        public void ShowMonthDropList()
        {
            monthDropList.gameObject.SetActive(true);
            arrowLeft.gameObject.SetActive(true);
            arrowRight.gameObject.SetActive(true);

            monthDropList.Show(month);
            sudokuCalendarBoardScp.DisableClick();

            {
                // The left arrow is checked against 1 January of the shown year: a date scale of 0
                // or less there disables stepping back.
                DateTime dtMinusYear1 = DateTime.ParseExact($"{month.Substring(0, 4)}0101", "yyyyMMdd", CultureInfo.InvariantCulture);
                if (SudokuCalendarScp.DateScale(dtMinusYear1) <= 0)
                {
                    arrowLeft.GetComponent<MonthArrowLeftScp>().Disable();
                }
                else
                {
                    arrowLeft.GetComponent<MonthArrowLeftScp>().Enable();
                }

            }

            {
                // The right arrow is checked against 31 December of the same year: a date scale of
                // 1 or more there disables stepping forward.
                DateTime dtAfter1Year = DateTime.ParseExact($"{month.Substring(0, 4)}1231", "yyyyMMdd", CultureInfo.InvariantCulture);
                if (SudokuCalendarScp.DateScale(dtAfter1Year) >= 1f)
                {
                    arrowRight.GetComponent<MonthArrowRightScp>().Disable();
                }
                else
                {
                    arrowRight.GetComponent<MonthArrowRightScp>().Enable();
                }
            }
        }

        public void HideMonthDropList()
        {
            monthDropList.gameObject.SetActive(false);
            arrowLeft.gameObject.SetActive(false);
            arrowRight.gameObject.SetActive(false);

            sudokuCalendarBoardScp.EnableClick();
        }

        public void SwitchMonthDropList()
        {
            // The list's own active flag decides the direction, so repeated calls alternate
            // between open and closed.
            if (monthDropList.gameObject.activeSelf)
            {
                HideMonthDropList();
            }
            else
            {
                ShowMonthDropList();
            }
        }
    }
}
