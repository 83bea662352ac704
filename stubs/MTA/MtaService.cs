// Stand-in for the Tencent MTA analytics SDK (MtaService, MtaAppMonitor): sends nothing, logs each event it is
// given with the app key that started the service. Only the members that home.GameStatScp calls.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MtaAppMonitor
{
    public const int SUCCESS_RESULT_TYPE = 0;

    public string InterfaceName;
    public long RequestSize;
    public long ResponseSize;
    public long MillisecondsConsume;
    public int ResultType;
    public int ReturnCode;
    public int Sampling;

    public MtaAppMonitor(string interfaceName)
    {
        InterfaceName = interfaceName;
    }
}

public class MtaService
{
    public enum MTAStatReportStrategy
    {
        INSTANT
    }

    static string appKey;
    static string customUserId;
    static MTAStatReportStrategy strategy;

    public static void StartStatServiceWithAppKey(string key)
    {
        appKey = key;
    }

    public static void SetDebugEnable(bool enable)
    {
        // the stand-in logs every event anyway
    }

    public static void SetCustomUserId(string userId)
    {
        customUserId = userId;
    }

    public static void SetStatSendStrategy(MTAStatReportStrategy reportStrategy)
    {
        strategy = reportStrategy;
    }

    public static void ReportAppMonitorStat(MtaAppMonitor monitor)
    {
        Debug.Log(string.Format("MTA app monitor {0}: request {1} response {2} {3} ms result {4} code {5} (user {6}, {7})",
            monitor.InterfaceName, monitor.RequestSize, monitor.ResponseSize, monitor.MillisecondsConsume,
            monitor.ResultType, monitor.ReturnCode, customUserId, strategy));
    }

    public static void TrackCustomKVEvent(string eventId, Dictionary<string, string> attributes)
    {
        Debug.Log(string.Format("MTA event {0} {{{1}}} (app {2})", eventId,
            string.Join(", ", attributes.Select(kv => kv.Key + ": " + kv.Value)), appKey));
    }
}
