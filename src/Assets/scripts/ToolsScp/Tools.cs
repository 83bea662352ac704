/*
 * Generic list helpers, time-stamp conversion, key building, a RectTransform resize extension and
 * a file reader, plus two small mutable holders for pairs and triples. None of the list helpers
 * modify the list they are given; TopN, Cutoff and RandomSelect return new lists. GetDateTime
 * inverts GetTimeStamp, and both measure seconds from the same epoch shifted into local time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ToolsScp
{
    public static class Tools
    {
        public static T Max<T>(List<T> ls) where T : IComparable<T>
        {
            // Starts from the first element, so ls must be non-empty or the indexer throws; Min
            // works the same way.
            T res = ls[0];
            foreach (T item in ls) {
                if (res.CompareTo(item) < 0) {
                    res = item;
                }
            }
            return res;
        }

        public static T Min<T>(List<T> ls) where T : IComparable<T>
        {
            T res = ls[0];
            foreach (T item in ls)
            {
                if (res.CompareTo(item) > 0)
                {
                    res = item;
                }
            }
            return res;
        }

        /// <summary>
        /// Sorts a copy ascending and reverses it unless reverse is set: [3,1,2] with n 2 gives
        /// [3,2], or [1,2] when reverse is true; n above the count is clipped, and n of zero or
        /// less yields an empty list.
        /// </summary>
        public static List<T> TopN<T>(List<T> ls, int n, bool reverse = false) where T : IComparable<T>
        {
            List<T> ls2 = new List<T>();
            ls2.AddRange(ls);
            ls2.Sort();
            if (!reverse)
            {
                ls2.Reverse();
            }
            List<T> res = new List<T>();
            for (int i = 0; i < Mathf.Min(n, ls2.Count); ++i)
            {
                res.Add(ls2[i]);
            }
            return res;
        }

        /// <summary>
        /// True when every adjacent pair compares equal; an empty or one-element list counts as
        /// steady.
        /// </summary>
        public static bool IsSteady<T>(List<T> ls) where T : IComparable<T>
        {
            for (int i = 0; i < ls.Count - 1; ++i) {
                T item0 = ls[i];
                T item1 = ls[i+1];
                if (item0.CompareTo(item1) != 0) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the leading run of equal elements: [5,5,3,5] gives [5,5]. loc ends at the last
        /// index of that run and stays -1 for an empty list, which gives an empty result.
        /// </summary>
        public static List<T> Cutoff<T>(List<T> ls) where T : IComparable<T>
        {
            List<T> res = new List<T>();
            int loc = -1;
            for (int i = 0; i < ls.Count; ++i)
            {
                loc = i;
                if (i == ls.Count - 1)
                {
                    break;
                }
                T item0 = ls[i];
                T item1 = ls[i + 1];
                if (item0.CompareTo(item1) != 0)
                {
                    break;
                }
            }
            for (int i = 0; i <= loc; ++i)
            {
                res.Add(ls[i]);
            }
            return res;
        }

        /// <summary>
        /// Draws up to n distinct positions without replacement from a shrinking pool of indices,
        /// so no position repeats, though equal values at different positions can both appear.
        /// </summary>
        public static List<T> RandomSelect<T>(List<T> ls, int n)
        {
            List<int> ls2 = new List<int>();
            for (int i = 0; i < ls.Count; ++i)
            {
                ls2.Add(i);
            }
            List<T> ls3 = new List<T>();
            int m = Mathf.Min(n, ls.Count);
            System.Random rd = new System.Random();
            for (int i = 0; i < m; ++i)
            {
                int loc = rd.Next(0, ls2.Count);
                ls3.Add(ls[ls2[loc]]);
                ls2.RemoveAt(loc);
            }
            return ls3;
        }

        public static int GetTimeStamp(DateTime dateTime)
        {
            // The 1970 epoch is shifted into the current time zone, so a local DateTime yields
            // seconds since the Unix epoch, truncated to int.
            DateTime ts = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            return (int)dateTime.Subtract(ts).TotalSeconds;
        }

        public static DateTime GetDateTime(int timeStamp)
        {
            DateTime ts = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // GetTimeStamp(ts) is 0, so the result is the local epoch plus timeStamp seconds;
            // 86400 gives one day after it.
            return ts.AddSeconds(timeStamp - GetTimeStamp(ts));
        }

        public static string GetKey(params object[] keys)
        {
            List<string> _keys = new List<string>();
            foreach (object key in keys)
            {
                // Each key's ToString is joined with "_": GetKey(3, "a") gives "3_a"; a null key
                // throws.
                _keys.Add(key.ToString());
            }
            return String.Join("_", _keys.ToArray());
        }

        /// <summary>
        /// Splits the size change by pivot so the pivot point stays put: with pivot x 0.5, a width
        /// grown by 100 moves offsetMin.x by -50 and offsetMax.x by +50.
        /// </summary>
        public static void SetRectTransformSize(this RectTransform trans, Vector2 newSize) {
            Vector2 oldSize = trans.rect.size;
            Vector2 deltaSize = newSize - oldSize;
            trans.offsetMin = trans.offsetMin - new Vector2(deltaSize.x * trans.pivot.x, deltaSize.y * trans.pivot.y);
            trans.offsetMax = trans.offsetMax + new Vector2(deltaSize.x * (1f - trans.pivot.x), deltaSize.y * (1f - trans.pivot.y));
        }

        public static string ReadFile(string filePath)
        {
            string text = "";
            bool isSuccess = false;
            string msgError = "";
            Debug.Log(string.Format("reading file from [{0}].", filePath));
            if (System.IO.File.Exists(filePath))
            {
                text = System.IO.File.ReadAllText(filePath, System.Text.Encoding.UTF8);
                isSuccess = true;
            }
            else
            {
                msgError = string.Format("file [{0}] not exists", filePath);
            }
            // Falls back to WWW when File.Exists fails, since WWW can also load URL-style paths.
            if (!isSuccess)
            {
                var www = new WWW(filePath);
                // Spins on the calling thread until the request finishes or reports an error.
                while (!www.isDone && string.IsNullOrEmpty(www.error))
                {
                }
                if (string.IsNullOrEmpty(www.error))
                {
                    text = www.text;
                    isSuccess = true;
                } else
                {
                    msgError = www.error;
                }
            }
            // Reached only when both the file read and the WWW load failed; logs and throws.
            if (!isSuccess)
            {
                var msg = string.Format("read file error: {0}.", msgError);
                Debug.LogError(msg);
                throw new Exception(msg);
            }
            Debug.Log(string.Format("read file success [{0}].", filePath));
            return text;
        }
    }

    /// <summary>
    /// Mutable holder of two values whose members can be reassigned after construction.
    /// </summary>
    public class Tuple <TT1, TT2> {
        public Tuple(TT1 t1, TT2 t2)
        {
            T1 = t1;
            T2 = t2;
        }
        public TT1 T1 { get; set; }
        public TT2 T2 { get; set; }
    }

    public class Triple <TT1, TT2, TT3>
    {
        public Triple(TT1 t1, TT2 t2, TT3 t3)
        {
            T1 = t1;
            T2 = t2;
            T3 = t3;
        }
        public TT1 T1 { get; set; }
        public TT2 T2 { get; set; }
        public TT3 T3 { get; set; }
    }
}
