/*
 * Represents one number-pad button: a click sends its digit n to the SudokuBoard's Write unless
 * the button is hidden. Hiding a button makes its image transparent and blocks clicks.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Sudoku
{
    public class SudokuNumScp : MonoBehaviour
    {
        public int n;

        private SudokuBoardScp sudokuBoardScp;
        private bool isHide=false;
        void Start()
        {
            // The board is found by its object name, once at start.
            sudokuBoardScp = GameObject.Find("SudokuBoard").GetComponent<SudokuBoardScp>();
        }
        public void Click()
        {
            if (!isHide)
                sudokuBoardScp.Write(n);
        }
        public void Hide()
        {
            RawImage numImg = transform.Find("NumImg").GetComponent<RawImage>();
            // Only alpha changes, so the image keeps its colour for when Show sets it back to 1.
            numImg.color = new Color(numImg.color.r, numImg.color.g, numImg.color.b, 0);
            isHide = true;
        }
        public void Show()
        {
            RawImage numImg = transform.Find("NumImg").GetComponent<RawImage>();
            numImg.color = new Color(numImg.color.r, numImg.color.g, numImg.color.b, 1);
            isHide = false;
        }
    }
}
