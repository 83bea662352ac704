/*
 * Scales the grid layout's padding, cell size and spacing by the ratio of the board's current size
 * to originWidth and originHeigh, so the authored layout fits the board.
 */
using UnityEngine;
using UnityEngine.UI;

using ToolsScp;

namespace Sudoku
{
    public class OptionBoardScp : MonoBehaviour
    {
        public float originWidth;
        public float originHeigh;

        private void Start()
        {
            RectTransform rt = GetComponent<RectTransform>();
            GridLayoutGroup glg = GetComponent<GridLayoutGroup>();
            float ratioWidth = rt.rect.width / originWidth;
            float ratioHeight = rt.rect.height / originHeigh;
            // Padding is an integer field, so each scaled value is truncated toward zero.
            glg.padding.left = (int)(glg.padding.left * ratioWidth);
            glg.padding.right = (int)(glg.padding.right * ratioWidth);
            glg.padding.top = (int)(glg.padding.top * ratioHeight);
            glg.padding.bottom = (int)(glg.padding.bottom * ratioHeight);

            glg.cellSize = new Vector2(glg.cellSize.x * ratioWidth, glg.cellSize.y * ratioHeight);
            glg.spacing = new Vector2(glg.spacing.x * ratioWidth, glg.spacing.y * ratioHeight);
        }
    }
}
