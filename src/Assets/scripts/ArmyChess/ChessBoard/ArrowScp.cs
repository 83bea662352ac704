/*
 * Places an arrow segment midway between two board cells and turns it about the vertical axis so
 * it points from the first cell to the second.
 */
using UnityEngine;

// 路线箭头：两格之间的一段，放置方法同 PieceScp.Move
public class ArrowScp : MonoBehaviour
{
    public void InitParam(Transform _chessBoard, Vector2Int fromRowCol, Vector2Int toRowCol)
    {
        ChessBoardScp chessBoardScp = _chessBoard.GetComponent<ChessBoardScp>();
        Vector3 screenFrom = chessBoardScp.RowCol2Screen(new Vector2(fromRowCol.x, fromRowCol.y));
        Vector3 screenTo = chessBoardScp.RowCol2Screen(new Vector2(toRowCol.x, toRowCol.y));
        Vector3 from = new Vector3(chessBoardScp.WidthScreen2Unit(screenFrom.x), this.transform.position.y, chessBoardScp.HeightScreen2Unit(screenFrom.y));
        Vector3 to = new Vector3(chessBoardScp.WidthScreen2Unit(screenTo.x), this.transform.position.y, chessBoardScp.HeightScreen2Unit(screenTo.y));
        this.transform.position = Vector3.Lerp(from, to, 0.5f);
        // Atan2(dx, dz) gives the heading measured from +z, so a target straight along +x turns
        // the arrow 90 degrees.
        this.transform.Rotate(Vector3.up * Mathf.Atan2(to.x - from.x, to.z - from.z) * Mathf.Rad2Deg, Space.World);
    }
}
