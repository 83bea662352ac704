/*
 * Shows a localized rank message for a statistics dimension and fades it out. ShowScoreRank fills
 * the Text child from the dimension name and the rank. HideAfterWhile stops any running fade and
 * starts one that takes the image and text from full opacity to transparent along a cosine curve,
 * then deactivates the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CubeClear
{
    public class ScoreRankPraiseImgScp : MonoBehaviour
    {
        public void ShowScoreRank(ToolsStatisticsDimButtonScp.Dimension dim, int rank)
        {
            Language.LanguageBase.SetLanguage_Text(transform.Find("Text"), dim.ToString(), rank);
        }

        public void HideAfterWhile(float seconds = 2.0f)
        {
            StopAllCoroutines();
            StartCoroutine(HideAfterWhileCoroutine(seconds));
        }

        IEnumerator HideAfterWhileCoroutine(float seconds)
        {
            var img = GetComponent<RawImage>();
            var text = transform.Find("Text").GetComponent<Text>();
            // Alpha is reset to 1 first, so a repeated call restarts from fully visible instead of
            // from a half-faded state.
            img.color = new Color(img.color.r, img.color.g, img.color.b, 1.0f);
            text.color = new Color(text.color.r, text.color.g, text.color.b, 1.0f);
            float theta = 0.0f;
            while (theta < Mathf.PI / 2.0f)
            {
                var v = Mathf.Cos(theta);
                img.color = new Color(img.color.r, img.color.g, img.color.b, v);
                text.color = new Color(text.color.r, text.color.g, text.color.b, v);
                float delta = Mathf.PI / 2.0f / (seconds / Time.deltaTime);
                theta += delta;
                yield return new WaitForSeconds(Time.deltaTime);
            }
            gameObject.SetActive(false);
        }
    }
}
