/*
 * Handles the accept button: records an outer rating, opens the configured store URL, hides the
 * rate panel and calls the saved callback.
 */
using home;
using UnityEngine;

namespace Rate
{
    public class RateYesScp : MonoBehaviour
    {
        public void Click()
        {
            StatisticScp.RecordRateOuter();

            string url = RateScp.GetOuterUrl();
            Application.OpenURL(url);

            RateScp.OffRate();
            RateScp.rateShowHandler();
        }
    }
}
