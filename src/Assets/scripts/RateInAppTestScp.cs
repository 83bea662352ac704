/*
 * On click, finds the object named CanvasRate and calls ShowRate on its CanvasRateScp.
 */
using UnityEngine;
using Rate;

public class RateInAppTestScp : MonoBehaviour
{
    public void Click()
    {
        CanvasRateScp canvasRateScript = GameObject.Find("CanvasRate").GetComponent<CanvasRateScp>();
        canvasRateScript.ShowRate();
    }
}
