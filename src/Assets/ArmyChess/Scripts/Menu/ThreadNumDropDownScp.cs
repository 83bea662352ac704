/*
 * Maps the dropdown's selected index to a thread count for the chess board.
 */
using UnityEngine;

namespace ArmyChess
{
    public class ThreadNumDropDownScp : MonoBehaviour
    {        
        private ChessBoardScp chessBoardScp;

        // Start is called before the first frame update
        void Start()
        {
            chessBoardScp = GameObject.Find("ChessBoard").GetComponent<ChessBoardScp>();
        }

        /// <summary>
        /// Index 0, 1 and 2 give 1, 2 and 4 threads. Any other index falls back to 1.
        /// </summary>
        public void Change(int idx)
        {
            int threadNum = 1;
            switch (idx)
            {
                case 0:
                    threadNum = 1;
                    break;

                case 1:
                    threadNum = 2;
                    break;

                case 2:
                    threadNum = 4;
                    break;

                default:
                    break;
            }

            chessBoardScp.SetThreadNum(threadNum);
        }
    }
}
