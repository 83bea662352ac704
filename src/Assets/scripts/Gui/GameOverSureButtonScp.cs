/*
 * Confirm button on the game-over panel. It plays the touch sound and restores its scale and color
 * from Start, so it looks the same when the panel is shown again. It then hands off to the static
 * MenuStartOverButtonScp.StartOverGame.
 */
using UnityEngine;
using UnityEngine.UI;
using AudioControl;

namespace ArmyChess
{
    public class GameOverSureButtonScp : MonoBehaviour
    {
        private VoicePlayScp voicePlayScp;
        private Vector3 scaleInit;
        private Color colorInit;

        void Start()
        {
            this.voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();
            this.scaleInit = this.transform.localScale;
            this.colorInit = this.transform.GetComponent<Image>().color;
        }

        public void Click()
        {
            StartCoroutine(voicePlayScp.PlayAudio_Touch());
            this.transform.localScale = this.scaleInit;
            this.GetComponent<Image>().color = this.colorInit;
            MenuStartOverButtonScp.StartOverGame();
        }
    }
}
