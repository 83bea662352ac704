/*
 * Confirm button of the level picker: when a day is chosen, it stores the game, mode and day in
 * PlayerPrefs, then resets the background, loads the board, shows the banner and hides the level
 * and home panels.
 */
using System;
using UnityEngine;

using home;
namespace Sudoku
{
    public class SudokuLevelSureScp : MonoBehaviour
    {
        private SudokuLevelScp sudokuLevelScp;

        void Start()
        {
            // The button must sit two transform levels below the object carrying SudokuLevelScp.
            sudokuLevelScp = transform.parent.parent.GetComponent<SudokuLevelScp>();
        }
        public void Click()
        {
            String chooseDay = sudokuLevelScp.GetChooseDay();
            // With no part chosen, the click does nothing.
            if (chooseDay != null)
            {
                PlayerPrefs.SetString("game", GameStarterScp.GAME.SUDOKU.ToString());
                PlayerPrefs.SetString("game_mode", sudokuLevelScp.gameMode.ToString());
                PlayerPrefs.SetString("sudoku_day", chooseDay);

                GameObject.Find("SudokuBG").GetComponent<SudokuBGScp>().ResetArgs();
                GameObject.Find("SudokuBoard").GetComponent<SudokuBoardScp>().LoadSudoku();
                GameObject.Find("SudokuBanner").GetComponent<SudokuBannerScp>().ShowBanner();

                sudokuLevelScp.Hide();
                GameObject.Find("SudokuHome").GetComponent<SudokuHomeScp>().Hide();
            }
        }
    }
}
