/*
 * Lazily created singleton that routes platform setup, login, logout, sharing, payment and
 * after-login work to one of several channel SDKs chosen by Global.Channel. Most methods group an
 * iOS channel with its Android variants, but Logout and Pay match only the iOS value and send
 * everything else to WMSDK. AfterLogin reads the player from Game and the server from
 * LoginController, shows channel-specific platform UI, then on Chinese-language Android reports
 * role creation once per role and user info on every call. The static reporting methods pass role
 * data to same-named Java methods on the Android activity.
 */
using UnityEngine;

public class SDKManage
{
    /// <summary>
    /// The private constructor leaves getInstance as the only way to get an instance; it creates
    /// one on first use and returns the same object afterwards.
    /// </summary>
    private SDKManage()
    {
    }

    private static SDKManage _instance = null;

    // 获得单件实例
    public static SDKManage getInstance()
    {
        if (_instance == null)
        {
            _instance = new SDKManage();
        }
        return _instance;
    }

    public void InitPlatform(string objName, string funcName)
    {
        // eFun gets Global.eFunAppKey, VTC and ElroTor get an empty key, and the fallback WMSDK
        // gets both AppId and AppKey.
        if (Global.Channel == ChannelType.Channel_eFun_iOS || Global.Channel == ChannelType.Android_Efun)
        {
            eFunSDK.ConfigPlatform(Global.eFunAppKey, objName, funcName);
        }
        else if (Global.Channel == ChannelType.Channel_VTC_iOS || Global.Channel == ChannelType.Android_Vtc)
        {
            VTCSDK.ConfigPlatform(string.Empty, objName, funcName);

            // Only VTC runs follow-up calls right after configuration: GetRating first, then
            // GetRemider.
            VTCSDK.GetRating();
            VTCSDK.GetRemider();
        }
        else if (Global.Channel == ChannelType.Channel_ElroTor_iOS || Global.Channel == ChannelType.Android_ElroTor_Google || Global.Channel == ChannelType.Android_ElroTor_Asus)
        {
            ElroTorSDK.ConfigPlatform(string.Empty, objName, funcName);
        }
        else
        {
            // Every channel not matched above, Channel_Normal included, configures WMSDK.
            WMSDK.ConfigPlatform(Global.AppId, Global.AppKey, string.Empty, objName, funcName);
        }
    }

    public void Login()
    {
        // Channel_Normal logs in through PalmLoginSDK, even though InitPlatform configured WMSDK
        // for it.
        if (Global.Channel == ChannelType.Channel_Normal)
        {
            PalmLoginSDK.Instance.Login();
        }
        else if (Global.Channel == ChannelType.Channel_eFun_iOS || Global.Channel == ChannelType.Android_Efun)
        {
            eFunSDK.Login();
        }
        else if (Global.Channel == ChannelType.Channel_VTC_iOS || Global.Channel == ChannelType.Android_Vtc)
        {
            VTCSDK.Login();
        }
        else if (Global.Channel == ChannelType.Channel_ElroTor_iOS || Global.Channel == ChannelType.Android_ElroTor_Google || Global.Channel == ChannelType.Android_ElroTor_Asus)
        {
            ElroTorSDK.Login();
        }
        else
        {
            WMSDK.Login();
        }
    }

    public void Logout()
    {

        // Only the iOS eFun and VTC values are special-cased. iOS eFun does nothing, while
        // Android_Efun, Android_Vtc and the ElroTor channels fall through to WMSDK.Logout.
        if (Global.Channel == ChannelType.Channel_eFun_iOS)
        {
            return;
        }
        else if (Global.Channel == ChannelType.Channel_VTC_iOS)
        {
            VTCSDK.Logout();
        }
        else
        {
            WMSDK.Logout();
        }
    }

    //分享facebook
    public void ShareFacebook()
    {
        // Sharing happens only on the two eFun channels; every other channel returns without doing
        // anything.
        if (Global.Channel == ChannelType.Android_Efun || Global.Channel == ChannelType.Channel_eFun_iOS)
        {
            eFunSDK.Share(Global.GetShareInfoForEfun());
        }

    }

