/*
 * Handles the like button: closes the like panel, records an outer-rate statistic and opens the
 * Google Play store page for this app.
 */
using home;
using UnityEngine;

namespace Rate
{
    public class LikeButtonScp : MonoBehaviour
    {
        public const string googleplayUrl = "https://play.google.com/store/apps/details?id={0}";
        public void Click()
        {
            CanvasRateScp canvasRateScp = transform.parent.parent.GetComponent<CanvasRateScp>();
            canvasRateScp.OffOuterRate();

            StatisticScp.RecordRateOuter();
            // Application.identifier fills the {0} slot, so the opened page is for the running
            // app's package.
            string url = string.Format( googleplayUrl, Application.identifier);
            Application.OpenURL(url);
        }
    }
}
