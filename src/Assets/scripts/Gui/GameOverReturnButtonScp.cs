/*
 * Return button on the game-over panel. A click plays the touch sound, restores the button's scale
 * and color saved at Start, and hides the panel and the Shower effect. It then puts the chess
 * board back into play by clearing its draw count and winner, calling BackPiece2 and reactivating
 * it.
 */
using UnityEngine;
using UnityEngine.UI;
using AudioControl;
using UnityEngine.SceneManagement;

namespace ArmyChess
{
    public class GameOverReturnButtonScp : MonoBehaviour
    {
        private VoicePlayScp voicePlayScp;
        private Transform gameOverImage;
        private Vector3 scaleInit;
        private Color colorInit;

        void Start()
        {
            this.voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();
            this.gameOverImage = this.transform.parent;
            this.scaleInit = this.transform.localScale;
            this.colorInit = this.transform.GetComponent<Image>().color;
        }

        public void Click()
        {
            StartCoroutine(voicePlayScp.PlayAudio_Touch());
            this.transform.localScale = this.scaleInit;
            this.GetComponent<Image>().color = this.colorInit;
            this.gameOverImage.gameObject.SetActive(false);
            // GameObject.Find returns null for an inactive object, so Shower is only found, and
            // hidden, when a win has shown it.
            GameObject shower = GameObject.Find("Shower");
            if (shower != null)
            {
                shower.SetActive(false);
            }
            ChessBoardScp chessBoardScp = GameObject.Find("ChessBoard").GetComponent<ChessBoardScp>();
            // The counter and winner are cleared before the board is reactivated, so it does not
            // resume carrying the ended game's result.
            chessBoardScp.drawPieceActionCnt = 0;
            chessBoardScp.campWinner = PieceScp.CAMP.NONE;
            chessBoardScp.BackPiece2();
            chessBoardScp.SetActive(true);
        }
    }
}