    public void Pay(string itemMsg, long transId)
    {
        // The item prototype supplies the identifier, count, price, name and numeric id used
        // below.
        WSIAPItem item = Game.getGame()._wsIAPItemContainer.GetPrototypeByIdentifier(itemMsg);
        // Tencent buys by identifier and count directly and skips building payInfo.
        if (Global.Channel == ChannelType.Android_Tencent)
        {
            //Tencent 99 sdk直接用group_id购买
            WMSDK.PayWithIdentifier(item._identifier, item._itemCount);
            return;
        }
        int price = item._price;
        string payID = string.Empty;
        bool isNeedHandleProductIdentif = false;
        if (Global.Channel == ChannelType.Android_YingYongHui)
        {
            //应用汇包的itemId必须特殊处理，处理一下需要客户端开发人员协商
            isNeedHandleProductIdentif = true;
        }
        else if(Global.Channel == ChannelType.Android_KuPai)
        {
            isNeedHandleProductIdentif = true;
        }
        // YingYongHui and KuPai send the item's numeric _id as text, and all other channels send
        // itemMsg unchanged. For example, an item with _id 12 gives payID "12" on those two
        // channels.
        if (isNeedHandleProductIdentif)
        {
            payID = item._id.ToString();
        }
        else
        {
            payID = itemMsg;
        }
        string payInfo = Global.GetPayInfo(payID, item._name, item._itemCount, price,transId.ToString());

        // Only the iOS values reach eFun, VTC and ElroTor here. Android_Efun, Android_Vtc and the
        // Android ElroTor channels pay through WMSDK.PayWithInfo.
        if (Global.Channel == ChannelType.Channel_eFun_iOS)
        {
            eFunSDK.PayWithInfo(payInfo);
        }
        else if (Global.Channel == ChannelType.Channel_VTC_iOS)
        {
            VTCSDK.PayWithInfo(payInfo);
        }
        else if (Global.Channel == ChannelType.Channel_ElroTor_iOS)
        {
            ElroTorSDK.PayWithInfo(payInfo);
        }
        else
        {
            WMSDK.PayWithInfo(payInfo);
        }
    }

    public void AfterLogin()
    {
        PlayerInfo userInfo = Game.getGame()._playerInfo;
        if (Global.Channel == ChannelType.Channel_eFun_iOS || Global.Channel == ChannelType.Android_Efun)
        {
            // A GetPayInfo built from empty strings and zeros serves as the payload. ShowPlatform
            // runs before UpdatePlatformStatus reports "LoginSuccess".
            eFunSDK.ShowPlatform(true,Global.GetPayInfo(string.Empty,string.Empty,0,0,string.Empty));

            eFunSDK.UpdatePlatformStatus("LoginSuccess", Global.GetPayInfo(string.Empty, string.Empty, 0, 0, string.Empty));
        }
        else if (Global.Channel == ChannelType.Channel_ElroTor_iOS || Global.Channel == ChannelType.Android_ElroTor_Google || Global.Channel == ChannelType.Android_ElroTor_Asus)
        {
            // The float is shown only while the client config's _isAppleCheck flag is false.
            if (!LCClientConfig.Instance._clientConfig._isAppleCheck)
            {
                ElroTorSDK.ShowFloat(Global.GetPayInfo(string.Empty, string.Empty, 0, 0, string.Empty));
            }
        }

        // Role reporting runs only on Android with Chinese language. Every other platform or
        // language skips both reports.
        if (Application.platform == RuntimePlatform.Android && Global.Lang == LangType.Lang_cn)
        {
            // Creation is reported once per role. It needs level at most 1, experience at most 0
            // and no stored flag under "CreateRole" plus the role id, for example
            // "CreateRole1001". The flag is set and saved right away, so a later login does not
            // report it again.
            if ((userInfo._level <= 1) && (userInfo._curExp <= 0) && PlayerPrefs.GetInt("CreateRole" + userInfo._roleId, 0) <= 0)
            {
                CreateRole(userInfo._roleId, userInfo._nickName, userInfo._level, LoginController.Instance._curLoginServer._id, LoginController.Instance._curLoginServer._name);
                PlayerPrefs.SetInt("CreateRole" + userInfo._roleId, 1);
                PlayerPrefs.Save();
            }

            // User info is submitted on every qualifying login, whether or not a creation was just
            // reported.
            SubmitUserInfo(userInfo._roleId, userInfo._nickName, userInfo._level, LoginController.Instance._curLoginServer._id, LoginController.Instance._curLoginServer._name);
        }

    }


