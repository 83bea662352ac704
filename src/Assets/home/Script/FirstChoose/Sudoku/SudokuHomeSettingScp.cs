/*
 * Sets its child Text through the language system at Start and, on click, toggles the
 * SudokuSetting panel: it hides it if IsShow is true and shows it otherwise.
 */
using UnityEngine;

namespace Sudoku
{
    public class SudokuHomeSettingScp : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {
            Language.LanguageBase.SetLanguage_Text(transform.Find("Text"));
        }

        public void Click()
        {
            SudokuSettingScp sudokuSettingScp = GameObject.Find("SudokuSetting").GetComponent<SudokuSettingScp>();
            if(sudokuSettingScp.IsShow())
			{
                sudokuSettingScp.Hide();
            }
            else
			{
                sudokuSettingScp.Show();
            }
        }
    }
}
