/*
 * Models the board for the AI as a 12 by 5 grid of VirtualPiece, with per-side piece counts and,
 * for each side, a material score and a score from a table of cell weights. Boards are built from
 * the live ChessBoardScp, by Copy, or from the '|'-separated text that ToString writes. Each
 * applied action updates counts and scores incrementally and pushes a score snapshot plus step
 * records that BackPice pops, so applies and undos must pair up in reverse order. The searches
 * walk Gen* candidate lists this way and score leaves with EvaluateSituation, while route searches
 * find reachable cells, with rail cells allowing slides.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using ToolsScp;
using UnityEngine;
using System.Diagnostics;

namespace AIScp
{
    /// <summary>
    /// Cells are addressed [row, col] and a null entry is an empty cell. Each VirtualPiece's rowCol
    /// (x = row, y = col) has to match the cell that holds it, because scoring and iteration read
    /// positions from the piece while moves index the grid.
    /// </summary>
    public class VirtualChessBoard
    {
        /// <summary>
        /// Board height: rows run 0 to 11, and SelectPieceRoll treats rows 0 and rowNum - 1 as edge
        /// rows.
        /// </summary>
        public const int rowNum = 12;
        /// <summary>
        /// Board width: columns run 0 to 4. Both sizes also fix the dimensions of pieces and
        /// encampmentScore.
        /// </summary>
        public const int colNum = 5;
        /// <summary>
        /// Sides whose running scores are kept; a piece whose camp equals neither value leaves both
        /// sums untouched. Create, Copy and the string constructor set them, the parameterless
        /// constructor does not.
        /// </summary>
        public PieceScp.CAMP campPlayer;
        /// <summary>
        /// EvaluateSituation always scores from this side's view, so positive values favour campAI.
        /// </summary>
        public PieceScp.CAMP campAI;
        /// <summary>
        /// Set only by the string constructor when a tenth field is present, and written back by
        /// ToString; nothing else in the class reads it, and Create and Copy leave it at its
        /// default.
        /// </summary>
        public PieceScp.CAMP campCurrent;
        /// <summary>
        /// These counters, like the rangzi pair and undoCntPlayer, are only carried through Create,
        /// Copy, the string constructor and ToString; the search code here never reads them.
        /// </summary>
        public int bianshengCntRed;
        public int bianshengCntBlue;
        public int rangziCntRed;
        public int rangziCntBlue;
        public int undoCntPlayer;
        /// <summary>
        /// The constructors allocate the grid and every search mutates it in place, applying and
        /// undoing moves, so a board supports one search at a time.
        /// </summary>
        public VirtualPiece[,] pieces;
        /// <summary>
        /// Undo log. NONE, ROLL and ROLLANDCHANGE actions push one record. A move pushes two:
        /// either two REMOVE records when both pieces leave, or a NONE or REMOVE record for the
        /// target followed by a MOVE record. BackPice relies on this pairing to pop the second
        /// record.
        /// </summary>
        public Stack<PieceAction> stepStack;
        /// <summary>
        /// Snapshots of the four running scores, pushed once per action before it changes anything
        /// and popped once by BackPice, so undo restores scores exactly instead of recomputing
        /// them. All four stacks are pushed and popped together and keep the same depth.
        /// </summary>
        public Stack<float> scorePiecePlayerStack;
        public Stack<float> scorePieceAIStack;
        public Stack<float> scoreEncampPlayerStack;
        public Stack<float> scoreEncampAIStack;
        /// <summary>
        /// Positional weight of each cell, summed for face-up pieces into the encampment scores.
        /// Row r equals row 11 - r, so both halves of the board are weighted alike;
        /// GetEncampmentScore raises a cell's weight by 10% for a ZHADAN on XINGYIN and DABENYIN
        /// cells.
        /// </summary>
        public static float[,] encampmentScore = new float[rowNum, colNum]
        {
                                    { 0.0f, 3.0f, 0.0f, 3.0f, 0.0f },
            { 0.2f, 0.0f, 0.0f, 0.0f, 0.2f },
                            { 0.0f, 4.0f, 0.1f, 4.0f, 0.0f },
                    { 0.1f, 0.1f, 2.5f, 0.1f, 0.1f },
                            { 0.0f, 4.0f, 0.1f, 4.0f, 0.0f },
            { 0.2f, 0.0f, 0.2f, 0.0f, 0.2f },
            { 0.2f, 0.0f, 0.2f, 0.0f, 0.2f },
                            { 0.0f, 4.0f, 0.1f, 4.0f, 0.0f },
                    { 0.1f, 0.1f, 2.5f, 0.1f, 0.1f },
                            { 0.0f, 4.0f, 0.1f, 4.0f, 0.0f },
            { 0.2f, 0.0f, 0.0f, 0.0f, 0.2f },
                                    { 0.0f, 3.0f, 0.0f, 3.0f, 0.0f },
        };
        /// <summary>
        /// Full roster per camp and role, including pieces already off the board. It starts at the
        /// standard counts, can be overridden by the string's ninth field and is shifted by
        /// ChangePiece; GetStatistic and GetPieceBaseScore read it.
        /// </summary>
        public Dictionary<PieceScp.CAMP, Dictionary<PieceScp.ROLE, int>> pieceTotleNum;
        /// <summary>
        /// Pieces of each camp and role currently on the grid, face-up or not. Constructors start
        /// it at zero and count placed pieces; MovePiece, ChangePiece, HandicapPiece and BackPice
        /// keep it in step, and CalPieceScore depends on it.
        /// </summary>
        public Dictionary<PieceScp.CAMP, Dictionary<PieceScp.ROLE, int>> pieceNum;
        /// <summary>
        /// Material sums maintained incrementally: each piece on the grid, face-down ones included,
        /// contributes CalPieceScore of its camp and role to campPlayer's or campAI's sum.
        /// </summary>
        public float piecePlayerScore;
        public float pieceAIScore;
        /// <summary>
        /// Window size for the repetition history: only the last 12 encoded actions are kept.
        /// </summary>
        private const int pieceActionQueueLen = 12;
        /// <summary>
        /// Recent action codes from PieceAction.Encode, oldest first; GetPieceActionCount uses it
        /// to spot repeated moves. Within this class only ChangePiece records into it, and Copy
        /// carries it over.
        /// </summary>
        public Queue<string> pieceActionQueue;
        /// <summary>
        /// Positional sums: each face-up piece adds its cell weight from GetEncampmentScore, and
        /// face-down pieces add nothing until RollPiece turns them.
        /// </summary>
        public float encampmentPlayerScore;
        public float encampmentAIScore;
        /// <summary>
        /// Root-ply statistics: how many candidates were generated and how many were tried before a
        /// cutoff or the deadline. SearchBestStep and SearchBestStepTree reset them at depth 0.
        /// </summary>
        public int pieceActionTotal;
        public int pieceActionUsage;

        /// <summary>
        /// 计算棋子分数。
        /// </summary>
        public void InitPieceScore()
        {
            // Rebuilt from scratch by summing CalPieceScore over every piece on the grid.
            // CalPieceScore reads pieceNum, so the counts must be final before this runs.
            piecePlayerScore = 0;
            pieceAIScore = 0;
            // Face-down pieces count here as well, unlike in InitEncampmentScore.
            foreach (VirtualPiece piece in PieceIter())
            {
                PieceScp.CAMP camp = piece.camp;
                PieceScp.ROLE role = piece.role;
                // For ZHADAN and GONGBING every piece adds the same averaged value, so a side with
                // two ZHADAN adds twice that average.
                float completeScore = CalPieceScore(camp, role);
                if (camp == campPlayer)
                {
                    piecePlayerScore += completeScore;
                }
                else if (camp == campAI)
                {
                    pieceAIScore += completeScore;
                }
            }
        }

        /// <summary>
        /// 计算阵地分数。
        /// </summary>
        public void InitEncampmentScore()
        {
            // Rebuilt from scratch over face-up pieces only, so turning a piece later has to add
            // its weight separately, as RollPiece does.
            encampmentPlayerScore = 0;
            encampmentAIScore = 0;
            foreach (VirtualPiece piece in PieceIter(PieceScp.STATUS.FRONT))
            {
                // rowCol holds the row in x and the column in y as floats; the casts truncate them
                // back to grid indices.
                int row = (int)piece.rowCol.x;
                int col = (int)piece.rowCol.y;
                PieceScp.CAMP camp = piece.camp;
                PieceScp.ROLE role = piece.role;
                float score = GetEncampmentScore(row, col, role);
                if (camp == campPlayer)
                {
                    encampmentPlayerScore += score;
                }
                else if (camp == campAI)
                {
                    encampmentAIScore += score;
                }
            }
        }

        /// <summary>
        /// 获得棋子总数。
        /// </summary>
        public int GetPieceTotleNum(PieceScp.CAMP camp, PieceScp.ROLE role)
        {
            // Only RED and BLUE entries exist, so any other camp value throws
            // KeyNotFoundException.
            return pieceTotleNum[camp][role];
        }

        /// <summary>
        /// 获得未翻开的棋子总数。
        /// </summary>
        public int GetPieceBackNum()
        {
            // Counts face-down pieces of both camps; the result is 0 once every piece on the grid
            // has been turned.
            int num = 0;
            foreach (VirtualPiece piece in PieceIter(PieceScp.STATUS.BACK))
            {
                num++;
            }
            return num;
        }

        /// <summary>
        /// Looks up the fixed cell weight and, for ZHADAN only, scales it by 1.1 on XINGYIN and
        /// DABENYIN cells, so a 4.0 cell gives 4.4. Callers pass the role of the piece being
        /// scored, because the same cell is worth more to a ZHADAN.
        /// </summary>
        public float GetEncampmentScore(int row, int col, PieceScp.ROLE role)
        {
            float score = encampmentScore[row, col];
            ChessBoardScp.ENCAMPMENT encampment = ChessBoardScp.GetEncampment(row, col);
            if (role == PieceScp.ROLE.ZHADAN)
            {
                if (encampment == ChessBoardScp.ENCAMPMENT.XINGYIN || encampment == ChessBoardScp.ENCAMPMENT.DABENYIN)
                {
                    score *= 1.1f;
                }
            }
            return score;
        }

        /// <summary>
        /// Value one piece of this camp and role adds to its side's material sum. Most roles take
        /// VirtualPiece.baseScore directly. ZHADAN and GONGBING take the average of a run of
        /// baseScore entries starting at enum value 6 or 9, one entry per such piece still on the
        /// grid, each plus 0.1. With two ZHADAN left the value is (baseScore[(ROLE)6] +
        /// baseScore[(ROLE)7]) / 2 + 0.1; with one it is baseScore[(ROLE)6] + 0.1.
        /// </summary>
        public float CalPieceScore(PieceScp.CAMP camp, PieceScp.ROLE role)
        {
            float score;
            if (role == PieceScp.ROLE.ZHADAN || role == PieceScp.ROLE.GONGBING)
            {
                score = 0;
                // The value depends on how many of these pieces are still on the grid, so it
                // changes as they leave; callers that update scores compute it before and after
                // lowering pieceNum.
                int num = GetPieceNum(camp, role);
                switch (role)
                {
                    case PieceScp.ROLE.ZHADAN:
                        // The cap bounds the run of entries read: at most two starting at 6 and at
                        // most three starting at 9, even if the roster was raised.
                        num = Math.Min(num, 2);
                        break;
                    case PieceScp.ROLE.GONGBING:
                        num = Math.Min(num, 3);
                        break;
                    case PieceScp.ROLE.DILEI:
                        num = Math.Min(num, 3);
                        break;
                    default:
                        break;
                }
                // With none left the value stays 0, which also avoids dividing by zero below.
                if (num > 0)
                {
                    int index = (int)role;
                    switch (role)
                    {
                        case PieceScp.ROLE.ZHADAN:
                            index = 6;
                            break;
                        case PieceScp.ROLE.GONGBING:
                            index = 9;
                            break;
                        default:
                            break;
                    }
                    for (int i = 0; i < num; i++)
                    {
                        score += VirtualPiece.baseScore[(PieceScp.ROLE)(index + i)] + 0.1f;
                    }
                    score /= num;
                }
            }
            else
            {
                // Every other role, DILEI included, uses its table value unchanged whatever its
                // count.
                score = VirtualPiece.baseScore[role];
            }
            return score;
        }

        public void RecordPieceAction(PieceAction pieceAction)
        {
            // Encodes the action and appends it; once the queue holds more than 12 codes the
            // oldest is dropped, so the 13th record pushes out the first.
            string code = pieceAction.Encode();
            pieceActionQueue.Enqueue(code);
            if (pieceActionQueue.Count > pieceActionQueueLen)
            {
                pieceActionQueue.Dequeue();
            }
        }

        public int GetPieceActionCount(PieceAction pieceAction)
        {
            // Counts how many remembered codes equal this action's code; EvaluatePieceAction
            // treats 2 as a repeat and 3 or more as a move to discard.
            string code = pieceAction.Encode();
            int count = 0;
            foreach (string str in pieceActionQueue)
            {
                if (str.Equals(code))
                {
                    count++;
                }
            }
            return count;
        }

        public void ClearPieceActionQueue()
        {
            // Replaces the queue with an empty one; the capacity argument is only an initial size,
            // and the 12-entry limit is enforced by RecordPieceAction.
            pieceActionQueue = new Queue<string>(pieceActionQueueLen);
        }

        /// <summary>
        /// Empty board with standard rosters and zero counts. campPlayer and campAI stay at their
        /// defaults, so callers such as Create and Copy must fill the grid, the camps and pieceNum,
        /// then call both Init*Score methods.
        /// </summary>
        public VirtualChessBoard()
        {
            bianshengCntRed = 0;
            bianshengCntBlue = 0;
            rangziCntRed = 0;
            rangziCntBlue = 0;
            undoCntPlayer = 0;
            pieces = new VirtualPiece[rowNum, colNum];
            stepStack = new Stack<PieceAction>();
            scorePiecePlayerStack = new Stack<float>();
            scorePieceAIStack = new Stack<float>();
            scoreEncampPlayerStack = new Stack<float>();
            scoreEncampAIStack = new Stack<float>();
            // Standard roster per camp: 25 pieces over 12 roles. The string constructor builds the
            // same table.
            pieceTotleNum = new Dictionary<PieceScp.CAMP, Dictionary<PieceScp.ROLE, int>>
            {
                { PieceScp.CAMP.RED, new Dictionary<PieceScp.ROLE, int>
                                    {
                                        { PieceScp.ROLE.JUNQI, 1 },
                                        { PieceScp.ROLE.SILING, 1 },
                                        { PieceScp.ROLE.JUNZHANG, 1 },
                                        { PieceScp.ROLE.SIZHANG, 2 },
                                        { PieceScp.ROLE.LVZHANG, 2 },
                                        { PieceScp.ROLE.TUANZHANG, 2 },
                                        { PieceScp.ROLE.YINZHANG, 2 },
                                        { PieceScp.ROLE.LIANZHANG, 3 },
                                        { PieceScp.ROLE.PAIZHANG, 3 },
                                        { PieceScp.ROLE.GONGBING, 3 },
                                        { PieceScp.ROLE.DILEI, 3 },
                                        { PieceScp.ROLE.ZHADAN, 2 },
                                    }
                },
                { PieceScp.CAMP.BLUE, new Dictionary<PieceScp.ROLE, int>
                                    {
                                        { PieceScp.ROLE.JUNQI, 1 },
                                        { PieceScp.ROLE.SILING, 1 },
                                        { PieceScp.ROLE.JUNZHANG, 1 },
                                        { PieceScp.ROLE.SIZHANG, 2 },
                                        { PieceScp.ROLE.LVZHANG, 2 },
                                        { PieceScp.ROLE.TUANZHANG, 2 },
                                        { PieceScp.ROLE.YINZHANG, 2 },
                                        { PieceScp.ROLE.LIANZHANG, 3 },
                                        { PieceScp.ROLE.PAIZHANG, 3 },
                                        { PieceScp.ROLE.GONGBING, 3 },
                                        { PieceScp.ROLE.DILEI, 3 },
                                        { PieceScp.ROLE.ZHADAN, 2 },
                                    }
                },
            };
            // Every camp and role starts at zero so the ++ and -- updates elsewhere never hit a
            // missing key.
            pieceNum = new Dictionary<PieceScp.CAMP, Dictionary<PieceScp.ROLE, int>>
            {
                { PieceScp.CAMP.RED, new Dictionary<PieceScp.ROLE, int>
                                    {
                                        { PieceScp.ROLE.JUNQI, 0 },
                                        { PieceScp.ROLE.SILING, 0 },
                                        { PieceScp.ROLE.JUNZHANG, 0 },
                                        { PieceScp.ROLE.SIZHANG, 0 },
                                        { PieceScp.ROLE.LVZHANG, 0 },
                                        { PieceScp.ROLE.TUANZHANG, 0 },
                                        { PieceScp.ROLE.YINZHANG, 0 },
                                        { PieceScp.ROLE.LIANZHANG, 0 },
                                        { PieceScp.ROLE.PAIZHANG, 0 },
                                        { PieceScp.ROLE.GONGBING, 0 },
                                        { PieceScp.ROLE.DILEI, 0 },
                                        { PieceScp.ROLE.ZHADAN, 0 },
                                    }
                },
                { PieceScp.CAMP.BLUE, new Dictionary<PieceScp.ROLE, int>
                                    {
                                        { PieceScp.ROLE.JUNQI, 0 },
                                        { PieceScp.ROLE.SILING, 0 },
                                        { PieceScp.ROLE.JUNZHANG, 0 },
                                        { PieceScp.ROLE.SIZHANG, 0 },
                                        { PieceScp.ROLE.LVZHANG, 0 },
                                        { PieceScp.ROLE.TUANZHANG, 0 },
                                        { PieceScp.ROLE.YINZHANG, 0 },
                                        { PieceScp.ROLE.LIANZHANG, 0 },
                                        { PieceScp.ROLE.PAIZHANG, 0 },
                                        { PieceScp.ROLE.GONGBING, 0 },
                                        { PieceScp.ROLE.DILEI, 0 },
                                        { PieceScp.ROLE.ZHADAN, 0 },
                                    }
                },
            };
            pieceActionQueue = new Queue<string>(pieceActionQueueLen);
            pieceActionTotal = 0;
            pieceActionUsage = 0;
        }

        /// <summary>
        /// Rebuilds a board from the text ToString produces. Fields are split on '|': 0 holds
        /// pieces separated by ';', 1 and 2 the player and AI camps by enum name, 3 to 7 the five
        /// counters as integers, optional 8 the roster overrides and optional 9 the side to move.
        /// Fewer than eight fields throws at the array index, and malformed names or numbers throw
        /// from Enum.Parse or Int32.Parse.
        /// </summary>
        public VirtualChessBoard(string chessBoardStr)
        {
            bianshengCntRed = 0;
            bianshengCntBlue = 0;
            rangziCntRed = 0;
            rangziCntBlue = 0;
            undoCntPlayer = 0;
            pieces = new VirtualPiece[rowNum, colNum];
            stepStack = new Stack<PieceAction>();
            scorePiecePlayerStack = new Stack<float>();
            scorePieceAIStack = new Stack<float>();
            scoreEncampPlayerStack = new Stack<float>();
            scoreEncampAIStack = new Stack<float>();
            pieceTotleNum = new Dictionary<PieceScp.CAMP, Dictionary<PieceScp.ROLE, int>>
            {
                { PieceScp.CAMP.RED, new Dictionary<PieceScp.ROLE, int>
                                    {
                                        { PieceScp.ROLE.JUNQI, 1 },
                                        { PieceScp.ROLE.SILING, 1 },
                                        { PieceScp.ROLE.JUNZHANG, 1 },
                                        { PieceScp.ROLE.SIZHANG, 2 },
                                        { PieceScp.ROLE.LVZHANG, 2 },
                                        { PieceScp.ROLE.TUANZHANG, 2 },
                                        { PieceScp.ROLE.YINZHANG, 2 },
                                        { PieceScp.ROLE.LIANZHANG, 3 },
                                        { PieceScp.ROLE.PAIZHANG, 3 },
                                        { PieceScp.ROLE.GONGBING, 3 },
                                        { PieceScp.ROLE.DILEI, 3 },
                                        { PieceScp.ROLE.ZHADAN, 2 },
                                    }
                },
                { PieceScp.CAMP.BLUE, new Dictionary<PieceScp.ROLE, int>
                                    {
                                        { PieceScp.ROLE.JUNQI, 1 },
                                        { PieceScp.ROLE.SILING, 1 },
                                        { PieceScp.ROLE.JUNZHANG, 1 },
                                        { PieceScp.ROLE.SIZHANG, 2 },
                                        { PieceScp.ROLE.LVZHANG, 2 },
                                        { PieceScp.ROLE.TUANZHANG, 2 },
                                        { PieceScp.ROLE.YINZHANG, 2 },
                                        { PieceScp.ROLE.LIANZHANG, 3 },
                                        { PieceScp.ROLE.PAIZHANG, 3 },
                                        { PieceScp.ROLE.GONGBING, 3 },
                                        { PieceScp.ROLE.DILEI, 3 },
                                        { PieceScp.ROLE.ZHADAN, 2 },
                                    }
                },
            };
            pieceNum = new Dictionary<PieceScp.CAMP, Dictionary<PieceScp.ROLE, int>>
            {
                { PieceScp.CAMP.RED, new Dictionary<PieceScp.ROLE, int>
                                    {
                                        { PieceScp.ROLE.JUNQI, 0 },
                                        { PieceScp.ROLE.SILING, 0 },
                                        { PieceScp.ROLE.JUNZHANG, 0 },
                                        { PieceScp.ROLE.SIZHANG, 0 },
                                        { PieceScp.ROLE.LVZHANG, 0 },
                                        { PieceScp.ROLE.TUANZHANG, 0 },
                                        { PieceScp.ROLE.YINZHANG, 0 },
                                        { PieceScp.ROLE.LIANZHANG, 0 },
                                        { PieceScp.ROLE.PAIZHANG, 0 },
                                        { PieceScp.ROLE.GONGBING, 0 },
                                        { PieceScp.ROLE.DILEI, 0 },
                                        { PieceScp.ROLE.ZHADAN, 0 },
                                    }
                },
                { PieceScp.CAMP.BLUE, new Dictionary<PieceScp.ROLE, int>
                                    {
                                        { PieceScp.ROLE.JUNQI, 0 },
                                        { PieceScp.ROLE.SILING, 0 },
                                        { PieceScp.ROLE.JUNZHANG, 0 },
                                        { PieceScp.ROLE.SIZHANG, 0 },
                                        { PieceScp.ROLE.LVZHANG, 0 },
                                        { PieceScp.ROLE.TUANZHANG, 0 },
                                        { PieceScp.ROLE.YINZHANG, 0 },
                                        { PieceScp.ROLE.LIANZHANG, 0 },
                                        { PieceScp.ROLE.PAIZHANG, 0 },
                                        { PieceScp.ROLE.GONGBING, 0 },
                                        { PieceScp.ROLE.DILEI, 0 },
                                        { PieceScp.ROLE.ZHADAN, 0 },
                                    }
                },
            };
            pieceActionQueue = new Queue<string>(pieceActionQueueLen);
            pieceActionTotal = 0;
            pieceActionUsage = 0;
            string[] arr = chessBoardStr.Split('|');
            string pieceStr = arr[0];
            string campPlayerStr = arr[1];
            string campAIStr = arr[2];
            string bianshengCntRedStr = arr[3];
            string bianshengCntBlueStr = arr[4];
            string rangziCntRedStr = arr[5];
            string rangziCntBlueStr = arr[6];
            string undoCntPlayerStr = arr[7];
            campPlayer = (PieceScp.CAMP)Enum.Parse(typeof(PieceScp.CAMP), campPlayerStr);
            campAI = (PieceScp.CAMP)Enum.Parse(typeof(PieceScp.CAMP), campAIStr);
            bianshengCntRed = Int32.Parse(bianshengCntRedStr);
            bianshengCntBlue = Int32.Parse(bianshengCntBlueStr);
            rangziCntRed = Int32.Parse(rangziCntRedStr);
            rangziCntBlue = Int32.Parse(rangziCntBlueStr);
            undoCntPlayer = Int32.Parse(undoCntPlayerStr);
            // 轮到走棋的一方
            if (arr.Length > 9)
            {
                // Read only when a tenth field exists, so text with nine or fewer fields still
                // parses and campCurrent keeps its default.
                campCurrent = (PieceScp.CAMP)Enum.Parse(typeof(PieceScp.CAMP), arr[9]);
            }
            // 棋子总数（炸弹翻棋、百变翻棋会改变）
            if (arr.Length > 8)
            {
                // Each entry is "camp,role,count", for example "RED,ZHADAN,3", and overwrites that
                // roster entry; roles not listed keep the standard count.
                foreach (string ele in arr[8].Split(';'))
                {
                    string[] totle = ele.Split(',');
                    pieceTotleNum[(PieceScp.CAMP)Enum.Parse(typeof(PieceScp.CAMP), totle[0])][(PieceScp.ROLE)Enum.Parse(typeof(PieceScp.ROLE), totle[1])] = Int32.Parse(totle[2]);
                }
            }
            for (int row = 0; row < rowNum; row++)
            {
                for (int col = 0; col < colNum; col++)
                {
                    pieces[row, col] = null;
                }
            }
            // Each piece string is parsed by VirtualPiece and placed at the row and column it
            // carries, so positions come from the text rather than list order. A later entry for
            // the same cell replaces the earlier piece but both are counted in pieceNum.
            string[] pieceArr = pieceStr.Split(';');
            foreach (string ele in pieceArr)
            {
                VirtualPiece virtualPiece = new VirtualPiece(ele);
                int row = (int)virtualPiece.rowCol.x;
                int col = (int)virtualPiece.rowCol.y;
                pieces[row, col] = virtualPiece;
                pieceNum[virtualPiece.camp][virtualPiece.role]++;
            }
            // Scores are computed last because CalPieceScore needs the final pieceNum counts.
            InitPieceScore();
            InitEncampmentScore();
        }

        /// <summary>
        /// Snapshots the live board: each occupied cell becomes a VirtualPiece via
        /// VirtualPiece.Create and is counted, then both scores are computed. pieceTotleNum stays
        /// at the standard roster, and campCurrent and the action history are not taken from
        /// chessBoard.
        /// </summary>
        public static VirtualChessBoard Create(ChessBoardScp chessBoard)
        {
            VirtualChessBoard virtualChessBoard = new VirtualChessBoard();
            virtualChessBoard.campPlayer = chessBoard.campPlayer;
            virtualChessBoard.campAI = chessBoard.campAI;
            for (int row = 0; row < rowNum; row++)
            {
                for (int col = 0; col < colNum; col++)
                {
                    Transform pieceT = chessBoard.GetPiece(row, col);
                    if (pieceT == null)
                    {
                        virtualChessBoard.SetPiece(null, row, col);
                        continue;
                    }
                    // Every non-null cell is expected to carry a PieceScp component.
                    PieceScp piece = pieceT.GetComponent<PieceScp>();
                    VirtualPiece virtualPiece = VirtualPiece.Create(piece);
                    virtualChessBoard.SetPiece(virtualPiece, row, col);
                    PieceScp.CAMP camp = virtualPiece.camp;
                    PieceScp.ROLE role = virtualPiece.role;
                    virtualChessBoard.pieceNum[camp][role]++;
                }
            }
            // Called only after the whole grid is counted, since each piece's value depends on the
            // final count of its role.
            virtualChessBoard.InitPieceScore();
            virtualChessBoard.InitEncampmentScore();
            virtualChessBoard.bianshengCntRed = chessBoard.bianshengCntRed;
            virtualChessBoard.bianshengCntBlue = chessBoard.bianshengCntBlue;
            virtualChessBoard.rangziCntRed = chessBoard.rangziCntRed;
            virtualChessBoard.rangziCntBlue = chessBoard.rangziCntBlue;
            virtualChessBoard.undoCntPlayer = chessBoard.undoCntPlayer;
            return virtualChessBoard;
        }

        /// <summary>
        /// Independent copy for speculative searching: pieces are copied with VirtualPiece.Copy and
        /// counted again, rosters and the recent-action queue are copied entry by entry, and scores
        /// are recomputed. The undo stacks start empty, so BackPice on the copy cannot take back
        /// moves made before it was taken, and campCurrent is left at its default.
        /// </summary>
        public VirtualChessBoard Copy()
        {
            VirtualChessBoard virtualChessBoard = new VirtualChessBoard();
            virtualChessBoard.campPlayer = campPlayer;
            virtualChessBoard.campAI = campAI;
            for (int row = 0; row < rowNum; row++)
            {
                for (int col = 0; col < colNum; col++)
                {
                    VirtualPiece virtualPiece = pieces[row, col];
                    if (virtualPiece != null)
                    {
                        virtualChessBoard.SetPiece(virtualPiece.Copy(), row, col);
                        PieceScp.CAMP camp = virtualPiece.camp;
                        PieceScp.ROLE role = virtualPiece.role;
                        virtualChessBoard.pieceNum[camp][role]++;
                    }
                    else
                    {
                        virtualChessBoard.SetPiece(null, row, col);
                    }
                }
            }
            foreach (KeyValuePair<PieceScp.CAMP, Dictionary<PieceScp.ROLE, int>> outerEle in pieceTotleNum)
            {
                PieceScp.CAMP camp = outerEle.Key;
                foreach (KeyValuePair<PieceScp.ROLE, int> innerEle in outerEle.Value)
                {
                    PieceScp.ROLE role = innerEle.Key;
                    virtualChessBoard.pieceTotleNum[camp][role] = innerEle.Value;
                }
            }
            // Queue order is kept, so repetition counts on the copy match the original.
            foreach (string str in pieceActionQueue)
            {
                virtualChessBoard.pieceActionQueue.Enqueue(str);
            }
            virtualChessBoard.InitPieceScore();
            virtualChessBoard.InitEncampmentScore();
            virtualChessBoard.bianshengCntRed = bianshengCntRed;
            virtualChessBoard.bianshengCntBlue = bianshengCntBlue;
            virtualChessBoard.rangziCntRed = rangziCntRed;
            virtualChessBoard.rangziCntBlue = rangziCntBlue;
            virtualChessBoard.undoCntPlayer = undoCntPlayer;
            return virtualChessBoard;
        }

        /// <summary>
        /// Lazily yields the non-null cells in row-major order, row 0 first and columns left to
        /// right. Cells are read as the caller advances, so changes made mid-iteration affect what
        /// is yielded later.
        /// </summary>
        public IEnumerable<VirtualPiece> PieceIter()
        {
            foreach (VirtualPiece piece in pieces)
            {
                if (piece == null)
                {
                    continue;
                }
                yield return piece;
            }
        }

        /// <summary>
        /// Same walk, limited to one camp's pieces, face-up or face-down.
        /// </summary>
        public IEnumerable<VirtualPiece> PieceIter(PieceScp.CAMP camp)
        {
            foreach (VirtualPiece piece in pieces)
            {
                if (piece == null || piece.camp != camp)
                {
                    continue;
                }
                yield return piece;
            }
        }

        /// <summary>
        /// Same walk, limited to pieces in one status, of either camp.
        /// </summary>
        public IEnumerable<VirtualPiece> PieceIter(PieceScp.STATUS status)
        {
            foreach (VirtualPiece piece in pieces)
            {
                if (piece == null || piece.status != status)
                {
                    continue;
                }
                yield return piece;
            }
        }

        /// <summary>
        /// Same walk with both filters; mostly used to find one side's face-up pieces.
        /// </summary>
        public IEnumerable<VirtualPiece> PieceIter(PieceScp.CAMP camp, PieceScp.STATUS status)
        {
            foreach (VirtualPiece piece in pieces)
            {
                if (piece == null || piece.camp != camp || piece.status != status)
                {
                    continue;
                }
                yield return piece;
            }
        }

        /// <summary>
        /// Writes the cell only: neither the piece's rowCol, nor pieceNum, nor the scores change,
        /// so callers rebuild those themselves as Create and Copy do.
        /// </summary>
        public void SetPiece(VirtualPiece piece, int row, int col)
        {
            pieces[row, col] = piece;
        }

        public void NonePiece()
        {
            // A pass: snapshots the scores and pushes a single NONE record, so a later BackPice
            // has something to pop even though the board is unchanged.
            scorePiecePlayerStack.Push(piecePlayerScore);
            scorePieceAIStack.Push(pieceAIScore);
            scoreEncampPlayerStack.Push(encampmentPlayerScore);
            scoreEncampAIStack.Push(encampmentAIScore);
            PieceAction step = new PieceAction();
            step.id = PieceAction.ID.NONE;
            stepStack.Push(step);
        }

        public void RollPiece(int row, int col)
        {
            // Turns the piece at (row, col) with VirtualPiece.Roll and adds its cell weight to its
            // side's positional sum, because face-down pieces were not counted there. Material is
            // unchanged since face-down pieces already count. The cell must hold a piece.
            scorePiecePlayerStack.Push(piecePlayerScore);
            scorePieceAIStack.Push(pieceAIScore);
            scoreEncampPlayerStack.Push(encampmentPlayerScore);
            scoreEncampAIStack.Push(encampmentAIScore);
            VirtualPiece piece = pieces[row, col];
            piece.Roll();
            PieceScp.CAMP camp = piece.camp;
            float score = GetEncampmentScore(row, col, piece.role);
            if (camp == campPlayer)
            {
                encampmentPlayerScore += score;
            }
            else if (camp == campAI)
            {
                encampmentAIScore += score;
            }
            PieceAction step = new PieceAction();
            step.id = PieceAction.ID.ROLL;
            // BackPice finds the piece again from this position and calls RollBack on it; the
            // score snapshot takes care of the positional weight.
            step.roll = new Vector2(row, col);
            stepStack.Push(step);
        }

        /// <summary>
        /// Applies a move without checking it; the route searches decide legality. When both pieces
        /// share a role, or either is a ZHADAN, both leave the board; any other occupant is
        /// captured and the mover takes its cell. Material drops by each removed piece's share, and
        /// positional score follows the mover.
        /// </summary>
        public void MovePiece(int rowFrom, int colFrom, int rowTo, int colTo)
        {
            scorePiecePlayerStack.Push(piecePlayerScore);
            scorePieceAIStack.Push(pieceAIScore);
            scoreEncampPlayerStack.Push(encampmentPlayerScore);
            scoreEncampAIStack.Push(encampmentAIScore);
            VirtualPiece pieceFrom = pieces[rowFrom, colFrom];
            VirtualPiece pieceTo = pieces[rowTo, colTo];
            bool isKill = false;
            if (pieceTo != null)
            {
                // The condition is true when the roles match, when the mover is a ZHADAN, or when
                // the target is a ZHADAN; for example LIANZHANG onto LIANZHANG, or any piece onto
                // a ZHADAN.
                if (!(pieceFrom.role != pieceTo.role && pieceFrom.role != PieceScp.ROLE.ZHADAN) || pieceTo.role == PieceScp.ROLE.ZHADAN)
                {
                    isKill = true;
                }
            }
            if (isKill)
            {
                PieceAction stepTo = new PieceAction();
                stepTo.id = PieceAction.ID.REMOVE;
                stepTo.remove = new Vector2(rowTo, colTo);
                stepTo.camp = pieceTo.camp;
                stepTo.role = pieceTo.role;
                stepTo.status = pieceTo.status;
                stepStack.Push(stepTo);
                pieces[rowTo, colTo] = null;
                // Removing one of n pieces lowers material by n*old - (n-1)*new, because the
                // remaining pieces of that role are revalued; this is written as old + (n-1)*(old
                // - new). With two ZHADAN valued 5.1 each and one left valued 4.1, the drop is 5.1
                // + 1*1.0 = 6.1, which equals 2*5.1 - 4.1. For roles with fixed values old equals
                // new and the drop is just old.
                int numTo = pieceNum[pieceTo.camp][pieceTo.role];
                float scoreTo = CalPieceScore(pieceTo.camp, pieceTo.role);
                pieceNum[pieceTo.camp][pieceTo.role]--;
                float scoreNew = CalPieceScore(pieceTo.camp, pieceTo.role);
                float deltaScore = scoreTo + (numTo - 1) * (scoreTo - scoreNew);
                float scoreEncampmentTo = GetEncampmentScore(rowTo, colTo, pieceTo.role);
                if (pieceTo.camp == campPlayer)
                {
                    piecePlayerScore -= deltaScore;
                    encampmentPlayerScore -= scoreEncampmentTo;
                }
                else if (pieceTo.camp == campAI)
                {
                    pieceAIScore -= deltaScore;
                    encampmentAIScore -= scoreEncampmentTo;
                }
                PieceAction stepFrom = new PieceAction();
                stepFrom.id = PieceAction.ID.REMOVE;
                stepFrom.remove = new Vector2(rowFrom, colFrom);
                stepFrom.camp = pieceFrom.camp;
                stepFrom.role = pieceFrom.role;
                stepFrom.status = pieceFrom.status;
                stepStack.Push(stepFrom);
                pieces[rowFrom, colFrom] = null;
                // The same accounting for the mover, done after the target's count was lowered, so
                // each role is revalued on its own count.
                int numFrom = pieceNum[pieceFrom.camp][pieceFrom.role];
                float scoreFrom = CalPieceScore(pieceFrom.camp, pieceFrom.role);
                pieceNum[pieceFrom.camp][pieceFrom.role]--;
                float scoreNew2 = CalPieceScore(pieceFrom.camp, pieceFrom.role);
                float deltaScore2 = scoreFrom + (numFrom - 1) * (scoreFrom - scoreNew2);
                float scoreEncampmentFrom = GetEncampmentScore(rowFrom, colFrom, pieceFrom.role);
                if (pieceFrom.camp == campPlayer)
                {
                    piecePlayerScore -= deltaScore2;
                    encampmentPlayerScore -= scoreEncampmentFrom;
                }
                else if (pieceFrom.camp == campAI)
                {
                    pieceAIScore -= deltaScore2;
                    encampmentAIScore -= scoreEncampmentFrom;
                }
            }
            else
            {
                // Non-mutual move: the target record is NONE for an empty cell, or REMOVE holding
                // the captured piece's camp, role and status so undo can rebuild it.
                PieceAction stepTo = new PieceAction();
                if (pieceTo == null)
                {
                    stepTo.id = PieceAction.ID.NONE;
                }
                else
                {
                    stepTo.id = PieceAction.ID.REMOVE;
                    stepTo.remove = new Vector2(rowTo, colTo);
                    stepTo.camp = pieceTo.camp;
                    stepTo.role = pieceTo.role;
                    stepTo.status = pieceTo.status;
                    int numTo = pieceNum[pieceTo.camp][pieceTo.role];
                    float scoreTo = CalPieceScore(pieceTo.camp, pieceTo.role);
                    pieceNum[pieceTo.camp][pieceTo.role]--;
                    float scoreNew = CalPieceScore(pieceTo.camp, pieceTo.role);
                    float deltaScore = scoreTo + (numTo - 1) * (scoreTo - scoreNew);
                    float scoreEncampmentTo = GetEncampmentScore(rowTo, colTo, pieceTo.role);
                    if (pieceTo.camp == campPlayer)
                    {
                        piecePlayerScore -= deltaScore;
                        encampmentPlayerScore -= scoreEncampmentTo;
                    }
                    else if (pieceTo.camp == campAI)
                    {
                        pieceAIScore -= deltaScore;
                        encampmentAIScore -= scoreEncampmentTo;
                    }
                }
                stepStack.Push(stepTo);
                pieces[rowTo, colTo] = null;
                // The mover's positional sum changes by weight(to) - weight(from), applied as
                // subtracting from - to: moving from a 0.2 cell to a 4.0 cell adds 3.8.
                float scoreEncampmentFrom = GetEncampmentScore(rowFrom, colFrom, pieceFrom.role);
                float scoreEncampmentTo2 = GetEncampmentScore(rowTo, colTo, pieceFrom.role);
                float deltaScore2 = scoreEncampmentFrom - scoreEncampmentTo2;
                if (pieceFrom.camp == campPlayer)
                {
                    encampmentPlayerScore -= deltaScore2;
                }
                else if (pieceFrom.camp == campAI)
                {
                    encampmentAIScore -= deltaScore2;
                }
                // The MOVE record goes on top so BackPice sees it first and then pops the target
                // record beneath it.
                PieceAction stepFrom = new PieceAction();
                stepFrom.id = PieceAction.ID.MOVE;
                stepFrom.move = new Vector4(rowFrom, colFrom, rowTo, colTo);
                stepStack.Push(stepFrom);
                // rowCol is updated along with the grid so piece and cell agree.
                pieceFrom.Move(rowTo, colTo);
                pieces[rowFrom, colFrom] = null;
                pieces[rowTo, colTo] = pieceFrom;
            }
        }

        /// <summary>
        /// Replaces pieceOld in place by pieceNew, which takes over pieceOld's rowCol; counts and
        /// rosters move from the old camp and role to the new ones and both scores are rebuilt in
        /// full. The ROLLANDCHANGE record keeps the old camp and role and also goes into the
        /// repetition queue. BackPice restores the old identity as a face-down piece, whatever
        /// status pieceOld had.
        /// </summary>
        public void ChangePiece(VirtualPiece pieceOld, VirtualPiece pieceNew)
        {
            scorePiecePlayerStack.Push(piecePlayerScore);
            scorePieceAIStack.Push(pieceAIScore);
            scoreEncampPlayerStack.Push(encampmentPlayerScore);
            scoreEncampAIStack.Push(encampmentAIScore);
            int row = (int)pieceOld.rowCol.x;
            int col = (int)pieceOld.rowCol.y;
            int rowNew = (int)pieceNew.rowCol.x;
            int colNew = (int)pieceNew.rowCol.y;
            PieceScp.CAMP oldCamp = pieceOld.camp;
            PieceScp.CAMP newCamp = pieceNew.camp;
            PieceScp.ROLE oldRole = pieceOld.role;
            PieceScp.ROLE newRole = pieceNew.role;
            pieceNew.rowCol = pieceOld.rowCol;
            pieces[row, col] = pieceNew;
            // The roster itself follows the swap, so GetStatistic reports it as a change of
            // totals, not as a piece taken.
            pieceTotleNum[oldCamp][oldRole]--;
            pieceTotleNum[newCamp][newRole]++;
            pieceNum[oldCamp][oldRole]--;
            pieceNum[newCamp][newRole]++;
            // Full recomputation rather than deltas, because a camp change can move value between
            // the two sides' sums.
            InitPieceScore();
            InitEncampmentScore();
            PieceAction pieceAction = new PieceAction();
            pieceAction.id = PieceAction.ID.ROLLANDCHANGE;
            pieceAction.roll = new Vector2(row, col);
            pieceAction.camp = oldCamp;
            pieceAction.role = oldRole;
            RecordPieceAction(pieceAction);
            stepStack.Push(pieceAction);
        }

        /// <summary>
        /// Dispatches NONE, ROLL and MOVE to their appliers using the coordinates packed in the
        /// action: roll as (row, col), move as (rowFrom, colFrom, rowTo, colTo). REMOVE and
        /// ROLLANDCHANGE fall through without touching the board or the stacks, so they must not be
        /// followed by a matching BackPice.
        /// </summary>
        public void ActionPiece(PieceAction pieceAction)
        {
            switch (pieceAction.id)
            {
                case PieceAction.ID.NONE:
                    NonePiece();
                    break;
                case PieceAction.ID.ROLL:
                    int rowRoll = (int)pieceAction.roll.x;
                    int colRoll = (int)pieceAction.roll.y;
                    RollPiece(rowRoll, colRoll);
                    break;
                case PieceAction.ID.MOVE:
                    int rowFrom = (int)pieceAction.move.x;
                    int colFrom = (int)pieceAction.move.y;
                    int rowTo = (int)pieceAction.move.z;
                    int colTo = (int)pieceAction.move.w;
                    MovePiece(rowFrom, colFrom, rowTo, colTo);
                    break;
                case PieceAction.ID.REMOVE:
                default:
                    break;
            }
        }

        /// <summary>
        /// 返回true表示可悔棋，否则不可悔棋。
        /// </summary>
        public bool CanBackPiece()
        {
            // True while any step record remains; a move leaves two records but one BackPice
            // undoes both.
            return stepStack.Count > 0;
        }

        /// <summary>
        /// Undoes the most recent action: restores the four scores from their snapshots, pops the
        /// step record and reverses it, popping a second record for moves. Piece counts are
        /// restored one by one, while scores come only from the snapshot. With an empty step stack
        /// nothing happens.
        /// </summary>
        public void BackPice()
        {
            if (stepStack.Count > 0)
            {
                piecePlayerScore = scorePiecePlayerStack.Pop();
                pieceAIScore = scorePieceAIStack.Pop();
                encampmentPlayerScore = scoreEncampPlayerStack.Pop();
                encampmentAIScore = scoreEncampAIStack.Pop();
                PieceAction step = stepStack.Pop();
                switch (step.id)
                {
                    case PieceAction.ID.NONE:
                        break;
                    case PieceAction.ID.ROLL:
                        {
                            // RollBack on the piece at the recorded cell; the restored snapshot
                            // already drops its positional weight.
                            int row = (int)step.roll.x;
                            int col = (int)step.roll.y;
                            VirtualPiece virtualPiece = pieces[row, col];
                            virtualPiece.RollBack();
                            break;
                        }
                    case PieceAction.ID.ROLLANDCHANGE:
                        {
                            // The piece now on the cell carries the replacement identity; its
                            // counts and roster entries move back to the recorded camp and role,
                            // and a face-down piece with that identity is placed at the same
                            // rowCol.
                            int row = (int)step.roll.x;
                            int col = (int)step.roll.y;
                            VirtualPiece pieceOld = pieces[row, col];
                            PieceScp.ROLE roleOld = pieceOld.role;
                            PieceScp.ROLE role = step.role;
                            VirtualPiece pieceNew = new VirtualPiece(step.camp, role, PieceScp.STATUS.BACK, pieceOld.rowCol);
                            PieceScp.CAMP oldCamp = pieceOld.camp;
                            PieceScp.CAMP newCamp = pieceNew.camp;
                            pieces[row, col] = pieceNew;
                            pieceTotleNum[oldCamp][roleOld]--;
                            pieceTotleNum[newCamp][role]++;
                            pieceNum[oldCamp][roleOld]--;
                            pieceNum[newCamp][role]++;
                            break;
                        }
                    case PieceAction.ID.MOVE:
                        {
                            // The mover goes back first, then the record under the MOVE is popped:
                            // a REMOVE rebuilds the captured piece at the target from its saved
                            // camp, role and status, a NONE leaves the target empty.
                            int rowFrom = (int)step.move.x;
                            int colFrom = (int)step.move.y;
                            int rowTo = (int)step.move.z;
                            int colTo = (int)step.move.w;
                            VirtualPiece piece = pieces[rowTo, colTo];
                            piece.Move(rowFrom, colFrom);
                            pieces[rowFrom, colFrom] = piece;
                            pieces[rowTo, colTo] = null;
                            PieceAction stepReset = stepStack.Pop();
                            if (stepReset.id == PieceAction.ID.REMOVE)
                            {
                                VirtualPiece origPiece = new VirtualPiece(stepReset.camp, stepReset.role, stepReset.status, new Vector2(rowTo, colTo));
                                pieces[rowTo, colTo] = origPiece;
                                pieceNum[origPiece.camp][origPiece.role]++;
                            }
                            break;
                        }
                    case PieceAction.ID.REMOVE:
                        {
                            // The top REMOVE belongs to the mover and the one below to the target,
                            // as MovePiece pushed them; both pieces are rebuilt from their records
                            // as new objects and counted again.
                            int rowNew = (int)step.remove.x;
                            int colNew = (int)step.remove.y;
                            VirtualPiece pieceNew = new VirtualPiece(step.camp, step.role, step.status, new Vector2(rowNew, colNew));
                            pieces[rowNew, colNew] = pieceNew;
                            pieceNum[pieceNew.camp][pieceNew.role]++;
                            PieceAction stepReset2 = stepStack.Pop();
                            int newRow2 = (int)stepReset2.remove.x;
                            int newCol2 = (int)stepReset2.remove.y;
                            VirtualPiece pieceNew2 = new VirtualPiece(stepReset2.camp, stepReset2.role, stepReset2.status, new Vector2(newRow2, newCol2));
                            pieces[newRow2, newCol2] = pieceNew2;
                            pieceNum[pieceNew2.camp][pieceNew2.role]++;
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 让子：移除指定位置的棋子。
        /// </summary>
        public void HandicapPiece(int row, int col)
        {
            // Takes a piece off the board with the same material and positional deltas as a
            // capture but pushes no snapshot or step record, so BackPice cannot restore it. An
            // empty cell is ignored.
            VirtualPiece virtualPiece = pieces[row, col];
            if (virtualPiece != null)
            {
                pieces[row, col] = null;
                int num = pieceNum[virtualPiece.camp][virtualPiece.role];
                float scoreOrig = CalPieceScore(virtualPiece.camp, virtualPiece.role);
                pieceNum[virtualPiece.camp][virtualPiece.role]--;
                float scoreNew = CalPieceScore(virtualPiece.camp, virtualPiece.role);
                float delta = scoreOrig + (num - 1) * (scoreOrig - scoreNew);
                float deltaEncampment = GetEncampmentScore(row, col, virtualPiece.role);
                if (virtualPiece.camp == campPlayer)
                {
                    piecePlayerScore -= delta;
                    encampmentPlayerScore -= deltaEncampment;
                }
                else if (virtualPiece.camp == campAI)
                {
                    pieceAIScore -= delta;
                    encampmentAIScore -= deltaEncampment;
                }
            }
        }

        public int GetPieceNum(PieceScp.CAMP camp, PieceScp.ROLE role)
        {
            // Live on-grid count, face-down pieces included; CalPieceScore reads it.
            return pieceNum[camp][role];
        }

        /// <summary>
        /// Principal-variation search over alternating sides: isOwn selects whether moves are
        /// generated for camp or its opponent. Children are searched with the window (-beta,
        /// -alpha) until a move raises alpha; after that they get a null window (-alpha-1, -alpha)
        /// and are searched again with the full window only when the result lands strictly inside
        /// (alpha, beta). Each child result passes through ExchangeEScore before its scores are
        /// copied. The returned action carries alpha, or beta on a cutoff, in eScoreOwn.
        /// </summary>
        public PieceAction PVS(PieceScp.CAMP camp, int deepth, int maxDeepth, float alpha, float beta, bool isOwn, DateTime endTime)
        {
            PieceScp.CAMP campOwn = camp;
            PieceScp.CAMP campOther = (campOwn == PieceScp.CAMP.RED) ? PieceScp.CAMP.BLUE : PieceScp.CAMP.RED;
            PieceAction pieceActionBest = new PieceAction();
            pieceActionBest.id = PieceAction.ID.NONE;
            // Horizon nodes and positions without moves are valued with EvaluateSituation, which
            // scores from campAI's side whatever campOwn is.
            if (deepth >= maxDeepth)
            {
                pieceActionBest.eScoreOwn = EvaluateSituation(campOwn);
                pieceActionBest.eScoreOther = 0;
                return pieceActionBest;
            }
            List<PieceAction> pieceActionList = GenPieceAction(isOwn ? campOwn : campOther);
            if (pieceActionList.Count <= 0)
            {
                pieceActionBest.eScoreOwn = EvaluateSituation(campOwn);
                pieceActionBest.eScoreOther = 0;
                return pieceActionBest;
            }
            bool first = false;
            int usage = 0;
            foreach (PieceAction pieceAction in pieceActionList)
            {
                if (deepth == 0)
                {
                    usage++;
                }
                // Rolls are tried as passes, so the search never turns a piece; the id is not set
                // back, so a chosen roll comes back as NONE.
                if (pieceAction.id == PieceAction.ID.ROLL)
                {
                    pieceAction.id = PieceAction.ID.NONE;
                }
                ActionPiece(pieceAction);
                PieceAction child;
                // first becomes true once some move has raised alpha; from then on children are
                // probed with a null window.
                if (first)
                {
                    child = PVS(camp, deepth + 1, maxDeepth, -alpha - 1, -alpha, !isOwn, endTime);
                    child.ExchangeEScore();
                    pieceAction.eScoreOwn = child.eScoreOwn;
                    pieceAction.eScoreOther = child.eScoreOther;
                    float actionScoreOwn = pieceAction.GetEScore();
                    if (actionScoreOwn > alpha && actionScoreOwn < beta)
                    {
                        child = PVS(camp, deepth + 1, maxDeepth, -beta, -alpha, !isOwn, endTime);
                        child.ExchangeEScore();
                        pieceAction.eScoreOwn = child.eScoreOwn;
                        pieceAction.eScoreOther = child.eScoreOther;
                    }
                }
                else
                {
                    child = PVS(camp, deepth + 1, maxDeepth, -beta, -alpha, !isOwn, endTime);
                    child.ExchangeEScore();
                    pieceAction.eScoreOwn = child.eScoreOwn;
                    pieceAction.eScoreOther = child.eScoreOther;
                }
                // Undone before comparing, so the board is back at this node's position for the
                // next sibling.
                BackPice();
                float deltaScore = pieceAction.GetEScore();
                // Fail-high: the move is returned with its score clamped to beta.
                if (deltaScore >= beta)
                {
                    pieceActionBest = pieceAction;
                    pieceActionBest.eScoreOwn = beta;
                    pieceActionBest.eScoreOther = 0;
                    return pieceActionBest;
                }
                if (deltaScore > alpha)
                {
                    alpha = deltaScore;
                    pieceActionBest = pieceAction;
                    first = true;
                }
                // The deadline is checked after every child at every depth; on expiry the best
                // move so far is returned and the remaining siblings are skipped.
                System.TimeSpan t = endTime.Subtract(DateTime.Now);
                if (t.TotalMilliseconds <= 0)
                {
                    break;
                }
            }
            if (deepth == 0)
            {
                UnityEngine.Debug.Log(String.Format("PieceAction: Total[{0}], Usage[{1}]", pieceActionList.Count, usage));
            }
            pieceActionBest.eScoreOwn = alpha;
            pieceActionBest.eScoreOther = 0;
            return pieceActionBest;
        }

        /// <summary>
        /// Plain alpha-beta minimax: camp's plies (isOwn) maximise and the opponent's minimise the
        /// EvaluateSituation value at the horizon. The ply just before the horizon generates only
        /// captures plus a pass through GenKillPieceAction. A caller may supply the root candidates
        /// in pieceActionList to fix their order; deeper calls generate their own. Returns the best
        /// move tried, carrying its subtree's score.
        /// </summary>
        public PieceAction SearchBestStep(PieceScp.CAMP camp, int deepth, int maxDeepth, float alpha, float beta, bool isOwn, DateTime endTime, List<PieceAction> pieceActionList = null)
        {
            if (deepth == 0)
            {
                pieceActionTotal = 0;
                pieceActionUsage = 0;
            }
            PieceScp.CAMP campOwn = camp;
            PieceScp.CAMP campOther = (campOwn == PieceScp.CAMP.RED) ? PieceScp.CAMP.BLUE : PieceScp.CAMP.RED;
            PieceAction pieceActionBest = new PieceAction();
            pieceActionBest.id = PieceAction.ID.NONE;
            if (deepth >= maxDeepth)
            {
                pieceActionBest.eScoreOwn = EvaluateSituation(campOwn);
                pieceActionBest.eScoreOther = 0;
                return pieceActionBest;
            }
            if (pieceActionList == null)
            {
                if (deepth < maxDeepth - 1)
                {
                    pieceActionList = GenPieceAction(isOwn ? campOwn : campOther);
                }
                else
                {
                    pieceActionList = GenKillPieceAction(isOwn ? campOwn : campOther);
                }
            }
            if (pieceActionList.Count <= 0)
            {
                pieceActionBest.eScoreOwn = EvaluateSituation(campOwn);
                pieceActionBest.eScoreOther = 0;
                return pieceActionBest;
            }
            if (deepth == 0)
            {
                pieceActionTotal = pieceActionList.Count;
            }
            // delta starts at the worst value for the side to move, so the first move tried always
            // becomes the best so far.
            float delta = isOwn ? float.MinValue : float.MaxValue;
            int usage = 0;
            foreach (PieceAction pieceAction in pieceActionList)
            {
                if (deepth == 0)
                {
                    usage++;
                }
                if (pieceAction.id == PieceAction.ID.ROLL)
                {
                    pieceAction.id = PieceAction.ID.NONE;
                }
                ActionPiece(pieceAction);
                // alpha and beta are passed by value, so narrowing them here affects later
                // siblings, not the parent.
                PieceAction child = SearchBestStep(camp, deepth + 1, maxDeepth, alpha, beta, !isOwn, endTime);
                pieceAction.eScoreOwn = child.eScoreOwn;
                pieceAction.eScoreOther = child.eScoreOther;
                BackPice();
                float deltaScore = pieceAction.GetEScore();
                if (isOwn)
                {
                    if (deltaScore > delta)
                    {
                        delta = deltaScore;
                        pieceActionBest = pieceAction;
                    }
                    alpha = Mathf.Max(alpha, delta);
                }
                else
                {
                    if (deltaScore < delta)
                    {
                        delta = deltaScore;
                        pieceActionBest = pieceAction;
                    }
                    beta = Mathf.Min(beta, delta);
                }
                // Cutoff only when alpha strictly exceeds beta; equal bounds keep searching.
                if (alpha > beta)
                {
                    break;
                }
                // Only the root checks the deadline, so an overdue search still finishes the root
                // move in progress.
                if (deepth == 0)
                {
                    System.TimeSpan t = endTime.Subtract(DateTime.Now);
                    if (t.TotalMilliseconds <= 0)
                    {
                        break;
                    }
                }
            }
            if (deepth == 0)
            {
                pieceActionUsage = usage;
            }
            if (deepth == 0)
            {
                UnityEngine.Debug.Log(String.Format("PieceAction: Total[{0}], Usage[{1}]", pieceActionList.Count, usage));
            }
            return pieceActionBest;
        }

        /// <summary>
        /// Alpha-beta like SearchBestStep, but each tried move is also added as a child of
        /// pieceActionParent when one is given, building the tree that SearchNextStep inspects. The
        /// ply at maxDeepth - 1 is evaluated straight after applying each move instead of
        /// recursing. Returns null for a position with no moves, and the caller then evaluates that
        /// position itself.
        /// </summary>
        public PieceAction SearchBestStepTree(PieceScp.CAMP camp, int deepth, int maxDeepth, float alpha, float beta, bool isOwn, DateTime endTime, PieceActionNode pieceActionParent = null, List<PieceAction> pieceActionList = null, bool debug = false)
        {
            if (deepth == 0)
            {
                pieceActionTotal = 0;
                pieceActionUsage = 0;
            }
            PieceScp.CAMP campOwn = camp;
            PieceScp.CAMP campOther = (campOwn == PieceScp.CAMP.RED) ? PieceScp.CAMP.BLUE : PieceScp.CAMP.RED;
            PieceAction pieceActionBest = new PieceAction();
            pieceActionBest.id = PieceAction.ID.NONE;
            if (pieceActionList == null)
            {
                // The root always gets the full move list, even when maxDeepth is 1; below it, the
                // ply before the horizon gets only captures plus a pass.
                if (deepth == 0 || deepth < maxDeepth - 1)
                {
                    pieceActionList = GenPieceAction(isOwn ? campOwn : campOther);
                }
                else
                {
                    pieceActionList = GenKillPieceAction(isOwn ? campOwn : campOther);
                }
            }
            if (pieceActionList.Count <= 0)
            {
                return null;
            }
            if (deepth == 0)
            {
                pieceActionTotal = pieceActionList.Count;
            }
            float delta = isOwn ? float.MinValue : float.MaxValue;
            foreach (PieceAction pieceAction in pieceActionList)
            {
                if (deepth == 0)
                {
                    pieceActionUsage++;
                }
                // A child node is added for every move tried, including the one after which a
                // cutoff ends the loop.
                PieceActionNode pieceActionChild = pieceActionParent != null ? pieceActionParent.AddChild(pieceAction) : null;
                bool needReset = false;
                // Rolls are searched as passes, and needReset sets the ROLL id back after the undo
                // so the recorded action still reads as a roll.
                if (pieceAction.id == PieceAction.ID.ROLL)
                {
                    needReset = true;
                    pieceAction.id = PieceAction.ID.NONE;
                }
                ActionPiece(pieceAction);
                if (deepth >= maxDeepth - 1)
                {
                    pieceAction.eScoreOwn = EvaluateSituation(campOwn);
                    pieceAction.eScoreOther = 0;
                }
                else
                {
                    PieceAction child = SearchBestStepTree(camp, deepth + 1, maxDeepth, alpha, beta, !isOwn, endTime, pieceActionChild);
                    if (child == null)
                    {
                        pieceAction.eScoreOwn = EvaluateSituation(campOwn);
                        pieceAction.eScoreOther = 0;
                    }
                    else
                    {
                        pieceAction.eScoreOwn = child.eScoreOwn;
                        pieceAction.eScoreOther = child.eScoreOther;
                    }
                }
                BackPice();
                if (needReset)
                {
                    pieceAction.id = PieceAction.ID.ROLL;
                }
                float deltaScore = pieceAction.GetEScore();
                if (isOwn)
                {
                    if (deltaScore > delta)
                    {
                        delta = deltaScore;
                        pieceActionBest = pieceAction;
                    }
                    alpha = Mathf.Max(alpha, delta);
                }
                else
                {
                    if (deltaScore < delta)
                    {
                        delta = deltaScore;
                        pieceActionBest = pieceAction;
                    }
                    beta = Mathf.Min(beta, delta);
                }
                // Cutoff only when alpha exceeds beta by more than 5, so moves within that margin
                // keep being explored and recorded: alpha 12 with beta 8 continues, alpha 14 with
                // beta 8 stops.
                if (alpha > beta + 5)
                {
                    break;
                }
                // Only the root checks the deadline.
                if (deepth == 0)
                {
                    System.TimeSpan t = endTime.Subtract(DateTime.Now);
                    if (t.TotalMilliseconds <= 0)
                    {
                        break;
                    }
                }
            }
            return pieceActionBest;
        }

        /// <summary>
        /// Chooses the AI move from pieceActionList. A 4-ply tree search runs first; then each root
        /// move whose best line reaches full depth is re-searched from the position before the
        /// line's last reply, trying a pass there when the reply scores worse, and its score is
        /// nudged for camp-cell moves and rolls. Moves whose best line ended early compete on their
        /// score unchanged. An empty list returns a NONE action for camp.
        /// </summary>
        public PieceAction SearchNextStep(PieceScp.CAMP camp, DateTime endTime, List<PieceAction> pieceActionList)
        {
            if (pieceActionList.Count <= 0)
            {
                PieceAction pieceAction = new PieceAction();
                pieceAction.id = PieceAction.ID.NONE;
                pieceAction.camp = camp;
                return pieceAction;
            }
            DateTime beginTime = DateTime.Now;
            int maxDeepth = 4;
            PieceActionTree pieceActionTree = new PieceActionTree();
            PieceActionNode root = pieceActionTree.nodeRoot;
            // endTime bounds only this first search; each re-search below gets its own one-second
            // deadline, and the whole scan is bounded by one second from when this call returns.
            SearchBestStepTree(camp, 0, maxDeepth, float.MinValue, float.MaxValue, true, endTime, root, pieceActionList, true);
            DateTime endTime2 = DateTime.Now;
            PieceActionNode nodePrefer = null;
            DateTime dateTimeEnd = endTime2.AddSeconds(1);
            float maxScore = float.MinValue;
            int width = pieceActionTree.nodeRoot.children.Count;
            var notOwnNodes = new List<PieceActionNode>();
            // Root children in the order GetBestChildren gives; width is the child count, so every
            // root move is considered.
            foreach (PieceActionNode node in pieceActionTree.nodeRoot.GetBestChildren(width))
            {
                List<PieceActionNode> nodeList = node.GetBestBranch();
                int nodeStep = nodeList.Count;
                // A best line shorter than 4 nodes ended before the horizon, so there is nothing
                // to deepen; the node competes on its current score.
                if (nodeStep < maxDeepth)
                {
                    if (node.pieceAction.GetEScore() > maxScore)
                    {
                        nodePrefer = node;
                        maxScore = node.pieceAction.GetEScore();
                    }
                    continue;
                }
                // For a four-node line the node examined is the parent of the last node; its
                // children are discarded and rebuilt by a fresh 3-ply search from that position.
                PieceActionNode parent = nodeList[nodeStep - 1];
                parent = parent.parent;
                parent.ClearChildren();
                nodeStep--;
                int myDeepth = maxDeepth - 1;
                float score = parent.pieceAction.GetEScore();
                // Replays the line's first nodeStep - 1 moves (two for a four-node line, after the
                // decrement) and then the parent's move to reach the position under the parent.
                for (int i = 0; i < nodeStep - 1; i++)
                {
                    ActionPiece(nodeList[i].pieceAction);
                }
                ActionPiece(parent.pieceAction);
                // isOwn is inverted from the parent's so the next ply belongs to the other side;
                // the undo right after takes back only the parent's move.
                SearchBestStepTree(camp, 0, myDeepth, float.MinValue, float.MaxValue, !parent.isOwn, DateTime.Now.AddSeconds(1), parent);
                BackPice();
                parent.FeedSelf();
                float score2 = parent.pieceAction.GetEScore();
                // If the refreshed score fell by more than 0.01, a pass is tried as a sibling of
                // the parent; if that also scores lower than before, UpdateBack is called on the
                // parent when it beat the pass, otherwise on the pass.
                if (score2 < score - 0.01f)
                {
                    PieceAction pieceActionNone = new PieceAction();
                    pieceActionNone.id = PieceAction.ID.NONE;
                    PieceActionNode child = parent.parent.AddChild(pieceActionNone);
                    ActionPiece(child.pieceAction);
                    SearchBestStepTree(camp, 0, myDeepth, float.MinValue, float.MaxValue, !child.isOwn, DateTime.Now.AddSeconds(1), child);
                    BackPice();
                    child.FeedSelf();
                    float score3 = child.pieceAction.GetEScore();
                    if (score3 < score - 0.01f)
                    {
                        if (score2 > score3)
                        {
                            parent.UpdateBack();
                        }
                        else
                        {
                            child.UpdateBack();
                        }
                    }
                }
                // Takes back the replayed moves so the board is at the root position before the
                // next root move.
                for (int i = 0; i < nodeStep - 1; i++)
                {
                    BackPice();
                }
                // Score nudges for the root move: +2.1 for entering an XINGYIN or DABENYIN cell
                // from outside, -2.1 for leaving one for any other cell, +1.1 for a roll.
                if (node.pieceAction.id == PieceAction.ID.MOVE)
                {
                    int rowFrom = (int)node.pieceAction.move.x;
                    int colFrom = (int)node.pieceAction.move.y;
                    int rowTo = (int)node.pieceAction.move.z;
                    int colTo = (int)node.pieceAction.move.w;
                    ChessBoardScp.ENCAMPMENT encampmentFrom = ChessBoardScp.GetEncampment(rowFrom, colFrom);
                    ChessBoardScp.ENCAMPMENT encampmentTo = ChessBoardScp.GetEncampment(rowTo, colTo);
                    if (encampmentFrom != ChessBoardScp.ENCAMPMENT.XINGYIN && encampmentFrom != ChessBoardScp.ENCAMPMENT.DABENYIN &&
                        (encampmentTo == ChessBoardScp.ENCAMPMENT.XINGYIN || encampmentTo == ChessBoardScp.ENCAMPMENT.DABENYIN))
                    {
                        node.pieceAction.eScoreOwn += 2.1f;
                    }
                    else if ((encampmentFrom == ChessBoardScp.ENCAMPMENT.XINGYIN || encampmentFrom == ChessBoardScp.ENCAMPMENT.DABENYIN) &&
                        encampmentTo != ChessBoardScp.ENCAMPMENT.XINGYIN && encampmentTo != ChessBoardScp.ENCAMPMENT.DABENYIN)
                    {
                        node.pieceAction.eScoreOwn -= 2.1f;
                    }
                }
                if (node.pieceAction.id == PieceAction.ID.ROLL)
                {
                    node.pieceAction.eScoreOwn += 1.1f;
                }
                bool nodeIsReback = false;
                if (node.IsReback())
                {
                    nodeIsReback = true;
                }
                // Moves flagged by IsReback whose target cell is empty are held back and compared
                // after all others; comparisons use a strict >, so on equal scores a move compared
                // earlier wins.
                if (nodeIsReback)
                {
                    if (node.pieceAction.id == PieceAction.ID.MOVE)
                    {
                        int rowNew = (int)node.pieceAction.move.z;
                        int colNew = (int)node.pieceAction.move.w;
                        if (pieces[rowNew, colNew] == null)
                        {
                            notOwnNodes.Add(node);
                            continue;
                        }
                    }
                }
                if (node.pieceAction.GetEScore() > maxScore)
                {
                    nodePrefer = node;
                    maxScore = node.pieceAction.GetEScore();
                }
                // The scan of root moves stops one second after the first search finished; moves
                // not reached by then are not chosen.
                System.TimeSpan t = dateTimeEnd.Subtract(DateTime.Now);
                if (t.TotalMilliseconds < 0)
                {
                    break;
                }
            }
            foreach (PieceActionNode node in notOwnNodes)
            {
                if (node.pieceAction.GetEScore() > maxScore)
                {
                    nodePrefer = node;
                    maxScore = node.pieceAction.GetEScore();
                }
            }
            DateTime endTime3 = DateTime.Now;
            // Falls back to GetBestChild when no candidate scored above float.MinValue.
            if (nodePrefer == null)
            {
                nodePrefer = pieceActionTree.nodeRoot.GetBestChild();
            }
            return nodePrefer.pieceAction;
        }

        /// <summary>
        /// Lists the cells a piece can move to in one turn: adjacent cells from
        /// ChessBoardScp.GetNeighbour, plus every rail cell reachable by sliding when it stands on
        /// a rail cell. DILEI and JUNQI get an empty list. The start cell must hold a piece.
        /// </summary>
        public List<Vector2> SearchRoute(int rowFrom, int colFrom)
        {
            List<Vector2> routeList = new List<Vector2>();
            VirtualPiece pieceFrom = pieces[rowFrom, colFrom];
            ChessBoardScp.ENCAMPMENT encampmentFrom = ChessBoardScp.GetEncampment(rowFrom, colFrom);
            if (pieceFrom.role == PieceScp.ROLE.DILEI || pieceFrom.role == PieceScp.ROLE.JUNQI)
            {
                return routeList;
            }
            List<Vector2> neighbourList = ChessBoardScp.GetNeighbour(rowFrom, colFrom);
            foreach (Vector2 neighbour in neighbourList)
            {
                int rowTo = (int)neighbour.x;
                int colTo = (int)neighbour.y;
                ChessBoardScp.ENCAMPMENT encampmentTo = ChessBoardScp.GetEncampment(rowTo, colTo);
                // Rail-to-rail steps are left to the slide search below, which applies the
                // straight-line rule.
                if (encampmentFrom == ChessBoardScp.ENCAMPMENT.DITIEZHAN && encampmentTo == ChessBoardScp.ENCAMPMENT.DITIEZHAN)
                {
                    continue;
                }
                VirtualPiece pieceTo = pieces[rowTo, colTo];
                // Cells where PieceScp.Compare gives a negative result for this mover are skipped.
                if (PieceScp.Compare(this, pieceFrom, pieceTo) < 0)
                {
                    continue;
                }
                routeList.Add(new Vector2(rowTo, colTo));
            }
            if (encampmentFrom == ChessBoardScp.ENCAMPMENT.DITIEZHAN)
            {
                // Breadth-first slide over rail cells. Empty rail cells are added and expanded
                // further; an occupied rail cell is added when Compare is not negative, but the
                // slide stops there. Roles other than GONGBING may only visit rail cells in the
                // start's row or column, so they slide straight, while GONGBING can turn corners.
                Queue<Vector2> queue = new Queue<Vector2>();
                Dictionary<string, int> visited = new Dictionary<string, int>();
                queue.Enqueue(new Vector2(rowFrom, colFrom));
                visited[PieceScp.GetKey(rowFrom, colFrom)] = 1;
                while (queue.Count > 0)
                {
                    Vector2 src = queue.Dequeue();
                    List<Vector2> list = ChessBoardScp.GetNeighbour((int)src.x, (int)src.y);
                    foreach (Vector2 ele in list)
                    {
                        int rowAbove = (int)ele.x;
                        int colAbove = (int)ele.y;
                        VirtualPiece pieceAbove = pieces[rowAbove, colAbove];
                        ChessBoardScp.ENCAMPMENT encampmentAbove = ChessBoardScp.GetEncampment(rowAbove, colAbove);
                        if (encampmentAbove != ChessBoardScp.ENCAMPMENT.DITIEZHAN)
                        {
                            continue;
                        }
                        if (visited.ContainsKey(PieceScp.GetKey(rowAbove, colAbove)))
                        {
                            continue;
                        }
                        // The row and column test is against the starting cell, not the cell the
                        // slide came from.
                        if (pieceFrom.role != PieceScp.ROLE.GONGBING && !(rowFrom == rowAbove || colFrom == colAbove))
                        {
                            continue;
                        }
                        if (pieceAbove == null)
                        {
                            queue.Enqueue(new Vector2(rowAbove, colAbove));
                            visited[PieceScp.GetKey(rowAbove, colAbove)] = 1;
                            routeList.Add(new Vector2(rowAbove, colAbove));
                            continue;
                        }
                        if (PieceScp.Compare(this, pieceFrom, pieceAbove) < 0)
                        {
                            continue;
                        }
                        visited[PieceScp.GetKey(rowAbove, colAbove)] = 1;
                        routeList.Add(new Vector2(rowAbove, colAbove));
                    }
                }
            }
            return routeList;
        }

        /// <summary>
        /// Builds a concrete path to (rowTo, colTo) from the turn counts of SearchAllRoute, ordered
        /// from the first cell after the start to the target; the start itself is not included.
        /// Empty when the target is unreachable.
        /// </summary>
        public List<Vector2> SearchRoute(int rowFrom, int colFrom, int rowTo, int colTo)
        {
            List<Vector2> routeList = new List<Vector2>();
            Dictionary<string, ToolsScp.Tuple<Vector2Int, int>> dict = SearchAllRoute(rowFrom, colFrom);
            if (!dict.ContainsKey(PieceScp.GetKey(rowTo, colTo)))
            {
                return routeList;
            }
            int stepTotal = dict[PieceScp.GetKey(rowTo, colTo)].T2;
            // Groups every reached cell by its turn count so the walk back can inspect the
            // candidates one turn earlier.
            var stepDict = new Dictionary<int, List<string>>();
            foreach (KeyValuePair<string, ToolsScp.Tuple<Vector2Int, int>> pair in dict)
            {
                string key = pair.Key;
                int step = pair.Value.T2;
                if (stepDict.ContainsKey(step))
                {
                    stepDict[step].Add(key);
                }
                else
                {
                    stepDict[step] = new List<string>();
                    stepDict[step].Add(key);
                }
            }
            routeList.Add(new Vector2(rowTo, colTo));
            int rowHead = rowTo;
            int colHead = colTo;
            // Walks back one turn at a time: among the cells at turn i, the first one from which
            // IsRoutePass reaches the current head is kept and becomes the new head. With a total
            // of 3 the result is [cell at turn 1, cell at turn 2, target]; with a total of 1 it is
            // just [target].
            for (int i = stepTotal - 1; i >= 1; i--)
            {
                List<string> list = stepDict[i];
                foreach (string ele in list)
                {
                    string[] arr = PieceScp.SplitKey(ele);
                    int row = Int32.Parse(arr[0]);
                    int col = Int32.Parse(arr[1]);
                    PieceAction pieceAction = new PieceAction();
                    pieceAction.id = PieceAction.ID.MOVE;
                    pieceAction.move = new Vector4(rowFrom, colFrom, row, col);
                    bool valid = false;
                    // The trial move is applied with ActionPiece and undone with BackPice, leaving
                    // the board unchanged; a cell where the mover did not survive the trial move
                    // is rejected.
                    ActionPiece(pieceAction);
                    if (pieces[row, col] != null)
                    {
                        valid = IsRoutePass(row, col, rowHead, colHead);
                    }
                    BackPice();
                    if (valid)
                    {
                        routeList.Add(new Vector2(row, col));
                        rowHead = row;
                        colHead = col;
                        break;
                    }
                }
            }
            routeList.Reverse();
            return routeList;
        }

        /// <summary>
        /// 搜索路径算法。
        /// </summary>
        public List<Vector2Int> SearchRoute2(int rowFrom, int colFrom, int rowTo, int colTo)
        {
            // Returns the cell path from start to target, both included. Unless both ends are rail
            // cells only a single adjacent step is allowed, giving [from, to] or an empty list;
            // between two rail cells a depth-first search over rail cells is used.
            ChessBoardScp.ENCAMPMENT encampmentFrom = ChessBoardScp.GetEncampment(rowFrom, colFrom);
            ChessBoardScp.ENCAMPMENT encampmentTo = ChessBoardScp.GetEncampment(rowTo, colTo);
            if (encampmentFrom != ChessBoardScp.ENCAMPMENT.DITIEZHAN || encampmentTo != ChessBoardScp.ENCAMPMENT.DITIEZHAN)
            {
                List<Vector2> neighbourList = ChessBoardScp.GetNeighbour(rowFrom, colFrom);
                foreach (Vector2 neighbour in neighbourList)
                {
                    int rowNeighbour = (int)neighbour.x;
                    int colNeighbour = (int)neighbour.y;
                    if (rowNeighbour == rowTo && colNeighbour == colTo)
                    {
                        var routeList = new List<Vector2Int>();
                        routeList.Add(new Vector2Int(rowFrom, colFrom));
                        routeList.Add(new Vector2Int(rowTo, colTo));
                        return routeList;
                    }
                }
                return new List<Vector2Int>();
            }
            else
            {
                VirtualPiece pieceFrom = pieces[rowFrom, colFrom];
                PieceScp.ROLE roleFrom = pieceFrom.role;
                Dictionary<string, int> visited = new Dictionary<string, int>();
                return SearchDitieRoute2(roleFrom, rowFrom, colFrom, rowFrom, colFrom, rowTo, colTo, visited);
            }
        }

        /// <summary>
        /// Depth-first search along rail cells, returning the path from (rowCur, colCur) to the
        /// target or an empty list. Visited cells stay marked in d after a dead end, so the first
        /// path found is returned, not necessarily the shortest. Occupied cells block the way
        /// except the target. For roles other than GONGBING the next cell must share a row or
        /// column with the previous one, which rules out turning; at the start previous and current
        /// are the same cell.
        /// </summary>
        private List<Vector2Int> SearchDitieRoute2(PieceScp.ROLE role, int rowPre, int colPre, int rowCur, int colCur, int rowTo, int colTo, Dictionary<string, int> d)
        {
            d[PieceScp.GetKey(rowCur, colCur)] = 1;
            if (rowCur == rowTo && colCur == colTo)
            {
                var routeList = new List<Vector2Int>();
                routeList.Add(new Vector2Int(rowCur, colCur));
                return routeList;
            }
            List<Vector2> neighbourList = ChessBoardScp.GetNeighbour(rowCur, colCur);
            foreach (Vector2 neighbour in neighbourList)
            {
                int rowNeighbour = (int)neighbour.x;
                int colNeighbour = (int)neighbour.y;
                if (d.ContainsKey(PieceScp.GetKey(rowNeighbour, colNeighbour)))
                {
                    continue;
                }
                if (pieces[rowNeighbour, colNeighbour] != null && (rowNeighbour != rowTo || colNeighbour != colTo))
                {
                    continue;
                }
                ChessBoardScp.ENCAMPMENT encampmentPre = ChessBoardScp.GetEncampment(rowPre, colPre);
                ChessBoardScp.ENCAMPMENT encampmentCur = ChessBoardScp.GetEncampment(rowCur, colCur);
                ChessBoardScp.ENCAMPMENT encampmentNeighbour = ChessBoardScp.GetEncampment(rowNeighbour, colNeighbour);
                if (encampmentNeighbour != ChessBoardScp.ENCAMPMENT.DITIEZHAN)
                {
                    continue;
                }
                if (rowPre != rowNeighbour && colPre != colNeighbour)
                {
                    if (role != PieceScp.ROLE.GONGBING)
                    {
                        continue;
                    }
                }
                List<Vector2Int> next = SearchDitieRoute2(role, rowCur, colCur, rowNeighbour, colNeighbour, rowTo, colTo, d);
                if (next.Count > 0)
                {
                    // Prepends the current cell on the way back, so the list reads from start to
                    // target.
                    next.Insert(0, new Vector2Int(rowCur, colCur));
                    return next;
                }
            }
            return new List<Vector2Int>();
        }

        /// <summary>
        /// Breadth-first map of every cell the piece at (row, col) can reach, with the number of
        /// turns needed; each entry holds the cell's own coordinates and its count, and the start
        /// has 0. A step costs one turn, except that continuing a rail slide is free when it passes
        /// through an empty rail cell reached from a rail cell and, for roles other than GONGBING,
        /// stays in that predecessor's row or column. An empty start cell gives an empty map.
        /// </summary>
        public Dictionary<string, ToolsScp.Tuple<Vector2Int, int>> SearchAllRoute(int row, int col)
        {
            VirtualPiece pieceRoot = pieces[row, col];
            if (pieceRoot == null)
            {
                return new Dictionary<string, ToolsScp.Tuple<Vector2Int, int>>();
            }
            var dict = new Dictionary<string, ToolsScp.Tuple<Vector2Int, int>>();
            // dictSrc remembers each cell's predecessor, which the rail and straight-line tests
            // compare against.
            var dictSrc = new Dictionary<string, Vector2>();
            Queue<Vector2> queue = new Queue<Vector2>();
            string keyRoot = PieceScp.GetKey(row, col);
            dict[keyRoot] = new ToolsScp.Tuple<Vector2Int, int>(new Vector2Int(row, col), 0);
            dictSrc[keyRoot] = new Vector2(row, col);
            queue.Enqueue(new Vector2(row, col));
            while (queue.Count > 0)
            {
                Vector2 ele = queue.Dequeue();
                int rowSrc = (int)ele.x;
                int colSrc = (int)ele.y;
                string keySrc = PieceScp.GetKey(rowSrc, colSrc);
                int step = dict[keySrc].T2;
                Vector2 dest2 = dictSrc[keySrc];
                int rowDest = (int)dest2.x;
                int colDest = (int)dest2.y;
                ChessBoardScp.ENCAMPMENT encampmentSrc = ChessBoardScp.GetEncampment(rowSrc, colSrc);
                List<Vector2> list = ChessBoardScp.GetNeighbour(rowSrc, colSrc);
                foreach (Vector2 next in list)
                {
                    int rowNext = (int)next.x;
                    int colNext = (int)next.y;
                    string keyNext = PieceScp.GetKey(rowNext, colNext);
                    int stepExt = step;
                    ChessBoardScp.ENCAMPMENT encampmentNext = ChessBoardScp.GetEncampment(rowNext, colNext);
                    // On a straight rail line A-B-C starting at A, B costs 1 as the first step and
                    // C also costs 1, since B is empty, its predecessor A is a rail cell and C
                    // lines up with A. If B were occupied, C would cost 2.
                    if (encampmentSrc == ChessBoardScp.ENCAMPMENT.DITIEZHAN && encampmentNext == ChessBoardScp.ENCAMPMENT.DITIEZHAN)
                    {
                        ChessBoardScp.ENCAMPMENT encampmentDest = ChessBoardScp.GetEncampment(rowDest, colDest);
                        if (stepExt == 0)
                        {
                            stepExt += 1;
                        }
                        else if (pieces[rowSrc, colSrc] != null)
                        {
                            stepExt += 1;
                        }
                        else if (encampmentDest != ChessBoardScp.ENCAMPMENT.DITIEZHAN)
                        {
                            stepExt += 1;
                        }
                        else if (pieceRoot.role != PieceScp.ROLE.GONGBING && !(rowNext == rowDest || colNext == colDest))
                        {
                            stepExt += 1;
                        }
                    }
                    else
                    {
                        stepExt += 1;
                    }
                    // A cell already reached is updated and queued again whenever a cheaper count
                    // turns up, so counts end minimal even though the queue is not ordered by
                    // cost.
                    if (dict.ContainsKey(keyNext))
                    {
                        if (dict[keyNext].T2 > stepExt)
                        {
                            dict[keyNext] = new ToolsScp.Tuple<Vector2Int, int>(new Vector2Int(rowNext, colNext), stepExt);
                            dictSrc[keyNext] = ele;
                            queue.Enqueue(next);
                        }
                    }
                    else
                    {
                        // New cells are recorded only when Compare allows entry: a positive result
                        // records the cell and expands from it, zero records it as a final stop.
                        VirtualPiece pieceNext = pieces[rowNext, colNext];
                        int compareResult = PieceScp.Compare(this, pieceRoot, pieceNext);
                        if (compareResult > 0)
                        {
                            dict[keyNext] = new ToolsScp.Tuple<Vector2Int, int>(new Vector2Int(rowNext, colNext), stepExt);
                            dictSrc[keyNext] = ele;
                            queue.Enqueue(next);
                        }
                        else if (compareResult == 0)
                        {
                            dict[keyNext] = new ToolsScp.Tuple<Vector2Int, int>(new Vector2Int(rowNext, colNext), stepExt);
                            dictSrc[keyNext] = ele;
                        }
                    }
                }
            }
            return dict;
        }

        /// <summary>
        /// Estimates how many plies the piece of camp at (row, col) lasts: own plies (isOwn) move
        /// it or pass to push its loss deeper, opposing plies step enemy pieces toward it to bring
        /// the loss closer. Returns the depth at which the cell no longer holds a piece of camp, or
        /// 10001 when the depth limit is reached or a side has no choices; 10001 compares above any
        /// real depth. alpha and beta bound the result as in alpha-beta.
        /// </summary>
        public int SearchAttackStep(int row, int col, PieceScp.CAMP camp, int deepth, int maxDeepth, int alpha, int beta, bool isOwn)
        {
            VirtualPiece piece = pieces[row, col];
            if (piece == null || piece.camp != camp)
            {
                return deepth;
            }
            if (deepth >= maxDeepth)
            {
                return 10001;
            }
            List<PieceAction> pieceActionList = new List<PieceAction>();
            if (isOwn)
            {
                // DILEI and JUNQI cannot move, so their only choice is a roll, which is played as
                // a pass.
                if (piece.role == PieceScp.ROLE.DILEI || piece.role == PieceScp.ROLE.JUNQI)
                {
                    PieceAction _pieceAction = new PieceAction();
                    _pieceAction.id = PieceAction.ID.ROLL;
                    pieceActionList.Add(_pieceAction);
                }
                else
                {
                    // Own choices are this piece's moves plus one pass-like roll when any
                    // face-down piece exists.
                    pieceActionList = GenPieceAction(row, col);
                    if (HasBackPiece())
                    {
                        PieceAction _pieceAction = new PieceAction();
                        _pieceAction.id = PieceAction.ID.ROLL;
                        pieceActionList.Add(_pieceAction);
                    }
                }
            }
            else
            {
                // Opposing choices are each enemy face-up piece's first step along a route toward
                // this piece.
                pieceActionList = GenAttackPieceAction(row, col);
            }
            if (pieceActionList.Count <= 0)
            {
                return 10001;
            }
            int deathDeepth = 10001;
            int value = isOwn ? Int32.MinValue : Int32.MaxValue;
            foreach (PieceAction pieceAction in pieceActionList)
            {
                if (pieceAction.id == PieceAction.ID.ROLL)
                {
                    pieceAction.id = PieceAction.ID.NONE;
                }
                int newRow = row;
                int newCol = col;
                // The tracked cell follows the piece only on its own moves; enemy moves leave it
                // in place and may capture it, which the recursive call detects.
                if (isOwn && pieceAction.id == PieceAction.ID.MOVE)
                {
                    newRow = (int)pieceAction.move.z;
                    newCol = (int)pieceAction.move.w;
                }
                ActionPiece(pieceAction);
                if (!isOwn)
                {
                    int rowTo = (int)pieceAction.move.z;
                    int colTo = (int)pieceAction.move.w;
                    // An enemy step into a cell where it could be taken at once is undone and
                    // skipped, so approaches that would lose the attacker are not counted.
                    if (IsPieceDeadInOneStep(rowTo, colTo))
                    {
                        BackPice();
                        continue;
                    }
                }
                int deepthChild = SearchAttackStep(newRow, newCol, camp, deepth + 1, maxDeepth, alpha, beta, !isOwn);
                BackPice();
                if (isOwn)
                {
                    if (deepthChild > value)
                    {
                        value = deepthChild;
                        deathDeepth = deepthChild;
                    }
                    alpha = Mathf.Max(alpha, value);
                }
                else
                {
                    if (deepthChild < value)
                    {
                        value = deepthChild;
                        deathDeepth = deepthChild;
                    }
                    beta = Mathf.Min(beta, value);
                }
                if (alpha >= beta)
                {
                    break;
                }
            }
            return deathDeepth;
        }

        /// <summary>
        /// For every cell some face-up piece of camp can reach, keeps the piece that gets there in
        /// the fewest turns, as (piece position, cell, turns); each piece's own cell appears with
        /// 0. On equal turns a later piece replaces the earlier one when the cell holds a piece of
        /// a different role from it. Evaluators use the result as a threat map, where 1 means one
        /// turn away.
        /// </summary>
        public Dictionary<string, Triple<Vector2Int, Vector2Int, int>> SearchLatestRoute(PieceScp.CAMP camp, bool debug = false)
        {
            var dict = new Dictionary<string, Triple<Vector2Int, Vector2Int, int>>();
            foreach (VirtualPiece piece in PieceIter(camp, PieceScp.STATUS.FRONT))
            {
                int row = (int)piece.rowCol.x;
                int col = (int)piece.rowCol.y;
                PieceScp.ROLE role = piece.role;
                Dictionary<string, ToolsScp.Tuple<Vector2Int, int>> d = SearchAllRoute(row, col);
                foreach (KeyValuePair<string, ToolsScp.Tuple<Vector2Int, int>> pair in d)
                {
                    string key = pair.Key;
                    int step = pair.Value.T2;
                    int rowDest = pair.Value.T1.x;
                    int colDest = pair.Value.T1.y;
                    if (dict.ContainsKey(key))
                    {
                        if (dict[key].T3 > step)
                        {
                            dict[key] = new Triple<Vector2Int, Vector2Int, int>(new Vector2Int(row, col), new Vector2Int(rowDest, colDest), step);
                        }
                        else if (dict[key].T3 == step)
                        {
                            if (pieces[rowDest, colDest] != null)
                            {
                                PieceScp.ROLE roleDest = pieces[rowDest, colDest].role;
                                if (role != roleDest)
                                {
                                    dict[key] = new Triple<Vector2Int, Vector2Int, int>(new Vector2Int(row, col), new Vector2Int(rowDest, colDest), step);
                                }
                            }
                        }
                    }
                    else
                    {
                        dict[key] = new Triple<Vector2Int, Vector2Int, int>(new Vector2Int(row, col), new Vector2Int(rowDest, colDest), step);
                    }
                }
            }
            return dict;
        }

        public bool IsRoutePass(int rowFrom, int colFrom, int rowTo, int colTo)
        {
            // True when (rowTo, colTo) is among the one-turn destinations SearchRoute gives for
            // the piece at the start cell.
            List<Vector2> routeList = SearchRoute(rowFrom, colFrom);
            foreach (Vector2 route in routeList)
            {
                int row = (int)route.x;
                int col = (int)route.y;
                if (rowTo == row && colTo == col)
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsDileiClear(PieceScp.CAMP camp)
        {
            // Counts DILEI still on the grid, face-down ones included.
            return pieceNum[camp][PieceScp.ROLE.DILEI] <= 0;
        }

        /// <summary>
        /// True when a face-up enemy piece could take the piece at (row, col) next turn: an
        /// adjacent one that Compare does not rank below it, or, when the piece is on a rail cell,
        /// an enemy on a rail cell whose SearchRoute includes this cell. An empty cell gives false,
        /// and face-down pieces never count as threats.
        /// </summary>
        public bool IsPieceDeadInOneStep(int row, int col)
        {
            VirtualPiece piece = pieces[row, col];
            if (piece == null)
            {
                return false;
            }
            PieceScp.CAMP camp = piece.camp;
            PieceScp.CAMP campOther = (camp == PieceScp.CAMP.RED) ? PieceScp.CAMP.BLUE : PieceScp.CAMP.RED;
            ChessBoardScp.ENCAMPMENT encampment = ChessBoardScp.GetEncampment(row, col);
            List<Vector2> neighbourList = ChessBoardScp.GetNeighbour(row, col);
            foreach (Vector2 neighbour in neighbourList)
            {
                int rowOther = (int)neighbour.x;
                int colOther = (int)neighbour.y;
                VirtualPiece pieceOther = pieces[rowOther, colOther];
                if (pieceOther == null)
                {
                    continue;
                }
                if (pieceOther.status != PieceScp.STATUS.FRONT || pieceOther.camp != campOther)
                {
                    continue;
                }
                int compareResult = PieceScp.Compare(this, pieceOther, piece);
                if (compareResult < 0)
                {
                    continue;
                }
                return true;
            }
            // Rail threats need a slide search per enemy rail piece, so this part runs only when
            // the target is on a rail cell.
            if (encampment == ChessBoardScp.ENCAMPMENT.DITIEZHAN)
            {
                foreach (VirtualPiece pieceOther in PieceIter(campOther, PieceScp.STATUS.FRONT))
                {
                    int rowOrig = (int)pieceOther.rowCol.x;
                    int colOrig = (int)pieceOther.rowCol.y;
                    ChessBoardScp.ENCAMPMENT encampmentOrig = ChessBoardScp.GetEncampment(rowOrig, colOrig);
                    if (encampmentOrig != ChessBoardScp.ENCAMPMENT.DITIEZHAN)
                    {
                        continue;
                    }
                    Dictionary<string, int> d = new Dictionary<string, int>();
                    var routeList = SearchRoute(rowOrig, colOrig);
                    foreach (Vector2 vec in routeList)
                    {
                        int rowRoute = (int)vec.x;
                        int colRoute = (int)vec.y;
                        d[PieceScp.GetKey(rowRoute, colRoute)] = 1;
                    }
                    if (d.ContainsKey(PieceScp.GetKey(row, col)))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool HasBackPiece()
        {
            // Returns on the first face-down piece found instead of counting them all.
            foreach (VirtualPiece piece in PieceIter(PieceScp.STATUS.BACK))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copy of baseScore for camp in which ZHADAN, DILEI and GONGBING are replaced by averages.
        /// For ZHADAN the run is baseScore at enum values 5 up to 5 + roster total - 1, each minus
        /// 0.1, and the entries with the highest indexes, one per ZHADAN on the grid, are averaged:
        /// a roster of 2 with one left gives baseScore[(ROLE)6] - 0.1. DILEI starts at 6 and
        /// GONGBING at 7. Roles with none left keep their plain value.
        /// </summary>
        public Dictionary<PieceScp.ROLE, float> GetPieceBaseScore(PieceScp.CAMP camp)
        {
            var dictScore = new Dictionary<PieceScp.ROLE, float>();
            foreach (KeyValuePair<PieceScp.ROLE, float> ele in VirtualPiece.baseScore)
            {
                PieceScp.ROLE role = ele.Key;
                float score = ele.Value;
                dictScore[role] = score;
            }
            int numZhadanTotal = GetPieceTotleNum(camp, PieceScp.ROLE.ZHADAN);
            float scoreZhadan = 0;
            List<float> listZhadanScore = new List<float>();
            int tempIndex = 5;
            for (int i = tempIndex; i < tempIndex + numZhadanTotal; i++)
            {
                listZhadanScore.Add(VirtualPiece.baseScore[(PieceScp.ROLE)i] - 0.1f);
            }
            listZhadanScore.Reverse();
            int numZhadan = GetPieceNum(camp, PieceScp.ROLE.ZHADAN);
            if (numZhadan > 0)
            {
                // The on-grid count must not exceed the roster total, since only that many entries
                // are in the list.
                for (int i = 0; i < numZhadan; i++)
                {
                    scoreZhadan += listZhadanScore[i];
                }
                dictScore[PieceScp.ROLE.ZHADAN] = scoreZhadan / numZhadan;
            }
            int numDileiTotal = GetPieceTotleNum(camp, PieceScp.ROLE.DILEI);
            float scoreDilei = 0;
            List<float> listDileiScore = new List<float>();
            tempIndex = 6;
            for (int i = tempIndex; i < tempIndex + numDileiTotal; i++)
            {
                listDileiScore.Add(VirtualPiece.baseScore[(PieceScp.ROLE)i] - 0.1f);
            }
            listDileiScore.Reverse();
            int numDilei = GetPieceNum(camp, PieceScp.ROLE.DILEI);
            if (numDilei > 0)
            {
                for (int i = 0; i < numDilei; i++)
                {
                    scoreDilei += listDileiScore[i];
                }
                dictScore[PieceScp.ROLE.DILEI] = scoreDilei / numDilei;
            }
            int numGongbingTotal = GetPieceTotleNum(camp, PieceScp.ROLE.GONGBING);
            float scoreGongbing = 0;
            List<float> listGongbingScore = new List<float>();
            tempIndex = 7;
            for (int i = tempIndex; i < tempIndex + numGongbingTotal; i++)
            {
                listGongbingScore.Add(VirtualPiece.baseScore[(PieceScp.ROLE)i] - 0.1f);
            }
            listGongbingScore.Reverse();
            int numGongbing = GetPieceNum(camp, PieceScp.ROLE.GONGBING);
            if (numGongbing > 0)
            {
                for (int i = 0; i < numGongbing; i++)
                {
                    scoreGongbing += listGongbingScore[i];
                }
                dictScore[PieceScp.ROLE.GONGBING] = scoreGongbing / numGongbing;
            }
            return dictScore;
        }

        /// <summary>
        /// 棋子优势评估。
        /// </summary>
        /// <param name="camp">阵营</param>
        public float EvaluatePieceAdvantage(PieceScp.CAMP camp)
        {
            var dictOwnPre = new Dictionary<PieceScp.ROLE, int>();
            var dictOtherPre = new Dictionary<PieceScp.ROLE, int>();
            dictOwnPre[PieceScp.ROLE.ZHADAN] = 0;
            dictOtherPre[PieceScp.ROLE.ZHADAN] = 0;
            dictOwnPre[PieceScp.ROLE.DILEI] = 0;
            dictOtherPre[PieceScp.ROLE.DILEI] = 0;
            dictOwnPre[PieceScp.ROLE.JUNQI] = 0;
            dictOtherPre[PieceScp.ROLE.JUNQI] = 0;
            var dictOwnInhand = new Dictionary<PieceScp.ROLE, int>();
            var dictOtherInhand = new Dictionary<PieceScp.ROLE, int>();
            dictOwnInhand[PieceScp.ROLE.ZHADAN] = 0;
            dictOtherInhand[PieceScp.ROLE.ZHADAN] = 0;
            dictOwnInhand[PieceScp.ROLE.DILEI] = 0;
            dictOtherInhand[PieceScp.ROLE.DILEI] = 0;
            dictOwnInhand[PieceScp.ROLE.JUNQI] = 0;
            dictOtherInhand[PieceScp.ROLE.JUNQI] = 0;
            // Pre counts every piece on the grid, Inhand only face-up ones.
            foreach (VirtualPiece piece in pieces)
            {
                if (piece == null)
                {
                    continue;
                }
                if (piece.camp == camp)
                {
                    if (dictOwnPre.ContainsKey(piece.role))
                    {
                        dictOwnPre[piece.role]++;
                    }
                    else
                    {
                        dictOwnPre[piece.role] = 1;
                    }
                    if (piece.status == PieceScp.STATUS.FRONT)
                    {
                        if (dictOwnInhand.ContainsKey(piece.role))
                        {
                            dictOwnInhand[piece.role]++;
                        }
                        else
                        {
                            dictOwnInhand[piece.role] = 1;
                        }
                    }
                }
                else
                {
                    if (dictOtherPre.ContainsKey(piece.role))
                    {
                        dictOtherPre[piece.role]++;
                    }
                    else
                    {
                        dictOtherPre[piece.role] = 1;
                    }
                    if (piece.status == PieceScp.STATUS.FRONT)
                    {
                        if (dictOtherInhand.ContainsKey(piece.role))
                        {
                            dictOtherInhand[piece.role]++;
                        }
                        else
                        {
                            dictOtherInhand[piece.role] = 1;
                        }
                    }
                }
            }
            // A surviving JUNQI counts 100, so a side without its flag on the grid ends about 100
            // behind.
            if (dictOwnPre[PieceScp.ROLE.JUNQI] > 0)
            {
                dictOwnPre[PieceScp.ROLE.JUNQI] = 100;
            }
            if (dictOtherPre[PieceScp.ROLE.JUNQI] > 0)
            {
                dictOtherPre[PieceScp.ROLE.JUNQI] = 100;
            }
            if (dictOwnInhand[PieceScp.ROLE.JUNQI] > 0)
            {
                dictOwnInhand[PieceScp.ROLE.JUNQI] = 100;
            }
            if (dictOtherInhand[PieceScp.ROLE.JUNQI] > 0)
            {
                dictOtherInhand[PieceScp.ROLE.JUNQI] = 100;
            }
            var arr = new PieceScp.ROLE[] { PieceScp.ROLE.SILING, PieceScp.ROLE.JUNZHANG, PieceScp.ROLE.SIZHANG, PieceScp.ROLE.LVZHANG, PieceScp.ROLE.TUANZHANG, PieceScp.ROLE.YINZHANG, PieceScp.ROLE.LIANZHANG, PieceScp.ROLE.PAIZHANG, PieceScp.ROLE.GONGBING };
            foreach (PieceScp.ROLE role in arr)
            {
                if (!dictOwnPre.ContainsKey(role))
                {
                    dictOwnPre[role] = 0;
                }
                if (!dictOtherPre.ContainsKey(role))
                {
                    dictOtherPre[role] = 0;
                }
                if (!dictOwnInhand.ContainsKey(role))
                {
                    dictOwnInhand[role] = 0;
                }
                if (!dictOtherInhand.ContainsKey(role))
                {
                    dictOtherInhand[role] = 0;
                }
            }
            // Example: own 1 SILING, other none and 1 ZHADAN. Pairing leaves own 1; the enemy bomb
            // cancels it, leaving own SILING 0 and no enemy ZHADAN for the roles after SILING.
            foreach (PieceScp.ROLE role in arr)
            {
                int numOwnPre = dictOwnPre[role];
                int numOtherPre = dictOtherPre[role];
                int numOwnZhadanPre = dictOwnPre[PieceScp.ROLE.ZHADAN];
                int numOtherZhadanPre = dictOtherPre[PieceScp.ROLE.ZHADAN];
                int min = Mathf.Min(numOwnPre, numOtherPre);
                for (int i = 0; i < min; i++)
                {
                    numOwnPre--;
                    numOtherPre--;
                }
                int numOwnInhand = dictOwnInhand[role];
                int numOtherInhand = dictOtherInhand[role];
                int numOwnZhadanInhand = dictOwnInhand[PieceScp.ROLE.ZHADAN];
                int numOtherZhadanInhand = dictOtherInhand[PieceScp.ROLE.ZHADAN];
                min = Mathf.Min(numOwnInhand, numOtherInhand);
                for (int i = 0; i < min; i++)
                {
                    numOwnInhand--;
                    numOtherInhand--;
                }
                int myNumOwnPre = numOwnPre;
                int myNumOtherPre = numOtherPre;
                for (int i = 0; i < myNumOwnPre; i++)
                {
                    if (numOtherZhadanPre > 0)
                    {
                        numOwnPre--;
                        numOtherZhadanPre--;
                    }
                }
                for (int i = 0; i < myNumOtherPre; i++)
                {
                    if (numOwnZhadanPre > 0)
                    {
                        numOtherPre--;
                        numOwnZhadanPre--;
                    }
                }
                dictOwnPre[role] = numOwnPre;
                dictOtherPre[role] = numOtherPre;
                dictOwnPre[PieceScp.ROLE.ZHADAN] = numOwnZhadanPre;
                dictOtherPre[PieceScp.ROLE.ZHADAN] = numOtherZhadanPre;
                int myNumOwnInhand = numOwnInhand;
                int myNumOtherInhand = numOtherInhand;
                for (int i = 0; i < myNumOwnInhand; i++)
                {
                    if (numOtherZhadanInhand > 0)
                    {
                        numOwnInhand--;
                        numOtherZhadanInhand--;
                    }
                }
                for (int i = 0; i < myNumOtherInhand; i++)
                {
                    if (numOwnZhadanInhand > 0)
                    {
                        numOtherInhand--;
                        numOwnZhadanInhand--;
                    }
                }
                dictOwnInhand[role] = numOwnInhand;
                dictOtherInhand[role] = numOtherInhand;
                dictOwnInhand[PieceScp.ROLE.ZHADAN] = numOwnZhadanInhand;
                dictOtherInhand[PieceScp.ROLE.ZHADAN] = numOtherZhadanInhand;
            }
            // Only the totals over all grid pieces enter the returned difference.
            int numOwnTotalPre = 0;
            int numOtherTotalPre = 0;
            foreach (PieceScp.ROLE role in arr)
            {
                numOwnTotalPre += dictOwnPre[role];
                numOtherTotalPre += dictOtherPre[role];
            }
            numOwnTotalPre += dictOwnPre[PieceScp.ROLE.ZHADAN];
            numOwnTotalPre += dictOwnPre[PieceScp.ROLE.DILEI];
            numOwnTotalPre += dictOwnPre[PieceScp.ROLE.JUNQI];
            numOtherTotalPre += dictOtherPre[PieceScp.ROLE.ZHADAN];
            numOtherTotalPre += dictOtherPre[PieceScp.ROLE.DILEI];
            numOtherTotalPre += dictOtherPre[PieceScp.ROLE.JUNQI];
            int numOwnTotalInhand = 0;
            int numOtherTotalInhand = 0;
            foreach (PieceScp.ROLE role in arr)
            {
                numOwnTotalInhand += dictOwnInhand[role];
                numOtherTotalInhand += dictOtherInhand[role];
            }
            numOwnTotalInhand += dictOwnInhand[PieceScp.ROLE.ZHADAN];
            numOwnTotalInhand += dictOwnInhand[PieceScp.ROLE.DILEI];
            numOtherTotalInhand += dictOtherInhand[PieceScp.ROLE.ZHADAN];
            numOtherTotalInhand += dictOtherInhand[PieceScp.ROLE.DILEI];
            return (numOwnTotalPre - numOtherTotalPre);
        }

        /// <summary>
        /// Classifies one candidate move into an ID2 category with a score by comparing threat maps
        /// before and after trying it; non-moves return (0, ROLL). The first matching case wins:
        /// repeated action, same-role trade, capture, protecting a threatened piece, leaving a camp
        /// cell beside a threatened piece, stopping one turn from an enemy, closing on enemy
        /// pieces, taking an XINGYIN or DABENYIN cell, escaping, else the plain situation score.
        /// The move is undone before returning.
        /// </summary>
        public ToolsScp.Tuple<float, PieceAction.ID2> EvaluatePieceAction(PieceAction pieceAction)
        {
            if (pieceAction.id != PieceAction.ID.MOVE)
            {
                return new ToolsScp.Tuple<float, PieceAction.ID2>(0, PieceAction.ID2.ROLL);
            }
            int rowFrom = (int)pieceAction.move.x;
            int colFrom = (int)pieceAction.move.y;
            int rowTo = (int)pieceAction.move.z;
            int colTo = (int)pieceAction.move.w;
            VirtualPiece pieceFrom = pieces[rowFrom, colFrom];
            VirtualPiece pieceTo = pieces[rowTo, colTo];
            PieceScp.CAMP campOwn = pieceFrom.camp;
            PieceScp.CAMP campOther = (campOwn == PieceScp.CAMP.RED) ? PieceScp.CAMP.BLUE : PieceScp.CAMP.RED;
            PieceScp.ROLE roleFrom = pieceFrom.role;
            ChessBoardScp.ENCAMPMENT encampmentFrom = ChessBoardScp.GetEncampment(rowFrom, colFrom);
            ChessBoardScp.ENCAMPMENT encampmentTo = ChessBoardScp.GetEncampment(rowTo, colTo);
            // Before the move: d0 holds where the mover could go, d1 how close the enemy is to
            // every cell.
            Dictionary<string, ToolsScp.Tuple<Vector2Int, int>> d0 = SearchAllRoute(rowFrom, colFrom);
            Dictionary<string, Triple<Vector2Int, Vector2Int, int>> d1 = SearchLatestRoute(campOther, false);
            bool isEscape = false;
            // isEscape is set when the mover starts on an XINGYIN or DABENYIN cell with an
            // adjacent friendly piece the enemy reaches within 2 turns.
            if (encampmentFrom == ChessBoardScp.ENCAMPMENT.XINGYIN || encampmentFrom == ChessBoardScp.ENCAMPMENT.DABENYIN)
            {
                var neighbourList = ChessBoardScp.GetNeighbour(rowFrom, colFrom);
                foreach (Vector2 neighbour in neighbourList)
                {
                    int rowNeighbour = (int)neighbour.x;
                    int colNeighbour = (int)neighbour.y;
                    VirtualPiece pieceNeighbour = pieces[rowNeighbour, colNeighbour];
                    if (pieceNeighbour != null)
                    {
                        if (pieceNeighbour.camp == campOwn)
                        {
                            int rowOther = (int)pieceNeighbour.rowCol.x;
                            int colOther = (int)pieceNeighbour.rowCol.y;
                            string keyOther = PieceScp.GetKey(rowOther, colOther);
                            int stepOther = d1.ContainsKey(keyOther) ? d1[keyOther].T3 : Int32.MaxValue;
                            if (stepOther <= 2)
                            {
                                isEscape = true;
                                break;
                            }
                        }
                    }
                }
            }
            // Everything below is measured with the move applied; the BackPice at the end takes it
            // back.
            ActionPiece(pieceAction);
            // Null here means the mover left the board together with its target.
            VirtualPiece pieceFromSim = pieces[rowTo, colTo];
            Dictionary<string, ToolsScp.Tuple<Vector2Int, int>> d2 = SearchAllRoute(rowTo, colTo);
            var d3 = new Dictionary<string, Triple<PieceScp.ROLE, int, int>>();
            // d3 collects enemy face-up pieces the mover reaches in fewer turns from its new cell
            // than from its old one.
            foreach (VirtualPiece piece in PieceIter(campOther, PieceScp.STATUS.FRONT))
            {
                int row = (int)piece.rowCol.x;
                int col = (int)piece.rowCol.y;
                string key = PieceScp.GetKey(row, col);
                int stepV0 = d0.ContainsKey(key) ? d0[key].T2 : Int32.MaxValue;
                int stepV2 = d2.ContainsKey(key) ? d2[key].T2 : Int32.MaxValue;
                if (stepV2 < stepV0)
                {
                    d3[key] = new Triple<PieceScp.ROLE, int, int>(piece.role, stepV0, stepV2);
                }
            }
            // d6 collects own face-up pieces other than the mover that the enemy could reach in at
            // most 1 turn before the move and needs more turns for afterwards.
            Dictionary<string, Triple<Vector2Int, Vector2Int, int>> d5 = SearchLatestRoute(campOther, false);
            var d6 = new Dictionary<string, Triple<PieceScp.ROLE, int, int>>();
            foreach (VirtualPiece piece in PieceIter(campOwn, PieceScp.STATUS.FRONT))
            {
                int row = (int)piece.rowCol.x;
                int col = (int)piece.rowCol.y;
                if (row == rowTo && col == colTo)
                {
                    continue;
                }
                string key = PieceScp.GetKey(row, col);
                int stepV0 = d1.ContainsKey(key) ? d1[key].T3 : Int32.MaxValue;
                int stepV2 = d5.ContainsKey(key) ? d5[key].T3 : Int32.MaxValue;
                if (stepV0 <= 1 && stepV2 > stepV0)
                {
                    d6[key] = new Triple<PieceScp.ROLE, int, int>(piece.role, stepV0, stepV2);
                }
            }
            // isCover: a non-ZHADAN mover ends on a cell the enemy reaches in exactly 1 turn,
            // closer than the enemy was to its starting cell.
            bool isCover = false;
            if (pieces[rowTo, colTo] != null)
            {
                if (roleFrom != PieceScp.ROLE.ZHADAN)
                {
                    string keyFrom = PieceScp.GetKey(rowFrom, colFrom);
                    string keyTo = PieceScp.GetKey(rowTo, colTo);
                    int stepV0 = d1.ContainsKey(keyFrom) ? d1[keyFrom].T3 : Int32.MaxValue;
                    int stepV2 = d5.ContainsKey(keyTo) ? d5[keyTo].T3 : Int32.MaxValue;
                    if (stepV2 < stepV0 && stepV2 == 1)
                    {
                        isCover = true;
                    }
                }
            }
            ToolsScp.Tuple<float, PieceAction.ID2> bestTuple = new ToolsScp.Tuple<float, PieceAction.ID2>(0, PieceAction.ID2.OTHER);
            // An action already remembered twice is scored as plain OTHER, three or more times and
            // it is discarded; this check does not record the action itself.
            if (GetPieceActionCount(pieceAction) == 2)
            {
                bestTuple.T2 = PieceAction.ID2.OTHER;
                bestTuple.T1 = EvaluateSituation(campOwn);
            }
            else if (GetPieceActionCount(pieceAction) >= 3)
            {
                bestTuple.T2 = PieceAction.ID2.DISCARD;
                bestTuple.T1 = EvaluateSituation(campOwn);
            }
            else if (pieceFromSim == null && roleFrom == pieceTo.role)
            {
                // pieceFromSim is null only after a mutual removal, so pieceTo is set here. If the
                // enemy piece nearest the old cell is within 1 turn, still on the board and of
                // another role than the mover, the trade counts as KILL worth the lost enemy
                // piece; otherwise it is a DRAW worth own value minus enemy value, both read after
                // the trade.
                string key = PieceScp.GetKey(rowFrom, colFrom);
                if (d1.ContainsKey(key))
                {
                    if (d1[key].T3 <= 1)
                    {
                        int rowDest2 = d1[key].T1.x;
                        int colDest2 = d1[key].T1.y;
                        if (pieces[rowDest2, colDest2] != null && roleFrom != pieces[rowDest2, colDest2].role)
                        {
                            bestTuple.T2 = PieceAction.ID2.KILL;
                            PieceScp.ROLE role = pieceTo.role;
                            bestTuple.T1 = CalPieceScore(campOther, role);
                        }
                        else
                        {
                            bestTuple.T2 = PieceAction.ID2.DRAW;
                            PieceScp.ROLE role = pieceTo.role;
                            bestTuple.T1 = CalPieceScore(campOwn, roleFrom) - CalPieceScore(campOther, role);
                        }
                    }
                    else
                    {
                        bestTuple.T2 = PieceAction.ID2.DRAW;
                        PieceScp.ROLE role = pieceTo.role;
                        bestTuple.T1 = CalPieceScore(campOwn, roleFrom) - CalPieceScore(campOther, role);
                    }
                }
                else
                {
                    bestTuple.T2 = PieceAction.ID2.DRAW;
                    PieceScp.ROLE role = pieceTo.role;
                    bestTuple.T1 = CalPieceScore(campOwn, roleFrom) - CalPieceScore(campOther, role);
                }
            }
            else if (pieceTo != null)
            {
                // Plain capture, worth the captured role's value as read after the capture lowered
                // its count.
                bestTuple.T2 = PieceAction.ID2.KILL;
                PieceScp.ROLE role = pieceTo.role;
                bestTuple.T1 = CalPieceScore(campOther, role);
            }
            else if (d6.Count > 0)
            {
                // Each protected piece adds its value times 1 - 1/turns, where turns is the
                // enemy's new distance: a piece pushed from 1 to 2 turns away adds half its value.
                bestTuple.T2 = PieceAction.ID2.PROTECT;
                foreach (KeyValuePair<string, Triple<PieceScp.ROLE, int, int>> _pair in d6)
                {
                    PieceScp.ROLE role = _pair.Value.T1;
                    int step0 = _pair.Value.T2;
                    int step2 = _pair.Value.T3;
                    float score = 1.0f - 1.0f / step2;
                    bestTuple.T1 += CalPieceScore(campOwn, role) * score;
                }
            }
            else if (isEscape == true)
            {
                // Negative scores equal to the mover's own value, so these moves sort low within
                // their buckets.
                bestTuple.T2 = PieceAction.ID2.ABDICATE;
                bestTuple.T1 = (-1) * CalPieceScore(campOwn, roleFrom);
            }
            else if (isCover == true)
            {
                bestTuple.T2 = PieceAction.ID2.DISCARD;
                bestTuple.T1 = (-1) * CalPieceScore(campOwn, roleFrom);
            }
            else if (d3.Count > 0)
            {
                // Each enemy the mover gets closer to adds that enemy's value divided by the new
                // turn count: one turn away adds the full value, two turns half.
                bestTuple.T2 = PieceAction.ID2.ATTACK;
                foreach (KeyValuePair<string, Triple<PieceScp.ROLE, int, int>> _pair in d3)
                {
                    PieceScp.ROLE role = _pair.Value.T1;
                    int step0 = _pair.Value.T2;
                    int step2 = _pair.Value.T3;
                    float score = 1.0f / step2;
                    bestTuple.T1 += CalPieceScore(campOther, role) * score;
                }
            }
            else if (encampmentFrom != ChessBoardScp.ENCAMPMENT.XINGYIN && encampmentTo == ChessBoardScp.ENCAMPMENT.XINGYIN)
            {
                // Fixed occupation values from the table: entry [2, 1] is 4.0 and entry [0, 1] is
                // 3.0.
                bestTuple.T2 = PieceAction.ID2.OCCUPY;
                bestTuple.T1 = encampmentScore[2, 1];
            }
            else if (encampmentFrom != ChessBoardScp.ENCAMPMENT.DABENYIN && encampmentTo == ChessBoardScp.ENCAMPMENT.DABENYIN)
            {
                bestTuple.T2 = PieceAction.ID2.OCCUPY;
                bestTuple.T1 = encampmentScore[0, 1];
            }
            else if (d1.ContainsKey(PieceScp.GetKey(rowFrom, colFrom)) && d1[PieceScp.GetKey(rowFrom, colFrom)].T3 <= 2)
            {
                // Escape case: the enemy was within 2 turns of the old cell. If it is closer to
                // the new cell, or its nearest piece is no farther in straight-line distance, the
                // move is scored as OTHER; otherwise it earns the mover's value times 1 - 1/turns
                // plus small neighbour bonuses.
                bestTuple.T2 = PieceAction.ID2.ESCAPE;
                float score = CalPieceScore(campOwn, roleFrom);
                int step0 = d1[PieceScp.GetKey(rowFrom, colFrom)].T3;
                int step2 = d5.ContainsKey(PieceScp.GetKey(rowTo, colTo)) ? d5[PieceScp.GetKey(rowTo, colTo)].T3 : Int32.MaxValue;
                // Straight-line distance between the nearest enemy piece and the cell, compared
                // alongside the turn count.
                float distLast = Vector2Int.Distance(d1[PieceScp.GetKey(rowFrom, colFrom)].T1, d1[PieceScp.GetKey(rowFrom, colFrom)].T2);
                float distNext = d5.ContainsKey(PieceScp.GetKey(rowTo, colTo)) ? Vector2Int.Distance(d5[PieceScp.GetKey(rowTo, colTo)].T1, d5[PieceScp.GetKey(rowTo, colTo)].T2) : float.MaxValue;
                if (step2 < step0)
                {
                    bestTuple.T2 = PieceAction.ID2.OTHER;
                    bestTuple.T1 = EvaluateSituation(campOwn);
                }
                else if (distNext <= distLast)
                {
                    bestTuple.T2 = PieceAction.ID2.OTHER;
                    bestTuple.T1 = EvaluateSituation(campOwn);
                }
                else
                {
                    float threat = 1.0f - 1.0f / step2;
                    bestTuple.T1 += score * threat;
                    // Each neighbour of the new cell adds 0.1 times a friendly occupant's value,
                    // or a flat 0.1 when empty; enemy neighbours add nothing.
                    var neighbourList = ChessBoardScp.GetNeighbour(rowTo, colTo);
                    foreach (Vector2 neighbour in neighbourList)
                    {
                        int rowNeighbour = (int)neighbour.x;
                        int colNeighbour = (int)neighbour.y;
                        VirtualPiece pieceNeighbour = pieces[rowNeighbour, colNeighbour];
                        ChessBoardScp.ENCAMPMENT encampmentNeighbour = ChessBoardScp.GetEncampment(rowNeighbour, colNeighbour);
                        if (pieceNeighbour != null)
                        {
                            if (pieceNeighbour.camp == campOwn)
                            {
                                bestTuple.T1 += 0.1f * CalPieceScore(campOwn, pieceNeighbour.role);
                            }
                        }
                        else
                        {
                            if (encampmentNeighbour == ChessBoardScp.ENCAMPMENT.XINGYIN || encampmentNeighbour == ChessBoardScp.ENCAMPMENT.DABENYIN)
                            {
                                bestTuple.T1 += 0.1f;
                            }
                            else
                            {
                                bestTuple.T1 += 0.1f;
                            }
                        }
                    }
                }
            }
            else
            {
                bestTuple.T2 = PieceAction.ID2.OTHER;
                bestTuple.T1 = EvaluateSituation(campOwn);
            }
            BackPice();
            return bestTuple;
        }

        /// <summary>
        /// Static value of the position from campAI's side, whatever camp is passed: ten times the
        /// material difference plus the positional difference. AI material 1.5 ahead and positional
        /// 0.3 ahead give 15.3. Only the running sums are read, so each call is cheap.
        /// </summary>
        public float EvaluateSituation(PieceScp.CAMP camp, bool debug = false)
        {
            return 10 * (pieceAIScore - piecePlayerScore) + (encampmentAIScore - encampmentPlayerScore);
        }

        /// <summary>
        /// Picks a random piece from camp's face-up pieces plus the first face-down piece in
        /// row-major order, then a random action of that piece; a face-down pick yields a roll.
        /// Returns null when there are no candidates or the chosen piece has no move. Each call
        /// creates a new System.Random.
        /// </summary>
        public PieceAction RandomGenOnePieceAction(PieceScp.CAMP camp)
        {
            List<Vector2Int> list = new List<Vector2Int>();
            bool hasBack = false;
            foreach (VirtualPiece piece in PieceIter())
            {
                int row = (int)piece.rowCol.x;
                int col = (int)piece.rowCol.y;
                if (piece.status == PieceScp.STATUS.BACK)
                {
                    if (!hasBack)
                    {
                        list.Add(new Vector2Int(row, col));
                        hasBack = true;
                    }
                }
                else if (piece.camp == camp)
                {
                    list.Add(new Vector2Int(row, col));
                }
            }
            if (list.Count > 0)
            {
                System.Random rd = new System.Random();
                int index = rd.Next(0, list.Count);
                int row = list[index].x;
                int col = list[index].y;
                List<PieceAction> _list = GenPieceAction(row, col);
                if (_list.Count > 0)
                {
                    int _index = rd.Next(0, _list.Count);
                    return _list[_index];
                }
            }
            return null;
        }

        /// <summary>
        /// All candidate actions for camp, ordered so alpha-beta can cut early: moves onto occupied
        /// cells first, then moves to empty cells, then one roll. Only the first face-down piece in
        /// row-major order gets a roll action, whichever camp owns it. Move actions carry camp,
        /// role and FRONT status.
        /// </summary>
        public List<PieceAction> GenPieceAction(PieceScp.CAMP camp, bool debug = false)
        {
            List<PieceAction> listBack = new List<PieceAction>();
            List<PieceAction> listFrontIn = new List<PieceAction>();
            List<PieceAction> listFrontOut = new List<PieceAction>();
            foreach (VirtualPiece piece in pieces)
            {
                if (piece == null)
                {
                    continue;
                }
                int row = (int)piece.rowCol.x;
                int col = (int)piece.rowCol.y;
                if (piece.status == PieceScp.STATUS.BACK)
                {
                    if (listBack.Count <= 0)
                    {
                        PieceAction pieceAction = new PieceAction();
                        pieceAction.id = PieceAction.ID.ROLL;
                        pieceAction.camp = camp;
                        pieceAction.roll = new Vector2(row, col);
                        pieceAction.status = PieceScp.STATUS.BACK;
                        listBack.Add(pieceAction);
                    }
                }
                else if (piece.camp == camp)
                {
                    List<Vector2> routeList = SearchRoute(row, col);
                    foreach (Vector2 route in routeList)
                    {
                        int rowTo = (int)route.x;
                        int colTo = (int)route.y;
                        PieceAction pieceAction = new PieceAction();
                        pieceAction.id = PieceAction.ID.MOVE;
                        pieceAction.camp = camp;
                        pieceAction.role = piece.role;
                        pieceAction.status = PieceScp.STATUS.FRONT;
                        pieceAction.move = new Vector4(row, col, rowTo, colTo);
                        // Moves onto occupied cells are collected separately so they come first in
                        // the result.
                        if (pieces[rowTo, colTo] != null)
                        {
                            listFrontIn.Add(pieceAction);
                        }
                        else
                        {
                            listFrontOut.Add(pieceAction);
                        }
                    }
                }
            }
            var listFront = new List<PieceAction>();
            listFront.AddRange(listFrontIn);
            listFront.AddRange(listFrontOut);
            var list = new List<PieceAction>();
            list.AddRange(listFront);
            list.AddRange(listBack);
            return list;
        }

        /// <summary>
        /// Actions of a single piece: one roll if it is face-down, its SearchRoute moves if
        /// face-up, nothing for any other status. The cell must hold a piece.
        /// </summary>
        public List<PieceAction> GenPieceAction(int row, int col)
        {
            List<PieceAction> list = new List<PieceAction>();
            VirtualPiece piece = pieces[row, col];
            if (piece.status == PieceScp.STATUS.BACK)
            {
                PieceAction pieceAction = new PieceAction();
                pieceAction.id = PieceAction.ID.ROLL;
                pieceAction.camp = piece.camp;
                pieceAction.roll = new Vector2(row, col);
                list.Add(pieceAction);
            }
            else if (piece.status == PieceScp.STATUS.FRONT)
            {
                List<Vector2> routeList = SearchRoute(row, col);
                foreach (Vector2 route in routeList)
                {
                    int rowTo = (int)route.x;
                    int colTo = (int)route.y;
                    PieceAction pieceAction = new PieceAction();
                    pieceAction.id = PieceAction.ID.MOVE;
                    pieceAction.camp = piece.camp;
                    pieceAction.role = piece.role;
                    pieceAction.move = new Vector4(row, col, rowTo, colTo);
                    list.Add(pieceAction);
                }
            }
            return list;
        }

        /// <summary>
        /// Move list for the ply before the horizon: only moves of camp's face-up pieces onto
        /// occupied cells, with a NONE pass always appended so the list is never empty.
        /// </summary>
        public List<PieceAction> GenKillPieceAction(PieceScp.CAMP camp, bool debug = false)
        {
            List<PieceAction> listKill = new List<PieceAction>();
            List<PieceAction> listTail = new List<PieceAction>();
            foreach (VirtualPiece piece in PieceIter(camp, PieceScp.STATUS.FRONT))
            {
                int rowFrom = (int)piece.rowCol.x;
                int colFrom = (int)piece.rowCol.y;
                var routeList = SearchRoute(rowFrom, colFrom);
                foreach (Vector2 route in routeList)
                {
                    int rowTo = (int)route.x;
                    int colTo = (int)route.y;
                    VirtualPiece pieceTo = pieces[rowTo, colTo];
                    if (pieceTo != null)
                    {
                        PieceAction pieceAction = new PieceAction();
                        pieceAction.id = PieceAction.ID.MOVE;
                        pieceAction.camp = camp;
                        pieceAction.role = piece.role;
                        pieceAction.move = new Vector4(rowFrom, colFrom, rowTo, colTo);
                        // Same-role targets mean both pieces leave the board in MovePiece, so
                        // those trades go after the outright captures.
                        if (piece.role == pieceTo.role)
                        {
                            listTail.Add(pieceAction);
                        }
                        else
                        {
                            listKill.Add(pieceAction);
                        }
                    }
                }
            }
            var list = new List<PieceAction>();
            list.AddRange(listKill);
            list.AddRange(listTail);
            var pieceActionNone = new PieceAction();
            pieceActionNone.id = PieceAction.ID.NONE;
            list.Add(pieceActionNone);
            return list;
        }

        /// <summary>
        /// One move per face-up enemy piece that has a route to this piece, ending at the first
        /// cell of that route from SearchRoute, which is the piece's own cell when it is one turn
        /// away. Empty for an empty cell.
        /// </summary>
        public List<PieceAction> GenAttackPieceAction(int row, int col)
        {
            List<PieceAction> pieceActionList = new List<PieceAction>();
            VirtualPiece piece = pieces[row, col];
            if (piece == null)
            {
                return pieceActionList;
            }
            PieceScp.CAMP camp = piece.camp;
            PieceScp.CAMP campOther = (camp == PieceScp.CAMP.RED) ? PieceScp.CAMP.BLUE : PieceScp.CAMP.RED;
            foreach (VirtualPiece pieceOther in PieceIter(campOther, PieceScp.STATUS.FRONT))
            {
                int rowOther = (int)pieceOther.rowCol.x;
                int colOther = (int)pieceOther.rowCol.y;
                int rowTo = (int)piece.rowCol.x;
                int colTo = (int)piece.rowCol.y;
                var endList = SearchRoute(rowOther, colOther, rowTo, colTo);
                if (endList.Count > 0)
                {
                    Vector2 end = endList[0];
                    int rowEnd = (int)end.x;
                    int colEnd = (int)end.y;
                    PieceAction pieceAction = new PieceAction();
                    pieceAction.id = PieceAction.ID.MOVE;
                    pieceAction.move = new Vector4(rowOther, colOther, rowEnd, colEnd);
                    pieceAction.camp = campOther;
                    pieceAction.role = pieceOther.role;
                    pieceAction.status = pieceOther.status;
                    pieceActionList.Add(pieceAction);
                }
            }
            return pieceActionList;
        }

        /// <summary>
        /// Buckets candidate moves by the ID2 category EvaluatePieceAction gives and stores its
        /// score in eScoreOwn. DRAW trades go to KILL when EvaluatePieceAdvantage for camp is not
        /// negative, otherwise to TAIL; DISCARD moves are dropped. Each bucket is then sorted by
        /// PieceAction's own ordering and reversed.
        /// </summary>
        public Dictionary<PieceAction.ID2, List<PieceAction>> DividePieceAction(List<PieceAction> pieceActionList, PieceScp.CAMP camp)
        {
            float situationOwn = EvaluatePieceAdvantage(camp);
            var pieceActionDict = new Dictionary<PieceAction.ID2, List<PieceAction>>();
            // Every ID2 value gets a list, so lookups in CombinePieceAction never miss.
            foreach (PieceAction.ID2 id2 in System.Enum.GetValues(typeof(PieceAction.ID2)))
            {
                pieceActionDict[id2] = new List<PieceAction>();
            }
            foreach (PieceAction pieceAction in pieceActionList)
            {
                ToolsScp.Tuple<float, PieceAction.ID2> bestTuple = EvaluatePieceAction(pieceAction);
                pieceAction.eScoreOwn = bestTuple.T1;
                pieceAction.eScoreOther = 0;
                PieceAction.ID2 id2 = bestTuple.T2;
                if (id2 == PieceAction.ID2.DRAW)
                {
                    if (situationOwn >= 0)
                    {
                        id2 = PieceAction.ID2.KILL;
                    }
                    else
                    {
                        id2 = PieceAction.ID2.TAIL;
                    }
                }
                if (id2 == PieceAction.ID2.DISCARD)
                {
                    continue;
                }
                pieceActionDict[id2].Add(pieceAction);
            }
            foreach (PieceAction.ID2 id2 in System.Enum.GetValues(typeof(PieceAction.ID2)))
            {
                pieceActionDict[id2].Sort();
                pieceActionDict[id2].Reverse();
            }
            return pieceActionDict;
        }

        /// <summary>
        /// Builds the search order: all KILL moves, then the other buckets interleaved one move per
        /// round in ID2 enum order until all are used, then all TAIL moves. With buckets X = [x1,
        /// x2] and Y = [y1], X first in enum order, the middle part reads x1, y1, x2.
        /// </summary>
        public List<PieceAction> CombinePieceAction(Dictionary<PieceAction.ID2, List<PieceAction>> pieceActionDict)
        {
            List<PieceAction> pieceActionList = new List<PieceAction>();
            var indexDict = new Dictionary<PieceAction.ID2, int>();
            foreach (PieceAction.ID2 id2 in System.Enum.GetValues(typeof(PieceAction.ID2)))
            {
                indexDict[id2] = -1;
            }
            bool end = false;
            foreach (PieceAction pieceAction in pieceActionDict[PieceAction.ID2.KILL])
            {
                pieceActionList.Add(pieceAction);
            }
            // Each round advances every bucket's index by one; the loop ends after a round in
            // which no bucket had an entry left.
            while (!end)
            {
                end = true;
                foreach (PieceAction.ID2 id2 in System.Enum.GetValues(typeof(PieceAction.ID2)))
                {
                    if (id2 == PieceAction.ID2.KILL)
                    {
                        continue;
                    }
                    if (id2 == PieceAction.ID2.TAIL)
                    {
                        continue;
                    }
                    int index = indexDict[id2];
                    index++;
                    indexDict[id2] = index;
                    if (index < pieceActionDict[id2].Count)
                    {
                        pieceActionList.Add(pieceActionDict[id2][index]);
                        end = false;
                    }
                }
            }
            foreach (PieceAction pieceAction in pieceActionDict[PieceAction.ID2.TAIL])
            {
                pieceActionList.Add(pieceAction);
            }
            return pieceActionList;
        }

        /// <summary>
        /// Chooses which face-down piece to turn, at random within the first non-empty of six
        /// groups, checked in the order 1, 2, 4, 3, 5, 6. Groups 1 to 3 hold face-down neighbours
        /// of camp's face-up pieces on XINGYIN or DABENYIN cells: 1 when the neighbour has no
        /// neighbours, 2 when none of them is an empty XINGYIN or DABENYIN cell, 3 otherwise. A
        /// piece next to two such cells is listed twice. Groups 4 to 6 hold all face-down pieces.
        /// Returns NONE when nothing qualifies.
        /// </summary>
        public PieceAction SelectPieceRoll(PieceScp.CAMP camp)
        {
            var list1 = new List<VirtualPiece>();
            var list2 = new List<VirtualPiece>();
            var list3 = new List<VirtualPiece>();
            var list4 = new List<VirtualPiece>();
            var list5 = new List<VirtualPiece>();
            var list6 = new List<VirtualPiece>();
            foreach (VirtualPiece piece in PieceIter())
            {
                int row = (int)piece.rowCol.x;
                int col = (int)piece.rowCol.y;
                ChessBoardScp.ENCAMPMENT encampment = ChessBoardScp.GetEncampment(row, col);
                bool record = true;
                // Face-down pieces in the edge rows 0 and 11 go to group 6; elsewhere they go to
                // group 4 without a face-up neighbour and group 5 with one.
                if (row == 0 || row == rowNum - 1)
                {
                    record = false;
                }
                if (piece.camp == camp && piece.status == PieceScp.STATUS.FRONT && (encampment == ChessBoardScp.ENCAMPMENT.DABENYIN || encampment == ChessBoardScp.ENCAMPMENT.XINGYIN))
                {
                    var neighbourList = ChessBoardScp.GetNeighbour(row, col);
                    foreach (Vector2 neighbour in neighbourList)
                    {
                        int rowNeighbour = (int)neighbour.x;
                        int colNeighbour = (int)neighbour.y;
                        VirtualPiece pieceNeighbour = pieces[rowNeighbour, colNeighbour];
                        if (pieceNeighbour != null)
                        {
                            if (pieceNeighbour.status == PieceScp.STATUS.BACK)
                            {
                                var neibourList = ChessBoardScp.GetNeighbour(rowNeighbour, colNeighbour);
                                if (neibourList.Count <= 0)
                                {
                                    list1.Add(pieceNeighbour);
                                }
                                else
                                {
                                    bool hasEncampment = false;
                                    foreach (Vector2 nei in neibourList)
                                    {
                                        int rowNei = (int)nei.x;
                                        int colNei = (int)nei.y;
                                        ChessBoardScp.ENCAMPMENT encampmentNei = ChessBoardScp.GetEncampment(rowNei, colNei);
                                        var pieceNei = pieces[rowNei, colNei];
                                        if (pieceNei == null)
                                        {
                                            if (encampmentNei == ChessBoardScp.ENCAMPMENT.XINGYIN || encampmentNei == ChessBoardScp.ENCAMPMENT.DABENYIN)
                                            {
                                                hasEncampment = true;
                                            }
                                        }
                                    }
                                    if (!hasEncampment)
                                    {
                                        list2.Add(pieceNeighbour);
                                    }
                                    else
                                    {
                                        list3.Add(pieceNeighbour);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (piece.status == PieceScp.STATUS.BACK)
                {
                    bool noneNeighbour = true;
                    var neighbourList = ChessBoardScp.GetNeighbour(row, col);
                    foreach (Vector2 neighbour in neighbourList)
                    {
                        int rowNeighbour = (int)neighbour.x;
                        int colNeighbour = (int)neighbour.y;
                        VirtualPiece pieceNeighbour = pieces[rowNeighbour, colNeighbour];
                        if (pieceNeighbour != null)
                        {
                            if (pieceNeighbour.status == PieceScp.STATUS.FRONT)
                            {
                                noneNeighbour = false;
                                break;
                            }
                        }
                    }
                    if (noneNeighbour && record == true)
                    {
                        list4.Add(piece);
                    }
                    else if (record == true)
                    {
                        list5.Add(piece);
                    }
                    else
                    {
                        list6.Add(piece);
                    }
                }
            }
            PieceAction pieceAction = new PieceAction();
            pieceAction.id = PieceAction.ID.NONE;
            pieceAction.camp = camp;
            var rd = new System.Random();
            if (list1.Count > 0)
            {
                int index = rd.Next(0, list1.Count);
                VirtualPiece piece = list1[index];
                pieceAction.id = PieceAction.ID.ROLL;
                pieceAction.roll = piece.rowCol;
            }
            else if (list2.Count > 0)
            {
                int index = rd.Next(0, list2.Count);
                VirtualPiece piece = list2[index];
                pieceAction.id = PieceAction.ID.ROLL;
                pieceAction.roll = piece.rowCol;
            }
            else if (list4.Count > 0)
            {
                int index = rd.Next(0, list4.Count);
                VirtualPiece piece = list4[index];
                pieceAction.id = PieceAction.ID.ROLL;
                pieceAction.roll = piece.rowCol;
            }
            else if (list3.Count > 0)
            {
                int index = rd.Next(0, list3.Count);
                VirtualPiece piece = list3[index];
                pieceAction.id = PieceAction.ID.ROLL;
                pieceAction.roll = piece.rowCol;
            }
            else if (list5.Count > 0)
            {
                int index = rd.Next(0, list5.Count);
                VirtualPiece piece = list5[index];
                pieceAction.id = PieceAction.ID.ROLL;
                pieceAction.roll = piece.rowCol;
            }
            else if (list6.Count > 0)
            {
                int index = rd.Next(0, list6.Count);
                VirtualPiece piece = list6[index];
                pieceAction.id = PieceAction.ID.ROLL;
                pieceAction.roll = piece.rowCol;
            }
            return pieceAction;
        }

        /// <summary>
        /// 统计各阵营各角色棋子的正面、背面和已被吃掉的数量。
        /// </summary>
        public Dictionary<PieceScp.CAMP, Dictionary<PieceScp.ROLE, Dictionary<PieceScp.STATUS, int>>> GetStatistic()
        {
            // Starts every camp and role with its roster total marked DEAD, then moves each piece
            // on the grid from DEAD into its actual status. A roster of 3 PAIZHANG with one
            // face-up and one face-down on the grid gives FRONT 1, BACK 1, DEAD 1.
            var dict = new Dictionary<PieceScp.CAMP, Dictionary<PieceScp.ROLE, Dictionary<PieceScp.STATUS, int>>>();
            foreach (KeyValuePair<PieceScp.CAMP, Dictionary<PieceScp.ROLE, int>> ele in pieceTotleNum)
            {
                PieceScp.CAMP camp = ele.Key;
                foreach (KeyValuePair<PieceScp.ROLE, int> ext in ele.Value)
                {
                    PieceScp.ROLE role = ext.Key;
                    int num = ext.Value;
                    if (!dict.ContainsKey(camp))
                    {
                        dict[camp] = new Dictionary<PieceScp.ROLE, Dictionary<PieceScp.STATUS, int>>();
                    }
                    if (!dict[camp].ContainsKey(role))
                    {
                        dict[camp][role] = new Dictionary<PieceScp.STATUS, int>();
                    }
                    dict[camp][role][PieceScp.STATUS.FRONT] = 0;
                    dict[camp][role][PieceScp.STATUS.BACK] = 0;
                    dict[camp][role][PieceScp.STATUS.DEAD] = num;
                }
            }
            foreach (VirtualPiece piece in PieceIter())
            {
                PieceScp.CAMP camp = piece.camp;
                PieceScp.ROLE role = piece.role;
                PieceScp.STATUS status = piece.status;
                // A camp or role missing from pieceTotleNum would throw here; both constructors
                // create every combination.
                dict[camp][role][status]++;
                dict[camp][role][PieceScp.STATUS.DEAD]--;
            }
            return dict;
        }

        /// <summary>
        /// Writes the format the string constructor reads: pieces joined by ';', then the two
        /// camps, the five counters, the roster as "camp,role,count" entries joined by ';' and
        /// campCurrent, all separated by '|'. All ten fields are always written.
        /// </summary>
        public override string ToString()
        {
            var list = new List<string>();
            foreach (VirtualPiece piece in PieceIter())
            {
                list.Add(piece.ToString());
            }
            string campPlayerStr = campPlayer.ToString();
            string campAIStr = campAI.ToString();
            var totleList = new List<string>();
            foreach (KeyValuePair<PieceScp.CAMP, Dictionary<PieceScp.ROLE, int>> ele in pieceTotleNum)
            {
                foreach (KeyValuePair<PieceScp.ROLE, int> ext in ele.Value)
                {
                    totleList.Add(ele.Key + "," + ext.Key + "," + ext.Value);
                }
            }
            string result = String.Join(";", list.ToArray()) + "|" + campPlayerStr + "|" + campAIStr + "|" + bianshengCntRed + "|" + bianshengCntBlue + "|" + rangziCntRed + "|" + rangziCntBlue + "|" + undoCntPlayer + "|" + String.Join(";", totleList.ToArray()) + "|" + campCurrent;
            return result;
        }
    }
}