    public void GotoFans()
    {
        // GotoFans and the next three methods do nothing outside the three ElroTor channels.
        if (Global.Channel == ChannelType.Channel_ElroTor_iOS || Global.Channel == ChannelType.Android_ElroTor_Google || Global.Channel == ChannelType.Android_ElroTor_Asus)
        {
            ElroTorSDK.GotoFans();
        }
    }

    public void GotoBaha()
    {
        if (Global.Channel == ChannelType.Channel_ElroTor_iOS || Global.Channel == ChannelType.Android_ElroTor_Google || Global.Channel == ChannelType.Android_ElroTor_Asus)
        {
            ElroTorSDK.GotoBaha();
        }
    }

    public void GotoOfficial()
    {
        if (Global.Channel == ChannelType.Channel_ElroTor_iOS || Global.Channel == ChannelType.Android_ElroTor_Google || Global.Channel == ChannelType.Android_ElroTor_Asus)
        {
            ElroTorSDK.GotoOfficial();
        }
    }

    public void GotoCustomerService()
    {
        if (Global.Channel == ChannelType.Channel_ElroTor_iOS || Global.Channel == ChannelType.Android_ElroTor_Google || Global.Channel == ChannelType.Android_ElroTor_Asus)
        {
            ElroTorSDK.GotoCustomerService();
        }
    }

    public static void ShowGameCenter()
    {
        // Only iOS ElroTor shows the game center; all other channels return without doing
        // anything.
        if (Global.Channel == ChannelType.Channel_ElroTor_iOS)
        {
            ElroTorSDK.ShowGameCenter();
        }
    }

    public static void LevelUp(long roleId, string name, int level, int zoneId, string zoneName)
    {
        // LevelUp, CreateRole and SubmitUserInfo share the same guards: both editors and
        // Android_Efun return early, and every other platform attempts the Java call.
        if (Application.platform == RuntimePlatform.OSXEditor) return;
        if (Application.platform == RuntimePlatform.WindowsEditor) return;
        if (Global.Channel == ChannelType.Android_Efun) return;

        using (AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject currentActivity = player.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Role id and level go out as strings, zone id as an int. The Java method has to
                // accept parameters in the order String, String, String, int, String.
                currentActivity.Call("SDKLevelUp", roleId.ToString(), name, level.ToString(), zoneId, zoneName);
            }
        }
    }

    public static void CreateRole(long roleId, string name, int level, int zoneId, string zoneName)
    {
        if (Application.platform == RuntimePlatform.OSXEditor) return;
        if (Application.platform == RuntimePlatform.WindowsEditor) return;
        if (Global.Channel == ChannelType.Android_Efun) return;
        using (AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject currentActivity = player.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("SDKCreateRole", roleId.ToString(), name, level.ToString(), zoneId, zoneName);
            }
        }
    }

    public static void SubmitUserInfo(long roleId, string name, int level, int zoneId, string zoneName)
    {
        if (Application.platform == RuntimePlatform.OSXEditor) return;
        if (Application.platform == RuntimePlatform.WindowsEditor) return;
        if (Global.Channel == ChannelType.Android_Efun) return;
        using (AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject currentActivity = player.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("SDKSubmitUserInfo", roleId.ToString(), name, level.ToString(), zoneId, zoneName);
            }
        }
    }
}
