/*
 * Scales the object's x by 0.5 divided by the screen aspect ratio; at 1920×1080 (≈1.78), x is
 * multiplied by ≈0.28.
 */
using UnityEngine;
using ToolsScp;
namespace CubeClear
{
    public class BluePrintModScp : MonoBehaviour
    {
        void Start()
        {
            float scaleMod = 0.5f;
            float whRatio = (float)Screen.width / Screen.height;
            float xscale = scaleMod / whRatio;
            transform.localScale = new Vector3(transform.localScale.x * xscale, transform.localScale.y, transform.localScale.z);
        }

    }
}
