// Stand-in for the native side of the channel SDKs: answers go back to the game as Unity's UnitySendMessage does (on a later frame).
using UnityEngine;

/// <summary>
/// Sends an SDK answer ("key&arg&arg") to the method that ConfigPlatform named on the named game object.
/// </summary>
public class ChannelSDKAnswer
{
    private string _objName;
    private string _funcName;

    public void Config(string objName, string funcName)
    {
        _objName = objName;
        _funcName = funcName;
    }

    public void Send(string sdkName, string msg)
    {
        Debug.Log(sdkName + " answers: " + msg);
        if (string.IsNullOrEmpty(_objName) || string.IsNullOrEmpty(_funcName))
        {
            // not configured (the game's own channel configures only PalmLoginSDK): the answer takes its way back
            PalmLoginSDK.Instance.AnswerForChannel(msg);
            return;
        }
        string objName = _objName;
        string funcName = _funcName;
        SDKAnswerQueue.Post(() =>
        {
            GameObject go = GameObject.Find(objName);
            if (go == null)
            {
                Debug.LogWarning(sdkName + ": no object " + objName + " to answer");
                return;
            }
            go.SendMessage(funcName, msg);
        });
    }

    /// <summary>
    /// Only tests set this: then a payment answers paid. Otherwise every payment answers failed (nothing is billed here).
    /// </summary>
    public static bool TestPaymentSucceeds = false;

    public string _userId = string.Empty;
    public string _token = string.Empty;

    // The channel's sign-in for the account the person running the game gives
    public void Login(string sdkName)
    {
        string account = SDKAccount.GivenAccount();
        if (string.IsNullOrEmpty(account))
        {
            Debug.Log(sdkName + ": no account given (set GAME_ACCOUNT)");
            Send(sdkName, "loginFail");
            return;
        }
        _userId = account;
        _token = SDKAccount.MakeToken(account);
        Send(sdkName, "loginSuccess&" + _userId + "&" + _token);
    }

    public void Logout(string sdkName)
    {
        _userId = string.Empty;
        _token = string.Empty;
        Send(sdkName, "logoutSuccess");
    }

    public void Pay(string sdkName, string payInfo)
    {
        Debug.Log(sdkName + " pay: " + payInfo);
        if (TestPaymentSucceeds)
        {
            Send(sdkName, "paySuccess&" + payInfo);
        }
        else
        {
            Send(sdkName, "payFail&" + "支付已取消");
        }
    }
}
