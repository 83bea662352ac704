/*
 * Drives one tool button in the CubeClear game. Start marks the button as the gift button when its
 * object is named ToolsGiftButton, shows the starting count, and records the tool's video path in
 * VideoBGScp.videoPathTools. For the gift button it also localises the gift panel and hooks up
 * that panel's buttons. Click plays the touch sound, then either opens the gift panel or shows a
 * short clue, and with uses left starts the tips video and hands this button to the board's
 * ToolsStart. AddNumber is the only member shown that changes the count and its label.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Ads;
using Language;
using AudioControl;

namespace CubeClear
{
    // 道具按钮: 每局最多使用 3 次; 礼包按钮 (ToolsGiftButton) 的次数来自看广告得到的礼包 (锤子)
    public class ToolsButtonScp : MonoBehaviour
    {
        public enum ToolsType
        {
            TOOLS_LUCKY,
            TOOLS_COLOUR,
            TOOLS_REFRESH,
            TOOLS_HAMMER,
            TOOLS_ADD,
            TOOLS_UNDO
        }

        public ToolsType toolsType;
        public int number = 3;
        private bool isGift;
        private IEnumerator hideClueCoroutine = null;

        void Start()
        {
            isGift = name == "ToolsGiftButton";
            // Adding 0 only writes the inspector's starting count into the Number label.
            AddNumber(0);
            // The key is the enum value, and the path uses its name, so TOOLS_HAMMER maps to
            // CubeClear/Video/TOOLS_HAMMER.
            VideoBGScp.videoPathTools[toolsType] = "CubeClear/Video/" + toolsType;
            if (!isGift)
                return;
            LanguageBase.SetLanguage_RawImage(transform.Find("Img"));
            Transform giftImg = transform.parent.Find("ToolsGiftImg");
            LanguageBase.SetLanguage_Text(giftImg.Find("Title"));
            for (int i = 0; i < 3; i++)
            {
                LanguageBase.SetLanguage_RawImage(giftImg.Find(string.Format("AwardToggle{0}/Label", i)));
            }
            foreach (string button in new string[] { "ToolsGiftUseButton", "ToolsGiftWaitButton", "ToolsGiftGiveupButton" })
            {
                LanguageBase.SetLanguage_Image(giftImg.Find(button));
                // All three panel buttons close the panel. The use button also gets a second
                // listener below.
                giftImg.Find(button).GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    giftImg.gameObject.SetActive(false);
                });
            }
            giftImg.Find("ToolsGiftUseButton").GetComponent<Button>().onClick.AddListener(delegate ()
            {
                var gameMode = GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>().gameMode;
                // When ShowVideoRewardAds returns false, the reward is given at once, so the gift
                // still works without an ad.
                if (!AdsScp.ShowVideoRewardAds(AdsScp.AdsVideoRewardType.TOOLS, gameMode, GiftAdsFinishHandler, null))
                {
                    GiftAdsFinishHandler();
                }
            });
        }

        void GiftAdsFinishHandler()
        {
            GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>().PlayGift();
        }

        public void Click()
        {
            StartCoroutine(GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>().PlayAudio_Touch());
            if (isGift && number <= 0)
            {
                transform.parent.Find("ToolsGiftImg").gameObject.SetActive(true);
                return;
            }
            Transform clue = transform.parent.Find("ToolsOverClueImg");
            clue.gameObject.SetActive(true);
            LanguageBase.SetLanguage_Text(clue.Find("Text"), number > 0 ? toolsType.ToString() : null);
            // Stopping the earlier timer makes a repeated click restart the two seconds. Without
            // it, an older coroutine would hide the new clue early.
            if (hideClueCoroutine != null)
                StopCoroutine(hideClueCoroutine);
            hideClueCoroutine = HideClueAfterWhile(clue);
            StartCoroutine(hideClueCoroutine);
            // With no uses left, the button shows only the clue, and the tool does not start.
            if (number <= 0)
                return;
            Transform videoBG = transform.parent.Find("VideoBG");
            videoBG.gameObject.SetActive(true);
            videoBG.GetComponent<VideoBGScp>().PlayToolsTips(toolsType);
            GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>().GetBoard().ToolsStart(this);
        }

        IEnumerator HideClueAfterWhile(Transform clue)
        {
            yield return new WaitForSeconds(2.0f);
            clue.gameObject.SetActive(false);
        }

        public void AddNumber(int n)
        {
            number += n;
            transform.Find("Number").GetComponent<Text>().text = number.ToString();
        }
    }
}
