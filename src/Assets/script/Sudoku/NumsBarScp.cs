/*
 * Resizes the bar to keep the widthOrigin:heightOrigin aspect at its current width, then scales
 * the grid's padding, cell size and spacing by the same factors.
 */
using UnityEngine;
using UnityEngine.UI;

using ToolsScp;

namespace Sudoku
{
    /// <summary>
    /// 数字条，挂载方块左右的数字条
    /// </summary>
    public class NumsBarScp : MonoBehaviour
    {
        public float widthOrigin;
        public float heightOrigin;

        private void Start()
        {
            Vector3 pos = gameObject.transform.position;
            RectTransform rt = GetComponent<RectTransform>();
            float wTemp = rt.rect.width;

            // Example: an origin of 100 by 400 and a current width of 50 give a height of 200 and
            // ratios of 0.5, so an 80 by 80 cell becomes 40 by 40; padding is cut to whole
            // numbers.
            float ratioOrigin = widthOrigin / heightOrigin;
            float hTemp = wTemp / ratioOrigin;

            Tools.SetRectTransformSize(rt, new Vector2(wTemp, hTemp));

            float ratioWidth = rt.rect.width / widthOrigin;
            float ratioHeight = rt.rect.height / heightOrigin;
            GridLayoutGroup glg = GetComponent<GridLayoutGroup>();
            glg.padding.left = (int)(glg.padding.left * ratioWidth);
            glg.padding.right = (int)(glg.padding.right * ratioWidth);
            glg.padding.top = (int)(glg.padding.top * ratioHeight);
            glg.padding.bottom = (int)(glg.padding.bottom * ratioHeight);

            glg.cellSize = new Vector2(glg.cellSize.x * ratioWidth, glg.cellSize.y * ratioHeight);
            glg.spacing = new Vector2(glg.spacing.x * ratioWidth, glg.spacing.y * ratioHeight);
        }
    }
}
