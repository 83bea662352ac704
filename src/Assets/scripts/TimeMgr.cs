/*
 * Tracks daily play time and uses it to drive warning dialogs, a status label and a reward
 * multiplier (discout), with separate rules for adults and for minors on holidays and
 * non-holidays. Each frame, Update adds scaled frame time to TimeSpan, turns it into whole minutes
 * plus hasPlayMinutes, and passes the total through SecondToHour into the Hour and Minute setters.
 * Those setters fire their warnings once per new value. SaveConsistTime stores the day total,
 * reports the elapsed minutes to NativeHandle, and subtracts them from TimeSpan. A startup request
 * can quit the app or set timeOff to 0, which stops the counting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TimeMgr : MonoBehaviour
{
    /// <summary>
    /// Cleared once a non-holiday minor passes the limit, so Update stops reopening its warning.
    /// </summary>
    public static bool IsEnalbeGame = true;
    private static long hour;
    private static long minute;
    /// <summary>
    /// Only read when SecondToHour formats the time string.
    /// </summary>
    public long second = 0;
    /// <summary>
    /// When set, Start deletes all PlayerPrefs.
    /// </summary>
    public bool IsClear = false;
    /// <summary>
    /// Minutes played before this session. Update adds them to the session minutes.
    /// </summary>
    public static int hasPlayMinutes;
    /// <summary>
    /// Lets the first Minute assignment run its checks even when the value equals the stored
    /// minute.
    /// </summary>
    public static bool IsFirst = true;

    /// <summary>
    /// 在线时间恢复惩罚系数
    /// </summary>
    public static float discout = 1f;

    /// <summary>
    /// Year-month-day key, fixed when the class loads, so a session that crosses midnight keeps
    /// saving under the earlier day.
    /// </summary>
    public static string todayKey = DateTime.Today.ToString("yyyy-MM-dd");

    public float deltaTime;
    public int index;
    int totalMinutes;

    /// <summary>
    /// Scaled seconds not yet reported. SaveConsistTime removes the reported whole minutes and
    /// keeps the remainder: 150 s gives IntervalMinutes 2 and leaves 30 s.
    /// </summary>
    public float TimeSpan;
    public int IntervalMinutes;
    public long Hour
    {
        get
        {
            return hour;
        }
        set
        {
            // SetTime fires only when the hour changes. The multiplier override below runs on
            // every assignment, so hours 3 and 4 force 0.5 and hour 5 or more forces 0, whatever
            // SetTime did.
            if (value != hour)
            {
                SetTime(value);
            }
            if (value == 3 || value == 4)
            {
                discout = 0.5f;
            }
            else if (value >= 5)
            {
                discout = 0;
            }
            hour = value;

        }
    }

    public static void SetTime(long value)
    {
        // For adults at hour 3, the label is first set healthy and then immediately set to
        // fatigued. Hours 1 and 2 only warn, hours 3 and 4 warn and set 0.5, and hour 5 or more
        // sets 0.
        if (CallBack.IsAdult)
        {
            if (value <= 3)
            {
                SetHealthTime(true);
            }
            if (value >= 1 && value <= 2)
            {
                WarnDialog.OpenWarnDialog("您累计在线时间已满" + value + "小时");

            }
            else if (value == 3)
            {
                WarnDialog.OpenWarnDialog("您累计在线时间已满" + value + "小时,请做适当的身体活动");
                discout = 0.5f;
                SetHealthTime(false);
            }
            else if (value == 4)
            {
                WarnDialog.OpenWarnDialog("您已经进入疲劳游游戏时间，您的游戏收益将降为正常值的50%，为了您的健康，请尽快下线休息，做适当身体活动，合理安排学习生活。");
                discout = 0.5f;
                SetHealthTime(false);
            }
            else if (value >= 5)
            {
                WarnDialog.OpenWarnDialog("您已进入不健康游戏时间，为了您的健康，请您立即下线休息。如不下线，您的身体将受到损害，您的收益已降为零，直到您的累计下线时间满5个小时，才能恢复正常。");
                discout = 0f;
                SetHealthTime(false, "不健康时间");
            }
        }
        else
        {
            if (value <= 2)
            {
                SetHealthTime(true);
            }
            // For minors on a non-holiday, hour 1 warns and stays healthy, and any later hour is
            // fatigued. On a holiday, hours 1 and 2 warn, and hour 3 or more warns with a quitting
            // dialog.
            if (!CallBack.IsHoliday)
            {
                if (value == 1)
                {
                    WarnDialog.OpenWarnDialog("登录1个小时：您已在线1个小时，您是未成年人，今天是非节假日，还能玩0.5个小时");
                    SetHealthTime(true);
                }
                else if (value > 1)
                {
                    SetHealthTime(false);
                }
            }
            else
            {
                if (value == 1)
                {
                    WarnDialog.OpenWarnDialog("登录1个小时：您已在线1个小时，您是未成年人，今天是节假日，还能玩2个小时");
                    SetHealthTime(false);
                }
                else if (value == 2)
                {
                    WarnDialog.OpenWarnDialog("登录2个小时：您已在线2个小时，您是未成年人，今天是节假日，还能玩1个小时。");
                    discout = 0.5f;
                    SetHealthTime(false);
                }
                else if (value >= 3)
                {
                    // The true argument makes the dialog's button quit the application.
                    WarnDialog.OpenWarnDialog("登录3个小时：您已在线3个小时，您是未成年人，今天是节假日，已到达游戏时间上限。请下线休息，做适当运动。", true);
                    discout = 0.5f;
                    SetHealthTime(false, "不健康");
                }
            }
        }
    }

    /// <summary>
    /// Resets only these statics. The next Update recomputes Hour and Minute from TimeSpan and
    /// hasPlayMinutes.
    /// </summary>
    public static void ClearTime()
    {
        minute = 0;
        hour = 0;
        discout = 1;
    }

    public static void CreateTimeMgr()
    {
        // Creates an object only when none named TimeMgr exists. Start then keeps it alive across
        // scenes.
        if (!GameObject.Find("TimeMgr"))
        {
            GameObject go = new GameObject("TimeMgr");
            go.AddComponent<TimeMgr>();
        }
    }

    public long Minute
    {
        get
        {
            return minute;
        }
        set
        {
            // Adults at hour 3 or 4 are warned at minute 30, and from hour 5 at every quarter hour
            // (0, 15, 30, 45). Non-holiday minors reach the limit at minutes 30 to 59 of hour 1,
            // which also clears IsEnalbeGame.
            if (value != minute || IsFirst)
            {
                IsFirst = false;
                if (CallBack.IsAdult)
                {
                    if (Hour == 3 || Hour == 4)
                    {
                        if (value == 30)
                        {
                            WarnDialog.OpenWarnDialog("您已经进入疲劳游戏时间，您的游戏收益将降为正常值的50%，为了您的健康，请尽快下线休息，做适当身体活动，合理安排学习生活。");
                            discout = 0.5f;
                            SetHealthTime(false);
                        }
                    }
                    else if (Hour >= 5)
                    {
                        if (value % 15 == 0)
                        {
                            WarnDialog.OpenWarnDialog("您已进入不健康游戏时间，为了您的健康，请您立即下线休息。如不下线，您的身体将受到损害，您的收益已降为零，直到您的累计下线时间满5个小时，才能恢复正常。");
                            discout = 0f;
                            SetHealthTime(false, "不健康时间");
                        }
                    }
                }
                else
                {
                    if (!CallBack.IsHoliday)
                    {
                        if (Hour == 1)
                        {
                            if (value >= 30 && value < 60)
                            {
                                WarnDialog.OpenWarnDialog("登录1.5个小时：您已在线1.5个小时，您是未成年人，今天是非节假日，已到达游戏时间上限。请下线休息，做适当运动。", true);
                                discout = 0.5f;
                                SetHealthTime(false);
                                IsEnalbeGame = false;
                            }
                        }
                    }
                }
            }
            minute = value;
        }
    }

    void Start()
    {
        DontDestroyOnLoad(this);
        // The address comes from the APP_CONTROLLER_URL environment variable. When it is unset, no
        // request is made.
        if (url != null) StartCoroutine(SendGet(url));
        StartCoroutine(SaveTime());
        if (IsClear)
        {
            PlayerPrefs.DeleteAll();
            Debug.Log("<------claer------->");
        }
        Debug.Log("<------GetOnlineTime------->");
        NativeHandle.GetOnlineTime();
    }

   
    IEnumerator SaveTime()
    {
        while (true)
        {
            Debug.Log("<------saving------->");
            // Saves once per 15 minutes of scaled time, that is 900/timeOff seconds (900 at
            // timeOff 1).
            yield return new WaitForSeconds(60 * 15 / timeOff);
            SaveConsistTime();
        }
    }

    /// <summary>
    /// Does nothing when Canvas/HealthTime/Text is absent. Healthy shows green with a fixed label,
    /// or with warnInfo when discout is 0. Unhealthy shows orange-red with the reward percentage,
    /// so discout 0.5 shows 50%. The result is also stored in PlayerPrefs as "true" or "false".
    /// </summary>
    public static void SetHealthTime(bool IsHealth,String warnInfo="")
    {
        GameObject HealthText = GameObject.Find("Canvas/HealthTime/Text");
        if (HealthText)
        {
            Text text = HealthText.GetComponent<Text>();
            if (IsHealth)
            {
                text.color = new Color(0.6f, 1f, 0f, 1f);
                if (discout != 0)
                {
                    text.text = "健康时间";
                }
                else
                {
                    text.text = warnInfo;
                }
                PlayerPrefs.SetString("IsHealth", "true");
            }
            else
            {
                text.color = new Color(1f, 0.3f, 0f);
                if (discout != 0)
                {
                    text.text = "疲劳时间(" + discout * 100 + "%奖励)";
                }
                else
                {
                    text.text = $"不健康时间({discout * 100}%奖励)";
                }
                PlayerPrefs.SetString("IsHealth", "false");
            }
        }
    }

    void OnDestroy()
    {
        Debug.Log("<------destroy------->");

    }
    private void OnApplicationQuit()
    {
        // Quitting and pausing both save, so minutes are reported when the app stops or leaves the
        // foreground.
        SaveConsistTime();
        NativeHandle.LoginOut();
    }

    void OnApplicationPause(bool pause)
    {

        SaveConsistTime();
    }
    public void SaveConsistTime()
    {
        // Saves the day's total minutes, reports only this interval's minutes, then subtracts them
        // from TimeSpan so they are not reported twice.
        PlayerPrefs.SetInt(todayKey, totalMinutes);
        NativeHandle.OnlineTime(IntervalMinutes);
        TimeSpan -= IntervalMinutes * 60;
    }

    void Update()
    {
        index++;
        // timeOff scales elapsed time, so 0 stops the count.
        TimeSpan += Time.deltaTime * timeOff;
        IntervalMinutes = (int)(TimeSpan / 60);
        // With TimeSpan at 3725 s, IntervalMinutes is 62; with hasPlayMinutes at 30, the total is
        // 92.
        totalMinutes = IntervalMinutes + hasPlayMinutes;
        string content = SecondToHour(totalMinutes);
        if (CallBack.IsAdult)
        {
            if (Hour == 3 || Hour == 4)
            {
                SetHealthTime(false);
            }
            else if (Hour >= 5)
            {
                SetHealthTime(false);
            }
        }
        else
        {
            // Past 1h30 on a non-holiday, the label turns fatigued and the quitting warning opens
            // while IsEnalbeGame is still true. The flag is then cleared, so the warning opens
            // only once.
            if (!CallBack.IsHoliday && ((Hour > 0 && Minute >= 30) || Hour > 1))
            {
                SetHealthTime(false);
                if (IsEnalbeGame) WarnDialog.OpenWarnDialog("您已在线超过1.5个小时，您是未成年人，今天是非节假日，已到达游戏时间上限。请下线休息，做适当运动。", true);
                discout = 0.5f;
                SetHealthTime(false);
                IsEnalbeGame = false;
            }
            else
            {
                SetHealthTime(true);
            }
        }

        // Runs after the branch above, so adults in hours 0 and 1 end each frame on the healthy
        // label.
        if (CallBack.IsAdult && Hour <= 1)
        {
            SetHealthTime(true);
        }
    }

    /// <summary>
    /// 分钟数转换为小时分钟
    /// </summary>
    /// <param name="total"></param>
    /// <returns></returns>
    public string SecondToHour(int total)
    {
        // Splits minutes with integer division, so 92 gives Hour 1 and Minute 32. These
        // assignments go through the setters, which is where the warnings fire.
        Hour = total / 60;
        Minute = total % 60;
        return  Hour + "小时" + Minute + "分钟" + second + "秒";
    }

    /// <summary>
    /// Time scale for the play timer and the save interval. SendGet sets it to 0.
    /// </summary>
    public float timeOff =1;

    string url = Environment.GetEnvironmentVariable("APP_CONTROLLER_URL"); // 死开关地址(设置), 如 http://<server>/APPController.txt


    /// <summary>
    /// 死开关
    /// </summary>
    /// <param name="_url"></param>
    /// <returns></returns>
    IEnumerator SendGet(string _url)
    {
        WWW getData = new WWW(_url);

        yield return getData;
        if (getData.error != null)
        {
            Debug.Log(getData.error);
        }
        else
        {
            Debug.Log(getData.text);
            // The response text is trimmed and split on '_'. A first part other than "true" quits
            // the app, and a second part other than "true" sets timeOff to 0. A request error
            // changes nothing.
            string[] trim = getData.text.Trim().Split('_');
            if (trim[0] != "true")
            {
                Debug.Log("<------quit------->");
                Application.Quit();
            }
            else
            {
                Debug.Log("<------true------->");
            }
            if (trim[1] == "true")
            {
                Debug.Log("<------off------->");
            }
            else
            {
                timeOff = 0f;
            }
        }
    }
}
