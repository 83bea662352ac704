/*
 * Draws one camp's piece statistics as rows of flag images. There is one row per role, with slots
 * named "<role name>_<n>" for n from 1 to maxNum. ClearStat hides every slot. SetStat then fills
 * one role's row from left to right: DEAD pieces first with the white flag, then FRONT pieces in
 * the camp's color, then BACK pieces in gray. Callers clear before setting so that slots from an
 * earlier display do not remain.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ArmyChess
{
    public class MenuStatCampScp : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {
            
        }

        // Update is called once per frame
        void Update()
        {
            
        }

        /// <summary>
        /// Builds the child name for a role's slot. For example, GONGBING and 3 give "Gongbing_3".
        /// A role missing from roleStatNameDict throws.
        /// </summary>
        private string GetStatName(PieceScp.ROLE role, int order)
        {
            string nameCenter = roleStatNameDict[role];
            string nameFull = string.Format("{0}_{1}", nameCenter, order);
            return nameFull;
        }

        /// <summary>
        /// Hides all twelve roles times maxNum slots. Every one of those children must exist;
        /// otherwise transform.Find returns null and the call throws.
        /// </summary>
        public void ClearStat()
        {
            for (int i = 1; i <= maxNum; i++)
            {
                foreach (var item in roleStatNameDict)
                {
                    PieceScp.ROLE role = item.Key;
                    string nameCenter = item.Value;
                    string nameFull = GetStatName(role, i);
                    Transform trans = transform.Find(nameFull);
                    trans.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Example: RED with cntDead 1, cntFront 2 and cntBack 1 fills slot 1 white, slots 2 and 3
        /// red, and slot 4 gray. Slots 5 and 6 stay as ClearStat left them. The three counts
        /// together must not exceed the slots present, because each index is looked up directly.
        /// Any camp other than RED gets the blue flag.
        /// </summary>
        public void SetStat(PieceScp.CAMP camp, PieceScp.ROLE role, int cntFront, int cntBack, int cntDead)
        {
            string texPath = texFlagWhitePath;
            for (int i = 1; i <= cntDead; i++)
            {
                string nameFull = GetStatName(role, i);
                Transform trans = transform.Find(nameFull);
                trans.GetComponent<UnityEngine.UI.RawImage>().texture = (Texture)Resources.Load(texPath);
                trans.gameObject.SetActive(true);
            }

            texPath = camp == PieceScp.CAMP.RED ? texFlagRedPath : texFlagBluePath;
            for (int i = cntDead + 1; i <= cntDead + cntFront; i++)
            {
                string nameFull = GetStatName(role, i);
                Transform trans = transform.Find(nameFull);
                trans.GetComponent<UnityEngine.UI.RawImage>().texture = (Texture)Resources.Load(texPath);
                trans.gameObject.SetActive(true);
            }
            
            for (int i = cntDead + cntFront + 1; i <= cntDead + cntFront + cntBack; i++)
            {
                string nameFull = GetStatName(role, i);
                Transform trans = transform.Find(nameFull);
                trans.GetComponent<UnityEngine.UI.RawImage>().texture = (Texture)Resources.Load(texFlagGrayPath);
                trans.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Number of slots in each role row.
        /// </summary>
        private const int maxNum = 6;

        private const string texFlagWhitePath = "ArmyChess/Menu/Stat/tongji03";
        private const string texFlagGrayPath = "ArmyChess/Menu/Stat/tongji04";
        private const string texFlagRedPath = "ArmyChess/Menu/Stat/tongji05";
        private const string texFlagBluePath = "ArmyChess/Menu/Stat/tongji06";

        static Dictionary<PieceScp.ROLE, string> roleStatNameDict = new Dictionary<PieceScp.ROLE, string>()
        {
            {PieceScp.ROLE.JUNQI, "Junqi"},
            {PieceScp.ROLE.SILING, "Siling"},
            {PieceScp.ROLE.JUNZHANG, "Junzhang"},
            {PieceScp.ROLE.SIZHANG, "Shizhang"},
            {PieceScp.ROLE.LVZHANG, "Lvzhang"},
            {PieceScp.ROLE.TUANZHANG, "Tuanzhang"},
            {PieceScp.ROLE.YINZHANG, "Yinzhang"},
            {PieceScp.ROLE.LIANZHANG, "Lianzhang"},
            {PieceScp.ROLE.PAIZHANG, "Paizhang"},
            {PieceScp.ROLE.GONGBING, "Gongbing"},
            {PieceScp.ROLE.DILEI, "Dilei"},
            {PieceScp.ROLE.ZHADAN, "Zhadan"},
        };
    }
}
