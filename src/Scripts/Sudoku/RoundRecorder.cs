/*
 * Holds one round's saved state and turns it into one "|"-separated line and back. Encode writes
 * eleven fields in a fixed order that Decode reads by index, so the two must change together and
 * no field may contain "|". The draft is kept as a string and rebuilt on every read of dataDraft,
 * so edits to the returned dictionary take effect only when it is assigned back.
 */
using System;
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using home;

namespace Sudoku
{
    public class RoundRecorder
    {
        public GameStarterScp.GAMEMODE gameMode;
        public int id;
        private string __data;
        public int timeCost, toolsHelpRemain;
        public int timeBegin, timeRecord;
        public string timeDay;
        public int errorCnt;
        private string __dataDraft;
        public bool isCompleted = false;

        /// <summary>
        /// The setter asks SudokuDataScp whether the grid is complete. A complete grid is stored as
        /// an empty string, and the getter then returns T2 of SudokuDataScp's data for this mode
        /// and day, so gameMode and timeDay must be set first.
        /// </summary>
        public int[][] data
        {
            get
            {
                if (isCompleted)
                {
                    var sd = SudokuDataScp.GetSudokuDataScp();
                    var t = sd.GetSudokuData(gameMode, GetTimeDay());
                    return t.T2;
                }
                else
                {
                    return SudokuDataScp.DecodeData(__data);
                }
            }
            set
            {
                isCompleted = SudokuDataScp.IsCompleted(value);
                // Setting an incomplete grid also clears isCompleted.
                __data = isCompleted ? "" : SudokuDataScp.EncodeData(value);
            }
        }

        public Dictionary<Vector2Int, HashSet<int>> dataDraft
        {
            get
            {
                return DecodeDraft(__dataDraft);
            }
            set
            {
                __dataDraft = EncodeDraft(value);
            }
        }

        /// <summary>
        /// A data or draft string that is still null is written as an empty field by String.Join.
        /// </summary>
        public string Encode()
        {
            List<string> terms = new List<string>();
            terms.Add(gameMode.ToString());
            terms.Add(id.ToString());
            terms.Add(__data);
            terms.Add(timeCost.ToString());
            terms.Add(toolsHelpRemain.ToString());
            terms.Add(timeBegin.ToString());
            terms.Add(timeRecord.ToString());
            terms.Add(timeDay);
            terms.Add(errorCnt.ToString());
            terms.Add(__dataDraft);
            terms.Add(isCompleted.ToString());
            return String.Join("|", terms.ToArray());
        }

        public static RoundRecorder Decode(string s)
        {
            RoundRecorder roundRecorder = new RoundRecorder();
            var terms = s.Split('|');
            // Expects at least eleven fields; Enum.Parse, int.Parse and bool.Parse throw on bad
            // text, and bool.Parse accepts the "True"/"False" that Encode writes.
            roundRecorder.gameMode = (GameStarterScp.GAMEMODE)Enum.Parse(typeof(GameStarterScp.GAMEMODE), terms[0]);
            roundRecorder.id = int.Parse(terms[1]);
            roundRecorder.__data = terms[2];
            roundRecorder.timeCost = int.Parse(terms[3]);
            roundRecorder.toolsHelpRemain = int.Parse(terms[4]);
            roundRecorder.timeBegin = int.Parse(terms[5]);
            roundRecorder.timeRecord = int.Parse(terms[6]);
            roundRecorder.timeDay = terms[7];
            roundRecorder.errorCnt = int.Parse(terms[8]);
            roundRecorder.__dataDraft = terms[9];
            roundRecorder.isCompleted = bool.Parse(terms[10]);
            return roundRecorder;
        }

        /// <summary>
        /// Reads "2,3_1,5;0,0_9" into cell (2,3) with {1,5} and cell (0,0) with {9}; an empty
        /// string gives an empty map, and a repeated cell keeps its last entry.
        /// </summary>
        private static Dictionary<Vector2Int, HashSet<int>> DecodeDraft(string s)
        {
            var res = new Dictionary<Vector2Int, HashSet<int>>();
            if (s.Length > 0)
            {
                foreach (string item in s.Split(';'))
                {
                    var terms = item.Split('_');
                    var key = new Vector2Int(
                        int.Parse(terms[0].Split(',')[0]),
                        int.Parse(terms[0].Split(',')[1])
                        );
                    var value = new HashSet<int>();
                    foreach (string k in terms[1].Split(','))
                    {
                        value.Add(int.Parse(k));
                    }
                    res[key] = value;
                }
            }
            return res;
        }

        /// <summary>
        /// Writes each cell as "x,y" followed by "_" and its comma-joined candidates, with entries
        /// joined by ";", in dictionary and set order.
        /// </summary>
        private static string EncodeDraft(Dictionary<Vector2Int, HashSet<int>> draft)
        {
            List<string> lst = new List<string>();
            foreach (var item in draft)
            {
                var x = item.Key.x;
                var y = item.Key.y;
                var key = String.Join(",", new string[] { x.ToString(), y.ToString() });
                var value = new List<string>();
                foreach (int k in item.Value)
                {
                    value.Add(k.ToString());
                }
                var val = String.Join(",", value.ToArray());
                lst.Add(key + "_" + val);
            }
            return String.Join(";", lst.ToArray());
        }

        public bool IsComplete()
        {
            return isCompleted;
        }

        public DateTime GetTimeDay()
        {
            // Throws FormatException unless timeDay is a valid yyyyMMdd date.
            return DateTime.ParseExact(timeDay, "yyyyMMdd", CultureInfo.InvariantCulture);
        }
    }
}
