/*
 * Confirms an undo: the board steps back first, then ToolsRestor runs with true.
 */
namespace CubeClear {
using UnityEngine;
using UnityEngine.UI;
using ToolsScp;

public class ToolsUndoSureButtonScp : MonoBehaviour
{
    public void Click()
    {
        CubeClearBoardScp cubeClearBoardScp = GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>().GetBoard();
        cubeClearBoardScp.BackBoard();
        cubeClearBoardScp.ToolsRestor(true);
    }
}

}
