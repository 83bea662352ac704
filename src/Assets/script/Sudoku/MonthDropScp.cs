/*
 * Drives one entry in the month drop list. Show takes a month string in yyyyMM form, reveals the
 * entry and asks the shared progress component for that month's count. It then tints the
 * background for the chosen month and turns the button off when the month's date scale is above 1.
 * Hide and DeHide switch the label, the progress and the background alpha together. Click sends
 * the board to the first day of the stored month and closes the list. References are cached in
 * OnEnable, so Show and Click rely on the object having been enabled first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using UnityEngine;
using UnityEngine.UI;

using ToolsScp;

namespace Sudoku
{
    public class MonthDropScp : MonoBehaviour
    {
        private string month;
        private SudokuCalendarBoardScp sudokuCalendarBoardScp;
        private MonthScp monthScp;
        /// <summary>
        /// Tint keyed by whether this entry is the chosen month: true gives grey and false gives
        /// white, both fully opaque.
        /// </summary>
        private static Dictionary<bool, Color> backgroundColor = new Dictionary<bool, Color>{
            { true, new Color(0.627451f, 0.627451f, 0.627451f, 1) },
            { false, new Color(1f, 1f, 1f, 1) },
        };
        private Text label;
        private MonthProgressScp progressScp;

        private void OnEnable()
        {
            sudokuCalendarBoardScp = GameObject.Find("SudokuCalendar").transform.Find("Board").GetComponent<SudokuCalendarBoardScp>();
            monthScp = sudokuCalendarBoardScp.transform.Find("Month").GetComponent<MonthScp>();
            label = transform.Find("Label").GetComponent<Text>();
            progressScp = transform.Find("Progress").GetComponent<MonthProgressScp>();

        }

        public void Show(string _month, bool _isChoosed)
        {
            DeHide();

            month = _month;

            // Day 01 is added to the month, so "202403" parses as 1 March 2024; a string not in
            // yyyyMM form makes ParseExact throw.
            DateTime dt = DateTime.ParseExact($"{month}01", "yyyyMMdd", CultureInfo.InvariantCulture);
            string year = dt.ToString("yyyy");
            string month2 = dt.ToString("MM");
            Language.LanguageBase.SetLanguage_Text(label.transform);

            progressScp.Show(month);

            float dateScale = SudokuCalendarScp.DateScale(dt);
            if (dateScale > 1f)
            {
                GetComponent<Button>().interactable = false;
            }
            else
            {
                GetComponent<Button>().interactable = true;
            }

            GetComponent<RawImage>().color = backgroundColor[_isChoosed];
        }

        public void Hide()
        {
            label.gameObject.SetActive(false);
            progressScp.gameObject.SetActive(false);

            {
                RawImage img = GetComponent<RawImage>();
                // Only alpha is cleared, so the tint set by Show stays and DeHide can bring it
                // back by setting alpha to 1.
                img.color = new Color(img.color.r, img.color.g, img.color.b, 0);
            }
        }

        public void DeHide()
        {
            label.gameObject.SetActive(true);
            progressScp.gameObject.SetActive(true);

            {
                RawImage img = GetComponent<RawImage>();
                img.color = new Color(img.color.r, img.color.g, img.color.b, 1);
            }
        }

        public void Click()
        {
            string dayBeginTmp = $"{month}01";
            int timeStamp = Tools.GetTimeStamp(DateTime.ParseExact(dayBeginTmp, "yyyyMMdd", CultureInfo.InvariantCulture));
            DateTime dt = Tools.GetDateTime(timeStamp);
            sudokuCalendarBoardScp.SetCalendar(dt);

            monthScp.HideMonthDropList();
        }
    }
}
