using GAME = home.GameStarterScp.GAME;
using GAMEMODE = home.GameStarterScp.GAMEMODE;
using UnityEngine;
using AudioControl;
namespace home
{
    public class ArmyChessBaibianButtonScp : MonoBehaviour
    {
        /* 
        This script handles the click event of the Baibian button, and start the game ArmyChess with gameMode = JUNQI_BAIBIANFANQI. 
        */

        VoicePlayScp voicePlayScp;

        void Start()
        {
            voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();
        }


        public void Click()
        {
            // The scene load waits until the next frame. PlayAudio_Touch plays before its first
            // yield, so the tap still sounds.
            GameStarterScp.StartOverGame(GAME.JUNQI, GAMEMODE.JUNQI_BAIBIANFANQI);
            StartCoroutine(voicePlayScp.PlayAudio_Touch());
        }
    }

}
