/*
 * Shows the SudokuHome panel, found by its object name, when clicked.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Sudoku
{
    public class SudokuReturnButtonScp : MonoBehaviour
    {
        public void Click()
        {
            SudokuHomeScp sudokuHomeScp = GameObject.Find("SudokuHome").GetComponent<SudokuHomeScp>();
            sudokuHomeScp.Show();
        }
    }
}
