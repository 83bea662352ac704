/*
 * Looks up a tips video path for a tool type and plays it in the TipsVideo child.
 */
namespace CubeClear {
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using ToolsScp;

public class VideoBGScp : MonoBehaviour
{
    // for tools
    public static Dictionary<ToolsButtonScp.ToolsType, string> videoPathTools = new Dictionary<ToolsButtonScp.ToolsType, string>();

    // for games
    public static Dictionary<home.GameStarterScp.GAMEMODE, string> videoPathGames = new Dictionary<home.GameStarterScp.GAMEMODE, string>();

    public void PlayToolsTips(ToolsButtonScp.ToolsType toolsType)
    {
        // Both tables start empty in this code; a tool type with no path hides this whole
        // GameObject instead of playing anything.
        if (!VideoBGScp.videoPathTools.ContainsKey(toolsType))
        {
            this.gameObject.SetActive(false);
            return;
        }

        string path = VideoBGScp.videoPathTools[toolsType];
        TipsVideoScp tipsVideoScp = this.transform.Find("TipsVideo").GetComponent<TipsVideoScp>();
        tipsVideoScp.Play(path);
    }
}
}
