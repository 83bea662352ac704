/*
 * Holds two Sudoku UI behaviours: settings toggles saved in PlayerPrefs, and the eraser tool
 * button. Each toggle stores one setting, keyed by its type, as a "True" or "False" string. The
 * static GetValue lets other code read a setting without a toggle and falls back to the default
 * when nothing is saved. On a change, the toggle saves the new value and then pushes it to the
 * scene objects that depend on it. The eraser button swaps its texture, asks SudokuBoardScp to
 * erase, and blocks further clicks for 0.2 seconds.
 */
using Ads;
using Language;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Sudoku;
using UnityEngine.Advertisements;

namespace Sudoku
{
    public class SudokuSettingToggleScp : MonoBehaviour
    {


        /// <summary>
        /// Defaults used when no value is saved; every setting starts on.
        /// </summary>
        public static Dictionary<ToggleSettingType, bool> toggleDefaultValeDict = new Dictionary<ToggleSettingType, bool>()
        {
            { ToggleSettingType.TIMER, true },
            { ToggleSettingType.ERROR, true },
            { ToggleSettingType.AUDIO, true },
            { ToggleSettingType.DRAFT_HIGHLIGHT, true },
        };
        /// <summary>
        /// Every ToggleSettingType must appear here, or GetValue and SetValue throw
        /// KeyNotFoundException.
        /// </summary>
        private static Dictionary<ToggleSettingType, string> playerPrefKeyDict = new Dictionary<ToggleSettingType, string>()
        {
            { ToggleSettingType.TIMER, "sudoku_setting_timer" },
            { ToggleSettingType.ERROR, "sudoku_setting_error" },
            { ToggleSettingType.AUDIO, "audio_switch" },
            { ToggleSettingType.DRAFT_HIGHLIGHT, "sudoku_draft_highlight" },
        };
        public enum ToggleSettingType
        {
            TIMER,
            ERROR,
            AUDIO,
            DRAFT_HIGHLIGHT,
        }
        /// <summary>
        /// Set per instance in the inspector; it selects the key, the default and the side effect
        /// run on change.
        /// </summary>
        public ToggleSettingType type;

        private Toggle toggle;

        // Start is called before the first frame update
        void Start()
        {
            toggle = GetComponent<Toggle>();
            // Writes the loaded value back, so the default is saved on the first run. Setting isOn
            // can also fire the toggle's change event, which calls OnValueChanged if that event is
            // wired to it.
            SetValue( GetValue(type));

            LanguageBase.SetLanguage_Text(transform.Find("Label"));
            LanguageBase.SetLanguage_Text(transform.Find("Info"));
        }

        /// <summary>
        /// Parses the saved string with bool.Parse, so any stored value other than "True" or
        /// "False" (case-insensitive) throws.
        /// </summary>
        public static bool GetValue(ToggleSettingType _type)
        {
            string key = playerPrefKeyDict[_type];
            if(PlayerPrefs.HasKey(key))
            {
                return bool.Parse(PlayerPrefs.GetString(key));
            }
            else
            {
                return toggleDefaultValeDict[_type];
            }
        }
        /// <summary>
        /// Saves first, then updates the toggle. bool.ToString gives "True" or "False", which
        /// GetValue parses back.
        /// </summary>
        private void SetValue(bool v)
        {
            string key = playerPrefKeyDict[type];

            PlayerPrefs.SetString(key, v.ToString());
            toggle.isOn = v;
        }
        /// <summary>
        /// Flips the current state and returns the new one; for example, a toggle that is on turns
        /// off and false is returned.
        /// </summary>
        public bool SwitchValue()
        {
            SetValue(!toggle.isOn);
            return toggle.isOn;
        }

        /// <summary>
        /// By the time a UI change calls this, isOn already holds the new value. Saving it before
        /// ValueChangeHandler lets the handlers read it through GetValue.
        /// </summary>
        public void OnValueChanged()
        {
            SetValue(toggle.isOn);
            ValueChangeHandler();
        }

        protected void ValueChangeHandler()
        {
            switch(type)
            {
                case ToggleSettingType.TIMER:
                    break;
                case ToggleSettingType.ERROR:
                    break;
                case ToggleSettingType.AUDIO:
                    bool audioSwitch = GetValue(type);
                    // Scene objects are looked up by name on each change; if one is absent, the
                    // call throws and the calls after it are skipped.
                    GameObject.Find("AudioBackground").GetComponent<Audio.AudioPlayerSudokuBGScp>().SetVolume();
                    GameObject.Find("AudioPlay").GetComponent<Audio.AudioPlayerSudokuScp>().SetVolume();
                    GameObject.Find("AudioButton").GetComponent<SudokuAudioButtonScp>().SetAudio(toggle.isOn);
                    break;
                case ToggleSettingType.DRAFT_HIGHLIGHT:
                    // Asks the board to redo its matching-number highlight after the setting
                    // changes.
                    GameObject.Find("SudokuBoard").GetComponent<SudokuBoardScp>().HighlightMatchNum();
                    break;
            }
            
        }

    }



    /// <summary>
    /// 橡皮工具
    /// </summary>
    public class Tools_EraserScp : MonoBehaviour
    {
        /// <summary>
        /// Texture path for each pressed state: the true key is used while the button is pressed,
        /// the false key otherwise.
        /// </summary>
        private static Dictionary<bool, string> texPathDict = new Dictionary<bool, string>()
        {
            { true,"Sudoku/Tools/008" },
            { false,"Sudoku/Tools/08" },
        };

        // 是否按下
        private bool isOnClick;

        private SudokuBoardScp sudokuBoardScp;

        // Start is called before the first frame update
        void Start()
        {
            isOnClick = false;
            SetTexture();

            sudokuBoardScp = GameObject.Find("SudokuBoard").GetComponent<SudokuBoardScp>();
        }

        /// <summary>
        /// 按钮按下方法
        /// </summary>
        public void Click()
        {
            // Clicks are ignored while the 0.2-second pressed state is active, so repeated taps
            // erase at most once per press.
            if(!IsOnClick())
            {
                isOnClick = !isOnClick;
                SetTexture();

                sudokuBoardScp.Erase();

                StartCoroutine(ClickCoroutine());
            }
        }
        IEnumerator ClickCoroutine()
        {
            // After 0.2 seconds the button returns to the unpressed texture and accepts clicks
            // again.
            yield return new WaitForSeconds(0.2f);
            isOnClick = false;
            SetTexture();
        }


        public bool IsOnClick()
        {
            return isOnClick;
        }

        /// <summary>
        /// Loads the texture from Resources on every state change.
        /// </summary>
        private void SetTexture()
        {
            string texPath = texPathDict[isOnClick];
            RawImage rawImage = GetComponent<RawImage>();
            rawImage.texture = Resources.Load<Texture>(texPath);
        }

    }
}
