using GAME = home.GameStarterScp.GAME;
using GAMEMODE = home.GameStarterScp.GAMEMODE;
using UnityEngine;
using AudioControl;
namespace home
{
    public class CubeClearLiubianButtonScp : MonoBehaviour
    {

        /* 
        This script handles the click event of the Liubian button, and start the game CubeClear with gameMode = CUBECLEAR_LIUBIAN. 
        */

        VoicePlayScp voicePlayScp;

        void Start()
        {
            voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();
        }


        public void Click()
        {
            // Plays the tap before the load, with no login gate. The load itself happens next
            // frame.
            StartCoroutine(voicePlayScp.PlayAudio_Touch());
            GameStarterScp.StartOverGame(GAME.CUBECLEAR, GAMEMODE.CUBECLEAR_LIUBIAN);
        }

    }

}
