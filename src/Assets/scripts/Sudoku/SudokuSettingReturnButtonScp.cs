/*
 * Hides the parent SudokuSettingScp panel when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Sudoku
{
    public class SudokuSettingReturnButtonScp : MonoBehaviour
    {
        public void Click()
        {
            SudokuSettingScp sudokuSettingScp = transform.parent.GetComponent<SudokuSettingScp>();
            sudokuSettingScp.Hide();
        }
    }
}
