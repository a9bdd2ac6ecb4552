// Stand-in for VTCSDK, the VTC (Vietnam) channel sign-in, payment, rating and Facebook share.
using UnityEngine;

/// <summary>
/// Sign-in answers for the account the person running the game gives; payments answer failed (see
/// ChannelSDKAnswer.TestPaymentSucceeds); a share answers made (nothing is posted from here). The rating texts stay empty: the
/// game fills them from the answers "getRatingBack" / "getRemiderBack", which only the real service gives.
/// </summary>
public class VTCSDK
{
    private const string NAME = "VTCSDK";
    private static ChannelSDKAnswer _answer = new ChannelSDKAnswer();

    public static string _ratingTitle = string.Empty;
    public static string _ratingStr = string.Empty;
    public static string _gameTimeStr = string.Empty;

    public static void ConfigPlatform(string appKey, string objName, string funcName)
    {
        _answer.Config(objName, funcName);
        _answer.Send(NAME, "configSuccess");
    }

    public static void GetRating()
    {
        Debug.Log(NAME + " GetRating");
    }

    public static void GetRemider()
    {
        Debug.Log(NAME + " GetRemider");
    }

    public static void Login()
    {
        _answer.Login(NAME);
    }

    public static void Logout()
    {
        _answer.Logout(NAME);
    }

    public static void PayWithInfo(string payInfo)
    {
        _answer.Pay(NAME, payInfo);
    }

    public static void ShareToFacebook(string json)
    {
        Debug.Log(NAME + " share: " + json);
        _answer.Send(NAME, "shareFacebook&success");
    }
}
