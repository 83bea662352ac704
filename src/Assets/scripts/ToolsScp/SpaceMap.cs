/*
 * Float helpers that map a coordinate between picture, screen and unit spaces.
 */
using UnityEngine;

namespace ToolsScp
{
    public class SpaceMap
    {
        public static float Picture2Screen(float posPicture, float scalePicture2Screen)
        {
            return posPicture * scalePicture2Screen;
        }

        public static float Screen2Picture(float posScreen, float scalePicture2Screen)
        {
            return posScreen / scalePicture2Screen;
        }

        public static float Screen2Unit(float posScreen, float screenPixel)
        {
            // Measures from the screen centre and divides by 100: posScreen 640 with screenPixel
            // 1080 gives (640 - 540) / 100 = 1.
            return (posScreen - screenPixel / 2) / 100;
        }
    }
}
