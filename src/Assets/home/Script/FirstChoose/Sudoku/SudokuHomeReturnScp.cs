/*
 * Sets its child Text through the language system at Start and, when clicked, hides the
 * SudokuHomeScp found two levels up the hierarchy.
 */
using UnityEngine;

namespace Sudoku
{
    public class SudokuHomeReturnScp : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {
            Language.LanguageBase.SetLanguage_Text(transform.Find("Text"));
        }

        public void Click()
        {
            SudokuHomeScp sudokuHomeScp = transform.parent.parent.GetComponent<SudokuHomeScp>();
            sudokuHomeScp.Hide();
        }
    }
}
