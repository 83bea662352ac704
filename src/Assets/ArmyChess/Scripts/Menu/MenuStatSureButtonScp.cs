/*
 * Confirm button on the statistics panel. A click plays the touch sound, restores the button's
 * scale and color from Start, and hides the statistics panel. It then calls
 * MenuSureButtonScp.Click to close the menu panel as well.
 */
using UnityEngine;
using AudioControl;

namespace ArmyChess
{
    public class MenuStatSureButtonScp : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {
            voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();

            menuStatImage = transform.parent;
            // GameObject.Find only sees active objects, so MenuSureButton must be active when this
            // Start runs.
            menueSureButtonScp = GameObject.Find("MenuSureButton").GetComponent<MenuSureButtonScp>();

            scaleInit = transform.localScale;
            colorInit = transform.GetComponent<UnityEngine.UI.Image>().color;
        }

        public void Click()
        {
            StartCoroutine(voicePlayScp.PlayAudio_Touch());

            transform.localScale = scaleInit;
            transform.GetComponent<UnityEngine.UI.Image>().color = colorInit;
            menuStatImage.gameObject.SetActive(false);

            menueSureButtonScp.Click();
        }

        private VoicePlayScp voicePlayScp;

        private Transform menuStatImage;
        private MenuSureButtonScp menueSureButtonScp;

        private Vector3 scaleInit;
        private Color colorInit;
    }
}
