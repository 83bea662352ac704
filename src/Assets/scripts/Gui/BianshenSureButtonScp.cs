/*
 * Confirm button that steps the wheel through its states: a click while RUNNING stops the wheel,
 * and a click in WAITOVER sets IDLE, the state BianshenImageScp.IsOver waits for.
 */
using UnityEngine;
using UnityEngine.UI;
using AudioControl;
using UnityEngine.SceneManagement;

namespace ArmyChess
{
    public class BianshenSureButtonScp : MonoBehaviour
    {
        private VoicePlayScp voicePlayScp;

        void Start()
        {
            this.voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();
        }

        public void Click()
        {
            // Looked up on every click rather than cached. GameObject.Find succeeds only while
            // WheelImage is active, as it is after StartWheel.
            WheelImageScp wheelImageScp = GameObject.Find("WheelImage").GetComponent<WheelImageScp>();
            if (wheelImageScp.status == WheelImageScp.STATUS.RUNNING)
            {
                wheelImageScp.StopWheel();
            }
            else if (wheelImageScp.status == WheelImageScp.STATUS.WAITOVER)
            {
                wheelImageScp.status = WheelImageScp.STATUS.IDLE;
            }
        }
    }
}
