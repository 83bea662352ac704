/*
 * Undo button. When the player has undos left, a click spends one. Otherwise it offers a rewarded
 * video ad whose completion resets the undo allowance. SetUndoCount shows the remaining count, or
 * "Ad" when none are left.
 */
using UnityEngine;
using UnityEngine.UI;
using AudioControl;

namespace ArmyChess
{
    public class UndoButtonScp : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {
            voicePlayScp = GameObject.Find("VoicePlay").GetComponent<VoicePlayScp>();

            undoCountText = transform.Find("UndoCountText").GetComponent<Text>();
        }

        public void Click()
        {
            StartCoroutine(voicePlayScp.PlayAudio_Touch());

            ChessBoardScp chessBoardScp = GameObject.Find("ChessBoard").GetComponent<ChessBoardScp>();
            if (chessBoardScp.undoCntPlayer > 0)
            {
                chessBoardScp.Undo();
            }
            else
            {
                // When the ad call returns false, the handler runs directly, so the allowance is
                // reset immediately instead of after an ad.
                bool ret = Ads.AdsScp.ShowVideoRewardAds(Ads.AdsScp.AdsVideoRewardType.UNDO, chessBoardScp.gameMode,
                    new Ads.AdsPlayerScp.AdsFinishHandler(this.UndoAdsFinishHandler), null);
                if (!ret)
                {
                    UndoAdsFinishHandler();
                }
            }
        }

        /// <summary>
        /// Only resets the allowance and does not perform an undo, so the player clicks again to
        /// use it.
        /// </summary>
        private void UndoAdsFinishHandler()
        {
            ChessBoardScp chessBoardScp = GameObject.Find("ChessBoard").GetComponent<ChessBoardScp>();
            chessBoardScp.ResetUndo();
        }

        public void SetUndoCount(int cnt)
        {
            undoCountText.text = (cnt > 0 ? cnt.ToString() : "Ad");
        }

        private VoicePlayScp voicePlayScp;

        private Text undoCountText;
    }
}
