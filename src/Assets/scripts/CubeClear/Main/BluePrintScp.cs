/*
 * Holds one pending shape drawn from a pool of cube children. SetShape takes the cells from the
 * board, grows the pool as needed and hides unused cubes, hiding the whole object when the shape
 * is -1, then returns it to its slot. Back centres the shape at half size, while Follow draws it
 * at board size with the first cube at the pointer.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CubeClear
{
    // 蓝图: 待放置的三个方块形状之一, 放在 BluePrintMod 槽位 (缩小显示), 拖动时按棋盘大小跟随
    public class BluePrintScp : MonoBehaviour
    {
        public enum BluePrintLocation
        {
            LEFT,
            MIDDLE,
            RIGHT
        }

        public BluePrintLocation location;
        public int shape = -1; // -1: 已使用
        public int colour;
        public Vector2Int[] cells = new Vector2Int[0];

        private const float scaleInSlot = 0.5f;
        private CubeClearBGScp bgScp;
        private CubeClearBoardScp board;
        private List<CubeClearPieceScp> cubes = new List<CubeClearPieceScp>();

        public void SetShape(int _shape, int _colour)
        {
            // The board is found lazily here, so SetShape must run before Back or Follow, both of
            // which use it.
            if (board == null)
            {
                bgScp = GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>();
                board = bgScp.GetBoard();
            }
            shape = _shape;
            colour = _colour;
            cells = shape >= 0 ? board.GetShape(shape) : new Vector2Int[0];
            // The pool only grows: a smaller shape later hides the extra cubes instead of
            // destroying them.
            while (cubes.Count < cells.Length)
            {
                GameObject cube = Instantiate(board.cubePref, transform);
                cube.name = string.Format("Cube{0}", cubes.Count);
                cubes.Add(cube.GetComponent<CubeClearPieceScp>());
            }
            for (int i = 0; i < cubes.Count; i++)
            {
                cubes[i].gameObject.SetActive(i < cells.Length);
                if (i < cells.Length)
                    cubes[i].SetColour(colour);
            }
            gameObject.SetActive(shape >= 0);
            Back();
        }

        // 回到槽位
        public void Back()
        {
            transform.position = bgScp.GetBluePrintPosition(location);
            Vector3 centre = Vector3.zero;
            foreach (Vector2Int cell in cells)
            {
                // This averages the cell offsets. Cells (0,0) and (1,0) on the square board put
                // the centre half a cell along x, so the cubes sit a quarter cell either side of
                // the slot.
                centre += board.CellOffset(cell.x, cell.y) / cells.Length;
            }
            for (int i = 0; i < cells.Length; i++)
            {
                cubes[i].transform.position = transform.position + (board.CellOffset(cells[i].x, cells[i].y) - centre) * scaleInSlot;
            }
        }

        // 拖动: 第一个方块 (Cube0) 在 pos
        public void Follow(Vector3 pos)
        {
            transform.position = pos;
            for (int i = 0; i < cells.Length; i++)
            {
                // Offsets are taken from cells[0], the same reference the board uses when it
                // places a shape at an anchor.
                cubes[i].transform.position = pos + board.CellOffset(cells[i].x - cells[0].x, cells[i].y - cells[0].y);
            }
        }
    }
}
