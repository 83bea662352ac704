/*
 * Declares the no-argument callback type that the ad methods call when an ad ends.
 */
namespace Ads
{
    public class AdsPlayerScp
    {
        /*
        广告播放完毕的回调：奖励视频看完后由 AdsScp 调用，发放奖励。
        */
        public delegate void AdsFinishHandler();
    }
}
