/*
 * Debug button that saves the current board to a fixed file under Application.persistentDataPath.
 */
using UnityEngine;

namespace ArmyChess
{
    public class TestSaveChessBoardButtonScp : MonoBehaviour
    {
        /// <summary>
        /// TestLoadChessBoardButtonScp also reads this constant, so renaming it moves both the save
        /// and the load to the new file.
        /// </summary>
        public const string fileName = "ChessBoardRecord_Test.txt";
        private string filePath;
        private ChessBoardScp chessBoardScp;

        // Start is called before the first frame update
        void Start()
        {
            filePath = Application.persistentDataPath + "/" + fileName;
            chessBoardScp = GameObject.Find("ChessBoard").GetComponent<ChessBoardScp>();
        }

        public void Click()
        {
            chessBoardScp.Save(filePath);
        }
    }
}
