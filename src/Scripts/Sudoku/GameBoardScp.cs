/*
 * Scales the board's GridLayoutGroup once, at Start, from the design size originWidth by
 * originHeigh to the RectTransform's actual size. Padding, cell size and spacing are multiplied by
 * the width or height ratio, with padding truncated to int.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Sudoku
{
    public class GameBoardScp : MonoBehaviour
    {
        public float originWidth, originHeigh;

        void Start()
        {
            RectTransform rect = GetComponent<RectTransform>();
            GridLayoutGroup gridLayoutGroup = GetComponent<GridLayoutGroup>();
            // A rect 540 wide against an originWidth of 1080 gives 0.5, so a left padding of 40
            // becomes 20.
            float ratioOfWidth = rect.rect.width / originWidth;
            float ratioOfHeight = rect.rect.height / originHeigh;
            gridLayoutGroup.padding.left = (int)(gridLayoutGroup.padding.left * ratioOfWidth);
            gridLayoutGroup.padding.right = (int)(gridLayoutGroup.padding.right * ratioOfWidth);
            gridLayoutGroup.padding.top = (int)(gridLayoutGroup.padding.top * ratioOfHeight);
            gridLayoutGroup.padding.bottom = (int)(gridLayoutGroup.padding.bottom * ratioOfHeight);
            gridLayoutGroup.cellSize = new Vector2(gridLayoutGroup.cellSize.x * ratioOfWidth, gridLayoutGroup.cellSize.y * ratioOfHeight);
            gridLayoutGroup.spacing = new Vector2(gridLayoutGroup.spacing.x * ratioOfWidth, gridLayoutGroup.spacing.y * ratioOfHeight);
        }
    }
}
