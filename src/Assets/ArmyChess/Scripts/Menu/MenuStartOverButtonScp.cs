/*
 * Restart button. It records the finished game's result in the statistics for the current game
 * mode, reloads the ArmyChess scene and resets the virtual board record. StartOverGame is static,
 * so it can run without this button. Click adds the touch sound and hides the menu after the
 * restart is issued.
 */
using UnityEngine;
using AudioControl;

namespace ArmyChess
{
    public class MenuStartOverButtonScp : MonoBehaviour 
    {
        // Start is called before the first frame update
        void Start()
        {
            voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();
            menuImage = transform.parent;
        }

        public void Click()
        {
            StartCoroutine(voicePlayScp.PlayAudio_Touch());

            StartOverGame();
            menuImage.gameObject.SetActive(false);
        }

        public static void StartOverGame()
        {
            ChessBoardScp chessBoardScp = GameObject.Find("ChessBoard").GetComponent<ChessBoardScp>();
            chessBoardScp.ClearChessBoard();

            // The winner is compared against the player's camp, then the AI's camp, then BOTH for
            // a draw.
            if (chessBoardScp.campWinner == chessBoardScp.campPlayer)
            {
                home.StatisticScp.RecordWin(chessBoardScp.gameMode);
            }
            else if (chessBoardScp.campWinner == chessBoardScp.campAI)
            {
                home.StatisticScp.RecordLose(chessBoardScp.gameMode);
            }
            else if (chessBoardScp.campWinner == PieceScp.CAMP.BOTH)
            {
                home.StatisticScp.RecordDraw(chessBoardScp.gameMode);
            }
            else
            {
                home.StatisticScp.RecordLose(chessBoardScp.gameMode);
            }
            UnityEngine.SceneManagement.SceneManager.LoadScene(sceneNameArmyChess);

            // The virtual board record is reset after the scene load is requested, so the new game
            // starts from an empty record.
            AIScp.VirtualChessBoardRecord.reset();
        }

        public const string sceneNameArmyChess = "ArmyChess";

        private VoicePlayScp voicePlayScp;
        private Transform menuImage;
    }
}
