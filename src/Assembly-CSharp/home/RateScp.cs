/*
 * Shows a one-panel rating prompt through a static reference to a single RateScp instance, which
 * Awake stores and then hides. ShowRate saves a callback, reads the saved platform and, when the
 * limits allow, starts Appirater on iOS or activates the panel on Android. On Android, the yes and
 * no buttons later close the panel and invoke that callback. The Android store link comes from the
 * first usable line of a per-game text file in streaming assets. ShowRate returns whether a prompt
 * was started.
 */
using Language;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using home;

namespace Rate
{
    public class RateScp : MonoBehaviour
    {
        public enum Channel
        {
            GOOGLEPLAY,
            TAPTAP
        }

        /// <summary>
        /// One day in seconds (86400); the stored interval must be strictly greater than this.
        /// </summary>
        private const int showInterval = 24 * 60 * 60;
        /// <summary>
        /// Set only by Awake, so the static show and hide calls need an instance to have run Awake
        /// first.
        /// </summary>
        private static RateScp rateScp;

        public delegate void RateShowHandler();
        /// <summary>
        /// Callback saved by ShowRate and called by the yes and no buttons after the panel closes;
        /// on iOS ShowRate calls it at once instead.
        /// </summary>
        public static RateShowHandler rateShowHandler;

        private void Awake()
        {
            Init(this);
            // OnEnable runs on each later activation, so the texts are localized every time
            // ShowOuterRate opens the panel.
            gameObject.SetActive(false);
        }
        private void OnEnable()
        {
            Text title = transform.Find("Title").GetComponent<Text>();
            Text info = transform.Find("Info").GetComponent<Text>();
            RateYesScp yes = transform.Find("Yes").GetComponent<RateYesScp>();
            RateNoScp no = transform.Find("No").GetComponent<RateNoScp>();
            LanguageBase.SetLanguage_Text(title.transform);
            LanguageBase.SetLanguage_Text(info.transform);
            LanguageBase.SetLanguage_Text(yes.transform.Find("Text"));
            LanguageBase.SetLanguage_Text(no.transform.Find("Text"));
        }


        private static void Init(RateScp _rateScp)
        {
            rateScp = _rateScp;
        }

        /// <summary>
        /// Maps the saved game name to its URL file and returns the first trimmed line that is
        /// neither empty nor starts with '#', or null if there is none. Example: a file with a '#'
        /// line, then a blank line, then a URL returns that URL. Enum.Parse throws on an unknown
        /// saved name, and the dictionary lookup throws for any game other than SUDOKU.
        /// </summary>
        public static string GetOuterUrl()
        {
            Dictionary<home.GameStarterScp.GAME, string> dict = new Dictionary<home.GameStarterScp.GAME, string>()
            {
                { home.GameStarterScp.GAME.SUDOKU, Application.streamingAssetsPath+ "/Sudoku/Conf/sudoku_rate_url.txt" },
            };
            home.GameStarterScp.GAME game = (home.GameStarterScp.GAME)Enum.Parse(typeof(home.GameStarterScp.GAME), PlayerPrefs.GetString("_game_"));
            string path = dict[game];
            string url = null;
            string info = ToolsScp.Tools.ReadFile(path);
            // Trimming each line also strips the carriage return left by CRLF line endings.
            foreach (var line in info.Split('\n'))
            {
                string trimmed = line.Trim();
                if (trimmed.StartsWith("#") || string.IsNullOrEmpty(trimmed))
                {
                    continue;
                }
                url = trimmed;
                break;
            }
            return url;
        }

        /// <summary>
        /// Allows at most four inner prompts (counts 0 to 3), and only when the stored interval is
        /// greater than showInterval seconds.
        /// </summary>
        public static bool CanShowInnerRate()
        {
            // 显示4次以上不再显示
            int rateInner = StatisticScp.GetRateInner();
            if (rateInner > 3)
            {
                return false;
            }

            // 是否满足间隔天数
            int rateTimeInterval = StatisticScp.GetRateTimeInterval();

            if (rateTimeInterval > showInterval)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// The URL file is read on every call. Without a URL there is no prompt; otherwise one
        /// outer rating ends prompting, and the interval rule applies after that.
        /// </summary>
        public static bool CanShowOuterRate()
        {
            string url = GetOuterUrl();
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }

            // 显示1次以上不再显示
            int rateOuter = StatisticScp.GetRateOuter();
            if (rateOuter > 0)
            {
                return false;
            }

            // 是否满足间隔天数
            int rateTimeInterval = StatisticScp.GetRateTimeInterval();

            if (rateTimeInterval > showInterval)
            {
                return true;
            }


            return false;
        }

        /// <summary>
        /// Stores the handler first so the buttons can call it later. On IOS the handler runs
        /// before Appirater starts, whatever Init's outcome; on ANDROID it runs only when a button
        /// is pressed. Returns false, and the handler is not called, when the platform is neither
        /// of these or the limits block the prompt.
        /// </summary>
        public static bool ShowRate(RateShowHandler handler)
        {
            rateShowHandler = handler;
            AppEntryScp.Platform platform = (AppEntryScp.Platform)Enum.Parse(typeof(AppEntryScp.Platform), PlayerPrefs.GetString("platform"));
            if (platform == AppEntryScp.Platform.IOS && CanShowInnerRate())
            {
                // IOS
                handler();
                return ShowInnerRate();
            }
            else if (platform == AppEntryScp.Platform.ANDROID && CanShowOuterRate())
            {
                // 安卓，实际是google play 
                return ShowOuterRate();
            }
            return false;
        }
        public static void OffRate()
        {
            OffOuterRate();
        }

        private static bool ShowOuterRate()
        {
            // The time is recorded when the panel opens, not when the user answers.
            StatisticScp.RecordRateTime();
            rateScp.gameObject.SetActive(true);
            return true;
        }
        private static void OffOuterRate()
        {
            rateScp.gameObject.SetActive(false);
        }

        /// <summary>
        /// Uses the same Appirater settings as CanvasRateScp. The time and the inner count are
        /// recorded only if Init succeeds, and the method returns false if Init throws.
        /// </summary>
        private static bool ShowInnerRate()
        {
            string appId = PlayerPrefs.GetString("app_id");
            int daysUntilPrompt = 0;
            int usesUntilPrompt = 0;
            int significantEventsUntilPrompt = -1;
            int timeBeforeReminding = 2;
            bool debug = false;

            try
            {
                Appirater.Appirater.Init(appId, daysUntilPrompt, usesUntilPrompt, significantEventsUntilPrompt, timeBeforeReminding, debug);
                StatisticScp.RecordRateTime();
                StatisticScp.RecordRateInner();
            }
            catch
            {
                Debug.LogWarning("Appirater.Init wrong.");
                return false;
            }
            return true;
        }

        private static void OffInnerRate()
        {
        }

    }

}
