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
            Vector3 xentor = Vector3.right;
            Vector3 yentor = Vector3.up;
            float an1 = Vector3.Angle(dirVector, xentor);
            float an2 = Vector3.Angle(dirVector, yentor);
            SlideDirection resultDir = SlideDirection.NONE;
            float sqrMagnitude = Mathf.Sqrt(Vector3.SqrMagnitude(dirVector));
            if (sqrMagnitude < Screen.width / 6f)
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
