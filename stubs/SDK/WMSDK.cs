// Stand-in for WMSDK, the multi-channel (Chinese Android/iOS stores, Tencent) sign-in and payment wrapper.
using UnityEngine;

/// <summary>
/// Sign-in answers for the account the person running the game gives; payments answer failed (see
/// ChannelSDKAnswer.TestPaymentSucceeds). Answers go to the object and method named in ConfigPlatform.
/// </summary>
public class WMSDK
{
    private const string NAME = "WMSDK";
    private static ChannelSDKAnswer _answer = new ChannelSDKAnswer();

    public static void ConfigPlatform(string appId, string appKey, string extra, string objName, string funcName)
    {
        Debug.Log(NAME + " config appId=" + appId);
        _answer.Config(objName, funcName);
        _answer.Send(NAME, "configSuccess");
    }

    public static void Login()
    {
        _answer.Login(NAME);
    }

    public static void LoginTencent(bool isQQ)
    {
        Debug.Log(NAME + " Tencent sign-in, QQ=" + isQQ);
        _answer.Login(NAME);
    }

    public static void Logout()
    {
        if (Global.Channel == ChannelType.Android_Tencent)
        {
            // the game reports a Tencent logout itself (LoginController.LogoutUserCenter)
            _answer._userId = string.Empty;
            _answer._token = string.Empty;
            return;
        }
        _answer.Logout(NAME);
    }

    public static void EnterUserCenter()
    {
        Debug.Log(NAME + " user centre: nothing to show here");
    }

    public static void PayWithInfo(string payInfo)
    {
        _answer.Pay(NAME, payInfo);
    }

    public static void PayWithIdentifier(string identifier, int count)
    {
        _answer.Pay(NAME, identifier + "*" + count);
    }

    // Tencent's session for the signed-in user: the game sends it on to its server (CMD TENCENT_GAME_QUERY)
    public static void TencentGetDiamond()
    {
        if (string.IsNullOrEmpty(_answer._userId))
        {
            _answer.Send(NAME, "loginFail");
            return;
        }
        _answer.Send(NAME, "TencentInit&" + _answer._userId + "&" + _answer._token + "&" + _answer._token + "&&&&");
    }

    // Tencent's store activities: there are none here, so no answer comes
    public static void TencentGetActivity(string objName, string funcName)
    {
        Debug.Log(NAME + " Tencent activity query for " + objName + "." + funcName);
    }
}
