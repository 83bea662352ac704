/*
 * Adapts the info grid's padding, cell size and spacing once at start, in proportion to its actual
 * size relative to originWidth by originHeigh.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Sudoku
{
    public class SudokuGameOverInfoScp : MonoBehaviour
    {

        public float originWidth;
        public float originHeigh;
        void Start()
        {
            RectTransform rectTransform = GetComponent<RectTransform>();
            GridLayoutGroup gridLayoutGroup = GetComponent<GridLayoutGroup>();


            float ratioWidth = (rectTransform.rect.width / originWidth);
            // A ratio above 1 enlarges the layout; an actual height of 900 over originHeigh 600
            // gives 1.5.
            float ratioHeight = (rectTransform.rect.height / originHeigh);

            // Padding truncates to int: 15 * 1.5 = 22.5 becomes 22.
            gridLayoutGroup.padding.left = (int)(gridLayoutGroup.padding.left * ratioWidth);
            gridLayoutGroup.padding.right = (int)(gridLayoutGroup.padding.right * ratioWidth);

            gridLayoutGroup.padding.top = (int)(gridLayoutGroup.padding.top * ratioHeight);
            gridLayoutGroup.padding.bottom = (int)(gridLayoutGroup.padding.bottom * ratioHeight);



            gridLayoutGroup.cellSize = new Vector2(gridLayoutGroup.cellSize.x * ratioWidth, gridLayoutGroup.cellSize.y * ratioHeight);
            gridLayoutGroup.spacing = new Vector2(gridLayoutGroup.spacing.x * ratioWidth, gridLayoutGroup.spacing.y * ratioHeight);



        }
    }
}
