/*
 * Drives one dimension button of a top-score bar chart and holds the static queries behind it.
 * Click first deselects every sibling through the ToolsStatisticsImgScp two levels up. It then
 * collects this dimension's top scores, pads them to the chart's bar count, hands them to
 * ShowChart and scales itself up; DeClick scales it back. GetTopScore filters the current board's
 * score records by the dimension's time window and the game mode's threshold, keeps the highest N
 * and orders them by time. The rank and membership queries reuse GetTopScore.
 */
namespace CubeClear {

using DateTime = System.DateTime;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ToolsScp;

public class ToolsStatisticsDimButtonScp : MonoBehaviour
{
    public enum Dimension
    {
        NONE,
        DAY,
        WEEK,
        MONTH,
        HISTORY
    }

    /// <summary>
    /// Display labels for the four chart dimensions; NONE has no label.
    /// </summary>
    public static Dictionary<Dimension, string> DimensionName = new Dictionary<Dimension, string>()
    {
        {Dimension.DAY, "当天"},
        {Dimension.WEEK, "当周"},
        {Dimension.MONTH, "当月"},
        {Dimension.HISTORY, "历史"}
    };

    /// <summary>
    /// For each game mode, the lowest score a record needs to appear in each dimension;
    /// ShowTopScore also uses it as the height of padding bars. A mode or dimension missing here,
    /// NONE included, makes the lookups throw KeyNotFoundException.
    /// </summary>
    public static Dictionary<home.GameStarterScp.GAMEMODE, Dictionary<Dimension, int>> gameScoreThreshold = new Dictionary<home.GameStarterScp.GAMEMODE, Dictionary<Dimension, int>>()
    {
        {home.GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN,
         new Dictionary<Dimension, int>(){
          {Dimension.DAY, 200},
          {Dimension.WEEK, 500},
          {Dimension.MONTH, 1000},
          {Dimension.HISTORY, 2000}
         }},
        {home.GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN,
         new Dictionary<Dimension, int>(){
          {Dimension.DAY, 200},
          {Dimension.WEEK, 500},
          {Dimension.MONTH, 1000},
          {Dimension.HISTORY, 2000}
         }},
        {home.GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI,
         new Dictionary<Dimension, int>(){
          {Dimension.DAY, 2000},
          {Dimension.WEEK, 5000},
          {Dimension.MONTH, 10000},
          {Dimension.HISTORY, 20000}
         }},
        {home.GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI,
         new Dictionary<Dimension, int>(){
          {Dimension.DAY, 2000},
          {Dimension.WEEK, 5000},
          {Dimension.MONTH, 10000},
          {Dimension.HISTORY, 20000}
         }}
    };

    public Dimension dimension;
    /// <summary>
    /// Guards Click and DeClick so that repeated calls don't redraw the chart or restart the scale
    /// animation.
    /// </summary>
    private bool isChoosed = false;

    private Vector3 scaleInit;
    private Vector3 scaleExp;

    void Awake()
    {
        // The starting scale is the resting size; the selected size is 1.3 times it.
        scaleInit = this.transform.localScale;
        scaleExp = scaleInit * 1.3f;
    }

    public void Click()
    {
        if (isChoosed)
            return;

        ToolsStatisticsImgScp toolsStatisticsImgScp = this.transform.parent.parent.GetComponent<ToolsStatisticsImgScp>();
        // Deselects every button, this one included; this one is not yet chosen, so its own
        // DeClick returns at once.
        toolsStatisticsImgScp.RestoreAllDimButton();

        this.ShowTopScore(this.dimension);
        
        isChoosed = true;

        this.ChangeScale(scaleExp);
    }

    public void DeClick()
    {
        if (!isChoosed)
            return;

        this.ChangeScale(scaleInit);

        isChoosed = false;
    }

