using UnityEngine;
using Rate;

namespace Host
{
    public static partial class SceneTables
    {
        // The Junqi / CubeClear rate prompt: `CanvasRate` with its panels' buttons (each reaches
        // CanvasRateScp through parent.parent), the test button that opens it, and `UICamera` that its Start finds.
        static void CanvasRate(SceneBuilder b)
        {
            b.Obj("UICamera");
            b.Put<CanvasRateScp>("CanvasRate");
            b.Put<LikeButtonScp>("CanvasRate/LikeImage/LikeButton");
            b.Put<SkipButtonScp>("CanvasRate/LikeImage/SkipButton");
            b.Put<CommentButtonScp>("CanvasRate/LikeImage/CommentButton");
            b.Put<CommentSureButtonScp>("CanvasRate/CommentImage/CommentSureButton");
            b.Put<CommentConfirmButtonScp>("CanvasRate/CommentConfirmImage/CommentConfirmButton");
            b.Put<RateInAppTestScp>("CanvasRate/RateInAppTest");
        }
    }
}
