/*
 * Shows a localized praise image and fades it out. ShowPraise picks the image for the given
 * PraiseType, activates the object and restarts a one-second fade coroutine. That coroutine lowers
 * the RawImage alpha along a cosine curve and then deactivates the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CubeClear
{
    public class PraiseImgScp : MonoBehaviour
    {
        public enum PraiseType
        {
            HAO = 0,
            TAIBANGLE,
            BUKESIYI,
            TIANA,
        }

        /// <summary>
        /// Handle of the running fade, kept so that a new ShowPraise can stop it before starting
        /// another.
        /// </summary>
        IEnumerator deActiveAfterWhileCoroutine = null;

        IEnumerator DeActiveAfterWhile()
        {
            var img = GetComponent<RawImage>();
            float theta = 0.0f;
            float seconds = 1.0f;
            while (theta < Mathf.PI / 2.0f)
            {
                var v = Mathf.Cos(theta);
                img.color = new Color(img.color.r, img.color.g, img.color.b, v);
                // Theta grows by (π/2)·deltaTime/seconds, so it reaches π/2 after about one
                // second; at 0.02 s per frame that is 50 steps.
                float delta = Mathf.PI / 2.0f / (seconds / Time.deltaTime);
                theta += delta;
                yield return new WaitForSeconds(Time.deltaTime);
            }
            gameObject.SetActive(false);
        }

        public void ShowPraise(PraiseType praiseType)
        {
            Language.LanguageBase.SetLanguage_RawImage2(transform, praiseType.ToString());
            gameObject.SetActive(true);
            if (deActiveAfterWhileCoroutine != null)
                StopCoroutine(deActiveAfterWhileCoroutine);
            deActiveAfterWhileCoroutine = DeActiveAfterWhile();
            StartCoroutine(deActiveAfterWhileCoroutine);
        }
    }
}
