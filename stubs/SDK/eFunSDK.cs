// Stand-in for eFunSDK, the eFun channel sign-in, payment, floating platform bar and share.
using UnityEngine;

/// <summary>
/// Sign-in answers for the account the person running the game gives; payments answer failed (see
/// ChannelSDKAnswer.TestPaymentSucceeds); sharing answers not shared; the platform bar calls are printed.
/// </summary>
public class eFunSDK
{
    private const string NAME = "eFunSDK";
    private static ChannelSDKAnswer _answer = new ChannelSDKAnswer();

    public static void ConfigPlatform(string appKey, string objName, string funcName)
    {
        _answer.Config(objName, funcName);
        _answer.Send(NAME, "configSuccess");
    }

    public static void Login()
    {
        _answer.Login(NAME);
    }

    public static void PayWithInfo(string payInfo)
    {
        _answer.Pay(NAME, payInfo);
    }

    public static void Share(string shareInfo)
    {
        Debug.Log(NAME + " share: " + shareInfo);
        _answer.Send(NAME, "shareFacebook&cancel");
    }

    public static void ShowPlatform(bool show, string info)
    {
        Debug.Log(NAME + " platform bar " + (show ? "shown" : "hidden") + " " + info);
    }

    public static void UpdatePlatformStatus(string status, string info)
    {
        Debug.Log(NAME + " platform status " + status + " " + info);
    }
}
