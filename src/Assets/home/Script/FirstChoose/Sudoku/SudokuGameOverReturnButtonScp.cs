/*
 * Handles the return button on the game-over panel. In the SUDOKU_MEIRITIAOZHAN mode, or after a
 * failed game, it shows the Sudoku home panel. After a completed game in the other mode it moves
 * the stored sudoku_day on by one day, resets and reloads the board, shows the banner and hides
 * home. In every case it then hides the game-over panel, found two levels up.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ToolsScp;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;

namespace Sudoku
{
    public class SudokuGameOverReturnButtonScp : MonoBehaviour
    {
        public void Click()
        {
            SudokuGameOverScp sudokuGameOverScp = transform.parent.parent.GetComponent<SudokuGameOverScp>();
            SudokuBGScp sudokuBGScp = GameObject.Find("SudokuBG").GetComponent<SudokuBGScp>();
            if(sudokuBGScp.gameMode == home.GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN)
            {
                // 返回主页
                SudokuHomeScp sudokuHomeScp = GameObject.Find("SudokuHome").GetComponent<SudokuHomeScp>();
                sudokuHomeScp.Show();
            }
            else
            {
                // 页数加重玩
                if (!sudokuGameOverScp.isCompleted)
                {
                    // 返回主页
                    SudokuHomeScp sudokuHomeScp = GameObject.Find("SudokuHome").GetComponent<SudokuHomeScp>();
                    sudokuHomeScp.Show();
                }
                else
                {
                    SudokuBoardScp sudokuBoardScp = GameObject.Find("SudokuBoard").GetComponent<SudokuBoardScp>();
                    // AddDays rolls over month and year ends, so the saved value stays a valid
                    // yyyyMMdd string; it is written before ResetArgs and LoadSudoku run.
                    DateTime dt = sudokuBGScp.dt.AddDays(1.0f);
                    PlayerPrefs.SetString("sudoku_day", dt.ToString("yyyyMMdd"));
                    sudokuBGScp.ResetArgs();
                    sudokuBoardScp.LoadSudoku();
                    GameObject.Find("SudokuBanner").GetComponent<SudokuBannerScp>().ShowBanner();
                    // 返回主页
                    GameObject.Find("SudokuHome").GetComponent<SudokuHomeScp>().Hide();
                }
            }
            transform.parent.parent.GetComponent<SudokuGameOverScp>().Hide();
        }
    }
}
