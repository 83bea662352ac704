/*
 * Implements a mode button on the Sudoku home screen. Start localizes its child "Text" label.
 * Click looks up the latest recorded date for the button's mode and opens either the calendar
 * (daily-challenge mode) or the level list (the other listed modes), both obtained from the
 * SudokuHomeScp two levels up in the hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;
using Language;
using Sudoku;

namespace home
{
    public class SudokuGameButtonScp : MonoBehaviour
    {
        public GameStarterScp.GAMEMODE gameMode;
        void Start()
        {
            LanguageBase.SetLanguage_Text(transform.Find("Text"));
        }
        private SudokuCalendarScp GetCalendar()
        {
            // Requires the button's grandparent to carry a SudokuHomeScp component.
            return transform.parent.parent.GetComponent<SudokuHomeScp>().GetCalendar();
        }
        private SudokuLevelScp GetLevel()
        {
            return transform.parent.parent.GetComponent<SudokuHomeScp>().GetLevel();
        }
        public void Click()
        {
            // The date is looked up for every mode before branching; modes not listed below do
            // nothing on click.
            var date = GameRecorderScp.GetGameRecorder().GetLatestDate(gameMode);
            switch (gameMode)
            {
                case GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN:
                    SudokuCalendarScp calendar = GetCalendar();
                    calendar.Show(gameMode, date);
                    return;
                case GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI:
                case GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG:
                case GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN:
                case GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI:
                case GameStarterScp.GAMEMODE.SUDOKU_SHARE:
                    SudokuLevelScp level = GetLevel();
                    level.Show(gameMode, date);
                    return;
            }
            
          
        }

    }
}
