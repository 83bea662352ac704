/*
 * Button that opens the rule panel with a touch sound. At Start it finds MenuRuleImage while it is
 * still active, caches it and hides it, since GameObject.Find cannot locate it once it is
 * inactive.
 */
using UnityEngine;
using AudioControl;

namespace ArmyChess
{
    public class MenuRuleButtonScp : MonoBehaviour
    {
        private VoicePlayScp voicePlayScp;
        private Transform menuRuleImage;

        void Start()
        {
            this.voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();
            this.menuRuleImage = GameObject.Find("MenuRuleImage").transform;
            this.menuRuleImage.gameObject.SetActive(false);
        }

        public void Click()
        {
            StartCoroutine(voicePlayScp.PlayAudio_Touch());
            this.menuRuleImage.gameObject.SetActive(true);
        }
    }
}