    /// <summary>
    /// Returns a half-open window [start, end) of timestamps, counted in seconds (a day is
    /// 24*60*60), built from today's local midnight. NONE leaves both ends at 0, so no record falls
    /// inside.
    /// </summary>
    private static Tuple<int, int> GetTimePeriod(Dimension dim)
    {
        int tsStart = 0;
        int tsEnd = 0;

        DateTime dateTimeNow = DateTime.Now;
        string strDayNow = dateTimeNow.ToString("yyyyMMdd");
        int tsDayNow = Tools.GetTimeStamp(DateTime.ParseExact(strDayNow, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture));
        int tsDayNowAfter = tsDayNow + 24 * 60 * 60;
        switch(dim)
        {
            case Dimension.DAY:
                tsStart = tsDayNow;
                tsEnd = tsStart + 24 * 60 * 60;
                break;
            case Dimension.WEEK:
                // DayOfWeek gives Sunday as 0, so mapping 0 to 7 makes weeks run Monday to Sunday.
                // On a Wednesday (3) the window starts two days before today's midnight and ends
                // four days after tomorrow's midnight, which is next Monday's midnight.
                int dayOfWeek = (int)dateTimeNow.DayOfWeek; // 1 ~ 7 
                dayOfWeek = dayOfWeek == 0 ? 7 : dayOfWeek;
                tsStart = tsDayNow - 24 * 60 * 60 * (dayOfWeek - 1);
                tsEnd = tsDayNowAfter + 24 * 60 * 60 * (7 - dayOfWeek);
                break;
            case Dimension.MONTH:
                int year = int.Parse(dateTimeNow.ToString("yyyy"));
                int month = int.Parse(dateTimeNow.ToString("MM"));
                int day = int.Parse(dateTimeNow.ToString("dd"));
                int dayCountInMonth = DateTime.DaysInMonth(year, month);
                // On the 10th of a 30-day month, the start is 9 days before today's midnight (the
                // 1st) and the end is 20 days after tomorrow's midnight (the midnight after the
                // 30th).
                tsStart = tsDayNow - 24 * 60 * 60 * (day - 1);
                tsEnd = tsDayNowAfter + 24 * 60 * 60 * (dayCountInMonth - day);
                break;
            case Dimension.HISTORY:
                tsStart = 0;
                // The +1 keeps a record stamped this very second inside the exclusive end.
                tsEnd = Tools.GetTimeStamp(DateTime.Now) + 1;
                break;
        }

        return new Tuple<int, int>(tsStart, tsEnd);
    }

    /// <summary>
    /// Picks which score dictionary of the current board to read; it is keyed by game id, with
    /// (score, timestamp) values. NONE gives null.
    /// </summary>
    private static Dictionary<string, Tuple<int, int>> GetRecord(Dimension dim)
    {
        CubeClearBoardScp cubeClearBoardScp = GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>().GetBoard();

        Dictionary<string, Tuple<int, int>> recordDict = null;
        switch (dim)
        {
            // today, this week, this month 
            case Dimension.DAY:
            case Dimension.WEEK:
            case Dimension.MONTH:
                recordDict = cubeClearBoardScp.scoreRecent;
                break;
            case Dimension.HISTORY:
                recordDict = cubeClearBoardScp.scoreHistory;
                break;
        }

        return recordDict;
    }

    /// <summary>
    /// Label format: clock time for a day, weekday name for a week, month and day otherwise; NONE
    /// gives an empty format.
    /// </summary>
    private static string GetTimeShowFormat(Dimension dim)
    {
        string format = "";
        switch (dim)
        {
            case Dimension.DAY:
                format = "HH:mm";
                break;
            case Dimension.WEEK:
                format = "ddd";
                break;
            case Dimension.MONTH:
                format = "MMdd";
                break;
            case Dimension.HISTORY:
                format = "MMdd";
                break;
        }

        return format;
    }

    private void ShowTopScore(Dimension dim)
    {
        // gather local records
        List<Triple<string, int, int>> topScore = GetTopScore(dim);

        string timeShowFormat = GetTimeShowFormat(dim);

        List<Tuple<string, int>> topX = new List<Tuple<string, int>>();
        foreach (Triple<string, int, int> tri in topScore)
        {
            int score = tri.T2;
            int ts = tri.T3;
            
            string timeShow = Tools.GetDateTime(ts).ToString(timeShowFormat); // display in statistics
            topX.Add(new Tuple<string, int>(timeShow, score));
        }

        // append empty top score
        home.GameStarterScp.GAMEMODE gameMode = GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>().gameMode;
        int barNum = ToolsStatisticsImgScp.GetBarNum();
        int scoreThreshold = gameScoreThreshold[gameMode][dim];
        // Pads with blank-labelled bars at the threshold until the bar count is reached. With 3
        // records and 7 bars, 4 padding bars follow the real ones, each at 200 for a DAY chart in
        // CUBECLEAR_BAIBIAN.
        for (int idx = topX.Count + 1; idx <= barNum; idx++)
        {
            int score = scoreThreshold;
            string timeShow = "";
            topX.Add(new Tuple<string, int>(timeShow, score));
        }

        ToolsStatisticsImgScp toolsStatisticsImgScp = this.transform.parent.parent.GetComponent<ToolsStatisticsImgScp>();
        toolsStatisticsImgScp.ShowChart(topX);
    }

