/*
 * Owns a seven-bar top-score chart and the dimension buttons beneath it. Awake caches the title,
 * the bars named Bar0 upward under BarLayout, and one button for each named dimension under
 * DimLayout. It also hides the Close button when the chart sits inside the game-over panel.
 * ShowChartFirstTime and ShowChartGameOver pick a dimension and click its button. That button
 * gathers the data and calls back into ShowChart, which sizes each bar against the tallest value
 * and hides unused bars.
 */
namespace CubeClear {

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ToolsScp;

public class ToolsStatisticsImgScp : MonoBehaviour {

    private float barMaxHeight;
    private List<RawImage> barList = new List<RawImage>();
    private Text title;
    private Dictionary<ToolsStatisticsDimButtonScp.Dimension, ToolsStatisticsDimButtonScp> dimDict = new Dictionary<ToolsStatisticsDimButtonScp.Dimension, ToolsStatisticsDimButtonScp>();
    /// <summary>
    /// Bar count shared by every chart; ShowTopScore pads its data to this many bars.
    /// </summary>
    private static int barNum = 7;

    public static int GetBarNum()
    {
        return barNum;
    }

    void Awake()
    {
        title = this.transform.Find("Title").GetComponent<Text>();

        for (int idx = 0; idx < barNum; idx++)
        {
            barList.Add(GetBar(idx));
        }

        // Every bar height is later scaled against Bar0's height as it is at Awake.
        barMaxHeight = barList[0].GetComponent<RectTransform>().rect.height;

        // NONE has no button name, so it stays out of dimDict.
        foreach (ToolsStatisticsDimButtonScp.Dimension dim in System.Enum.GetValues(typeof(ToolsStatisticsDimButtonScp.Dimension)))
        {
            ToolsStatisticsDimButtonScp toolsStatisticsDimButtonScp = GetDim(dim);
            if (toolsStatisticsDimButtonScp != null)
                dimDict[dim] = toolsStatisticsDimButtonScp;
        }

        if(this.transform.parent.name == "GameOverStatisticModImg")
        {
            Transform btnTr = this.transform.Find("Close");
            if (btnTr)
                btnTr.gameObject.SetActive(false);
        }
        else
        {
            Transform btnTr = this.transform.Find("Close");
            if(btnTr)
                btnTr.gameObject.SetActive(true);
        }

        // restore previous image if close this image window without any actions
        this.transform.Find("Close").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            // Passes false to ToolsRestor, while the undo confirmation passes true.
            CubeClearBoardScp cubeClearBoardScp = GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>().GetBoard();
            cubeClearBoardScp.ToolsRestor(false);
        });
    }

    /// <summary>
    /// Runs the localisation helpers on the title and on each dimension button after Awake has
    /// collected them.
    /// </summary>
    void Start()
    {
        Language.LanguageBase.SetLanguage_Text(title.transform);

        foreach (ToolsStatisticsDimButtonScp dimButton in dimDict.Values)
        {
            Language.LanguageBase.SetLanguage_Image(dimButton.transform);
        }
    }

    /// <summary>
    /// Resets every button's selection and size; DeClick ignores buttons that are not chosen.
    /// </summary>
    public void RestoreAllDimButton()
    {
        foreach (KeyValuePair<ToolsStatisticsDimButtonScp.Dimension, ToolsStatisticsDimButtonScp> kv in dimDict)
        {
            ToolsStatisticsDimButtonScp toolsStatisticsDimButtonScp = kv.Value;
            toolsStatisticsDimButtonScp.DeClick();
        }
    }

    public void ShowChartFirstTime()
    {
        // Clearing every button first lets Click run even when DAY was already chosen, since Click
        // returns early for a chosen button.
        this.RestoreAllDimButton();
        dimDict[ToolsStatisticsDimButtonScp.Dimension.DAY].Click();
    }

    public void ShowChartGameOver()
    {
        string gameId = GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>().GetBoard().GetGameId();

        this.RestoreAllDimButton();
        // Checked from the widest window to the narrowest. The first window in which the finished
        // game ranks supplies the title text and rank, and its chart is shown.
        ToolsStatisticsDimButtonScp.Dimension[] dims = new ToolsStatisticsDimButtonScp.Dimension[] {
            ToolsStatisticsDimButtonScp.Dimension.HISTORY,
            ToolsStatisticsDimButtonScp.Dimension.MONTH,
            ToolsStatisticsDimButtonScp.Dimension.WEEK,
            ToolsStatisticsDimButtonScp.Dimension.DAY,
        };

        bool getWithinTopN = false;
        foreach (ToolsStatisticsDimButtonScp.Dimension dim in dims)
        {
            int rank = ToolsStatisticsDimButtonScp.GetCurrentGameRank(gameId, dim);
            if (rank > 0)
            {
                Language.LanguageBase.SetLanguage_Text(title.transform, dim.ToString(), rank);
                dimDict[dim].Click();
                getWithinTopN = true;
                break;
            }
        }

        // not in any top n record, show today
        if (!getWithinTopN)
        {
            // NONE serves only as a title key here; the chart still shows DAY.
            Language.LanguageBase.SetLanguage_Text(title.transform, ToolsStatisticsDimButtonScp.Dimension.NONE.ToString());
            dimDict[ToolsStatisticsDimButtonScp.Dimension.DAY].Click();
        }
    }

    /// <summary>
    /// Expects no more values than bars, since each value indexes barList. Heights scale against
    /// the largest value: with values 200 and 500 and a barMaxHeight of 100, the bars are 40 and
    /// 100 high.
    /// </summary>
    public void ShowChart(List<Tuple<string, int>> values)
    {
        // get max Y and show bar
        int maxY = int.MinValue;
        foreach (Tuple<string, int> tup in values)
        {
            if (tup.T2 > maxY)
            {
                maxY = tup.T2;
            }
        }

        // active all bar 
        foreach (RawImage bar in barList)
        {
            bar.gameObject.SetActive(true);
        }

        for (int idx = 0; idx < values.Count; idx++)
        {
            RawImage bar = barList[idx];
            string strX = values[idx].T1;
            int valueY = values[idx].T2;

            // show  X
            SetBarX(bar, strX);

            // show Y
            SetBarY(bar, valueY.ToString());

            float barHeight = (1.0f * valueY / maxY) * barMaxHeight;
            RectTransform rectTransform = bar.GetComponent<RectTransform>();
            rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, barHeight);
        }

        // hide not use
        for (int idx = values.Count; idx < barList.Count; idx++)
        {
            RawImage bar = barList[idx];
            bar.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns null for a dimension without a button name instead of searching for it.
    /// </summary>
    private ToolsStatisticsDimButtonScp GetDim(ToolsStatisticsDimButtonScp.Dimension dimType)
    {
        string name = GetDimName(dimType);
        return name != null ? this.transform.Find("DimLayout").Find(name).GetComponent<ToolsStatisticsDimButtonScp>() : null;
    }

    private string GetDimName(ToolsStatisticsDimButtonScp.Dimension dimType)
    {
        string name = null;
        switch (dimType)
        {
            case ToolsStatisticsDimButtonScp.Dimension.DAY:
                name = "DimDayButton";
                break;
            case ToolsStatisticsDimButtonScp.Dimension.WEEK:
                name = "DimWeekButton";
                break;
            case ToolsStatisticsDimButtonScp.Dimension.MONTH:
                name = "DimMonthButton";
                break;
            case ToolsStatisticsDimButtonScp.Dimension.HISTORY:
                name = "DimHistoryButton";
                break;
        }

        return name;
    }

    private RawImage GetBar(int idx)
    {
        string name = GetBarName(idx);
        return this.transform.Find("BarLayout").Find(name).GetComponent<RawImage>();
    }

    private string GetBarName(int idx)
    {
        return string.Format("Bar{0}", idx);
    }

    private void SetBarX(RawImage bar, string str)
    {
        Text text = bar.transform.Find("X").GetComponent<Text>();
        text.text = str;
    }

    private void SetBarY(RawImage bar, string str)
    {
        Text text = bar.transform.Find("Y").GetComponent<Text>();
        text.text = str;
    }

}

}
