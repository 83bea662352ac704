/*
 * Keeps per-player counters and timestamps in one static dictionary that is persisted to
 * "Statistic.txt" in Unity's persistent data folder. Keys are built by GetKey from a game mode and
 * a category, or a category alone. Each Record method updates entries in memory and then calls
 * Save, which rewrites the whole file from the dictionary. The Get methods only read memory and
 * fall back to 0, or to the current stamp for intervals, when a key is absent. Load must run
 * before the first Record call; otherwise Save replaces the file with only this run's entries.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System;
using System.Timers;
namespace home
{
    public class StatisticScp
    {
        public enum STATCATE
        {
            CLICK, WIN, WINSTREAKNOW, WINSTREAKHIS, DRAW, LOSE,
            RATEINNER, RATEOUTER, COMMENT, RATESKIP, RATETIME, ADSTIME
        }
        /// <summary>
        /// fileName is a const, so it is already available here even though it is declared below;
        /// the path is fixed on first use of the class.
        /// </summary>
        private static string filePath = Application.persistentDataPath + "/" + fileName;
        private const string fileName = "Statistic.txt";
        /// <summary>
        /// Keys are enum names joined by "_", e.g. "SUDOKU_SHARE_WIN" or "RATETIME"; values are
        /// counts, 0/1 flags or timestamps.
        /// </summary>
        private static Dictionary<string, int> stat = new Dictionary<string, int>();


        public static void Load()
        {
            if(File.Exists(filePath))
            {
                string data = File.ReadAllText(filePath, Encoding.UTF8);
                // Decode merges into the existing dictionary without clearing it, so entries
                // recorded before Load are kept unless the file holds the same key.
                Decode(data);
            }
        }
        public static void Save()
        {
            string data = Encode();
            File.WriteAllText(filePath, data, Encoding.UTF8);
        }
        /// <summary>
        /// Produces "key:value" pairs joined by ";", e.g. {RATETIME:100, SUDOKU_SHARE_WIN:3}
        /// becomes "RATETIME:100;SUDOKU_SHARE_WIN:3", in dictionary enumeration order.
        /// </summary>
        public static string Encode()
        {
            List<string> list = new List<string>();
            foreach(var kv in stat)
            {
                string str = string.Format("{0}:{1}", kv.Key, kv.Value);
                list.Add(str);
            }
            return string.Join(";", list.ToArray());
        }
        public static void Decode(string str)
        {
            // Inverse of Encode: each ";" segment is split at ":" into key and integer value, and
            // a later duplicate key overwrites an earlier one. int.Parse throws on a non-numeric
            // value, leaving the entries merged so far in place.
            string[] strs = str.Split(new char[] { ';' });
            foreach(var s in strs)
            {
                string[] ss = s.Split(new char[] { ':' });
                string key = ss[0];
                int value = int.Parse(ss[1]);
                stat[key] = value;
            }
        }
        /// <summary>
        /// Joins each argument's ToString with "_"; enum arguments give their member names, so
        /// (SUDOKU_SHARE, STATCATE.CLICK) becomes "SUDOKU_SHARE_CLICK".
        /// </summary>
        private static string GetKey(params object[] keys)
        {
            List<string> list = new List<string>();
            foreach(var key in keys)
            {
                list.Add(key.ToString());
            }
            return string.Join("_", list.ToArray());
        }

        public static void RecordGameClick(GameStarterScp.GAMEMODE gameMode)
        {
            string key = GetKey(gameMode, STATCATE.CLICK);
            if(stat.ContainsKey(key))
            {
                stat[key] += 1;
            }
            else
            {
                stat[key] = 1;
            }
            Save();
        }
        public static int GetGameClick(GameStarterScp.GAMEMODE gameMode)
        {
            string key = GetKey(gameMode, STATCATE.CLICK);
            return stat.ContainsKey(key) ? stat[key] : 0;
        }

        /// <summary>
        /// Updates three keys per mode: the total wins, the current run of wins and the best run so
        /// far. For example, with current 3 and best 3, a win makes current 4 and raises best to 4.
        /// On a mode's first win, all three start at 1.
        /// </summary>
        public static void RecordWin(GameStarterScp.GAMEMODE gameMode)
        {
            string winKey = GetKey(gameMode, STATCATE.WIN);
            string winstreakKey = GetKey(gameMode, STATCATE.WINSTREAKNOW);
            string winstreakhisKey = GetKey(gameMode, STATCATE.WINSTREAKHIS);
            if (stat.ContainsKey(winKey))
            {
                stat[winKey] += 1;
            }
            else
            {
                stat[winKey] = 1;
            }

            if (stat.ContainsKey(winstreakKey))
            {
                stat[winstreakKey] += 1;
            }
            else
            {
                stat[winstreakKey] = 1;
            }
            if (stat.ContainsKey(winstreakhisKey))
            {
                // Best only ever rises; draws and losses reset the current run but leave this
                // value alone.
                if (stat[winstreakKey] > stat[winstreakhisKey])
                {
                    stat[winstreakhisKey] = stat[winstreakKey];
                }
            }
            else
            {
                stat[winstreakhisKey] = 1;
            }
            Save();
        }
        public static int GetWin(GameStarterScp.GAMEMODE gameMode)
        {
            string key = GetKey(gameMode, STATCATE.WIN);
            return stat.ContainsKey(key) ? stat[key] : 0;
        }
        /// <summary>
        /// Returns the best recorded run (WINSTREAKHIS), not the run in progress.
        /// </summary>
        public static int GetWinStreak(GameStarterScp.GAMEMODE gameMode)
        {
            string key = GetKey(gameMode, STATCATE.WINSTREAKHIS);
            return stat.ContainsKey(key) ? stat[key] : 0;
        }

        public static void RecordDraw(GameStarterScp.GAMEMODE gameMode)
        {
            string key = GetKey(gameMode, STATCATE.DRAW);
            if (stat.ContainsKey(key))
            {
                stat[key] += 1;
            }
            else
            {
                stat[key] = 1;
            }
            // A draw ends the current win run; the key is created at 0 if it was absent.
            stat[GetKey(gameMode, STATCATE.WINSTREAKNOW)] = 0;
            Save();
        }
        public static int GetDraw(GameStarterScp.GAMEMODE gameMode)
        {
            string key = GetKey(gameMode, STATCATE.DRAW);
            return stat.ContainsKey(key) ? stat[key] : 0;
        }

        public static void RecordLose(GameStarterScp.GAMEMODE gameMode)
        {
            string key = GetKey(gameMode, STATCATE.LOSE);
            if (stat.ContainsKey(key))
            {
                stat[key] += 1;
            }
            else
            {
                stat[key] = 1;
            }
            // Same reset as for a draw, so only consecutive wins build a streak.
            stat[GetKey(gameMode, STATCATE.WINSTREAKNOW)] = 0;
            Save();
        }
        public static int GetLose(GameStarterScp.GAMEMODE gameMode)
        {
            string key = GetKey(gameMode, STATCATE.LOSE);
            return stat.ContainsKey(key) ? stat[key] : 0;
        }
        
        public static void RecordRateTime()
        {
            string key = GetKey(STATCATE.RATETIME);
            // Overwrites the last stamp rather than counting; the stamp's units come from
            // ToolsScp.Tools.GetTimeStamp.
            stat[key] = ToolsScp.Tools.GetTimeStamp(System.DateTime.Now);
            Save();
        }
        public static int GetRateTimeInterval()
        {
            string key = GetKey(STATCATE.RATETIME);
            int cur = ToolsScp.Tools.GetTimeStamp(System.DateTime.Now);
            // With no stamp stored, the current stamp itself is returned, as if the last record
            // had been at stamp 0.
            return stat.ContainsKey(key) ? (cur-stat[key]) : cur;
        }

        public static void RecordRateInner()
        {
            string key = GetKey(STATCATE.RATEINNER);
            if (stat.ContainsKey(key))
            {
                stat[key] += 1;
            }
            else
            {
                stat[key] = 1;
            }
            Save();
        }
        public static int GetRateInner()
        {
            string key = GetKey(STATCATE.RATEINNER);
            return stat.ContainsKey(key) ? stat[key] : 0;
        }

        /// <summary>
        /// RATEOUTER, COMMENT and RATESKIP are set to 1 as one-time flags, while RATEINNER above
        /// counts each call.
        /// </summary>
        public static void RecordRateOuter()
        {
            string key = GetKey(STATCATE.RATEOUTER);
            stat[key] = 1;
            Save();
        }
        public static int GetRateOuter()
        {
            string key = GetKey(STATCATE.RATEOUTER);
            return stat.ContainsKey(key) ? stat[key] : 0;
        }

        public static void RecordComment()
        {
            string key = GetKey(STATCATE.COMMENT);
            stat[key] = 1;
            Save();
        }
        public static int GetComment()
        {
            string key = GetKey(STATCATE.COMMENT);
            return stat.ContainsKey(key) ? stat[key] : 0;
        }

        public static void RecordRateSkip()
        {
            string key = GetKey(STATCATE.RATESKIP);
            stat[key] = 1;
            Save();
        }
        public static int GetRateSkip()
        {
            string key = GetKey(STATCATE.RATESKIP);
            return stat.ContainsKey(key) ? stat[key] : 0;
        }
        public static void RecordAdsTime()
        {
            string key = GetKey(STATCATE.ADSTIME);
            stat[key] = ToolsScp.Tools.GetTimeStamp(System.DateTime.Now);
            Save();
        }
        /// <summary>
        /// Same interval rule as GetRateTimeInterval, applied to the ADSTIME stamp.
        /// </summary>
        public static int GetAdsTimeInterval()
        {
            string key = GetKey(STATCATE.ADSTIME);
            int cur = ToolsScp.Tools.GetTimeStamp(System.DateTime.Now);
            return stat.ContainsKey(key) ? (cur - stat[key]) : cur;
        }
    }
}
