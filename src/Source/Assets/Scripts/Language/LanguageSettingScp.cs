/*
 * Fills a Dropdown with all languages in LanguageBase.LanguageTypeIter order and selects the one
 * saved under "language_type". When the player picks another entry, it saves that language and
 * reloads the active scene, so the whole UI is rebuilt in the new language.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace Language
{


    public class LanguageSettingScp : MonoBehaviour
    {

        Dropdown dropdown;

        /// <summary>
        /// Maps each option position to its language, because the Dropdown reports only the index.
        /// </summary>
        Dictionary<int, LanguageBase.LanguageType> languageTypeOfIndex;

        /// <summary>
        /// Setting dropdown.value in Start can fire ValueChanged. Without this flag, that first
        /// call would save the language and reload the scene again.
        /// </summary>
        bool inited = false;

        void Start()
        {
            dropdown = this.GetComponent<Dropdown>();
            dropdown.ClearOptions();
            languageTypeOfIndex = new Dictionary<int, LanguageBase.LanguageType>();
            List<string> optionDataList = new List<string>();
            // Enum.Parse throws if the stored text is not a LanguageType name, so
            // AppEntryScp.AwakeInit must have written it first.
            LanguageBase.LanguageType currentLanguageType = (LanguageBase.LanguageType)System.Enum.Parse(typeof(LanguageBase.LanguageType), PlayerPrefs.GetString("language_type"));
            // Stays 0, the first option, if the stored language is not among the iterated types.
            int currentValue = 0;
            int index = 0;
            foreach (var tp in LanguageBase.LanguageTypeIter())
            {
                languageTypeOfIndex[index] = tp;
                optionDataList.Add(LanguageBase.GetLanguageName(tp));
                if (tp == currentLanguageType)
                {
                    currentValue = index;
                }
                index += 1;
            }
            dropdown.AddOptions(optionDataList);
            dropdown.value = currentValue;
            inited = true;
        }

        public ToolsScp.Tuple<float, float> GetSizeRatio()
        {
            // Passes through the ratio of the SudokuSettingBoardScp on this object's parent, so
            // that component must be present.
            return transform.parent.GetComponent<Sudoku.SudokuSettingBoardScp>().GetSizeRatio();
        }

        public void ValueChanged(Dropdown v)
        {
            if (!inited) return;
            int value = v.value;
            LanguageBase.LanguageType languageType = languageTypeOfIndex[value];
            LanguageBase.SaveLanguage(languageType);

            string sceneName = SceneManager.GetActiveScene().name;
            // Reloading the same scene runs Start again here and in LanguageSettingContentScp.
            SceneManager.LoadScene(sceneName);
        }
    }
}
