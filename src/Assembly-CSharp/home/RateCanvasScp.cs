/*
 * Drives a three-panel rating dialog made of a like prompt, a comment input and a comment
 * confirmation, all children of this object. Start localizes each panel's texts and hides all
 * three panels. The separate button scripts then call ShowComment, ShowCommentConfirm and
 * OffOuterRate by reaching this component through their grandparent. ShowRate reads the saved
 * platform string and checks IsTimeToShow against the stored rate statistics. It then records the
 * show time and starts the native Appirater prompt on iOS, or shows the like panel on Android.
 * Start must run before any Show or Off call, because the panel fields stay null until then.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Language;
using home;


namespace Rate
{
    public class CanvasRateScp : MonoBehaviour
    {
        /// <summary>
        /// These Appirater settings are passed unchanged to Appirater.Init in ShowInnerRate.
        /// </summary>
        public const int daysUntilPrompt = 0;
        public const int usesUntilPrompt = 0;
        public const int significantEventsUntilPrompt = -1;
        public const int timeBeforeReminding = 2;
        public const bool debug = false;

        Transform uiCamera;
        Transform likeImage;
        Transform commentImage;
        Transform commentConfirmImage;

        void Start()
        {
            // Panels are cached by child name. If a name is missing, its field is null and the
            // Find calls that follow throw.
            uiCamera = GameObject.Find("UICamera").transform;

            likeImage = transform.Find("LikeImage");
            commentImage = transform.Find("CommentImage");
            commentConfirmImage = transform.Find("CommentConfirmImage");

            // 初始化
            LanguageBase.SetLanguage_Text(likeImage.Find("Title"));
            LanguageBase.SetLanguage_Text(likeImage.Find("Info"));
            LanguageBase.SetLanguage_Text(likeImage.Find("LikeButton").Find("Text"));
            LanguageBase.SetLanguage_Text(likeImage.Find("SkipButton").Find("Text"));
            LanguageBase.SetLanguage_Text(likeImage.Find("CommentButton").Find("Text"));
            LanguageBase.SetLanguage_Text(likeImage.Find("Text"));
            LanguageBase.SetLanguage_Text(commentImage.Find("CommentInputField").Find("Placeholder"));
            LanguageBase.SetLanguage_Text(commentImage.Find("CommentSureButton").Find("Text"));
            LanguageBase.SetLanguage_Text(commentConfirmImage.Find("Text"));
            LanguageBase.SetLanguage_Text(commentConfirmImage.Find("CommentConfirmButton").Find("Text"));
            // Panels start hidden only after their texts are localized, so nothing appears until
            // ShowRate or a button opens one.
            likeImage.gameObject.SetActive(false);
            commentImage.gameObject.SetActive(false);
            commentConfirmImage.gameObject.SetActive(false);
        }
        

        public void ShowRate()
        {
            if (IsTimeToShow())
            {
                // Enum.Parse throws if the stored platform string is empty or is not an enum name,
                // so a platform must be saved before this runs.
                AppEntryScp.Platform platform = (AppEntryScp.Platform)Enum.Parse(typeof(AppEntryScp.Platform), PlayerPrefs.GetString("platform"));
                StatisticScp.RecordRateTime();
                if (platform == AppEntryScp.Platform.IOS)
                {
                    // IOS
                    ShowInnerRate();
                }
                else if (platform == AppEntryScp.Platform.ANDROID)
                {
                    // 安卓，实际是google play 
                    ShowOuterRate();
                }
            }
        }
        /// <summary>
        /// Returns true only for IOS or ANDROID, and only when that platform's show limit is not
        /// reached and the stored interval is more than one day. IOS allows at most four inner
        /// prompts (counts 0 to 3); ANDROID stops after any outer rating or comment. Example: IOS
        /// with three inner prompts and an interval of 90000 seconds passes both checks, since
        /// 90000 &gt; 86400.
        /// </summary>
        public bool IsTimeToShow()
        {
            AppEntryScp.Platform platform = (AppEntryScp.Platform)Enum.Parse(typeof(AppEntryScp.Platform), PlayerPrefs.GetString("platform"));

            // ios
            if (platform == AppEntryScp.Platform.IOS)
            {
                // 显示4次以上不再显示
                int rateInner = StatisticScp.GetRateInner();
                if (rateInner > 3)
                {
                    return false;
                }

                // 是否满足间隔天数
                int rateTimeInterval = StatisticScp.GetRateTimeInterval();
                // One day in seconds is 86400, and the stored interval must be strictly greater
                // than it.
                int interval = (int)new TimeSpan(1, 0, 0, 0).TotalSeconds;
                if (rateTimeInterval > interval)
                {
                    return true;
                }
            }
            else if(platform == AppEntryScp.Platform.ANDROID)
            {

                // 显示1次以上不再显示
                int rateOuter = StatisticScp.GetRateOuter();
                int comment = StatisticScp.GetComment();
                // Either a store visit or a comment counts as having answered the prompt, so both
                // block further prompts.
                if (rateOuter > 0 || comment > 0)
                {
                    return false;
                }

                // 是否满足间隔天数
                int rateTimeInterval = StatisticScp.GetRateTimeInterval();
                int interval = (int)new TimeSpan(1, 0, 0, 0).TotalSeconds;
                if (rateTimeInterval > interval)
                {
                    return true;
                }
            }
            return false;
        }
        private void ShowOuterRate()
        {
            likeImage.gameObject.SetActive(true);
        }
        /// <summary>
        /// Public so the like, skip and comment-confirm buttons can close the like panel.
        /// </summary>
        public void OffOuterRate()
        {
            likeImage.gameObject.SetActive(false);
        }
        /// <summary>
        /// Hands the iOS prompt to Appirater. The inner count is recorded only when Init does not
        /// throw; a failure is only logged, and the count is not increased.
        /// </summary>
        private void ShowInnerRate()
        {
            string appId = PlayerPrefs.GetString("app_id");
            try
            {
                Appirater.Appirater.Init(appId, daysUntilPrompt, usesUntilPrompt, significantEventsUntilPrompt, timeBeforeReminding, debug);
                StatisticScp.RecordRateInner();
            }
            catch
            {
                Debug.LogWarning("Appirater.Init wrong.");
            }
        }

        /// <summary>
        /// Opens the comment panel without hiding the like panel; the submit and confirm buttons
        /// close the panels later.
        /// </summary>
        public void ShowComment()
        {
            commentImage.gameObject.SetActive(true);
        }

        public void ShowCommentConfirm()
        {
            commentConfirmImage.gameObject.SetActive(true);
        }
    }
}
