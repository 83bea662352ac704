/*
 * Sizes the level board once and turns horizontal swipes into page changes. On first enable it
 * sets the board height from its width using a fixed picture ratio, shrinking both by 0.7 under
 * the S_4_3 screen scale. Start finds the parent SudokuLevelScp and sets the two button labels.
 * While the level menu is showing, Update records where the left button went down and up, and on
 * release passes both points to MouseSliderScp; a left swipe calls AddPage and a right swipe calls
 * MinusPage.
 */
using System;
using UnityEngine;
using ToolsScp;

namespace Sudoku
{
    public class SudokuLevelBoardScp : MonoBehaviour
    {
        private static Vector2 sizeBoardPicture =new Vector2(1242 ,1200);
        private bool inited = false;

        private SudokuLevelScp sudokuLevelScp;
        private SudokuLevelPageScp sudokuLevelPageScp;
        private Vector2 mouseDownPositionScreen;
        private Vector2 mouseUpPositionScreen;

        /// <summary>
        /// OnEnable runs before Start; inited limits resizing to the first enable, so later enables
        /// do not shrink the board by 0.7 again.
        /// </summary>
        void OnEnable()
        {
            // 期数栏
            if (!inited)
            {
                // 缩放到适当的长宽
                RectTransform boardRectTransform = GetComponent<RectTransform>();
                float widthBoard = boardRectTransform.rect.width;
                // The height keeps the 1242:1200 ratio; for example, width 621 gives 1200/1242*621
                // = 600.
                float heightBoard = sizeBoardPicture.y / sizeBoardPicture.x * widthBoard;
                // screen_scale must hold a ScreenScale name, since Enum.Parse throws on any other
                // text.
                home.AppEntryScp.ScreenScale screenScale = (home.AppEntryScp.ScreenScale)Enum.Parse(typeof(home.AppEntryScp.ScreenScale), PlayerPrefs.GetString("screen_scale"));
                if (screenScale == home.AppEntryScp.ScreenScale.S_4_3)
                {
                    widthBoard *= 0.7f;
                    heightBoard *= 0.7f;
                }
                ToolsScp.Tools.SetRectTransformSize(boardRectTransform, new Vector2(widthBoard, heightBoard));

                inited = true;
            }
        }

        // Use this for initialization
        void Start()
        {
            sudokuLevelScp = transform.parent.GetComponent<SudokuLevelScp>();
            sudokuLevelPageScp = transform.Find("Page").GetComponent<SudokuLevelPageScp>();
            Language.LanguageBase.SetLanguage_Text(transform.Find("SureButton").Find("Text"));
            Language.LanguageBase.SetLanguage_Text(transform.Find("ReturnButton").Find("Text"));
        }

        // Update is called once per frame
        void Update()
        {
            // 左右滑动切换期数
            if (sudokuLevelScp.IsShow())
            {
                if (Input.GetMouseButtonDown(0))
                {
                    mouseDownPositionScreen = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                }
                if(Input.GetMouseButtonUp(0))
                {
                    mouseUpPositionScreen = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                }

                // This uses the up position stored just above in the same frame, so the slide runs
                // from the last press to this release.
                if(Input.GetMouseButtonUp(0))
				{
                    MouseSliderScp.SlideDirection slideDirection = MouseSliderScp.GetSlideDirection(mouseDownPositionScreen, mouseUpPositionScreen);
                    if(slideDirection == MouseSliderScp.SlideDirection.RIGHT || slideDirection == MouseSliderScp.SlideDirection.LEFT)
					{
                        OnSlide(slideDirection);
                    }
				}
            }
        }

        private void OnSlide(MouseSliderScp.SlideDirection direction)
        {
            switch(direction)
            {
                case MouseSliderScp.SlideDirection.LEFT:
                    sudokuLevelScp.AddPage();
                    break;
                case MouseSliderScp.SlideDirection.RIGHT:
                    sudokuLevelScp.MinusPage();
                    break;
            }
        }
    }
}
