/*
 * Picks the next action for one side by splitting the candidate actions across worker threads.
 * NextStep builds the candidate list from the shared board and cuts it into contiguous slices. It
 * starts one background thread per slice, each with its own board copy and a time budget, then
 * joins them all. NextStepThread writes each search result into pieceActionArr at its thread
 * index, and NextStep keeps the highest-scoring one, with fallbacks when nothing usable comes
 * back. The board copies stay in vChessBoardArr, so GetPieceActionUsage only gives meaningful
 * counters after a NextStep call.
 */
using System.Collections.Generic;
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using ToolsScp;

namespace AIScp
{
    public class AI
    {
        /// <summary>
        /// Board the candidate list is built from; worker threads only ever receive copies of it.
        /// </summary>
        VirtualChessBoard vChessBoard;
        PieceScp.CAMP campOwn;
        PieceScp.CAMP campOther;
        PieceAction[] pieceActionArr;
        VirtualChessBoard[] vChessBoardArr;

        public AI(VirtualChessBoard _vChessBoard, PieceScp.CAMP _camp)
        {
            vChessBoard = _vChessBoard;
            campOwn = _camp;
            // campOther is the opposite side: RED maps to BLUE, and any other camp maps to RED.
            if(_camp == PieceScp.CAMP.RED)
            {
                campOther = PieceScp.CAMP.BLUE;
            }
            else
            {
                campOther = PieceScp.CAMP.RED;
            }
        }

        /// <summary>
        /// Thread entry point that expects the dictionary NextStep builds, with keys ID,
        /// ChessBoard, PieceAction and Seconds. Each thread writes only its own array slot, so the
        /// threads never share a write target.
        /// </summary>
        public void NextStepThread(System.Object _paramDict)
        {
            Dictionary<string, object> paramDict = (Dictionary<string, object>)_paramDict;
            int threadID = (int)paramDict["ID"];
            VirtualChessBoard vChessBoard = (VirtualChessBoard)paramDict["ChessBoard"];
            List<PieceAction> pieceActionList = (List<PieceAction>)paramDict["PieceAction"];
            float seconds = (float)paramDict["Seconds"];

            // The deadline is taken when this thread runs, so each thread gets its own window
            // measured from its own start.
            DateTime timeLimit = System.DateTime.Now.AddSeconds(seconds);

            PieceAction ret = vChessBoard.SearchNextStep(campOwn, timeLimit, pieceActionList);

            pieceActionArr[threadID] = ret;
        }

        public PieceAction NextStep(int threadNum)
        {
            float seconds = 6.0f;

            List<System.Threading.Thread> thread_list = new List<Thread>();
            for (var i = 0; i < threadNum; i++)
            {
                Thread thread = new Thread(new ParameterizedThreadStart(NextStepThread));
                thread_list.Add(thread);
            }

            // Both arrays are reallocated on every call, so results and board copies from a
            // previous call are dropped.
            pieceActionArr = new PieceAction[threadNum];
            vChessBoardArr = new VirtualChessBoard[threadNum];

            List<PieceAction> pieceActionList = vChessBoard.GenPieceAction(campOwn, false);
            Dictionary<PieceAction.ID2, List<PieceAction>> pieceActionDict = vChessBoard.DividePieceAction(pieceActionList, campOwn);
            List<PieceAction> listCombine = vChessBoard.CombinePieceAction(pieceActionDict);

            int begin = 0;
            int count = listCombine.Count;
            // Slice size rounds up, and the last slices may be short or empty. With 10 actions and
            // 4 threads, gridSize is 3 and the slices are 3, 3, 3 and 1. With 2 actions and 4
            // threads, the slices are 1, 1, 0 and 0, and threads with an empty list are still
            // started.
            int gridSize = (int)(Math.Ceiling(count * 1.0 / threadNum));

            for (var i = 0; i < threadNum; i++)
            {
                List<PieceAction> pieceActionListSub = new List<PieceAction>();

                int gridSizeI = Math.Min(gridSize, count - begin);
                if ((begin + gridSizeI) <= listCombine.Count)
                {
                    pieceActionListSub = listCombine.GetRange(begin, gridSizeI);
                    begin += gridSizeI;
                }

                /* 这里需要用副本，不能用引用，否则会带进去影响主线程修改的vChessBoard */
                VirtualChessBoard copyVChessBoard = vChessBoard.Copy();
                // Kept so GetPieceActionUsage can read this copy's counters after the search.
                vChessBoardArr[i] = copyVChessBoard;

                Dictionary<string, object> paramDict = new Dictionary<string, object>();
                paramDict.Add("ID", i);
                paramDict.Add("ChessBoard", copyVChessBoard);
                paramDict.Add("PieceAction", pieceActionListSub);
                paramDict.Add("Seconds", seconds);

                Thread thread = thread_list[i];
                // Background threads do not keep the process alive when it exits.
                thread.IsBackground = true;
                thread.Start(paramDict);
            }


            // Blocks the caller until every thread finishes, so NextStep takes at least about the
            // time budget.
            foreach (Thread thread in thread_list)
            {
                thread.Join();
            }

            PieceAction retAll = new PieceAction();
            retAll.id = PieceAction.ID.NONE;
            // Strict greater-than means that on equal scores the lowest thread index wins.
            float eScoreMin = float.MinValue;
            for (var i = 0; i < threadNum; i++)
            {
                PieceAction ret = pieceActionArr[i];
                float eScore = ret.GetEScore();
                if (eScore > eScoreMin)
                {
                    retAll = ret;
                    eScoreMin = eScore;
                }
            }


            /* 兜底策略 */
            if (retAll.id == PieceAction.ID.NONE || retAll.id == PieceAction.ID.ROLL)
            {
                retAll = vChessBoard.SelectPieceRoll(campOwn);
            }

            // 没有合理动作那就进入最后兜底 选骰子或者选择第一个动作
            if (retAll.id == PieceAction.ID.NONE)
            {
                // Falls back to the raw list from GenPieceAction, not the combined one, and takes
                // its first action that is neither NONE nor ROLL.
                if (pieceActionList.Count > 0)
                {
                    foreach (PieceAction pieceAction in pieceActionList)
                    {
                        if (pieceAction.id != PieceAction.ID.NONE && pieceAction.id != PieceAction.ID.ROLL)
                        {
                            retAll = pieceAction;
                            break;
                        }
                    }
                }
                if (retAll.id == PieceAction.ID.NONE)
                {
                    Debug.Log("GG...");
                }
            }

            return retAll;
        }

        /// <summary>
        /// Returns the total and usage counters of the board copy searched by thread idx; idx must
        /// be below the threadNum of the last NextStep call.
        /// </summary>
        public ToolsScp.Tuple<int, int> GetPieceActionUsage(int idx)
        {
            VirtualChessBoard vChessBoard = vChessBoardArr[idx];
            return new ToolsScp.Tuple<int, int>(vChessBoard.pieceActionTotal, vChessBoard.pieceActionUsage);
        }
    }
}
