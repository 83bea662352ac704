/*
 * Runs the hint tool button. While free uses remain, each press asks SudokuBoardScp for a hint and
 * counts down from cntMax, showing the count on a child label. When no uses remain, the label
 * reads "Ad" and a press asks for a rewarded video; finishing the video, or failing to show it,
 * restores one use. A successful hint switches to the pressed texture and blocks clicks for 0.2
 * seconds. GetCnt, SetCnt and ResetCnt let other code read or replace the count.
 */
using Ads;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Sudoku;
using home;

namespace Sudoku
{
    /// <summary>
    /// 辅助提示工具
    /// </summary>
    public class Tools_HelpScp : MonoBehaviour
    {
        private static Dictionary<bool, string> texPathDict = new Dictionary<bool, string>()
        {
            { true,"Sudoku/Tools/010"},
            { false,"Sudoku/Tools/10"},
        };

        private bool isOnClick;

        /// <summary>
        /// Number of free uses given at Start and by ResetCnt.
        /// </summary>
        private static int cntMax = 1;
        private int cnt;

        private SudokuBoardScp sudokuBoardScp;

        // Start is called before the first frame update
        void Start()
        {
            isOnClick = false;
            cnt = cntMax;

            SetTexture();
            SetNum();

            sudokuBoardScp = GameObject.Find("SudokuBoard").GetComponent<SudokuBoardScp>();
        }

        /// <summary>
        /// 按钮按下方法
        /// </summary>
        public void Click()
        {
            if(!IsOnClick())
            {
                if(cnt > 0)
                {
                    // A use is spent only when the board reports that it gave a hint; a false
                    // result leaves the count and the texture unchanged.
                    if(sudokuBoardScp.Help())
                    {
                        isOnClick = !isOnClick;
                        cnt--;
                        SetTexture();
                        SetNum();
                        StartCoroutine(ClickCoroutine());
                    }
                }
                else
                {
                    ShowRewardAds();
                }
            }
        }

        private void ShowRewardAds()
        {
            GameStarterScp.GAMEMODE gameMode = GameObject.Find("SudokuBG").GetComponent<SudokuBGScp>().gameMode;

            // If the ad call returns false, the finish handler runs directly, so the use is
            // granted anyway.
            bool result = AdsScp.ShowVideoRewardAds(AdsScp.AdsVideoRewardType.TOOLS, gameMode, HelpAdsFinishHandler);
            if(!result)
            {
                HelpAdsFinishHandler();
            }
        }

        private void HelpAdsFinishHandler()
        {
            // Sets the count to 1 rather than adding to it, so repeated calls do not stack.
            cnt = 1;
            SetNum();
        }
        public int GetCnt()
        {
            return cnt;
        }
        public void SetCnt(int n)
        {
            cnt = n;
            SetNum();
        }
        public void ResetCnt()
        {
            cnt = cntMax;
            SetNum();
        }
        IEnumerator ClickCoroutine()
        {
            yield return new WaitForSeconds(0.2f);
            isOnClick = false;
            SetTexture();
        }


        public bool IsOnClick()
        {
            return isOnClick;
        }


        /// <summary>
        /// Label rules: a count above 99 shows "...", a count of 0 or below shows "Ad", and any
        /// other count shows the number. For example, 5 shows "5" and 120 shows "...".
        /// </summary>
        private void SetNum()
        {
            Text text = transform.Find("Num").Find("Text").GetComponent<Text>();
            string cntStr;
            if(cnt > 99)
            {
                cntStr = "...";
            }
            else if (cnt <= 0)
            {
                cntStr = "Ad";
            }
            else
            {
                cntStr = cnt.ToString();
            }

            text.text = cntStr;
        }
        private void SetTexture()
        {
            string texPath = texPathDict[isOnClick];
            RawImage rawImage = GetComponent<RawImage>();
            rawImage.texture = Resources.Load<Texture>(texPath);
        }


    }
}
