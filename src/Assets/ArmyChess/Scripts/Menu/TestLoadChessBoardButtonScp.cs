/*
 * Debug button that loads the board from a fixed file under Application.persistentDataPath. It
 * shares the fileName constant of TestSaveChessBoardButtonScp, so it reads the file that button
 * writes.
 */
using UnityEngine;

namespace ArmyChess
{
    public class TestLoadChessBoardButtonScp : MonoBehaviour 
    {
        private string filePath;
        private ChessBoardScp chessBoardScp;

        void Start()
        {
            filePath = Application.persistentDataPath + "/" + TestSaveChessBoardButtonScp.fileName;
            chessBoardScp = GameObject.Find("ChessBoard").GetComponent<ChessBoardScp>();
        }

        public void Click()
        {
            chessBoardScp.Load(filePath);
        }
    }
}
