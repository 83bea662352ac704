/*
 * Slides the settings panel between its starting scene position and the SudokuCalendarShow
 * position. Show and Hide only set a direction, and each Update moves the panel about 0.3 s worth
 * of travel per second until it snaps onto the target. The return button's text is localised once
 * at start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Language;

namespace Sudoku
{
    public class SudokuSettingScp : MonoBehaviour
    {
        private Vector3 positionHide;
        private Vector3 positionShow;
        private float moveSpeed;
        private float moveDistance;
        private bool isShow = false;
        /// <summary>
        /// 1 means sliding toward the shown position, -1 toward the hidden one, and 0 means still.
        /// </summary>
        private int moveStatus = 0;

        void Start()
        {
            positionHide = transform.position;
            positionShow = GameObject.Find("SudokuCalendarShow").transform.position;
            moveDistance = Vector3.Distance(positionShow, positionHide);
            // At this speed a full slide takes about 0.3 s; for example, a 300-unit gap gives 1000
            // units/s.
            moveSpeed = moveDistance / 0.3f;

            LanguageBase.SetLanguage_Text(transform.Find("ReturnButton").Find("Text"), null);
        }
        void Update()
        {
            if (moveStatus != 0)
            {
                Vector3 target = moveStatus > 0 ? positionShow : positionHide;
                // Within 1% of the full distance the panel snaps onto the target and stops moving.
                if (Vector3.Distance(transform.position, target) < moveDistance / 100)
                {
                    transform.position = target;
                    moveStatus = 0;
                }
                else
                {
                    float realSpeed = moveSpeed * Time.deltaTime;
                    transform.position = Vector3.MoveTowards(transform.position, target, realSpeed);
                }
            }
        }
        public bool IsShow()
        {
            return isShow;
        }
        public void Show()
        {
            // Repeated Show calls while the panel is shown, or sliding in, change nothing; the
            // same holds for Hide in reverse.
            if (!IsShow())
            {
                moveStatus = 1;
                isShow = true;
            }
        }
        public void Hide()
        {
            if (IsShow())
            {
                moveStatus = -1;
                isShow = false;
            }
        }
        private IEnumerator MoveCoroutine(Vector3 positionTo)
        {
            float timeCost = 0.5f;
            Vector3 positionFrom = this.transform.position;
            float theta = 0;
            while (theta <= Mathf.PI / 2)
            {
                float ratio = Mathf.Sin(theta);

                this.transform.position = Vector3.Lerp(positionFrom, positionTo, ratio);
                float delta = Mathf.PI / (timeCost / Time.deltaTime);
                theta += delta;

                yield return new WaitForSeconds(Time.deltaTime);
            }
            this.transform.position = positionTo;
        }
    }
}
