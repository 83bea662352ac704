/*
 * Click handler for the relive button: requests a reward video for the current game mode, revives
 * the SudokuBoard and hides the game-over panel two parents up.
 */
using UnityEngine;
using Ads;
using UnityEngine.UI;
using home;

namespace Sudoku
{
    public class GameOverReliveButtonScp : MonoBehaviour
    {
        public void Click()
        {
            ShowRewardAds();
            SudokuBoardScp sudokuBoardScp = GameObject.Find("SudokuBoard").GetComponent<SudokuBoardScp>();
            sudokuBoardScp.Relive();
            transform.parent.parent.GetComponent<SudokuGameOverScp>().Hide();
        }

        void ShowRewardAds()
        {
            var gameMode = GameObject.Find("SudokuBG").GetComponent<SudokuBGScp>().gameMode;
            // When no ad is shown the finish handler is called directly; Relive and Hide run right
            // after the request either way.
            if (!AdsScp.ShowVideoRewardAds(AdsScp.AdsVideoRewardType.TOOLS, gameMode, HelpAdsFinishHandler, null))
            {
                HelpAdsFinishHandler();
            }
        }

        void HelpAdsFinishHandler()
        {
        }
    }
}
