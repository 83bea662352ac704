using GAME = home.GameStarterScp.GAME;
using GAMEMODE = home.GameStarterScp.GAMEMODE;
using UnityEngine;
using AudioControl;
namespace home
{
    public class ArmyChessRangziButtonScp : MonoBehaviour
    {
        /* 
        This script handles the click event of the Rangzi button, and start the game ArmyChess with gameMode = JUNQI_RANGZIFANQI. 
        */

        VoicePlayScp voicePlayScp;

        void Start()
        {
            voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();
        }


        public void Click()
        {
            // The touch sound starts on this frame even though StartOverGame was already called,
            // because the load takes effect next frame.
            GameStarterScp.StartOverGame(GAME.JUNQI, GAMEMODE.JUNQI_RANGZIFANQI);
            StartCoroutine(voicePlayScp.PlayAudio_Touch());
        }

    }
}
