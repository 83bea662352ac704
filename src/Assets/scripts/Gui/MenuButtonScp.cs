/*
 * Menu button that opens the menu panel. A click opens it with a touch sound; ShowMenuRule2Image
 * opens it silently and forwards the game mode to MenuImageScp.
 */
using UnityEngine;
using AudioControl;

namespace ArmyChess
{
    public class MenuButtonScp : MonoBehaviour
    {
        private VoicePlayScp voicePlayScp;
        private Transform menuImage;

        void Start()
        {
            this.voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();
            // The lookup must run before hiding, because GameObject.Find cannot find inactive
            // objects. The cached Transform keeps the panel reachable afterwards.
            this.menuImage = GameObject.Find("MenuImage").transform;
            this.menuImage.gameObject.SetActive(false);
        }

        public void Click()
        {
            StartCoroutine(voicePlayScp.PlayAudio_Touch());
            this.menuImage.gameObject.SetActive(true);
        }

        public void ShowMenuRule2Image(home.GameStarterScp.GAMEMODE gameMode)
        {
            this.menuImage.gameObject.SetActive(true);
            MenuImageScp menuImageScp = this.menuImage.GetComponent<MenuImageScp>();
            menuImageScp.ShowMenuRule2Image(gameMode);
        }
    }
}
