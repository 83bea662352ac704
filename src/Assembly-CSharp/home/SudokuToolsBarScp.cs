/*
 * Sets the Sudoku tool bar's height so that it keeps the widthOrigin to heightOrigin proportion at
 * the current width. It then scales the grid layout's padding, cell size and spacing by the
 * current size relative to the original size, and localizes the four tool labels. The two position
 * helpers return the midpoint of the bar's bottom edge in world space.
 */
using Language;
using ToolsScp;
using UnityEngine;
using UnityEngine.UI;

namespace Sudoku
{
    /// <summary>
    /// 工具栏
    /// </summary>
    public class ToolsBarScp : MonoBehaviour
    {
        /// <summary>
        /// 工具栏原初宽度
        /// </summary>
        public float widthOrigin;
        /// <summary>
        /// 工具栏原初高度
        /// </summary>
        public float heightOrigin;

        // Start is called before the first frame update
        void Start()
        {
            Vector3 pos = transform.position;
            RectTransform rect = GetComponent<RectTransform>();

            #region 根据原始比例修正高度
            // 应高宽比
            float heightDivWidth = widthOrigin / heightOrigin;
            // 最终高度
            float heightFinal = rect.rect.width / heightDivWidth;
            // 修改最终高度
            Tools.SetRectTransformSize(rect, new Vector2(rect.rect.width, heightFinal));
            #endregion

            #region 修正内部
            // These ratios compare the current size with the original size; for example, a width
            // of 500 against a widthOrigin of 1000 gives 0.5, which halves a 40-pixel cell width
            // to 20.
            float widthRatio = rect.rect.width / widthOrigin;
            float heightRatio = rect.rect.height / heightOrigin;
            GridLayoutGroup gridLayoutGroup = GetComponent<GridLayoutGroup>();
            // Padding values are ints, so scaling truncates toward zero; for example, 15 * 0.5
            // becomes 7.
            gridLayoutGroup.padding.left = (int)(gridLayoutGroup.padding.left * widthRatio);
            gridLayoutGroup.padding.right = (int)(gridLayoutGroup.padding.right * heightRatio);
            gridLayoutGroup.padding.top = (int)(gridLayoutGroup.padding.top * heightRatio);
            gridLayoutGroup.padding.bottom = (int)(gridLayoutGroup.padding.bottom * heightRatio);
            gridLayoutGroup.cellSize = new Vector2(gridLayoutGroup.cellSize.x * widthRatio, gridLayoutGroup.cellSize.y * heightRatio);
            gridLayoutGroup.spacing = new Vector2(gridLayoutGroup.spacing.x * widthRatio, gridLayoutGroup.spacing.y * heightRatio);
            #endregion


            LanguageBase.SetLanguage_Text(transform.Find("Tools_Undo").Find("Name"));
            LanguageBase.SetLanguage_Text(transform.Find("Tools_Eraser").Find("Name"));
            LanguageBase.SetLanguage_Text(transform.Find("Tools_Pencil").Find("Name"));
            LanguageBase.SetLanguage_Text(transform.Find("Tools_Help").Find("Name"));

        }

        /// <summary>
        /// Takes the bottom-left (index 0) and bottom-right (index 3) world corners, in the order
        /// GetWorldCorners uses, and returns their midpoint.
        /// </summary>
        public Vector3 GetPositionOfMidBottom()
        {
            RectTransform rect = GetComponent<RectTransform>();
            Vector3[] corners = new Vector3[4];
            rect.GetWorldCorners(corners);

            Vector3 leftBottom = corners[0];
            Vector3 rightBottom = corners[3];

            Vector3 ret = new Vector3((leftBottom.x + rightBottom.x) / 2, (leftBottom.y + rightBottom.y) / 2, (leftBottom.z + rightBottom.z) / 2);
            return ret;
        }

        /// <summary>
        /// Gives the same x and y as GetPositionOfMidBottom, but takes z from the undo tool's Text
        /// corners, which puts the point at that text's depth.
        /// </summary>
        public Vector3 GetPositionOfMidBottom2()
        {
            RectTransform rect = GetComponent<RectTransform>();

            RectTransform rectToolsUndo = transform.Find("Tools_Undo").Find("Text").GetComponent<RectTransform>();

            Vector3[] cornersBg = new Vector3[4];
            Vector3[] cornersToolsUndo = new Vector3[4];
            rect.GetWorldCorners(cornersBg);
            rectToolsUndo.GetWorldCorners(cornersToolsUndo);

            Vector3 leftBottom = cornersBg[0];
            Vector3 rightBottom = cornersBg[3];

            Vector3 ret = new Vector3((leftBottom.x + rightBottom.x) / 2, (leftBottom.y + rightBottom.y) / 2, (cornersToolsUndo[0].z + cornersToolsUndo[3].z) / 2);
            return ret;
        }
    }
}
