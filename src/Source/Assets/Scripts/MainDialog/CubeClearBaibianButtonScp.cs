/*
 * Starts CubeClear in the CUBECLEAR_BAIBIAN mode once login allows it. A click records the game
 * type in CallBack and then either plays the touch sound and starts the game, or initializes the
 * SDK and begins login.
 */
using GAME = home.GameStarterScp.GAME;
using GAMEMODE = home.GameStarterScp.GAMEMODE;
using UnityEngine;
using AudioControl;

namespace home
{
    public class CubeClearBaibianButtonScp : MonoBehaviour
    {
        /* 
        This script handles the click event of the Baibian button, and start the game CubeClear with gameMode = CUBECLEAR_BAIBIAN. 
        */

        VoicePlayScp voicePlayScp;

        void Start()
        {
            voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();
        }


        public void Click()
        {
            NativeHandle nativeHandle = new NativeHandle();
            CallBack.GAMETYPE = GAMETYPE.CubeClearBaiBian;
            // Starts directly when login has succeeded or the SDK is not initialized. An
            // initialized SDK without a successful login sends the player to login, and that click
            // starts no game.
            if (CallBack.IsLoginSucc || !NativeHandle.IsInitSDK)
            {
                StartCoroutine(voicePlayScp.PlayAudio_Touch());
                GameStarterScp.StartOverGame(GAME.CUBECLEAR, GAMEMODE.CUBECLEAR_BAIBIAN);
            }
            else
            {
                nativeHandle.InitHDSDK();
                nativeHandle.Login();
            }
        }

    }

}
