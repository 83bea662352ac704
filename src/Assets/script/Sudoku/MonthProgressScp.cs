/*
 * Counts how many days of a month are finished in the current game mode and shows the result as
 * "finished/total" on the attached Text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using UnityEngine;
using UnityEngine.UI;

using ToolsScp;
using home;

namespace Sudoku
{
    public class MonthProgressScp : MonoBehaviour
    {
        private Text progressText;

        public void Show(string month)
        {
            progressText = this.GetComponent<Text>();

            SudokuCalendarScp sudokuCalendarScp = GameObject.Find("SudokuCalendar").GetComponent<SudokuCalendarScp>();
            GameStarterScp.GAMEMODE gameMode = sudokuCalendarScp.gameMode;

            ToolsScp.Tuple<int, int> monthProgress = GetMonthProgress(gameMode, month);
            this.progressText.text = $"{monthProgress.T1}/{monthProgress.T2}";
        }

        /// <summary>
        /// Walks the days from SudokuCalendarBoardScp.GetDaysOfMonth, whose first item is a
        /// yyyyMMdd string. Each day adds one to total, and one to finished when the recorder's
        /// ratio for that day is at least 1. For example, 30 days with 12 complete give (12, 30),
        /// and an empty sequence gives (0, 0).
        /// </summary>
        public static ToolsScp.Tuple<int, int> GetMonthProgress(GameStarterScp.GAMEMODE gameMode, string month)
        {
            int finished = 0;
            int total = 0;

            GameRecorderScp gameRecorder = GameRecorderScp.GetGameRecorder();

            IEnumerable<Triple<string, int, int>> calendar = SudokuCalendarBoardScp.GetDaysOfMonth(month);
            foreach (Triple<string, int, int> se in calendar)
            {
                total += 1;

                string dStr = se.T1;
                DateTime d = DateTime.ParseExact(dStr, "yyyyMMdd", CultureInfo.InvariantCulture);
                float ratio = gameRecorder.GetRatioOfDay(gameMode, d);
                if (ratio >= 1)
                {
                    finished += 1;
                }
            }

            ToolsScp.Tuple<int, int> monthProgress = new ToolsScp.Tuple<int, int>(finished, total);
            return monthProgress;
        }
    }
}
