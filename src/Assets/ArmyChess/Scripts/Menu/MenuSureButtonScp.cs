/*
 * Closes the menu panel that is this button's parent. A click plays the touch sound, restores the
 * button's scale and color captured in Start, and deactivates the parent. The rule and statistics
 * confirm buttons call Click after hiding their own panels.
 */
using UnityEngine;
using AudioControl;

namespace ArmyChess
{
    public class MenuSureButtonScp : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {
            voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();

            menuImage = transform.parent;
            scaleInit = transform.localScale;
            colorInit = transform.GetComponent<UnityEngine.UI.Image>().color;
        }

        public void Click()
        {
            StartCoroutine(voicePlayScp.PlayAudio_Touch());

            transform.localScale = scaleInit;
            transform.GetComponent<UnityEngine.UI.Image>().color = colorInit;
            menuImage.gameObject.SetActive(false);
        }

        private VoicePlayScp voicePlayScp;

        private Transform menuImage;
        private Vector3 scaleInit;
        private Color colorInit;
    }
}
