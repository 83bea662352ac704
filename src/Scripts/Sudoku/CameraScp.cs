/*
 * Wraps the Camera on the same GameObject, cached in Awake, to convert points between world and
 * screen space; every conversion needs Awake to have run first.
 */
using UnityEngine;

namespace Sudoku
{
    public class CameraScp: MonoBehaviour
    {
        private Camera __camera;

        void Awake()
        {
            __camera = GetComponent<Camera>();
        }

        public Vector2 GetPositionInScreen(Vector3 position)
        {
            Vector3 pos = __camera.WorldToScreenPoint(position);
            return new Vector2(pos.x, pos.y);
        }

        public Vector3 GetPositionInWorld(float widthScreen, float heightScreen)
        {
            // Places the returned point 10 world units in front of the camera.
            return __camera.ScreenToWorldPoint(new Vector3(widthScreen, heightScreen, 10.0f));
        }

        public Vector3 GetPositionInWorld(Vector2 screenPosition)
        {
            Vector3 vec = new Vector3(screenPosition.x, screenPosition.y, 0.0f);
            return __camera.ScreenToWorldPoint(vec);
        }
    }
}
