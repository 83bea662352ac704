/*
 * Drives the round board. SetLevel writes the level into the ScoreLevel child right-aligned,
 * SetInfo localizes the Info text, and HideAfterWhile fades the board out. The fade takes the
 * board image and the Info text down together over two seconds while ScoreLevel runs its own fade,
 * then deactivates the whole board.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CubeClear
{
    public class RoundBoardScp : MonoBehaviour
    {
        public void SetLevel(int level)
        {
            var score = transform.Find("ScoreLevel").GetComponent<ScoreScp>();
            // Restores the digits' stored alpha, so a board faded in an earlier round becomes
            // visible again before the new digits appear.
            score.RecoverHide();
            score.ShowScore(level, ScoreScp.ALIGN.RIGHT);
        }

        public void SetInfo()
        {
            var text = transform.Find("Info").GetComponent<Text>();
            Language.LanguageBase.SetLanguage_Text(text.transform);
        }


        public void HideAfterWhile()
        {
            StartCoroutine(HideAfterWhileCoroutine());
        }

        IEnumerator HideAfterWhileCoroutine()
        {
            var img = GetComponent<RawImage>();
            var scoreScp = transform.Find("ScoreLevel").GetComponent<ScoreScp>();
            var info = transform.Find("Info").GetComponent<Text>();
            float seconds = 2.0f;
            float theta = 0.0f;

            // Passing true keeps the ScoreLevel object active after its fade; the board itself is
            // deactivated once this loop ends.
            scoreScp.HideAfterWhile(seconds, true);

            while (theta < Mathf.PI / 2.0f)
            {
                img.color = new Color(img.color.r, img.color.g, img.color.b, Mathf.Cos(theta));
                info.color = new Color(info.color.r, info.color.g, info.color.b, Mathf.Cos(theta));
                float delta = Mathf.PI / 2.0f / (seconds / Time.deltaTime);
                theta += delta;
                yield return new WaitForSeconds(Time.deltaTime);
            }
            gameObject.SetActive(false);
        }
    }
}
