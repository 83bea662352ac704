using GAME = home.GameStarterScp.GAME;
using GAMEMODE = home.GameStarterScp.GAMEMODE;
using UnityEngine;
using AudioControl;
namespace home
{
    public class ArmyChessClassicalButtonScp : MonoBehaviour
    {
        /* 
        This script handles the click event of the Classical button, and start the game ArmyChess with gameMode = JUNQI_JINGDIANFANQI. 
        */

        VoicePlayScp voicePlayScp;

        void Start()
        {
            voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();
        }


        public void Click()
        {
            // The game starts before the tap sound. The load is deferred, and the persistent
            // VoicePlay object keeps playing.
            GameStarterScp.StartOverGame(GAME.JUNQI, GAMEMODE.JUNQI_JINGDIANFANQI);
            StartCoroutine(voicePlayScp.PlayAudio_Touch());
        }

    }

}
