/*
 * Handles the comment button on the rating panel: records a comment statistic and asks the
 * grandparent CanvasRateScp to open the comment input panel.
 */
using home;
using UnityEngine;

namespace Rate
{
    public class CommentButtonScp : MonoBehaviour
    {
        public void Click()
        {
            StatisticScp.RecordComment();

            CanvasRateScp canvasRateScp = transform.parent.parent.GetComponent<CanvasRateScp>();
            canvasRateScp.ShowComment();
            StatisticScp.RecordComment();
        }
    }
}
