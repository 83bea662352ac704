/*
 * Button handler for the role panel's return control. At Start it caches the scripts on the scene
 * objects named VoicePlay, BianshenImage, WheelImage and OneToOneImage. GameObject.Find returns
 * only active objects, so each must be active when this Start runs.
 */
using UnityEngine;
using UnityEngine.UI;
using AudioControl;
using UnityEngine.SceneManagement;

namespace ArmyChess
{
    public class BianshenReturnButtonScp : MonoBehaviour
    {
        private VoicePlayScp voicePlayScp;
        private BianshenImageScp bianshenImageScp;
        private WheelImageScp wheelImageScp;
        private OneToOneImageScp oneToOneImageScp;

        void Start()
        {
            this.voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();
            this.bianshenImageScp = GameObject.Find("BianshenImage").GetComponent<BianshenImageScp>();
            this.wheelImageScp = GameObject.Find("WheelImage").GetComponent<WheelImageScp>();
            this.oneToOneImageScp = GameObject.Find("OneToOneImage").GetComponent<OneToOneImageScp>();
        }

        public void Click()
        {
        }
    }
}
