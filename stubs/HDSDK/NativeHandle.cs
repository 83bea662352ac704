// Stand-in for the native login / anti-addiction SDK ("HD SDK") bridge: NativeHandle calls the SDK, which
// answers through the static flags of CallBack. No SDK until InitHDSDK; a permission asked for is granted;
// Login / NewLogin succeed at once as a guest (not a verified adult). The day's online minutes reported by
// OnlineTime are kept in PlayerPrefs and handed back to TimeMgr.hasPlayMinutes, as the SDK's server would.
using System;
using UnityEngine;

public enum GAMETYPE
{
    CubeClearBaiBian, XiaoMieFangKuai
}

public class CallBack
{
    public static GAMETYPE GAMETYPE;
    public static bool IsLoginSucc;
    public static bool IsSuccPermission;
    public static bool IsReload;
    public static bool IsAdult;
    public static bool IsHoliday;
}

public class NativeHandle
{
    public static bool IsInitSDK;

    static string OnlineKey()
    {
        return "hdsdk_online_" + DateTime.Today.ToString("yyyy-MM-dd");
    }

    public void InitHDSDK()
    {
        IsInitSDK = true;
        Debug.Log("HD SDK: initialized");
    }

    public void RequestPermission()
    {
        CallBack.IsSuccPermission = true;
    }

    public void Login()
    {
        CallBack.IsLoginSucc = true;
        PlayerPrefs.SetInt("IsLogin", 1);
        Debug.Log("HD SDK: logged in as guest");
    }

    public void NewLogin()
    {
        Login();
    }

    public static void LoginOut()
    {
        CallBack.IsLoginSucc = false;
        PlayerPrefs.SetInt("IsLogin", 0);
    }

    public static void GetOnlineTime()
    {
        TimeMgr.hasPlayMinutes = PlayerPrefs.GetInt(OnlineKey());
    }

    public static void OnlineTime(int minutes)
    {
        PlayerPrefs.SetInt(OnlineKey(), PlayerPrefs.GetInt(OnlineKey()) + minutes);
        GetOnlineTime();
    }
}
