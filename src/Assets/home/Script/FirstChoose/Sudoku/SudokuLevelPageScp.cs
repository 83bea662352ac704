/*
 * Shows one page of the level menu. It writes the page number into the label through the language
 * system, asks the drop list to reveal that page with the given part preselected, and enables each
 * arrow as the caller allows. GetChoosedPart passes on the drop list's answer, which is -1 when
 * nothing is chosen.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Sudoku
{
    public class SudokuLevelPageScp : MonoBehaviour
    {
        private Text label;
        private SudokuLevelDropListScp dropListScp;
        private SudokuLevelPageArrowLeftScp arrowLeftScp;
        private SudokuLevelPageArrowRightScp arrowRightScp;

        // Start is called before the first frame update
        void Start()
        {
            label = transform.Find("Label").GetComponent<Text>();
            dropListScp = transform.Find("DropList").GetComponent<SudokuLevelDropListScp>();
            arrowLeftScp = transform.Find("ArrowLeft").GetComponent<SudokuLevelPageArrowLeftScp>();
            arrowRightScp = transform.Find("ArrowRight").GetComponent<SudokuLevelPageArrowRightScp>();
        }

        public void ShowPage(int page, int part, bool canLeftpage, bool canRightPage)
        {
            Language.LanguageBase.SetLanguage_Text(label.transform, null, page);
            dropListScp.Show(page, part);

            arrowLeftScp.GetComponent<Button>().interactable = canLeftpage;
            arrowRightScp.GetComponent<Button>().interactable = canRightPage;
        }

        public int GetChoosedPart()
        {
            return dropListScp.GetChoosedPart();
        }
    }
}
