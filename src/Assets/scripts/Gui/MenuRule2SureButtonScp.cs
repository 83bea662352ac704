/*
 * Confirm button on the second rule panel. It hides that panel, shows the game title for every
 * mode except JUNQI_RANGZIFANQI, and then runs MenuSureButtonScp.Click as if that button had been
 * pressed.
 */
using AudioControl;
using home;
using UnityEngine;
using UnityEngine.UI;

namespace ArmyChess
{
    public class MenuRule2SureButtonScp : MonoBehaviour
    {
        private GameStarterScp.GAMEMODE gameMode;
        private VoicePlayScp voicePlayScp;
        private Transform menuRule2Image;
        private MenuSureButtonScp menueSureButtonScp;

        void Start ()
        {
            // Enum.Parse throws if the stored game_mode text is not a GAMEMODE name. The mode is
            // read once here, not on each click.
            gameMode = (GameStarterScp.GAMEMODE)System.Enum.Parse(typeof(GameStarterScp.GAMEMODE), PlayerPrefs.GetString("game_mode"));
            voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();
            menuRule2Image = this.transform.parent;
            menueSureButtonScp = GameObject.Find("MenuSureButton").GetComponent<MenuSureButtonScp>();
        }

	    public void Click ()
        {
            StartCoroutine(voicePlayScp.PlayAudio_Touch());
            menuRule2Image.gameObject.SetActive(false);
            CanvasScp canvasScp = GameObject.Find("Canvas").GetComponent<CanvasScp>();
            if (gameMode != GameStarterScp.GAMEMODE.JUNQI_RANGZIFANQI)
            {
                canvasScp.ShowGameTitle();
            }
            menueSureButtonScp.Click();
        }
    }
}
