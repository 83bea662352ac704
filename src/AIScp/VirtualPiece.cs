/*
 * Holds a lightweight, scene-independent record of one piece: camp, role, face status and (row,
 * col) position. It can be built from a live PieceScp via Create, from explicit values, or from a
 * comma-separated string. ToString writes the same five fields the string constructor reads, so a
 * piece can round-trip through text. Roll, RollBack and Move change only this object, and Copy
 * gives an independent instance to alter.
 */
namespace AIScp
{
    using System.Collections.Generic;
    using UnityEngine;
    using System;

    public class VirtualPiece
    {
        /// <summary>
        /// Static and shared by every piece; the indexer throws KeyNotFoundException for any role
        /// missing from this table.
        /// </summary>
        public static Dictionary<PieceScp.ROLE, float> baseScore = new Dictionary<PieceScp.ROLE, float>
        {
            {PieceScp.ROLE.JUNQI, 1e5f},
            {PieceScp.ROLE.SILING, 1e3f},
            {PieceScp.ROLE.JUNZHANG, 400},
            {PieceScp.ROLE.SIZHANG, 210},
            {PieceScp.ROLE.LVZHANG, 130},
            {PieceScp.ROLE.TUANZHANG, 80},
            {PieceScp.ROLE.YINZHANG, 50},
            {PieceScp.ROLE.LIANZHANG, 30},
            {PieceScp.ROLE.PAIZHANG, 20},
            {PieceScp.ROLE.GONGBING, 10},
            {PieceScp.ROLE.ZHADAN, 10},
            {PieceScp.ROLE.DILEI, 10},
        };
        // 棋子阵营
        public PieceScp.CAMP camp { get; set; }
        // 棋子主角色
        public PieceScp.ROLE role { get; set; }
        // 棋子状态
        public PieceScp.STATUS status { get; set; }
        // 棋子位置
        public Vector2 rowCol { get; set; }

        public VirtualPiece(PieceScp.CAMP _camp, PieceScp.ROLE _role, PieceScp.STATUS _status, Vector2 _rowCol)
        {
            camp = _camp;
            role = _role;
            status = _status;
            rowCol = _rowCol;
        }

        public VirtualPiece(String pieceStr)
        {
            // Expects at least five fields in the order camp,role,status,row,col; Enum.Parse
            // throws on an unknown name and Int32.Parse throws on non-integers such as "3.5".
            var strList = pieceStr.Split(',');
            this.camp = (PieceScp.CAMP)Enum.Parse(typeof(PieceScp.CAMP), strList[0]);
            this.role = (PieceScp.ROLE)Enum.Parse(typeof(PieceScp.ROLE), strList[1]);
            this.status = (PieceScp.STATUS)Enum.Parse(typeof(PieceScp.STATUS), strList[2]);
            var row = Int32.Parse(strList[3]);
            var col = Int32.Parse(strList[4]);
            this.rowCol = new Vector2(row, col);
        }

        public static VirtualPiece Create(PieceScp piece)
        {
            PieceScp.CAMP camp = piece.GetCamp();
            PieceScp.ROLE role = piece.GetRole();
            PieceScp.STATUS status = piece.GetStatus();
            Vector2 pos = piece.GetRowCol();
            return new VirtualPiece(camp, role, status, pos);
        }

        // 复制当前棋子的信息
        public VirtualPiece Copy()
        {
            return new VirtualPiece(this.camp, this.role, this.status, this.rowCol);
        }

        // 翻棋子
        public void Roll()
        {
            status = PieceScp.STATUS.FRONT;
        }

        public void RollBack()
        {
            status = PieceScp.STATUS.BACK;
        }

        // 棋子移动
        public void Move(int row, int col)
        {
            rowCol = new Vector2(row, col);
        }

        public override string ToString()
        {
            // Whole-number floats print without decimals, so a piece at (3,4) gives "...,3,4",
            // which the string constructor parses back.
            return string.Format("{0},{1},{2},{3},{4}",
                this.camp, this.role, this.status, this.rowCol.x, this.rowCol.y);
        }

    }
}
