/*
 * Handles the Xiaomiefangkuai button. Click uses the same login gate as the other CubeClear
 * button. Update requests permission each frame until CallBack.IsSuccPermission is true, then
 * initializes the SDK and calls NewLogin once for this component instance.
 */
using GAME = home.GameStarterScp.GAME;
using GAMEMODE = home.GameStarterScp.GAMEMODE;
using UnityEngine;
using AudioControl;

namespace home
{
    public class CubeClearXiaomiefangkuaiButtonScp : MonoBehaviour
    {

        /// <summary>
        /// Cleared after the first SDK start-up, so initialization and NewLogin happen once per
        /// instance. Reloading the scene creates a new instance, which runs them again.
        /// </summary>
        public bool IsFirst = true;
        /* 
        This script handles the click event of the Xiaomiefangkuai button, and start the game CubeClear with gameMode = CUBECLEAR_XIAOMIEFANGKUAI. 
        */

        VoicePlayScp voicePlayScp;

        void Start()
        {
            voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();
        }

        /// <summary>
        /// Only logs when a level has loaded.
        /// </summary>
        void OnLevelWasLoaded(int level)
        {

            Debug.Log("<------login------->");
        }


        public void Click()
        {
            NativeHandle nativeHandle = new NativeHandle();
            CallBack.GAMETYPE = GAMETYPE.XiaoMieFangKuai;
            // Logged in or no SDK initialized means the game starts. Otherwise the click only
            // begins login.
            if (CallBack.IsLoginSucc || !NativeHandle.IsInitSDK)
            {
                StartCoroutine(voicePlayScp.PlayAudio_Touch());
                GameStarterScp.StartOverGame(GAME.CUBECLEAR, GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI);
            }
            else
            {
                nativeHandle.InitHDSDK();
                nativeHandle.Login();
            }
        }

        void Update()
        {
            // Creates a new NativeHandle and requests permission on every frame until the
            // permission flag is set.
            if (!CallBack.IsSuccPermission)
            {
                NativeHandle nativeHandle = new NativeHandle();
                nativeHandle.RequestPermission();
            }
            else
            {
                if (IsFirst)
                {
                    IsFirst = false;
                    NativeHandle nativeHandle = new NativeHandle();
                    nativeHandle.InitHDSDK();
                    // All three branches call NewLogin, so the stored IsLogin value only decides
                    // whether the log line is written.
                    if (PlayerPrefs.HasKey("IsLogin"))
                    {
                        int isLogin = PlayerPrefs.GetInt("IsLogin");
                        if (isLogin == 1)
                        {
                            Debug.Log("<-----isSuccPermission-------->");
                            nativeHandle.NewLogin();
                        }
                        else
                        {
                            nativeHandle.NewLogin();
                        }
                    }
                    else
                    {
                        nativeHandle.NewLogin();
                    }
                }
            }
        }
    }

}
