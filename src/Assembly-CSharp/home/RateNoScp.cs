/*
 * Handles the decline button: records a skip, hides the rate panel and calls the handler that
 * RateScp.ShowRate stored.
 */
using UnityEngine;
using home;

namespace Rate
{
    public class RateNoScp : MonoBehaviour
    {
        public void Click()
        {
            StatisticScp.RecordRateSkip();

            RateScp.OffRate();
            RateScp.rateShowHandler();
        }
    }
}
