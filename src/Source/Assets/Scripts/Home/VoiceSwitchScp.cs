using UnityEngine;
using UnityEngine.UI;
using AudioControl;

namespace Home
{
    /// <summary>
    /// The sprite is loaded from Resources by path, so both textures must sit under a Resources
    /// folder.
    /// </summary>
    public class VoiceSwitchScp : MonoBehaviour
    {
        /* 
        This script handles the voice switch button, including change the texture and turning on or off the voice.
         */

        string textureVoiceOnPath = "Home/anniushenyin";
        string textureVoiceOffPath = "Home/anniushenyin01";
        
        VoicePlayScp voicePlayScp;

        /// <summary>
        /// Static, so the on/off choice survives scene reloads and is shared by every switch
        /// instance.
        /// </summary>
        static bool voiceOn = true;

        // Start is called before the first frame update
        void Start()
        {
            // Finds by object name "VoicePlay", whereas VoicePlayScp keeps a single instance by
            // tag.
            voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();
        }

        // Update is called once per frame
        void Update()
        {
            // Sprite and volume are reapplied every frame, so while this switch exists it
            // overrides volume set elsewhere.
            string texturePath = voiceOn ? textureVoiceOnPath : textureVoiceOffPath;
            Image m_image = this.transform.GetComponent<Image>();
            m_image.sprite = (Sprite)Resources.Load(texturePath, typeof(Sprite));
            if (voiceOn)
            {
                voicePlayScp.TurnOn();
            }
            else
            {
                voicePlayScp.TurnOff();
            }
        }



        public void Click()
        {
            // Touch plays before the toggle. When switching off, TurnOff mutes it in the same
            // frame.
            StartCoroutine(voicePlayScp.PlayAudio_Touch());
            string texturePath = voiceOn ? textureVoiceOffPath : textureVoiceOnPath;
            Image m_image = this.transform.GetComponent<Image>();
            m_image.sprite = (Sprite)Resources.Load(texturePath, typeof(Sprite));
            voiceOn = voiceOn ? false : true;
            if (voiceOn)
            {
                voicePlayScp.TurnOn();
            }
            else
            {
                voicePlayScp.TurnOff();
            }
        }

        
    }

}
