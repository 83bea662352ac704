/*
 * Handles the comment submit button: opens the confirmation panel through the grandparent
 * CanvasRateScp, then hides the comment panel that is this button's parent.
 */
using home;
using UnityEngine;
using UnityEngine.UI;

namespace Rate
{
    public class CommentSureButtonScp : MonoBehaviour
    {
        public void Click()
        {
            // GameObject.Find only finds an active object named CommentInputField; if there is
            // none, the chained calls throw before any panel changes.
            Text text = GameObject.Find("CommentInputField").transform.Find("Text").GetComponent<Text>();


            CanvasRateScp canvasRateScp = transform.parent.parent.GetComponent<CanvasRateScp>();
            canvasRateScp.ShowCommentConfirm();
            Transform canvasComment = transform.parent;
            canvasComment.gameObject.SetActive(false);

        }
    }
}
