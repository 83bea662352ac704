/*
 * Holds one candidate piece action, which is a roll, move or remove, together with a score for its
 * own side and one for the other side. It also groups such actions into an ordered sequence that
 * carries its own totals. Both classes compare by own score minus other score, so sorting a list
 * of either puts the lowest net score first and the highest last. ExchangeEScore swaps the two
 * totals of an action. Encode gives a text key without scores, while ToString also prints the
 * scores.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ArmyChess;
using System.Linq;

namespace AIScp
{
    public class PieceAction: System.IComparable<PieceAction>
    {
        public PieceAction() { }

        /// <summary>
        /// Orders by GetEScore ascending. Equal scores return 0, and so does any comparison
        /// involving NaN, because both tests are false. A null other throws when its score is read.
        /// </summary>
        public int CompareTo(PieceAction other)
        {
            float a = this.GetEScore();
            float b = other.GetEScore();
            if (a > b)
            {
                return 1;
            }
            else if (a < b)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Net score from the acting side's view. For example, own 7 and other 3 gives 4.
        /// </summary>
        public float GetEScore()
        {
            return eScoreOwn - eScoreOther;
        }

        /// <summary>
        /// Swapping the two totals negates GetEScore. Own 7 and other 3 gives 4 before the swap and
        /// -4 after it.
        /// </summary>
        public void ExchangeEScore()
        {
            float tmp = this.eScoreOwn;
            this.eScoreOwn = this.eScoreOther;
            this.eScoreOther = tmp;
        }

        /// <summary>
        /// Prints camp, role, status and id, then only the field that matches id. ROLLANDCHANGE,
        /// and any id not listed, leave the action text empty. The scores come last.
        /// </summary>
        public override string ToString()
        {
            string campRoleStat = string.Format("CAMP:{0}, ROLE:{1}, STATUS:{2}, ID:{3}", camp, role, status, id);

            string act = "";
            switch (id)
            {
                case ID.NONE:
                    act = string.Format("None");
                    break;

                case ID.ROLL:
                    act = string.Format("{0}", roll);
                    break;

                case ID.MOVE:
                    act = string.Format("{0}", move);
                    break;

                case ID.REMOVE:
                    act = string.Format("{0}", remove);
                    break;

                default:
                    break;
            }
            
            return string.Format("{0}, ACTION:{1}, ESCORE_OWN:{2}, ESCORE_OTHER:{3}, ESCORE:{4}", 
                campRoleStat, act, eScoreOwn, eScoreOther, GetEScore());
        }

        /// <summary>
        /// Uses the same layout as ToString but without spaces and without any scores. Two actions
        /// with equal content and different scores therefore encode to the same string.
        /// </summary>
        public string Encode()
        {
            string campRoleStat = string.Format("CAMP:{0},ROLE:{1},STATUS:{2},ID:{3}", camp, role, status, id);

            string act = "";
            switch (id)
            {
                case ID.NONE:
                    act = string.Format("None");
                    break;

                case ID.ROLL:
                    act = string.Format("{0}", roll);
                    break;

                case ID.MOVE:
                    act = string.Format("{0}", move);
                    break;

                case ID.REMOVE:
                    act = string.Format("{0}", remove);
                    break;

                default:
                    break;
            }

            return string.Format("{0},ACTION:{1}", campRoleStat, act);
        }

        /// <summary>
        /// Selects which of roll, move or remove ToString and Encode print.
        /// </summary>
        public enum ID
        {
            NONE, ROLL, MOVE, REMOVE, ROLLANDCHANGE
        }

        // 动作判定ID
        public enum ID2
        {
            KILL,
            PROTECT,

            ESCAPE,
            ATTACK,
            OCCUPY,
            ABDICATE,

            DRAW,
            ROLL,

            OTHER,
            TAIL,
            DISCARD,
        }

        // 动作属性
        public ID id { get; set; }                      // 动作
        public Vector2 roll { get; set; }               // 翻棋
        public Vector4 move { get; set; }               // 移动或攻击
        public Vector2 remove { get; set; }             // 除去
        public PieceScp.CAMP camp { get; set; }
        public PieceScp.ROLE role { get; set; }
        public PieceScp.STATUS status { get; set; }

        public float eScoreOwn { get; set; }            // 自己的总分
        public float eScoreOther { get; set; }          // 对手的总分
    }

    /// <summary>
    /// An ordered list of actions with totals of its own. These totals are set separately from the
    /// scores stored in the actions, and comparison and GetEScore use only them.
    /// </summary>
    public class PieceActionOrder : System.IComparable<PieceActionOrder>, System.Collections.IEnumerable
    {
        public float eScoreOwn { get; set; }            // 自己的总分
        public float eScoreOther { get; set; }          // 对手的总分

        public List<PieceAction> pieceActionList = new List<PieceAction>();

        /// <summary>
        /// This is a non-generic enumerator over pieceActionList, so items come back as object. A
        /// typed foreach variable casts each one to PieceAction.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return pieceActionList.GetEnumerator();
        }

        public int CompareTo(PieceActionOrder other)
        {
            float a = this.GetEScore();
            float b = other.GetEScore();
            if (a > b)
            {
                return 1;
            }
            else if (a < b)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        public float GetEScore()
        {
            return eScoreOwn - eScoreOther;
        }

        /// <summary>
        /// Joins each action's ToString with "; ", then appends the order's own totals. An empty
        /// list gives text that starts with "; ".
        /// </summary>
        public override string ToString()
        {
            List<string> stringList = new List<string>();
            foreach (PieceAction pieceAction in this.pieceActionList)
            {
                stringList.Add(pieceAction.ToString());
            }

            return string.Format("{0}; ESCORE_OWN:{1}, ESCORE_OTHER:{2}, ESCORE:{3}",
                string.Join("; ", stringList.ToArray()), eScoreOwn, eScoreOther, GetEScore());
        }
    }
}
