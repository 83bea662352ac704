/*
 * Displays an integer as a row of digit images and can count toward it or fade it out. Awake
 * collects the child images ScoreBoard0 onward and records each one's starting alpha. The private
 * ShowScore overload turns the number into digit textures loaded from Resources. The public
 * ShowScore either jumps to the value or starts a counting coroutine. HideAfterWhile fades the
 * background and digits by scaling the recorded alphas, and RecoverHide restores them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CubeClear
{
    public class ScoreScp : MonoBehaviour
    {
        /// <summary>
        /// Maps each decimal digit to the Resources path of its texture; only the keys 0 to 9
        /// exist.
        /// </summary>
        static Dictionary<int, string> texPathNum = new Dictionary<int, string>()
        {
            { 0, "CubeClear/Menu/Num/shuzifenshu0" },
            { 1, "CubeClear/Menu/Num/shuzifenshu1" },
            { 2, "CubeClear/Menu/Num/shuzifenshu2" },
            { 3, "CubeClear/Menu/Num/shuzifenshu3" },
            { 4, "CubeClear/Menu/Num/shuzifenshu4" },
            { 5, "CubeClear/Menu/Num/shuzifenshu5" },
            { 6, "CubeClear/Menu/Num/shuzifenshu6" },
            { 7, "CubeClear/Menu/Num/shuzifenshu7" },
            { 8, "CubeClear/Menu/Num/shuzifenshu8" },
            { 9, "CubeClear/Menu/Num/shuzifenshu9" },
        };

        public enum ALIGN
        {
            LEFT = 0,
            RIGHT,
        }
        /// <summary>
        /// Number of digit slots. Awake expects children named ScoreBoard0 up to ScoreBoard{n-1}
        /// and sizes both arrays from this value.
        /// </summary>
        public int scoreBoardNum = 5;
        private RawImage[] scoreBoardArr;
        int score = 0;
        /// <summary>
        /// Background alpha as set in the scene, used as the fully visible level for fades.
        /// </summary>
        private float colorAlpha;
        private float[] scoreBoardColorAlpha;

        /// <summary>
        /// Handles of the running count and the running fade, so each new call stops the previous
        /// one of its kind.
        /// </summary>
        IEnumerator showScoreCoroutin = null;
        IEnumerator hideAfterWhileCoroutine = null;

        void Awake()
        {
            // colorAlpha is only captured when the root has a RawImage.
            if(GetComponent<RawImage>() != null)
            {
                Language.LanguageBase.SetLanguage_RawImage2(this.transform);
                colorAlpha = GetComponent<RawImage>().color.a;
            }
            if (GetComponent<Text>() != null)
            {
                Language.LanguageBase.SetLanguage_Text(this.transform);
            }
            scoreBoardArr = new RawImage[scoreBoardNum];
            scoreBoardColorAlpha = new float[scoreBoardNum];
            for (int i = 0; i < scoreBoardNum; i++)
            {
                var name = string.Format("ScoreBoard{0}", i);
                var obj = transform.Find(name).GetComponent<RawImage>();
                scoreBoardArr[i] = obj;
                scoreBoardColorAlpha[i] = obj.GetComponent<RawImage>().color.a;
            }
            // Starts with every slot hidden and the score at 0.
            ClearScoreBoard();
        }

        void ClearScoreBoard()
        {
            foreach (var obj in scoreBoardArr)
            {
                obj.gameObject.SetActive(false);
            }
            score = 0;
        }

        public int GetScore()
        {
            return score;
        }

        public void ShowScore(int _score, ALIGN _align = ALIGN.LEFT, bool _smooth = false)
        {
            // A non-smooth request, or one for the value already shown, redraws at once. Otherwise
            // any running count is replaced by one that starts from the current value.
            if(score == _score || !_smooth)
            {
                ShowScore(_score, _align);
            }
            else if (_smooth)
            {
                if(showScoreCoroutin != null)
                    StopCoroutine(showScoreCoroutin);
                showScoreCoroutin = ShowScoreSmooth(_score, _align);
                StartCoroutine(showScoreCoroutin);
            }
        }

        IEnumerator ShowScoreSmooth(int _score, ALIGN _align = ALIGN.LEFT)
        {
            var scoreCurrent = score;
            var scoreTo = _score;
            // The step is a tenth of the gap, or ±1 for gaps under 10. Going from 0 to 23 shows 2,
            // 4 … 20, then snaps to 23.
            var step = (scoreTo - scoreCurrent) / 10;
            if(step == 0)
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
                ShowScore(scoreCurrent, _align);
                yield return new WaitForSeconds(0.1f);
            }
        }

        void ShowScore(int _score, ALIGN _align = ALIGN.LEFT)
        {
            ClearScoreBoard();
            var str = _score.ToString();
            var arr = str.ToCharArray();
            // A number with more digits than slots shows 9 in every slot, so with five slots
            // 123456 appears as 99999.
            if(arr.Length > scoreBoardNum)
            {
                for(int i = 0; i < scoreBoardNum; i++)
                {
                    ShowScore(9, i);
                }
            }
            else
            {
                for (int i = 0; i < scoreBoardNum; i++)
                {
                    // -1 marks a slot that stays hidden.
                    int num = -1;
                    switch (_align)
                    {
                        case ALIGN.LEFT:
                            {
                                // LEFT fills slots from 0 onward and leaves the rest hidden: with
                                // five slots, 42 fills only slots 0 and 1.
                                if (i < arr.Length)
                                    num = int.Parse(arr[i].ToString());
                            }
                            break;
                        case ALIGN.RIGHT:
                            {
                                // RIGHT zero-fills the leading slots and offsets the rest by
                                // scoreBoardNum - length: with five slots, 42 shows 00042, and
                                // slot 3 reads arr[0].
                                if (scoreBoardNum - i > arr.Length)
                                {
                                    num = 0;
                                }
                                else
                                {
                                    var ind = i - (scoreBoardNum - arr.Length);
                                    num = int.Parse(arr[ind].ToString());
                                }
                            }
                            break;
                    }
                    if (num >= 0)
                    {
                        ShowScore(num, i);
                    }
                }
            }
            // Set after drawing, because ClearScoreBoard resets it to 0.
            score = _score;
        }

        void ShowScore(int num, int pos)
        {
            var obj = scoreBoardArr[pos];
            obj.gameObject.SetActive(true);
            // num must be a single digit, because texPathNum has no other keys.
            var path = texPathNum[num];
            obj.texture = Resources.Load<Texture2D>(path);
        }

        /// <summary>
        /// With active set to true, the object stays enabled but transparent after the fade;
        /// otherwise it is deactivated.
        /// </summary>
        public void HideAfterWhile(float seconds = 1, bool active = false)
        {
            if(hideAfterWhileCoroutine != null)
                StopCoroutine(hideAfterWhileCoroutine);
            hideAfterWhileCoroutine = HideAfterWhileCoroutine(seconds, active);
            StartCoroutine(hideAfterWhileCoroutine);
        }

        /// <summary>
        /// Resets the background and each slot to the alphas recorded in Awake. It needs a RawImage
        /// on the root.
        /// </summary>
        public void RecoverHide()
        {
            var img = GetComponent<RawImage>();
            img.color = new Color(img.color.r, img.color.g, img.color.b, colorAlpha);
            for(int i = 0; i < scoreBoardArr.Length; i++)
            {
                var obj = scoreBoardArr[i];
                var alpha = scoreBoardColorAlpha[i];
                obj.color = new Color(img.color.r, img.color.g, img.color.b, alpha);
            }
        }

        IEnumerator HideAfterWhileCoroutine(float seconds, bool active)
        {
            float theta = 0.0f;
            var img = GetComponent<RawImage>();
            // Every fade starts from the full recorded alphas and waits 0.1 s before dimming.
            RecoverHide();
            yield return new WaitForSeconds(.1f);
            while (theta < Mathf.PI / 2.0f)
            {
                // Each alpha is its recorded value times cos(theta), so all parts reach zero
                // together and keep their relative opacity.
                img.color = new Color(img.color.r, img.color.g, img.color.b, colorAlpha * Mathf.Cos(theta));
                for (int i = 0; i < scoreBoardArr.Length; i++)
                {
                    var imgNum = scoreBoardArr[i];
                    var alphaNum = scoreBoardColorAlpha[i];
                    imgNum.color = new Color(img.color.r, img.color.g, img.color.b, alphaNum * Mathf.Cos(theta));
                }
                // Theta grows by (π/2)·deltaTime/seconds and reaches π/2 after roughly the given
                // number of seconds.
                float delta = Mathf.PI / 2.0f / (seconds / Time.deltaTime);
                theta += delta;
                yield return new WaitForSeconds(Time.deltaTime);
            }
            if(!active)
                gameObject.SetActive(false);
        }
    }
}
