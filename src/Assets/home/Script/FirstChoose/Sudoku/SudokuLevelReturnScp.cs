using UnityEngine;

namespace Sudoku
{
    /// <summary>
    /// Closes the level panel, which is this button's grandparent.
    /// </summary>
    public class SudokuLevelReturnScp : MonoBehaviour
    {
        private SudokuLevelScp sudokuLevelScp;

        // Start is called before the first frame update
        void Start()
        {
            sudokuLevelScp = transform.parent.parent.GetComponent<SudokuLevelScp>();
        }

        public void Click()
        {
            sudokuLevelScp.Hide();
        }
    }
}
