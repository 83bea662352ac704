/*
 * Serves daily Sudoku puzzles from text files under the streaming assets folder. A single shared
 * instance reads an index file that splits each game mode's puzzles into fixed-size chunks, each
 * with its own data file. A date becomes a puzzle number by counting days from the calendar's
 * start date and wrapping around the mode's total, and that number picks a chunk and a line within
 * it. Chunk files are read on first request and cached. Each line's problem and answer grids are
 * decoded from semicolon-separated rows of comma-separated numbers.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using Language;
using ToolsScp;
using home;

/**
 * SudokuData Sample
 * 
 * SudokuType,IndexFrom,IndexTo,Data,Interval
 * HARD,0,999,0.SudokuMatrix.Hard,1000
 * HARD,1000,1999,1.SudokuMatrix.Hard,1000
 * 
 * <problem>|<answer>|<number of holes>
 */

namespace Sudoku
{
    public class SudokuDataScp
    {
        private static string dataRepository = Application.streamingAssetsPath + "/Sudoku/Data/";
        private static string dataIndexFile = "sudoku_idx.txt";

        /// <summary>
        /// Shared instance, created by GetSudokuDataScp on its first call and reused afterward.
        /// </summary>
        private static SudokuDataScp sudokuDataScp = null;

        /// <summary>
        /// Maps a mode|from|to key to its data file name.
        /// </summary>
        Dictionary<string, string> sudokuDataIndex = null;
        /// <summary>
        /// Total puzzles per mode: the sum of the Interval column over that mode's index lines.
        /// </summary>
        Dictionary<GameStarterScp.GAMEMODE, int> sudokuDataCount = null;
        /// <summary>
        /// Chunk size per mode, taken from the first index line for that mode as IndexTo -
        /// IndexFrom + 1.
        /// </summary>
        Dictionary<GameStarterScp.GAMEMODE, int> indexInterval = null;

        /// <summary>
        /// Uses the same keys as the index; a value stays null until that chunk's file is read.
        /// </summary>
        Dictionary<string, List<Tuple<string, string>>> sudokuData = null;

        private SudokuDataScp()
        {
            sudokuDataIndex = ReadDataIndex();
            sudokuData = new Dictionary<string, List<Tuple<string, string>>>();
            foreach (string key in sudokuDataIndex.Keys)
            {
                sudokuData[key] = null;
            }
        }

        public static SudokuDataScp GetSudokuDataScp()
        {
            if (sudokuDataScp == null)
            {
                sudokuDataScp = new SudokuDataScp();
            }
            return sudokuDataScp;
        }

        /// <summary>
        /// Joins the argument strings with |, so HARD, 0, 999 becomes HARD|0|999.
        /// </summary>
        private string GetKey(params object[] args)
        {
            List<string> strArgs = new List<string>();
            foreach (object arg in args)
            {
                strArgs.Add(arg.ToString());
            }
            return string.Join("|", strArgs.ToArray());
        }

        /// <summary>
        /// Returns chunk start (x), chunk end (y), position in the chunk (z) and puzzle number (w).
        /// With chunks of 1000 and 2000 puzzles in all, day 2500 wraps to 500, giving (0, 999, 500,
        /// 500); day 1500 gives (1000, 1999, 500, 1500). The range must match an index line,
        /// because it forms the lookup key.
        /// </summary>
        private Vector4 GetIndex(GameStarterScp.GAMEMODE gameMode, System.DateTime dt)
        {
            int dataTotal = sudokuDataCount[gameMode];
            int dataInterval = indexInterval[gameMode];
            System.DateTime dtStart = SudokuCalendarScp.GetStartDate();
            // Whole days since the start date; the cast drops any partial day.
            int dayInterval = (int)(dt - dtStart).TotalDays;
            int dataDayIndex = (dayInterval) % dataTotal;
            int indexFrom = dataInterval * (dataDayIndex / dataInterval);
            int indexTo = indexFrom + dataInterval - 1;
            int indexSub = dataDayIndex - indexFrom;
            return new Vector4(indexFrom, indexTo, indexSub, dataDayIndex);
        }

        public int GetIndexGlobal(GameStarterScp.GAMEMODE gameMode, System.DateTime dt)
        {
            return (int)GetIndex(gameMode, dt).w;
        }

