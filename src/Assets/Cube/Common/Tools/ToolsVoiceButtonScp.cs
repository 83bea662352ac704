/*
 * Toggles voice playback for the whole app session; the static flag is shared by every instance of
 * the button.
 */
namespace CubeClear {
using UnityEngine;
using UnityEngine.UI;
using ToolsScp;
using AudioControl;

public class ToolsVoiceButtonScp : MonoBehaviour
{
    private string textureVoiceOnPath = "CubeClear/Menu/anniuyinyue";
    private string textureVoiceOffPath = "CubeClear/Menu/anniuyinyue01";
    private static bool voiceOn = true;
    private VoicePlayScp voicePlayScp;

    void Start()
    {
        // Click relies on this lookup, so Start must run before the first click.
        voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();
    }

    public void Click()
    {
        StartCoroutine(voicePlayScp.PlayAudio_Touch());

        // The sprite shows the state being switched to: while voice is on, the off icon loads, and
        // then the flag flips.
        string path = voiceOn ? textureVoiceOffPath : textureVoiceOnPath;
        Image img = this.transform.GetComponent<Image>();
        img.sprite = (Sprite)Resources.Load(path, typeof(Sprite));

        voiceOn = !voiceOn;

        if (voiceOn)
            voicePlayScp.TurnOn();
        else
            voicePlayScp.TurnOff();
    }
}

}
