/*
 * Global string-keyed caches shared across all callers; reset replaces only recordEScore and
 * leaves recordPiecePosition untouched.
 */
namespace AIScp
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class VirtualChessBoardRecord{
        public static Dictionary<String, Dictionary<PieceScp.CAMP, float>> recordEScore = 
            new Dictionary<String, Dictionary<PieceScp.CAMP, float>>();

        public static Dictionary<String, Dictionary<String, int>> recordPiecePosition = new Dictionary<String, Dictionary<String, int>>();

        public static void reset()
        {
            recordEScore = new Dictionary<string, Dictionary<PieceScp.CAMP, float>>();
        }
    }
}