        /// <summary>
        /// Parses each non-empty line as Mode,From,To,File,Interval; an unknown mode or a
        /// non-integer number throws.
        /// </summary>
        private Dictionary<string, string> ReadDataIndex()
        {
            string path = dataRepository + dataIndexFile;
            string strDataIdx = Tools.ReadFile(path);

            sudokuDataCount = new Dictionary<GameStarterScp.GAMEMODE, int>();
            indexInterval = new Dictionary<GameStarterScp.GAMEMODE, int>();

            Dictionary<string, string> sudokuDataIndex = new Dictionary<string, string>();
            foreach (string line in strDataIdx.Split('\n'))
            {
                if (string.IsNullOrEmpty(line))
                {
                    continue;
                }
                string[] terms = line.Split(',');
                GameStarterScp.GAMEMODE gameMode = (GameStarterScp.GAMEMODE)System.Enum.Parse(typeof(GameStarterScp.GAMEMODE), terms[0]);
                int indexFrom = int.Parse(terms[1]);
                int indexTo = int.Parse(terms[2]);
                string file = terms[3];
                int dataInterval = int.Parse(terms[4]);

                if (sudokuDataCount.ContainsKey(gameMode))
                {
                    sudokuDataCount[gameMode] = sudokuDataCount[gameMode] + dataInterval;
                }
                else
                {
                    sudokuDataCount[gameMode] = dataInterval;
                }

                
                if (!indexInterval.ContainsKey(gameMode))
                {
                    indexInterval[gameMode] = indexTo - indexFrom + 1;
                }

                
                string key = GetKey(gameMode, indexFrom, indexTo);
                sudokuDataIndex[key] = file;
            }
            return sudokuDataIndex;
        }

        /// <summary>
        /// Yields (problem, answer) for each non-empty problem|answer|holes line; the hole count
        /// must still parse as an integer.
        /// </summary>
        private IEnumerable<Tuple<string, string>> ReadData(string filePath)
        {
            string strData = Tools.ReadFile(filePath);

            foreach (string line in strData.Split('\n'))
            {
                if (string.IsNullOrEmpty(line))
                {
                    continue;
                }
                string[] items = line.Split('|');
                string problemStr = items[0];
                string answerStr = items[1];
                int numOfHole = int.Parse(items[2]);
                yield return new Tuple<string, string>(problemStr, answerStr);

            }

        }

        /// <summary>
        /// Returns the puzzle number with the decoded problem and answer grids for a mode and date,
        /// reading the chunk's file into the cache on first use.
        /// </summary>
        public Triple<int, int[][], int[][]> GetSudokuData(GameStarterScp.GAMEMODE gameMode, System.DateTime dt)
        {
            Vector4 index = GetIndex(gameMode, dt);
            int indexFrom = (int)index.x;
            int indexTo = (int)index.y;
            int indexSub = (int)index.z;
            int indexGlobal = (int) index.w;

            string key = GetKey(gameMode, indexFrom, indexTo);

            if (sudokuData[key] == null)
            {
                string file = sudokuDataIndex[key];
                string path = dataRepository + file;
                List<Tuple<string, string>> data = new List<Tuple<string, string>>();
                foreach (Tuple<string, string> t in ReadData(path))
                {
                    data.Add(t);
                }
                sudokuData[key] = data;
            }

            Tuple<string, string> dataStrRet = sudokuData[key][indexSub];

            int[][] problemData = DecodeData(dataStrRet.T1);
            int[][] answerData = DecodeData(dataStrRet.T2);

            return new Triple<int, int[][], int[][]>(indexGlobal, problemData, answerData);
        }

        /// <summary>
        /// Splits rows on ; and cells on , so 1,0;0,2 becomes {{1,0},{0,2}}; every cell must be an
        /// integer.
        /// </summary>
        public static int[][] DecodeData(string str)
        {
            List<int[]> ret = new List<int[]>();
            foreach (string row in str.Split(';'))
            {
                List<int> oneRow = new List<int>();
                foreach (string ch in row.Split(','))
                {
                    oneRow.Add(int.Parse(ch));
                }
                ret.Add(oneRow.ToArray());
            }
            return ret.ToArray();
        }

        /// <summary>
        /// Inverse of DecodeData.
        /// </summary>
        public static string EncodeData(int[][] data)
        {
            List<string> all = new List<string>();
            foreach (int[] row in data)
            {
                List<string> oneRow = new List<string>();
                foreach (int ch in row)
                {
                    oneRow.Add(ch.ToString());
                }
                all.Add(string.Join(",", oneRow.ToArray()));
            }
            return string.Join(";", all.ToArray());
        }

        /// <summary>
        /// True only when every cell is above zero; an empty grid counts as complete.
        /// </summary>
        public static bool IsCompleted(int[][] data)
        {
            foreach (int[] row in data)
            {
                foreach (int ch in row)
                {
                    if (ch <= 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
