using GAME = home.GameStarterScp.GAME;
using GAMEMODE = home.GameStarterScp.GAMEMODE;
using UnityEngine;
using AudioControl;
namespace home
{
    public class ArmyChessZhadanButtonScp : MonoBehaviour
    {
        /* 
        This script handles the click event of the Zhadan button, and start the game ArmyChess with gameMode = JUNQI_ZHADANFANQI. 
        */

        VoicePlayScp voicePlayScp;

        void Start()
        {
            voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();
        }


        public void Click()
        {
            // This frame the sound plays before its coroutine yields. Destroying this button with
            // the old scene does not cut it.
            GameStarterScp.StartOverGame(GAME.JUNQI, GAMEMODE.JUNQI_ZHADANFANQI);
            StartCoroutine(voicePlayScp.PlayAudio_Touch());
        }


    }
}
