/*
 * Handles the skip button on the CanvasRateScp like panel: records a skip and hides that panel
 * through the grandparent component.
 */
using home;
using UnityEngine;

namespace Rate
{
    public class SkipButtonScp : MonoBehaviour
    {
        public void Click()
        {
            StatisticScp.RecordRateSkip();
            CanvasRateScp canvasRateScp = transform.parent.parent.GetComponent<CanvasRateScp>();
            canvasRateScp.OffOuterRate();
        }
    }
}
