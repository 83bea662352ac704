/*
 * Fills the statistics panel. It reads counts per camp, per role and per status from the chess
 * board and clears both camp panels. It then hands each role's counts to the red or blue panel.
 * Finally it writes the win count and the total games for the current game mode into the info
 * text.
 */
using System.Collections.Generic;
using UnityEngine;
using home;
using AIScp;

namespace ArmyChess
{
    public class MenuStatImageScp : MonoBehaviour
    {
        public void ShowStat()
        {
            ChessBoardScp chessBoardScp = GameObject.Find("ChessBoard").GetComponent<ChessBoardScp>();
            Dictionary<PieceScp.CAMP, Dictionary<PieceScp.ROLE, Dictionary<PieceScp.STATUS, int>>> pieceStat = chessBoardScp.GetPieceStat();
            MenuStatCampScp menuStatCampRedScp = transform.Find("MenuStatCampRed").GetComponent<MenuStatCampScp>(); 
            MenuStatCampScp menuStatCampBlueScp = transform.Find("MenuStatCampBlue").GetComponent<MenuStatCampScp>();
            // Both panels are cleared first so that slots from a previous display are hidden
            // before the new counts are drawn.
            menuStatCampRedScp.ClearStat(); 
            menuStatCampBlueScp.ClearStat();
            foreach (var itemCamp in pieceStat)
            {
                PieceScp.CAMP camp = itemCamp.Key;
                foreach (var itemRole in itemCamp.Value)
                {
                    PieceScp.ROLE role = itemRole.Key;
                    // Each role entry must have FRONT, BACK and DEAD keys; a missing key throws
                    // KeyNotFoundException.
                    int cntFront = itemRole.Value[PieceScp.STATUS.FRONT];
                    int cntBack = itemRole.Value[PieceScp.STATUS.BACK];
                    int cntDead = itemRole.Value[PieceScp.STATUS.DEAD];

                    // Camps other than RED and BLUE are skipped.
                    switch (camp)
                    {
                        case PieceScp.CAMP.RED:
                            menuStatCampRedScp.SetStat(camp, role, cntFront, cntBack, cntDead);
                            break;
                            
                        case PieceScp.CAMP.BLUE:
                            menuStatCampBlueScp.SetStat(camp, role, cntFront, cntBack, cntDead);
                            break;
                    }
                }
            }

            // UI
            int cntWin = home.StatisticScp.GetWin(chessBoardScp.gameMode);
            int cntDraw = home.StatisticScp.GetDraw(chessBoardScp.gameMode);
            int cntLose = home.StatisticScp.GetLose(chessBoardScp.gameMode);
            int cntWinStreak = home.StatisticScp.GetWinStreak(chessBoardScp.gameMode);
            // The total is wins plus draws plus losses. For example, 3 wins, 1 draw and 2 losses
            // gives 3 out of 6.
            int cntAll = cntWin + cntDraw + cntLose;
            UnityEngine.UI.Text statInfoText = transform.Find("MenuStatInfoText").GetComponent<UnityEngine.UI.Text>();
            statInfoText.text = string.Format("{0}胜/{1}局", cntWin, cntAll);
        }
    }
}
