/*
 * Scales the settings board's grid layout from its design size to its actual size once at start,
 * and reports those size ratios on request.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using ToolsScp;

namespace Sudoku
{
    public class SudokuSettingBoardScp : MonoBehaviour
    {
        public float originWidth, originHeigh;
        
        void Start()
        {
            RectTransform rt = GetComponent<RectTransform>();
            GridLayoutGroup gl = GetComponent<GridLayoutGroup>();

            // For example, a design size of 200x300 shown at 100x150 gives ratios of 0.5. A cell
            // of 80x80 becomes 40x40, and the int casts drop fractional padding. The grid values
            // are changed in place, so this scaling runs once from Start.
            float ratioWidth = rt.rect.width / originWidth, ratioHeigh = rt.rect.height / originHeigh;
            gl.padding.left = (int)(gl.padding.left * ratioWidth);
            gl.padding.right = (int)(gl.padding.right * ratioWidth);
            gl.padding.top = (int)(gl.padding.top * ratioHeigh);
            gl.padding.bottom = (int)(gl.padding.bottom * ratioHeigh);
            gl.cellSize = new Vector2(gl.cellSize.x * ratioWidth, gl.cellSize.y * ratioHeigh);
            gl.spacing = new Vector2(gl.spacing.x * ratioWidth, gl.spacing.y * ratioHeigh);
        }

        /// <summary>
        /// Returns the ratios from the current rect, so the values follow later layout changes.
        /// </summary>
        public ToolsScp.Tuple<float, float> GetSizeRatio()
        {
            RectTransform rt = GetComponent<RectTransform>();
            return new ToolsScp.Tuple<float, float>(rt.rect.size.x / originWidth, rt.rect.size.y / originHeigh);
        }
    }
}
