/*
 * Forwards a click to PauseEvent on the parent's SudokuBoardScp.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Sudoku
{
    public class SudokuPauseButtonScp : MonoBehaviour
    {
        public void Click()
        {
            SudokuBoardScp sudokuBoardScp = transform.parent.GetComponent<SudokuBoardScp>();
            sudokuBoardScp.PauseEvent();
        }
    }
}
