/*
 * Builds and shows a twelve-entry month picker. Start clones the Drop01 child eleven times into
 * Drop02 to Drop12 and rescales the grid from originWidth by originHeight to the real size. Show
 * uses that list, so it must run after Start. Show hides every entry, then reveals the chosen
 * year's months one at a time and marks the month passed in as yyyyMM.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ToolsScp;
using UnityEngine;
using UnityEngine.UI;

namespace Sudoku
{
    public class MonthDropListScp : MonoBehaviour
    {
        public float originWidth, originHeight;

        private MonthDropScp[] monthDropScpList = null;
        private const int monthCnt = 12;
        // Start is called before the first frame update
        void Start()
        {
            // The null check keeps the clones from being built twice.
            if (monthDropScpList == null)
            {
                monthDropScpList = new MonthDropScp[monthCnt];
                monthDropScpList[0] = transform.Find("Drop01").GetComponent<MonthDropScp>();
                for (int i = 1;  i < monthCnt; ++i) {
                    var monthDropScp = Instantiate(monthDropScpList[0].gameObject, monthDropScpList[0].transform.position, monthDropScpList[0].transform.rotation, transform).GetComponent<MonthDropScp>();
                    // i is zero-based, so i 1 names the clone Drop02.
                    monthDropScp.name = string.Format("Drop{0:D2}", (i + 1));
                    monthDropScpList[i] = monthDropScp;
                }
            }
            RectTransform rect = GetComponent<RectTransform>();
            float ratioOfWidth = rect.rect.size.x / originWidth;
            float ratioOfHeight = rect.rect.size.y / originHeight;
            GridLayoutGroup gridLayoutGroup = GetComponent<GridLayoutGroup>();
            gridLayoutGroup.padding.left = (int) (gridLayoutGroup.padding.left * ratioOfWidth);
            gridLayoutGroup.padding.right = (int)(gridLayoutGroup.padding.right * ratioOfWidth);
            gridLayoutGroup.padding.top = (int)(gridLayoutGroup.padding.top * ratioOfHeight); ;
            gridLayoutGroup.padding.bottom = (int)(gridLayoutGroup.padding.bottom * ratioOfHeight);
            gridLayoutGroup.cellSize = new Vector2(gridLayoutGroup.cellSize.x * ratioOfWidth, gridLayoutGroup.cellSize.y * ratioOfHeight);
            gridLayoutGroup.spacing = new Vector2(gridLayoutGroup.spacing.x * ratioOfWidth, gridLayoutGroup.spacing.y * ratioOfHeight);
        }

        public void Show(string month)
        {
            // Stopping the previous reveal keeps two quick Show calls from interleaving.
            StopAllCoroutines();
            for (int i = 0; i < monthCnt; ++i)
            {
                monthDropScpList[i].Hide();
            }
            StartCoroutine(ShowCoroutine(month));
        }

        IEnumerator ShowCoroutine(string month)
        {
            var waitSec = 0.02f;
            yield return new WaitForSeconds(waitSec);
            var day = string.Format("{0}01", month);
            // The yyyyMM string gets day 01 and a round trip through GetTimeStamp and GetDateTime,
            // which returns the same local date, so only its year is used.
            int tsBegin = Tools.GetTimeStamp(DateTime.ParseExact(day, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture));
            DateTime dtBegin = Tools.GetDateTime(tsBegin);
            string y = dtBegin.ToString("yyyy");
            for (int i = 0; i < monthCnt; ++i)
            {
                string _month = string.Format("{0}{1:D2}", y, i + 1);
                // Only the entry equal to the given month is marked chosen.
                bool isChoosed = _month == month;
                monthDropScpList[i].Show(_month, isChoosed);
                yield return new WaitForSeconds(waitSec);
            }
        }
    }
}
