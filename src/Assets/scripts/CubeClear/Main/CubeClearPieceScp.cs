/*
 * Stores one cell's colour index and shows it by swapping its renderer's main texture. The
 * textures sit in one static array that every cube shares. That array is filled on the first
 * SetColour, or again whenever InitTexture is called, so a reload before a game replaces the
 * textures for all cubes at once.
 */
using UnityEngine;

namespace CubeClear
{
    // 方块: 棋盘格子上 (或蓝图中) 的一个方块, 颜色 EMPTY 为空格
    public class CubeClearPieceScp : MonoBehaviour
    {
        public const int EMPTY = -1;
        public const int COLOUR_NUM = 6;
        public const int DIAMOND = COLOUR_NUM; // 钻石方块 (消灭方块模式)

        // 贴图: 空格, 6 种颜色, 钻石
        private static string[] texturePath = new string[] {
            "CubeClear/Cube/fangkuaikong",
            "CubeClear/Cube/fangkuai0", "CubeClear/Cube/fangkuai1", "CubeClear/Cube/fangkuai2",
            "CubeClear/Cube/fangkuai3", "CubeClear/Cube/fangkuai4", "CubeClear/Cube/fangkuai5",
            "CubeClear/Cube/zuanshi",
        };
        private static Texture[] textures = null;

        public int colour = EMPTY;

        // 每次开局前 (重新) 加载方块贴图
        public static void InitTexture()
        {
            textures = new Texture[texturePath.Length];
            for (int i = 0; i < texturePath.Length; i++)
            {
                textures[i] = Resources.Load<Texture>(texturePath[i]);
            }
        }

        public void SetColour(int _colour)
        {
            if (textures == null)
                InitTexture();
            colour = _colour;
            // The texture index is colour + 1, so EMPTY (-1) uses slot 0, colours 0 to 5 use slots
            // 1 to 6 and DIAMOND (6) uses slot 7; a colour outside -1..6 falls outside the array.
            GetComponent<MeshRenderer>().material.mainTexture = textures[colour + 1];
        }

        public bool IsEmpty()
        {
            return colour == EMPTY;
        }
    }
}
