/*
 * Animates a slider and a "cur/max" label from the last shown score to a new one, and shows the
 * number in yellow once it reaches the maximum.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

using Language;

namespace Sudoku
{
    public class ScoreBarScp : MonoBehaviour
    {
        private int score = 0;
        private Slider slider;
        private Text number;

        void Start()
        {
            slider = GetComponent<Slider>();
            number = transform.Find("Number").GetComponent<Text>();
        }

        /// <summary>
        /// The slider value is cur/max clamped to 0..1; score is stored so the next animation
        /// starts from here.
        /// </summary>
        private void SetNumber(int cur, int max)
        {
            float f = (float)cur / (float)max;
            f = Mathf.Min(1f, f);
            f = Mathf.Max(0f, f);
            this.slider.value = f;

            if (cur >= max)
            {
                number.text = $"<color=#FFFF00FF>{cur}</color>/{max}";
            }
            else
            {
                number.text = $"{cur}/{max}";
            }

            this.score = cur;
        }

        public void ShowScore(int scoreTo, int maxScore)
        {
            // Stopping earlier coroutines keeps a single animation running; a new call restarts
            // from the last value reached.
            StopAllCoroutines();
            StartCoroutine(ShowScoreCoroutine(scoreTo, maxScore));
        }

        IEnumerator ShowScoreCoroutine(int scoreTo, int maxScore)
        {
            SetNumber(score, maxScore);
            yield return new WaitForSeconds(.1f);

            int scoreCurrent = score;
            // Integer division takes a tenth of the distance, at least 1 in size. For example, 0
            // to 25 uses step 2; 24 overshoots to 26, and because that gap of 1 is below the step,
            // the value snaps to 25.
            int step = (scoreTo - scoreCurrent) / 10;
            if (step == 0)
            {
                if (scoreCurrent < scoreTo)
                {
                    step = 1;
                }
                else if (scoreCurrent > scoreTo)
                {
                    step = -1;
                }
            }

            while (scoreCurrent - scoreTo != 0)
            {
                scoreCurrent += step;
                if (Mathf.Abs(scoreCurrent - scoreTo) < Mathf.Abs(step))
                {
                    scoreCurrent = scoreTo;
                }
                SetNumber(scoreCurrent, maxScore);

                yield return new WaitForSeconds(.1f);
            }
        }
    }
}
