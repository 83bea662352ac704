/*
 * Drives the CubeClear end panel. Awake localizes and wires three buttons once. Show fills in the
 * title, score and next-level target, then shows either the Next button or the new-game and relive
 * buttons together with the statistics chart. Relive and Next hide the panel and call back into
 * the board, which is reached through the CubeClear object.
 */
using UnityEngine;
using UnityEngine.UI;
using Ads;
using home;
using Language;

namespace CubeClear
{
    // 结束面板: 过关 (下一关) 或游戏结束 (新游戏, 看广告复活), 结束时显示统计榜单
    public class GameOverImgScp : MonoBehaviour
    {
        /// <summary>
        /// Member names double as language keys in Show, so renaming one changes which localized
        /// text appears.
        /// </summary>
        public enum STATUS
        {
            NEXTLEVEL,
            GAMEOVER,
            GAMEOVER_NOPUT,
            GAMEOVER_NOSCORE,
            NEXTLEVEL_NOPUT
        }

        void Awake()
        {
            Transform buttonLayout = transform.Find("ButtonLayout");
            foreach (Transform button in new Transform[] { buttonLayout.Find("GameOverSureButton"), buttonLayout.Find("GameOverReliveButton"), buttonLayout.Find("GameOverNextButton") })
            {
                LanguageBase.SetLanguage_Image(button);
            }
            buttonLayout.Find("GameOverSureButton").GetComponent<Button>().onClick.AddListener(delegate ()
            {
                GameStarterScp.StartOverGame(GameStarterScp.GAME.CUBECLEAR, GetBG().gameMode);
            });
            buttonLayout.Find("GameOverReliveButton").GetComponent<Button>().onClick.AddListener(delegate ()
            {
                // If the rewarded ad cannot be shown, relive is granted at once; because onFail is
                // null, a skipped or failed ad leaves the panel open.
                if (!AdsScp.ShowVideoRewardAds(AdsScp.AdsVideoRewardType.RELIVE, GetBG().gameMode, ReliveAdsFinishHandler, null))
                {
                    ReliveAdsFinishHandler();
                }
            });
            buttonLayout.Find("GameOverNextButton").GetComponent<Button>().onClick.AddListener(delegate ()
            {
                gameObject.SetActive(false);
                GetBG().GetBoard().NextLevel();
            });
        }

        private CubeClearBGScp GetBG()
        {
            // The lookup runs by name on every call, so an object named CubeClear with a
            // CubeClearBGScp must exist whenever a button is pressed.
            return GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>();
        }

        void ReliveAdsFinishHandler()
        {
            gameObject.SetActive(false);
            GetBG().GetBoard().Relive();
        }

        public void Show(STATUS status, int score, int scoreNextLevel)
        {
            gameObject.SetActive(true);
            // Both next-level statuses share one layout, and the three game-over statuses share
            // the other.
            bool isNextLevel = status == STATUS.NEXTLEVEL || status == STATUS.NEXTLEVEL_NOPUT;
            LanguageBase.SetLanguage_Text(transform.Find("Title"), status.ToString());
            LanguageBase.SetLanguage_Text(transform.Find("GameOverBeforeInfoImg/Text"), status.ToString());
            transform.Find("GameOverCurrentInfoImg/Score").GetComponent<Text>().text = score.ToString();
            Transform scoreNext = transform.Find("GameOverCurrentInfoImg/ScoreNextLevel");
            scoreNext.gameObject.SetActive(isNextLevel);
            LanguageBase.SetLanguage_Text(scoreNext);
            // The target is appended after the localized label; for example, a scoreNextLevel of
            // 600 adds " 600".
            scoreNext.GetComponent<Text>().text += " " + scoreNextLevel;

            Transform buttonLayout = transform.Find("ButtonLayout");
            buttonLayout.Find("GameOverSureButton").gameObject.SetActive(!isNextLevel);
            buttonLayout.Find("GameOverReliveButton").gameObject.SetActive(!isNextLevel);
            buttonLayout.Find("GameOverNextButton").gameObject.SetActive(isNextLevel);

            Transform statisticMod = transform.Find("GameOverStatisticModImg");
            statisticMod.gameObject.SetActive(!isNextLevel);
            // The chart is refreshed only when it is shown.
            if (!isNextLevel)
                statisticMod.Find("GameOverStatisticImg").GetComponent<ToolsStatisticsImgScp>().ShowChartGameOver();
        }
    }
}
