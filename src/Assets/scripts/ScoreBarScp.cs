/*
 * Animates a slider and a "cur/max" label toward a target score. ShowScore cancels any running
 * count and starts a coroutine that moves from the last displayed value to the target. It moves in
 * steps of a tenth of the gap, one step every 0.1 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CubeClear
{
    public class ScoreBarScp : MonoBehaviour
    {
        /// <summary>
        /// Last value passed to SetNumber, so an interrupted count resumes from what is on screen.
        /// </summary>
        int score = 0;
        Slider slider;
        Text number;

        private void Start()
        {
            slider = GetComponent<Slider>();
            number = transform.Find("Number").GetComponent<Text>();
        }

        void SetNumber(int cur, int max)
        {
            // The fill is cur/max clamped to [0,1]. Once cur reaches max, the label shows cur in
            // yellow through a rich-text color tag.
            float scale = (float)cur / (float)max;
            scale = Mathf.Min(1.0f, scale);
            scale = Mathf.Max(0.0f, scale);
            slider.value = scale;
            number.text = cur < max ? string.Format("{0}/{1}", cur, max) : string.Format("<color=#FFFF00FF>{0}</color>/{1}", cur, max);
            score = cur;
        }

        public void ShowScore(int scoreTo, int maxScore)
        {
            StopAllCoroutines();
            StartCoroutine(ShowScoreCoroutine(scoreTo, maxScore));
        }

        IEnumerator ShowScoreCoroutine(int scoreTo, int maxScore)
        {
            SetNumber(score, maxScore);
            yield return new WaitForSeconds(0.1f);
            var scoreCurrent = score;
            // The step is an integer. Going from 0 to 57 gives a step of 5, which shows 5, 10 …
            // 50; the next step lands on 55, within one step of 57, and snaps to 57. Gaps under 10
            // fall back to ±1.
            var step = (scoreTo - scoreCurrent) / 10;
            if (step == 0)
            {
                if (scoreCurrent < scoreTo)
                    step = 1;
                else if (scoreCurrent > scoreTo)
                    step = -1;
            }
            while (scoreCurrent - scoreTo != 0)
            {
                scoreCurrent += step;
                if (Mathf.Abs(scoreCurrent - scoreTo) < Mathf.Abs(step))
                    scoreCurrent = scoreTo;
                SetNumber(scoreCurrent, maxScore);
                yield return new WaitForSeconds(0.1f);
            }
        }
    }
}
