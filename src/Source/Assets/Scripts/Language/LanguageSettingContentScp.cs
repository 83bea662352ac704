/*
 * Scales a GridLayoutGroup once at Start by the size ratio taken from LanguageSettingScp three
 * levels up. The X factor is applied to the horizontal padding, the cell width and the horizontal
 * spacing, and the Y factor to their vertical counterparts.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Language
{

    public class LanguageSettingContentScp : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {
            // Depends on the hierarchy: the LanguageSettingScp must sit exactly three parents up.
            // That script in turn takes its ratio from a SudokuSettingBoardScp on its own parent.
            LanguageSettingScp languageSettingScp = transform.parent.parent.parent.GetComponent<LanguageSettingScp>();
            var ratio = languageSettingScp.GetSizeRatio();
            var ratioX = ratio.T1;
            var ratioY = ratio.T2;
            GridLayoutGroup gridLayoutGroup = transform.GetComponent<GridLayoutGroup>();
            // Casting to int truncates, e.g. a left padding of 15 with ratioX 0.9 gives 13.5 and
            // becomes 13.
            gridLayoutGroup.padding.left = (int)(gridLayoutGroup.padding.left * ratioX);
            gridLayoutGroup.padding.right = (int)(gridLayoutGroup.padding.right * ratioX);
            gridLayoutGroup.padding.top = (int)(gridLayoutGroup.padding.top * ratioY);
            gridLayoutGroup.padding.bottom = (int)(gridLayoutGroup.padding.bottom * ratioY);
            // Cell size and spacing are Vector2 values that stay as floats, so these are not
            // rounded like the padding.
            gridLayoutGroup.cellSize = new Vector2(gridLayoutGroup.cellSize.x * ratioX, gridLayoutGroup.cellSize.y * ratioY);
            gridLayoutGroup.spacing = new Vector2(gridLayoutGroup.spacing.x * ratioX, gridLayoutGroup.spacing.y * ratioY);


        }

    }
}
