/*
 * Builds and fills the grid of level buttons for one page. Start clones Drop01 until there are
 * partCntOfOnePage entries. It then rescales the GridLayoutGroup padding, cell size and spacing by
 * the current rect size over originWidth and originHeight. Show hides every entry and starts a
 * coroutine that reveals them one by one, asking SudokuLevelScp for each part's status.
 * GetChoosedPart and ClearAllChoose scan the same entries for the one the player picked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Sudoku
{
    public class SudokuLevelDropListScp : MonoBehaviour
    {
        SudokuLevelDropScp[] dropList = null;
        // 要把网格布局，修改成原始尺寸，MainScene.SudokuBoard.SudokuLevel.PageBoard.DropList.GridLayoutGroup，一个是左右间距，一个是上下间距
        // 横长，纵长
        public float originWidth = 0.0f;
        /// <summary>
        /// This is the design size the inspector layout values were set for; Start divides the
        /// current rect size by it.
        /// </summary>
        public float originHeight = 0.0f;

        private SudokuLevelScp sudokuLevelScp;

        // Use this for initialization
        void Start()
        {
            sudokuLevelScp = GameObject.Find("SudokuLevel").GetComponent<SudokuLevelScp>();

            int numOfDrop = SudokuLevelScp.partCntOfOnePage;
            dropList = new SudokuLevelDropScp[numOfDrop];

            dropList[0] = transform.Find("Drop01").GetComponent<SudokuLevelDropScp>();
            for (int i = 1; i < numOfDrop; i++)
            {
                // Each clone copies Drop01 under this object and is renamed with two digits, as
                // Drop02, Drop03 and so on.
                SudokuLevelDropScp drop = Instantiate(dropList[0].gameObject, dropList[0].transform.position, dropList[0].transform.rotation, transform).GetComponent<SudokuLevelDropScp>();
                drop.name = string.Format("Drop{0:D2}", i + 1);
                dropList[i] = drop;
            }

            // 以缩放比为GridLayout的宽高
            RectTransform rt = GetComponent<RectTransform>();
            // For example, a rect 900 wide against an originWidth of 600 gives 1.5, so a 100-wide
            // cell becomes 150.
            float scaleWidth = rt.rect.size.x / originWidth;
            float scaleHeight = rt.rect.size.y / originHeight;
            GridLayoutGroup gl = GetComponent<GridLayoutGroup>();
            // Padding is int, so the scaled value is truncated: 15 * 1.5 = 22.5 becomes 22.
            gl.padding.left = (int)(gl.padding.left * scaleWidth);
            gl.padding.right = (int)(gl.padding.right * scaleWidth);
            gl.padding.top = (int)(gl.padding.top * scaleHeight);
            gl.padding.bottom = (int)(gl.padding.bottom * scaleHeight);
            gl.cellSize = new Vector2(gl.cellSize.x * scaleWidth, gl.cellSize.y * scaleHeight);
            gl.spacing = new Vector2(gl.spacing.x * scaleWidth, gl.spacing.y * scaleHeight);
        }

        private IEnumerable<SudokuLevelDropScp> DropIter()
        {
            for (int i = 0; i < SudokuLevelScp.partCntOfOnePage; i++)
            {
                yield return dropList[i];
            }
        }

        public void Show(int page, int part)
        {
            // The previous reveal is stopped first, so two coroutines never fill the same entries
            // when pages change quickly.
            StopAllCoroutines();
            foreach (SudokuLevelDropScp drop in DropIter())
            {
                drop.gameObject.SetActive(false);
            }

            StartCoroutine(ShowCortoutine(page, part));
        }

        public int GetChoosedPart()
        {
            foreach (SudokuLevelDropScp drop in DropIter())
            {
                if (drop.isChoosed)
                {
                    return drop.part;
                }
            }
            // -1 means nothing is chosen; parts are numbered from 1.
            return -1;
        }

        public void ClearAllChoose()
        {
            foreach (SudokuLevelDropScp drop in DropIter())
            {
                if (drop.isChoosed)
                {
                    drop.DeClick();
                }
            }
        }

        private System.Collections.IEnumerator ShowCortoutine(int page, int choosedPart)
        {
            float waitSec = 0.02f;

            bool hasChoosed = false;
            // 挨个显示
            for (int i = 0; i < SudokuLevelScp.partCntOfOnePage; i++)
            {
                // Each entry appears 0.02 s after the one before it; with 9 entries the reveal
                // takes at least 0.18 s.
                yield return new WaitForSeconds(waitSec);

                SudokuLevelDropScp dropScp = dropList[i];
                dropScp.gameObject.SetActive(true);

                int part = i + 1;
                int status = SudokuLevelScp.GetPartStatus(sudokuLevelScp.gameMode, page, part);
                // A status below 0 disables the entry, 0 leaves it open, and above 0 marks it
                // completed. The requested part is chosen only if it is not completed.
                bool isEnabled = status >= 0;
                bool isCompleted = status > 0;
                bool isChoosed = (choosedPart == part && !isCompleted);
                hasChoosed |= isChoosed;

                dropScp.Show(page, part, isCompleted, isChoosed, isEnabled);
			}

            // The sure button is set only after every entry is shown, and is on only when the
            // requested part was chosen.
            sudokuLevelScp.SetSureButton(hasChoosed);
        }
    }
}
