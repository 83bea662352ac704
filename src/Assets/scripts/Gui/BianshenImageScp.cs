/*
 * Drives the panel for choosing a role. It holds a title Text, an info Text and two hidden child
 * panels: a spinning wheel and a one-to-one view. Other game code calls its public methods to set
 * the text, run the wheel and read the result. While the panel is active, OnEnable and OnDisable
 * switch the chess board into and out of this mode. A caller starts the wheel with StartWheel,
 * polls IsOver until the wheel status reaches IDLE (the sure button sets it), then reads the
 * chosen piece with GetWheelPiece.
 */
using static PieceScp;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace ArmyChess
{
    public class BianshenImageScp : MonoBehaviour
    {
        private Text bianshenTitleText;
        private Text bianshenInfoText;
        private WheelImageScp wheelImageScp;
        private OneToOneImageScp oneToOneImageScp;

        /// <summary>
        /// Runs on the panel's first activation. Both child panels start hidden until StartWheel or
        /// StartOneToOne shows them.
        /// </summary>
        void Start()
        {
            this.bianshenTitleText = this.transform.Find("BianshenTitle").GetComponent<Text>();
            this.bianshenInfoText = this.transform.Find("BianshenInfo").GetComponent<Text>();
            this.wheelImageScp = this.transform.Find("WheelImage").GetComponent<WheelImageScp>();
            this.oneToOneImageScp = this.transform.Find("OneToOneImage").GetComponent<OneToOneImageScp>();
            this.wheelImageScp.gameObject.SetActive(false);
            this.oneToOneImageScp.gameObject.SetActive(false);
        }

        void OnEnable()
        {
            // Every object tagged ChessBoard is scanned, and only the one named ChessBoard is
            // switched, so other tagged objects are left alone. OnDisable mirrors this with false.
            foreach (GameObject obj in GameObject.FindGameObjectsWithTag("ChessBoard")) {
                if (obj.name == "ChessBoard") {
                    obj.GetComponent<ChessBoardScp>().SetBianshenActive(true);
                }
            }
        }

        void OnDisable()
        {
            foreach (GameObject obj in GameObject.FindGameObjectsWithTag("ChessBoard")) {
                if (obj.name == "ChessBoard") {
                    obj.GetComponent<ChessBoardScp>().SetBianshenActive(false);
                }
            }
        }

        public void SetTitle(string str)
        {
            bianshenTitleText.text = str;
        }

        public void SetInfo(ROLE role)
        {
            string str = "";
            // A role with no case here leaves str empty, so the label ends with an empty name.
            switch (role)
            {
                case ROLE.JUNQI:
                    str = "军棋";
                    break;
                case ROLE.SILING:
                    str = "司令";
                    break;
                case ROLE.JUNZHANG:
                    str = "军长";
                    break;
                case ROLE.SIZHANG:
                    str = "师长";
                    break;
                case ROLE.LVZHANG:
                    str = "旅长";
                    break;
                case ROLE.TUANZHANG:
                    str = "团长";
                    break;
                case ROLE.YINZHANG:
                    str = "营长";
                    break;
                case ROLE.LIANZHANG:
                    str = "连长";
                    break;
                case ROLE.PAIZHANG:
                    str = "排长";
                    break;
                case ROLE.GONGBING:
                    str = "工兵";
                    break;
                case ROLE.DILEI:
                    str = "地雷";
                    break;
                case ROLE.ZHADAN:
                    str = "炸弹";
                    break;
                default:
                    break;
            }
            bianshenInfoText.text = string.Format("已选定角色: {0}", str);
        }

        public void StartWheel(CAMP camp, List<ROLE> roleList = null)
        {
            bianshenInfoText.text = "请点击\"确定\"";
            this.wheelImageScp.gameObject.SetActive(true);
            // A null or empty list falls back to nine roles, leaving out JUNQI, GONGBING and
            // DILEI. Only the local parameter is replaced, so the caller's list is never modified.
            if (roleList == null || roleList.Count <= 0)
            {
                roleList = new List<ROLE>();
                roleList.Add(ROLE.SILING);
                roleList.Add(ROLE.JUNZHANG);
                roleList.Add(ROLE.SIZHANG);
                roleList.Add(ROLE.LVZHANG);
                roleList.Add(ROLE.TUANZHANG);
                roleList.Add(ROLE.YINZHANG);
                roleList.Add(ROLE.LIANZHANG);
                roleList.Add(ROLE.PAIZHANG);
                roleList.Add(ROLE.ZHADAN);
            }
            this.wheelImageScp.InitWheel(camp, roleList);
            this.wheelImageScp.StartWheel();
        }

        public void ClearWheel()
        {
            this.wheelImageScp.ClearWheel();
        }

        /// <summary>
        /// True only once the wheel status is IDLE. BianshenSureButtonScp sets that status when the
        /// wheel is in WAITOVER.
        /// </summary>
        public bool IsOver()
        {
            return this.wheelImageScp.status == WheelImageScp.STATUS.IDLE;
        }

        public AIScp.VirtualPiece GetWheelPiece()
        {
            return this.wheelImageScp.GetPiece();
        }

        /// <summary>
        /// Shows the one-to-one panel and hands it both pieces. Unlike StartWheel, it leaves the
        /// info text unchanged.
        /// </summary>
        public void StartOneToOne(AIScp.VirtualPiece pieceFrom, AIScp.VirtualPiece pieceTo)
        {
            this.oneToOneImageScp.gameObject.SetActive(true);
            this.oneToOneImageScp.InitOneToOne(pieceFrom, pieceTo);
        }
    }
}
