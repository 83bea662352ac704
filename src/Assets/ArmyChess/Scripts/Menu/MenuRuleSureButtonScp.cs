/*
 * Confirm button on the rules panel. A click plays the touch sound, puts the button back to the
 * scale and color it had at Start, and hides its parent panel. It then calls
 * MenuSureButtonScp.Click, which does the same for the main menu panel.
 */
using UnityEngine;
using AudioControl;

namespace ArmyChess
{
    public class MenuRuleSureButtonScp : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {
            voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();

            menuRuleImage = transform.parent;
            // GameObject.Find only sees active objects, so VoicePlay and MenuSureButton must be
            // active when this Start runs.
            menueSureButtonScp = GameObject.Find("MenuSureButton").GetComponent<MenuSureButtonScp>();

            scaleInit = transform.localScale;
            colorInit = transform.GetComponent<UnityEngine.UI.Image>().color;
        }

        public void Click()
        {
            StartCoroutine(voicePlayScp.PlayAudio_Touch());

            transform.localScale = scaleInit;
            transform.GetComponent<UnityEngine.UI.Image>().color = colorInit;
            menuRuleImage.gameObject.SetActive(false);

            menueSureButtonScp.Click();
        }

        private VoicePlayScp voicePlayScp;

        private Transform menuRuleImage;
        private MenuSureButtonScp menueSureButtonScp;

        private Vector3 scaleInit;
        private Color colorInit;
    }
}
