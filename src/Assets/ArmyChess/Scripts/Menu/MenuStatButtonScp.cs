/*
 * Statistics button. On click it plays the touch sound, shows the statistics panel and asks the
 * panel to fill itself.
 */
using UnityEngine;
using AudioControl;
using home;

namespace ArmyChess
{
    public class MenuStatButtonScp : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {
            voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();
            
            // GameObject.Find only finds active objects, so the panel is looked up while it is
            // still active and hidden right after. The cached transform lets Click show it again.
            menuStatImage = GameObject.Find("MenuStatImage").transform;
            menuStatImage.gameObject.SetActive(false);
        }

        // Update is called once per frame
        void Update() 
        {
            
        }

        public void Click()
        {
            StartCoroutine(voicePlayScp.PlayAudio_Touch());

            menuStatImage.gameObject.SetActive(true);
            menuStatImage.GetComponent<MenuStatImageScp>().ShowStat();
        }

        private VoicePlayScp voicePlayScp;
        private Transform menuStatImage;
    }
}
