/*
 * Shows an ON or OFF image for the audio setting: Start reads the stored value, and Click flips
 * the audio toggle on the settings board and shows its new value.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Sudoku
{
    public class SudokuAudioButtonScp : MonoBehaviour
    {
        void Start()
        {
            bool isOn = SudokuSettingToggleScp.GetValue(SudokuSettingToggleScp.ToggleSettingType.AUDIO);
            SetAudio(isOn);
        }

        public void Click()
        {
            bool isOn = GameObject.Find("SudokuSetting").transform.Find("Board").Find("SudokuSettingToggleAudio").GetComponent<SudokuSettingToggleScp>().SwitchValue();
            SetAudio(isOn);
        }

        public void SetAudio(bool isOn)
        {
            Language.LanguageBase.SetLanguage_RawImage(transform, isOn ? "ON" : "OFF");
        }
    }
}
