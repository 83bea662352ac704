/*
 * Handles the button on the comment confirmation panel: hides that panel, which is this button's
 * parent, then has the grandparent CanvasRateScp hide the like panel as well.
 */
using home;
using UnityEngine;

namespace Rate
{
    public class CommentConfirmButtonScp : MonoBehaviour
    {
        public void Click()
        {
            Transform canvasCommentConfirm = transform.parent;
            canvasCommentConfirm.gameObject.SetActive(false);

            CanvasRateScp canvasRateScp = transform.parent.parent.GetComponent<CanvasRateScp>();
            canvasRateScp.OffOuterRate();
        }
    }
}
