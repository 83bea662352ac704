/*
 * Drives one day cell of a calendar. SetDay stores a yyyyMMdd day, and Start finds the child
 * graphics and calls ShowDay, so SetDay must run before Start. ShowDay asks GameRecorderScp for
 * the day's completion ratio and shows a hook when finished, nothing when unplayed, or an animated
 * progress circle in between. OnClick and DeClick toggle the selection outline and its flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

namespace Sudoku {
    public class DayPrefScp : MonoBehaviour {

        private string day;
        private int weekth, week;
        
        private bool isInteractive = false;
        /// <summary>
        /// Set by OnClick and cleared by DeClick; ShowDay hides the outline but leaves this flag
        /// alone.
        /// </summary>
        private bool isOnClick = false;

        /// <summary>
        /// Only ever set to true, when ShowDay finds a ratio of 1 or more; a later lower ratio does
        /// not clear it.
        /// </summary>
        private bool isCompleted = false;

        Text dayText;
        RawImage outlineImg;
        Image circleImg, circleBgImg;
        RawImage hookImg;

        void Start() {
            dayText = transform.Find("Day").GetComponent<Text>();
            outlineImg = transform.Find("Outline").GetComponent<RawImage>();
            circleImg = transform.Find("Circle").GetComponent<Image>();
            circleBgImg = transform.Find("CircleBG").GetComponent<Image>();
            hookImg = transform.Find("Hook").GetComponent<RawImage>();

            ShowDay();
        }

        public void SetDay(string _day, int _weekth, int _week)
        {
            day = _day;
            weekth = _weekth;
            week = _week;
        }

        public string GetDay()
        {
            return day;
        }
        
        public void ShowDay()
        {
            DateTime dt = DateTime.ParseExact(day, "yyyyMMdd", CultureInfo.InvariantCulture);
            // The SudokuCalendarScp must sit three parents up; its gameMode selects which records
            // the ratio is read from.
            SudokuCalendarScp sudokuCalendarScp = transform.parent.parent.parent.GetComponent<SudokuCalendarScp>();
            dayText.text = dt.ToString("dd");
            outlineImg.gameObject.SetActive(false);
            GameRecorderScp gameRecorder = GameRecorderScp.GetGameRecorder();
            float ratio = gameRecorder.GetRatioOfDay(sudokuCalendarScp.gameMode, dt);
            if (ratio >= 1f)
            {
                circleImg.fillAmount = 1f;
                circleImg.gameObject.SetActive(false);
                circleBgImg.gameObject.SetActive(false);
                hookImg.gameObject.SetActive(true);
                isCompleted = true;
            }
            else if (ratio <= 0f)
            {
                circleImg.fillAmount = 0f;
                circleImg.gameObject.SetActive(false);
                circleBgImg.gameObject.SetActive(false);
                hookImg.gameObject.SetActive(false);
            }
            else {
                circleImg.gameObject.SetActive(true);
                circleBgImg.gameObject.SetActive(true);
                hookImg.gameObject.SetActive(false);
                // Stops any running fill animation so that calling ShowDay again does not leave
                // two coroutines writing fillAmount.
                StopAllCoroutines();
                StartCoroutine(CircleCoroutine(ratio));
            }
            // Days whose DateScale is above 1 are drawn at half alpha and marked not interactive;
            // all others get full alpha.
            if (SudokuCalendarScp.DateScale(dt) > 1)
            {
                isInteractive = false;
                dayText.color = new Color(dayText.color.r, dayText.color.g, dayText.color.b, 0.5f);
            }
            else
            {
                isInteractive = true;
                dayText.color = new Color(dayText.color.r, dayText.color.g, dayText.color.b, 1f);
            }
        }

        public bool IsInteractive()
        {
            return isInteractive;
        }

        public bool IsCompleted()
        {
            return isCompleted;
        }
        
        public bool IsOnClick()
        {
            return isOnClick;
        }

        public void OnClick()
        {
            outlineImg.gameObject.SetActive(true);
            isOnClick = true;
        }

        public void DeClick()
        {
            outlineImg.gameObject.SetActive(false);
            isOnClick = false;
        }

        IEnumerator CircleCoroutine(float ratio)
        {
            float _ratio = 0f;
            while (_ratio < ratio)
            {
                circleImg.fillAmount = _ratio;
                // 1 / (1 / deltaTime) equals deltaTime, so the fill grows about one full circle
                // per second: a ratio of 0.5 takes roughly half a second.
                float ratioStep = 1f / (1f / Time.deltaTime);
                _ratio += ratioStep;
                yield return new WaitForSeconds(Time.deltaTime);
            }
            // The loop's last write is below ratio, so the exact value is set once the loop exits.
            circleImg.fillAmount = ratio;
        }
    }
}
