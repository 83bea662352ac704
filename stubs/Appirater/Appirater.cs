// Stand-in for the Appirater iOS rating plug-in: shows no store prompt, logs the request. Only Appirater.Init,
// called by Rate.CanvasRateScp and Rate.RateScp.
using UnityEngine;

namespace Appirater
{
    public class Appirater
    {
        public static void Init(string appId, int daysUntilPrompt, int usesUntilPrompt, int significantEventsUntilPrompt, int timeBeforeReminding, bool debug)
        {
            Debug.Log(string.Format("Appirater: rate prompt for app {0} (days {1}, uses {2}, events {3}, remind {4})",
                appId, daysUntilPrompt, usesUntilPrompt, significantEventsUntilPrompt, timeBeforeReminding));
        }
    }
}
