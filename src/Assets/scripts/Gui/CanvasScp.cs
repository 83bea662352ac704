/*
 * Owns the in-game canvas. At Start it caches the child panels and hides all but the menu button.
 * Its public methods show the game-over or draw panel, the debug text, a fading title and fading
 * camp badges. The title fades in Update, one step per frame, while the camp badges fade in a
 * coroutine in 0.1 s steps; both use alpha = cos(shade) with shade rising by 0.05 per step.
 * GameOver and GameDrawQuest reuse one panel and differ only in button sprites and the Shower
 * effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static PieceScp;

namespace ArmyChess
{
    public class CanvasScp : MonoBehaviour
    {
        private AudioControl.VoicePlayScp voicePlayScp;
        private Transform menuButton;
        private Transform bianshenImage;
        private Transform gameOverImage;
        private Transform debugInfoImage;
        private Transform debugInfoTex;
        private Transform fireworks, shower;
        private Transform campPlayer, campAI;
        private RawImage gameTitleImage;
        private Color gameTitleColor;
        private float gameTitleShade;
        /// <summary>
        /// Maps each camp to its badge texture path. Only RED and BLUE have entries, so SetCamp
        /// with any other camp throws KeyNotFoundException.
        /// </summary>
        private Dictionary<CAMP, string> texCampResource = new Dictionary<CAMP, string>
        {
            { CAMP.RED, "ArmyChess/Menu/Stat/tongji09" },
            { CAMP.BLUE, "ArmyChess/Menu/Stat/tongji08" }
        };
        /// <summary>
        /// Sprite paths for the two buttons of the shared game-over panel. GameDrawQuest uses the
        /// first pair and GameOver the last pair.
        /// </summary>
        public const string texPathTongyi = "ArmyChess/Menu/caidanAnniutongyi";
        public const string texPathJujue = "ArmyChess/Menu/caidanAnniujujue";
        public const string texPathZailaiyipan = "ArmyChess/Menu/caidanzailaiyiju";
        public const string texPathFanhui = "ArmyChess/Menu/caidanAnniufanhui";

        void Start()
        {
            this.voicePlayScp = GameObject.Find("VoicePlay").GetComponent<AudioControl.VoicePlayScp>();
            this.menuButton = this.transform.Find("MenuButton");
            this.bianshenImage = this.transform.Find("BianshenImage");
            this.gameOverImage = this.transform.Find("GameOverImage");
            this.debugInfoImage = this.transform.Find("DebugInfoImage");
            this.debugInfoTex = this.debugInfoImage.Find("DebugInfoText");
            this.fireworks = this.transform.Find("Fireworks");
            this.shower = this.transform.Find("Shower");
            this.campPlayer = this.transform.Find("CampPlayer");
            this.campAI = this.transform.Find("CampAI");
            // Every panel starts hidden. If BianshenImage was enabled, deactivating it here also
            // fires BianshenImageScp.OnDisable, which takes the board out of that mode.
            this.menuButton.gameObject.SetActive(true);
            this.bianshenImage.gameObject.SetActive(false);
            this.gameOverImage.gameObject.SetActive(false);
            this.debugInfoImage.gameObject.SetActive(false);
            this.fireworks.gameObject.SetActive(false);
            this.shower.gameObject.SetActive(false);
            this.campPlayer.gameObject.SetActive(false);
            this.campAI.gameObject.SetActive(false);
            this.gameTitleImage = this.transform.Find("GameTitleImage").GetComponent<RawImage>();
            // The title's scene color, alpha included, is saved before any fading, so
            // ShowGameTitle can restore full opacity each time it is shown.
            this.gameTitleColor = this.gameTitleImage.color;
            this.gameTitleShade = 0;
            this.gameTitleImage.gameObject.SetActive(false);
        }

        public void ShowRuleImage(home.GameStarterScp.GAMEMODE gameMode)
        {
            MenuButtonScp menuButtonScp = this.menuButton.GetComponent<MenuButtonScp>();
            menuButtonScp.ShowMenuRule2Image(gameMode);
        }

        public void ShowGameTitle()
        {
            this.gameTitleImage.gameObject.SetActive(true);
            // Resetting both color and shade restarts the fade from the beginning, even if an
            // earlier fade was still running.
            this.gameTitleImage.color = this.gameTitleColor;
            this.gameTitleShade = 0;
            StartCoroutine(voicePlayScp.PlayAudio_ArmyChess_GameBegin());
        }

        void Update()
        {
            if (this.gameTitleImage.gameObject.activeSelf)
            {
                // Frame-based fade. Cos drops below zero once shade passes about 1.571, so at 0.05
                // per frame the title is hidden on the 32nd frame (shade 1.60, cos about -0.03).
                // The length of the fade therefore depends on the frame rate.
                this.gameTitleShade += 0.05f;
                float alpha = Mathf.Cos(this.gameTitleShade);
                if (alpha <= 0)
                {
                    this.gameTitleImage.gameObject.SetActive(false);
                }
                else
                {
                    this.gameTitleImage.color = new Color(this.gameTitleImage.color.r, this.gameTitleImage.color.g, this.gameTitleImage.color.b, alpha);
                }
            }
        }

        private IEnumerator SetCampCoroutine(CAMP _campPlayer, CAMP _campAI)
        {
            this.campPlayer.GetComponent<RawImage>().texture = (Texture)Resources.Load(texCampResource[_campPlayer]);
            this.campAI.GetComponent<RawImage>().texture = (Texture)Resources.Load(texCampResource[_campAI]);
            RawImage campPlayerImg = this.campPlayer.GetComponent<RawImage>();
            RawImage campAIImg = this.campAI.GetComponent<RawImage>();
            Text campPlayerText = this.campPlayer.Find("Text").GetComponent<Text>();
            Text campAIText = this.campAI.Find("Text").GetComponent<Text>();
            // Alpha is forced back to 1 first, so a badge faded by an earlier call starts fully
            // visible again.
            campPlayerImg.color = new Color(campPlayerImg.color.r, campPlayerImg.color.g, campPlayerImg.color.b, 1);
            campAIImg.color = new Color(campAIImg.color.r, campAIImg.color.g, campAIImg.color.b, 1);
            campPlayerText.color = new Color(campPlayerText.color.r, campPlayerText.color.g, campPlayerText.color.b, 1);
            campAIText.color = new Color(campAIText.color.r, campAIText.color.g, campAIText.color.b, 1);
            this.campPlayer.gameObject.SetActive(true);
            this.campAI.gameObject.SetActive(true);
            float alpha = 1.0f;
            float shade = 0;
            while (true)
            {
                bool over = false;
                // The first step gives cos(0.05), about 0.999. On the 32nd step shade is 1.60 and
                // cos is negative, so alpha is clamped to 0 and the loop exits without waiting.
                // That makes about 31 waits, roughly 3.1 s. The badges stay active at alpha 0.
                shade += 0.05f;
                alpha = Mathf.Cos(shade);
                if (alpha < 0)
                {
                    alpha = 0;
                    over = true;
                }
                campPlayerImg.color = new Color(campPlayerImg.color.r, campPlayerImg.color.g, campPlayerImg.color.b, alpha);
                campAIImg.color = new Color(campAIImg.color.r, campAIImg.color.g, campAIImg.color.b, alpha);
                campPlayerText.color = new Color(campPlayerText.color.r, campPlayerText.color.g, campPlayerText.color.b, alpha);
                campAIText.color = new Color(campAIText.color.r, campAIText.color.g, campAIText.color.b, alpha);
                if (over)
                {
                    break;
                }
                yield return new WaitForSeconds(0.1f);
            }
        }

        public void SetCamp(CAMP _campPlayer, CAMP _campAI)
        {
            // The coroutine runs on this component, so the fade stops if the canvas object is
            // deactivated.
            StartCoroutine(this.SetCampCoroutine(_campPlayer, _campAI));
        }

        public Transform GetBianshenImage()
        {
            return this.bianshenImage;
        }

        /// <summary>
        /// Fills the shared panel with the result text and loads the texPathZailaiyipan and
        /// texPathFanhui sprites. A win also shows the Shower effect, which GameOverReturnButtonScp
        /// hides again.
        /// </summary>
        public void GameOver(string title, string info, bool win)
        {
            Text titleText = this.gameOverImage.Find("GameOverTitleText").GetComponent<Text>();
            Text infoText = this.gameOverImage.Find("GameOverInfoText").GetComponent<Text>();
            Image sureButtonImage = this.gameOverImage.Find("GameOverSureButton").GetComponent<Image>();
            Image returnButtonImage = this.gameOverImage.Find("GameOverReturnButton").GetComponent<Image>();
            titleText.text = title;
            infoText.text = info;
            sureButtonImage.sprite = (Sprite)Resources.Load(texPathZailaiyipan, typeof(Sprite));
            returnButtonImage.sprite = (Sprite)Resources.Load(texPathFanhui, typeof(Sprite));
            this.gameOverImage.gameObject.SetActive(true);
            if (win)
            {
                this.shower.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Same panel as GameOver, but with the texPathTongyi and texPathJujue sprites and no
        /// Shower. The buttons keep their own Click handlers, so only their pictures change.
        /// </summary>
        public void GameDrawQuest(string title, string info)
        {
            Text titleText = this.gameOverImage.Find("GameOverTitleText").GetComponent<Text>();
            Text infoText = this.gameOverImage.Find("GameOverInfoText").GetComponent<Text>();
            Image sureButtonImage = this.gameOverImage.Find("GameOverSureButton").GetComponent<Image>();
            Image returnButtonImage = this.gameOverImage.Find("GameOverReturnButton").GetComponent<Image>();
            titleText.text = title;
            infoText.text = info;
            sureButtonImage.sprite = (Sprite)Resources.Load(texPathTongyi, typeof(Sprite));
            returnButtonImage.sprite = (Sprite)Resources.Load(texPathJujue, typeof(Sprite));
            this.gameOverImage.gameObject.SetActive(true);
        }

        /// <summary>
        /// The text is only visible while DebugInfoImage is active, and Start hides that panel.
        /// </summary>
        public void DebugInfo(string info)
        {
            Text text = this.debugInfoTex.GetComponent<Text>();
            text.text = info;
        }
    }
}
