/*
 * Keeps every saved round in memory, keyed by mode, day and puzzle id, behind a lazily created
 * singleton. The constructor loads one RoundRecorder per line from a file in persistentDataPath.
 * SetRecorder and Delete only change memory, so Save must be called to persist them, and Save
 * rewrites the whole file. SudokuDataScp supplies the puzzle index for a mode and day, plus the
 * original grid that progress is measured against.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ToolsScp;
using UnityEngine;
using home;

namespace Sudoku
{
    public class GameRecorderScp
    {
        /// <summary>
        /// Created by the first GetGameRecorder call and reused afterwards.
        /// </summary>
        private static GameRecorderScp gameRecorderScp = null;
        private SudokuDataScp sudokuDataScp = null;
        private static string recordFilePath = UnityEngine.Application.persistentDataPath + "/sudoku_recoder.txt";
        private Dictionary<string, RoundRecorder> gameRecorder = null;

        GameRecorderScp()
        {
            sudokuDataScp = SudokuDataScp.GetSudokuDataScp();
            gameRecorder = new Dictionary<string, RoundRecorder>();
            Load();
        }

        public static GameRecorderScp GetGameRecorder()
        {
            if (gameRecorderScp == null)
            {
                gameRecorderScp = new GameRecorderScp();
            }
            return gameRecorderScp;
        }

        string GetRecordFilePath()
        {
            return GameRecorderScp.recordFilePath;
        }

        public void Save()
        {
            List<string> records = new List<string>();
            foreach (RoundRecorder roundRecorder in gameRecorder.Values)
            {
                records.Add(roundRecorder.Encode());
            }
            // Overwrites the file with one Encode line per record, in dictionary order.
            File.WriteAllLines(GetRecordFilePath(), records.ToArray(), System.Text.Encoding.UTF8);
        }

        public void Delete(RoundRecorder roundRecorder)
        {
            string key = GetKey(roundRecorder);
            gameRecorder.Remove(key);
        }

        void Load()
        {
            var filepath = GetRecordFilePath();
            if (System.IO.File.Exists(filepath))
            {
                string[] records = File.ReadAllLines(filepath, System.Text.Encoding.UTF8);
                foreach (string s in records)
                {
                    RoundRecorder roundRecorder = RoundRecorder.Decode(s);
                    string key = GetKey(roundRecorder);
                    // A later line with the same key replaces an earlier one, so duplicates
                    // collapse to the last.
                    gameRecorder[key] = roundRecorder;
                }
            }
        }

        IEnumerable<RoundRecorder> RecorderIter()
        {
            foreach (RoundRecorder roundRecorder in gameRecorder.Values)
            {
                yield return roundRecorder;
            }
        }

        /// <summary>
        /// Returns the record of this mode with the largest timeRecord that is not complete, or
        /// null. Because max starts at 0 and the test is strict, records with timeRecord 0 or below
        /// are never picked, and the first of equal timeRecords wins. For example, timeRecords 5
        /// (complete) and 3 return the one with 3.
        /// </summary>
        public RoundRecorder GetLatestRoundRecoderExceptCompleted(GameStarterScp.GAMEMODE gameMode)
        {
            RoundRecorder latest = null;
            int max = 0;
            foreach (RoundRecorder roundRecorder in RecorderIter())
            {
                if (gameMode != roundRecorder.gameMode)
                {
                    continue;
                }
                if (max >= roundRecorder.timeRecord)
                {
                    continue;
                }
                if (roundRecorder.IsComplete())
                {
                    continue;
                }
                latest = roundRecorder;
                max = roundRecorder.timeRecord;
            }
            return latest;
        }

        /// <summary>
        /// Same search as above, without the completeness filter.
        /// </summary>
        public RoundRecorder GetLatestRoundRecoder(GameStarterScp.GAMEMODE gameMode)
        {
            RoundRecorder latest = null;
            int max = 0;
            foreach (RoundRecorder roundRecorder in RecorderIter())
            {
                if (gameMode != roundRecorder.gameMode)
                {
                    continue;
                }
                if (max >= roundRecorder.timeRecord)
                {
                    continue;
                }
                latest = roundRecorder;
                max = roundRecorder.timeRecord;
            }
            return latest;
        }

        public DateTime GetLatestDate(GameStarterScp.GAMEMODE gameMode)
        {
            // The start date is the result when neither branch below replaces it.
            DateTime res = SudokuCalendarScp.GetStartDate();
            RoundRecorder latest = null;
            // For this mode an unfinished round gives its own day; otherwise the result is the
            // newest day without any record, walking back from today.
            if (gameMode == GameStarterScp.GAMEMODE.SUDOKU_MEIRITIAOZHAN)
            {
                latest = GetLatestRoundRecoderExceptCompleted(gameMode);
                if (latest != null)
                {
                    res = latest.GetTimeDay();
                }
                else
                {
                    res = DateTime.Now;
                    DateTime dtStart = SudokuCalendarScp.GetStartDate();
                    // If every day back to the start date has a record, the loop exits with res
                    // one day before the start date.
                    while (res >= dtStart)
                    {
                        if (GetRoundRecorder(gameMode, res) == null)
                        {
                            break;
                        }
                        res = res.AddDays(-1.0);
                    }
                }
            }
            else
            {
                latest = GetLatestRoundRecoder(gameMode);
                if (latest != null)
                {
                    res = latest.GetTimeDay();
                    // A completed latest round moves the result to the following day.
                    if (latest.IsComplete())
                    {
                        res = res.AddDays(1.0);
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Joins the mode name, the day as yyyyMMdd and the id with "|"; only the date part of dt
        /// counts.
        /// </summary>
        private static string GetKey(GameStarterScp.GAMEMODE gameMode, DateTime dt, int id) {
            string day = dt.ToString("yyyyMMdd");
            return gameMode.ToString() + "|" + day + "|" + id;
        }

        public static string GetKey(RoundRecorder roundRecorder)
        {
            DateTime dt = roundRecorder.GetTimeDay();
            return GetKey(roundRecorder.gameMode, dt, roundRecorder.id);
        }

        public RoundRecorder GetRoundRecorder(GameStarterScp.GAMEMODE gameMode, DateTime dt)
        {
            // The id in the key is the puzzle index SudokuDataScp assigns to this mode and day, so
            // records stored under another id are not found here.
            int index = sudokuDataScp.GetIndexGlobal(gameMode, dt);
            string key = GetKey(gameMode, dt, index);
            if (gameRecorder.ContainsKey(key))
            {
                return gameRecorder[key];
            } else
            {
                return null;
            }
        }

        public void SetRecorder(RoundRecorder roundRecoder)
        {
            string key = GetKey(roundRecoder);
            gameRecorder[key] = roundRecoder;
        }

        /// <summary>
        /// Returns 0 with no record and 1 for a complete record; otherwise returns the share of
        /// originally blank cells that are now filled.
        /// </summary>
        public float GetRatioOfDay(GameStarterScp.GAMEMODE gameMode, DateTime dt)
        {
            RoundRecorder roundRecorder = GetRoundRecorder(gameMode, dt);
            if (roundRecorder == null)
            {
                return 0f;
            }
            else if (roundRecorder.IsComplete())
            {
                return 1f;
            }
            else
            {
                int[][] recordData = roundRecorder.data;
                int[][] originData = sudokuDataScp.GetSudokuData(gameMode, dt).T2;
                // The width comes from the first row, and both grids are read with the same h and
                // w.
                int h = recordData.Length, w = recordData[0].Length;
                float res = 0f;
                float count = 0f;
                for (int i=0; i<h; ++i)
                {
                    for (int j=0; j<w; ++j)
                    {
                        // Cells above 0 in the original grid are givens and are left out: 40
                        // blanks with 10 filled gives 0.25.
                        if (originData[i][j] > 0)
                        {
                            continue;
                        }
                        count += 1f;
                        if (recordData[i][j] > 0)
                        {
                            res += 1f;
                        }
                    }
                }
                return res / count;
            }
        }
    }
}
