/*
 * Toggles the Sudoku draft-mode button. Each click flips the pressed state and its texture, and
 * other code reads the mode through IsOnClick. Unlike the other tool buttons it has no timed
 * reset, so the state stays until the next click.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Sudoku
{
    /// <summary>
    /// 草稿模式
    /// </summary>
    public class Tools_PencilScp : MonoBehaviour
    {
        private static Dictionary<bool, string> texPathDict = new Dictionary<bool, string>()
        {
            { true, "Sudoku/Tools/009" },
            { false, "Sudoku/Tools/09" }
        };

        // 是否按下
        private bool isOnClick;

        // Start is called before the first frame update
        void Start()
        {
            isOnClick = false;
            SetTexture();
        }

        /// <summary>
        /// 按钮按下方法
        /// </summary>
        public void Click()
        {
            isOnClick = !isOnClick;
            SetTexture();
        }
        public bool IsOnClick()
        {
            return isOnClick;
        }

        private void SetTexture()
        {
            string texPath = texPathDict[isOnClick];
            RawImage rawImage = GetComponent<RawImage>();
            rawImage.texture = Resources.Load<Texture>(texPath);
        }
    }
}
