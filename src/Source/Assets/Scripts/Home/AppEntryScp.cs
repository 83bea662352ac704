/*
 * Sets up the app when the home scene wakes. AwakeInit writes the platform, the home scene name,
 * its app id, the game, the language and a screen-shape class to PlayerPrefs. Other scripts read
 * these values: GameStatScp reads "platform" and "_game_", and LanguageSettingScp reads
 * "language_type". For ArmyChess and CubeClear it also picks which of two canvases is active.
 * Start runs after every Awake, so the ads and statistics setup it triggers finds those prefs
 * already written.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using Language;
using Ads;
namespace home
{
    public class AppEntryScp : MonoBehaviour
    {

        public enum Platform
        {
            IOS,
            ANDROID
        }




        /// <summary>
        /// Keyed by the active scene's name, so a home scene missing here makes AwakeInit throw
        /// KeyNotFoundException.
        /// </summary>
        static Dictionary<string, string> appidOfHomeScene = new Dictionary<string, string>()
        {
            {"Junqi", "YOUR_JUNQI_APP_ID"},
            {"BlockPuzzle", "YOUR_BLOCKPUZZLE_APP_ID"},
            {"Sudoku", "0"}
        };

        /// <summary>
        /// Must contain the same scene names as appidOfHomeScene, which is looked up first.
        /// </summary>
        static Dictionary<string, GameStarterScp.GAME> gameOfHomeScene = new Dictionary<string, GameStarterScp.GAME>()
        {
            {"Junqi", GameStarterScp.GAME.JUNQI},
            {"BlockPuzzle", GameStarterScp.GAME.CUBECLEAR},
            {"Sudoku", GameStarterScp.GAME.SUDOKU}
        };

        

        public enum ScreenScale
        {
            S_4_3,S_16_9,S_Other
        }

        void Awake()
        {
            AwakeInit();
        }
        public static void AwakeInit()
        {
            // Defaults to ANDROID, so every runtime other than iPhone, the editor included, is
            // stored as ANDROID.
            Platform platform = Platform.ANDROID;
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                platform = Platform.IOS;
            }
            else if(Application.platform == RuntimePlatform.Android)
            {
                platform = Platform.ANDROID;
            }
            PlayerPrefs.SetString("platform", platform.ToString());

            string currentSceneName = SceneManager.GetActiveScene().name;
            PlayerPrefs.SetString("home_scene",currentSceneName);
            var currentAppId = appidOfHomeScene[currentSceneName];
            PlayerPrefs.SetString("app_id", currentAppId.ToString());

            GameStarterScp.GAME game = gameOfHomeScene[currentSceneName];
            PlayerPrefs.SetString("_game_", game.ToString());


            LanguageBase.LanguageType currentType = LanguageBase.GetLanguage();
            PlayerPrefs.SetString("language_type", currentType.ToString());

            ScreenScale screenScale = ScreenScale.S_Other;
            // Multiplying by 1f forces float division. For example, 2048/1536 ≈ 1.33 gives S_4_3,
            // 1920/1080 ≈ 1.78 gives S_16_9, and 2436/1125 ≈ 2.17 gives S_Other. A landscape
            // screen has a ratio below 1 and always falls into S_Other.
            float height_width = 1f*Screen.height / Screen.width;
            if (height_width > 1.3f && height_width < 1.4f)
            {
                screenScale = ScreenScale.S_4_3;
                if (game == GameStarterScp.GAME.JUNQI || game == GameStarterScp.GAME.CUBECLEAR)
                {
                    // GameObject.Find returns only active objects, so both canvases must be active
                    // when this runs, or Find returns null and SetActive throws.
                    GameObject.Find("Canvas").SetActive(false);
                    GameObject.Find("Canvas2").SetActive(true);
                }
            }
            else if (height_width > 1.7f && height_width < 1.8f)
            {
                screenScale = ScreenScale.S_16_9;
                if (game == GameStarterScp.GAME.JUNQI || game == GameStarterScp.GAME.CUBECLEAR)
                {
                    GameObject.Find("Canvas").SetActive(true);
                    GameObject.Find("Canvas2").SetActive(false);
                }
            }
            else
            {
                screenScale = ScreenScale.S_Other;
                if (game == GameStarterScp.GAME.JUNQI || game == GameStarterScp.GAME.CUBECLEAR)
                {
                    GameObject.Find("Canvas").SetActive(true);
                    GameObject.Find("Canvas2").SetActive(false);
                }
            }
            PlayerPrefs.SetString("screen_scale", screenScale.ToString());
            TimeMgr.CreateTimeMgr();
        }

        // Start is called before the first frame update
        void Start()
        {
            // Reached only after every Awake has run, so GameStatScp.StatStart finds the platform
            // and game prefs set by AwakeInit.
            StatisticScp.Load();
            AdsScp.InitAds();
            GameStatScp.StatStart();
        }
    }
}
