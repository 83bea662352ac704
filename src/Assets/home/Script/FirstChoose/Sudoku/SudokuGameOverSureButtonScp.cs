/*
 * Restarts the current puzzle from the game-over panel: it deletes the saved record, reloads the
 * board, then hides the panel found two levels up.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Sudoku
{
    public class SudokuGameOverSureButtonScp : MonoBehaviour
    {
        public void Click()
        {
            SudokuBoardScp sudokuBoardScp = GameObject.Find("SudokuBoard").GetComponent<SudokuBoardScp>();
            sudokuBoardScp.DeleteRecord();
            sudokuBoardScp.LoadSudoku();
            transform.parent.parent.GetComponent<SudokuGameOverScp>().Hide();
        }
    }
}
