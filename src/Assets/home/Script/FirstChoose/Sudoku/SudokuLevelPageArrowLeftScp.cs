using UnityEngine;
using UnityEngine.UI;

namespace Sudoku
{
    /// <summary>
    /// Steps to the previous page.
    /// </summary>
    public class SudokuLevelPageArrowLeftScp : MonoBehaviour
    {
        private SudokuLevelScp sudokuLevelScp;

        // Start is called before the first frame update
        void Start()
        {
            sudokuLevelScp = GameObject.Find("SudokuLevel").GetComponent<SudokuLevelScp>();
        }

        // 点击转向左边的期数
        public void Click()
        {
            sudokuLevelScp.MinusPage();
        }
    }
}