    /// <summary>
    /// Returns at most GetBarNum entries of (game id, score, timestamp), each inside the window and
    /// at or above the threshold, in ascending time order.
    /// </summary>
    public static List<Triple<string, int, int>> GetTopScore(Dimension dim)
    {
        int topN = ToolsStatisticsImgScp.GetBarNum();
        home.GameStarterScp.GAMEMODE gameMode = GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>().gameMode;
        int scoreThreshold = gameScoreThreshold[gameMode][dim];

        Dictionary<string, Tuple<int, int>> recordDict = GetRecord(dim);
        Tuple<int, int> timePeriod = GetTimePeriod(dim);
        int tsStart = timePeriod.T1;
        int tsEnd = timePeriod.T2;

        List<Triple<string, int, int>> allRecord = new List<Triple<string, int, int>>();
        foreach (KeyValuePair<string, Tuple<int, int>> kv in recordDict)
        {
            string gameId = kv.Key;
            int score = kv.Value.T1;
            int ts = kv.Value.T2;
            if (ts >= tsStart && ts < tsEnd && score >= scoreThreshold)
            {
                allRecord.Add(new Triple<string, int, int>(gameId, score, ts));
            }
        }

        // sort by score desc (so the highest scores are kept)
        allRecord.Sort(delegate (Triple<string, int, int> x, Triple<string, int, int> y)
        {
            return y.T2.CompareTo(x.T2);
        });

        // trunk
        int topNMin = Mathf.Min(topN, allRecord.Count);
        // GetRange needs a count no larger than the list, hence the Min.
        List<Triple<string, int, int>> tops = allRecord.GetRange(0, topNMin);

        // sort by ts asc (so bars are shown in time order)
        tops.Sort(delegate (Triple<string, int, int> x, Triple<string, int, int> y)
        {
            return x.T3.CompareTo(y.T3);
        });

        return tops;
    }

    /// <summary>
    /// True when the current board's game id is among this dimension's top entries; the dictionary
    /// serves only as a set of ids.
    /// </summary>
    public static bool IsCurrentGameInList(Dimension dim)
    {
        string gameId = GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>().GetBoard().GetGameId();
        List<Triple<string, int, int>> tops = GetTopScore(dim);
        Dictionary<string, int> topsDict = new Dictionary<string, int>();
        foreach (Triple<string, int, int> tri in tops)
        {
            topsDict[tri.T1] = 1;
        }

        return topsDict.ContainsKey(gameId);
    }

    /// <summary>
    /// Gives the 1-based place of gameId among the top entries by score, or 0 when it is absent.
    /// List.Sort is not stable, so games with equal scores may come in either order.
    /// </summary>
    public static int GetCurrentGameRank(string gameId, Dimension dim)
    {
        List<Triple<string, int, int>> tops = GetTopScore(dim);
        // GetTopScore returns time order, so the entries are re-sorted by score before ranking.
        tops.Sort(delegate (Triple<string, int, int> x, Triple<string, int, int> y)
        {
            return y.T2.CompareTo(x.T2);
        });

        int rank = 0;
        for (int idx = 0; idx < tops.Count; idx++)
        {
            string _gameId = tops[idx].T1;
            if (_gameId == gameId)
            {
                rank = idx + 1;
                break;
            }
        }

        return rank;
    }

    private void ChangeScale(Vector3 scaleTo)
    {
        // Stopping the running animation first keeps a quick Click then DeClick from having two
        // coroutines write the scale.
        StopAllCoroutines();
        StartCoroutine(ChangeScaleCoroutine(scaleTo));
    }

    IEnumerator ChangeScaleCoroutine(Vector3 scaleTo)
    {
        float theta = 0;
        float seconds = 0.2f; // 单位s
        Vector3 scaleFrom = transform.localScale;
        while (theta < Mathf.PI/2)
        {
            float ratio = Mathf.Sin(theta);
            transform.localScale = Vector3.Lerp(scaleFrom, scaleTo, ratio);
            // Steps theta so that it covers a quarter turn in about 0.2 s, while sin eases the
            // scale toward the target. At 60 frames per second deltaTime is about 0.0167, giving
            // 12 steps of about 0.131 radians.
            float delta = (Mathf.PI / 2) / (seconds / Time.deltaTime);
            theta += delta;
            yield return new WaitForSeconds(Time.deltaTime);
        }
    }

}

}
