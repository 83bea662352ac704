/*
 * Fills the banner from SudokuBG's day and mode when the object starts. The title is localised,
 * and the Day text shows the date for SUDOKU_MEIRITIAOZHAN or a page number for the other listed
 * modes.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using home;

namespace Sudoku
{
    public class SudokuBannerScp : MonoBehaviour
    {
        void Start()
        {
            ShowBanner();
        }

        public void ShowBanner()
        {
            SudokuBGScp sudokuBGScp = GameObject.Find("SudokuBG").GetComponent<SudokuBGScp>();

            Language.LanguageBase.SetLanguage_Text(transform.Find("Title"));

            // SudokuBG must have run Awake so that dt and gameMode are already set.
            DateTime dt = sudokuBGScp.dt;
            GameStarterScp.GAMEMODE gameMode = sudokuBGScp.gameMode;
            // A mode not listed in the switch leaves the Day text as it was.
            switch (gameMode)
            {
                case GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN:
                    {
                        string year = dt.ToString("yyyy");
                        string month = dt.ToString("MM");
                        string day = dt.ToString("dd");
                        Language.LanguageBase.SetLanguage_Text(transform.Find("Day"), "DAY", year, month, day);

                        break;
                    }
                case GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_PUTONG:
                case GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_RONGYI:
                case GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_DASHI:
                case GameStarterScp.GAMEMODE.SUDOKU_XIUXIAN_KUNNAN:
                case GameStarterScp.GAMEMODE.SUDOKU_SHARE:
                    {
                        // Only the z component of the result is shown, under the PAGE text key.
                        Vector3Int pageAndPart = SudokuLevelScp.GetPageAndPartAndLevel(dt);
                        Language.LanguageBase.SetLanguage_Text(transform.Find("Day"), "PAGE", pageAndPart.z);

                        break;
                    }
            }
        }
    }
}
