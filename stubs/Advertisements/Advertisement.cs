// Stand-in for the Unity Ads SDK (namespace UnityEngine.Advertisements): shows no ad, logs each request and
// reports each ad finished. Only what Ads.AdsScp calls.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static string gameId;

        public static bool isInitialized
        {
            get { return gameId != null; }
        }

        public static void Initialize(string id)
        {
            gameId = id;
            Debug.Log("Ads: initialized with game id " + id);
        }

        // Every placement is ready once the service is initialized.
        public static bool IsReady(string placementId)
        {
            return isInitialized;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Ads: video " + placementId + " shown (stand-in, nothing to watch)");
            if (showOptions != null && showOptions.resultCallback != null)
            {
                showOptions.resultCallback(ShowResult.Finished);
            }
        }

        public static class Banner
        {
            public static void Show(string placementId)
            {
                Debug.Log("Ads: banner " + placementId + " shown (stand-in)");
            }
        }
    }
}
