/*
 * Return button that plays the touch sound, loads the scene named by the home_scene PlayerPrefs
 * key and resets the static VirtualChessBoardRecord.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using AudioControl;

namespace ArmyChess
{
    public class MenuReturnButtonScp : MonoBehaviour
    {
        private VoicePlayScp voicePlayScp;

        void Start()
        {
            voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();
        }

        public void Click()
        {
            StartCoroutine(voicePlayScp.PlayAudio_Touch());

            string scene = PlayerPrefs.GetString("home_scene");
            // The scene switch happens on a later frame, so the reset below still runs before it.
            SceneManager.LoadScene(scene);
            AIScp.VirtualChessBoardRecord.reset();
        }
    }
}
