/*
 * Classifies a press and release pair of screen positions as a swipe up, down, left or right, or
 * as NONE when the swipe is too short.
 */
using UnityEngine;
using ToolsScp;

namespace ToolsScp
{
    public class MouseSliderScp
    {
        public enum SlideDirection
        {
            NONE,UP,DOWN,LEFT,RIGHT
        };
        public static SlideDirection GetSlideDirection(Vector2 downPosScreen, Vector2 upPosScreen)
        {
            Vector3 dirVector = new Vector3(upPosScreen.x - downPosScreen.x, upPosScreen.y - downPosScreen.y, 0);
            Vector3 xVector = Vector3.right;
            Vector3 yVector = Vector3.up;
            // Both angles lie in 0..180, and the right and left tests run first, so an exact
            // diagonal goes horizontal: (100,100) gives an1 = 45, so RIGHT; (-100,100) gives an1 =
            // 135, so LEFT.
            float an1 = Vector3.Angle(dirVector, xVector);
            float an2 = Vector3.Angle(dirVector, yVector);
            SlideDirection resultDir = SlideDirection.NONE;
            float magnitude = Mathf.Sqrt(Vector3.SqrMagnitude(dirVector));
            // Swipes shorter than a sixth of the screen width count as NONE; on a 600 px wide
            // screen that means under 100 px.
            if (magnitude < Screen.width / 6f)
            {
                resultDir = SlideDirection.NONE;
            }
            else if (an1 <= 45)
            {
                resultDir = SlideDirection.RIGHT;
            }
            else if (an1 >= 135)
            {
                resultDir = SlideDirection.LEFT;
            }
            else if (an2 <= 45)
            {
                resultDir = SlideDirection.UP;
            }
            else if (an2 >= 135)
            {
                resultDir = SlideDirection.DOWN;
            }
            return resultDir;
        }
    }
}
