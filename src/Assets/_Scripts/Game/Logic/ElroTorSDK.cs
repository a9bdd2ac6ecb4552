/*
 * Static bridge that forwards platform-SDK requests from the game (initialisation, login, payment,
 * a floating window and several community or service pages) to Java methods on the current Unity
 * Android activity. Each public wrapper follows one pattern: skip the call in the macOS editor,
 * otherwise fetch UnityPlayer.currentActivity through Unity's JNI interop and invoke a Java method
 * by name with the wrapper's string arguments. No state is kept between calls and every wrapper
 * returns void, so nothing comes back to the caller as a return value; ConfigPlatform hands the
 * Java side a callback function name along with the key.
 */
using UnityEngine;
using System.Runtime.InteropServices;
public class ElroTorSDK 
{
	/// <summary>
	/// __Internal binds these externs to native functions statically linked into the player binary
	/// rather than to a separately loaded library, so each name must exist in that linked native
	/// code for a call to resolve.
	/// </summary>
	[DllImport("__Internal")]
    private static extern void _ElroTor_ConfigPlatform(string appkey, string mName, string callbackFunc);
	
	[DllImport("__Internal")]
    private static extern void _ElroTor_Login();
	
	[DllImport("__Internal")]
    private static extern void _ElroTor_PayWithInfo(string payInfo);

    [DllImport("__Internal")]
    private static extern void _ElroTor_ShowFloat(string json);

    [DllImport("__Internal")]
    private static extern void _ElroTor_GotoFans();

    [DllImport("__Internal")]
    private static extern void _ElroTor_GotoBaha();

    [DllImport("__Internal")]
    private static extern void _ElroTor_GotoOfficial();

    [DllImport("__Internal")]
    private static extern void _ElroTor_GotoCustomerService();

    [DllImport("__Internal")]
    private static extern void _ElroTor_GameCenterReportScore(string scoreString, string identifier);

    [DllImport("__Internal")]
    private static extern void _ElroTor_GameCenterUpdateAchievement(string achievementID);

    [DllImport("__Internal")]
    private static extern void _ElroTor_ShowGameCenter();

    /// <summary>
    /// psdk初始化
    /// </summary>
    /// <param name="appkey"></param>
    public static void ConfigPlatform(string appkey, string mName, string callbackFunc)
    {
        // The macOS editor has no Android activity, so the call is skipped there; every other
        // runtime platform takes the Java path below.
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            // Both JNI handles sit in using blocks so their Java references are released right
            // after the call; the activity is looked up again on each call instead of being
            // cached.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    // Java methods are called by name with arguments passed positionally, so the
                    // Java InitPlatform method must take three strings in the order appkey, mName,
                    // callbackFunc.
                    jo.Call("InitPlatform", appkey, mName, callbackFunc);
                }
            }
        }
    }
	
	/// <summary>
	/// 客户端发此消息使程序弹出登陆面板。
	/// </summary>
	public static void Login()
	{
	    if (Application.platform != RuntimePlatform.OSXEditor)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("SDKLogin");
                }
            }
        }
	}

    /// <summary>
    /// 支付的方法 
    /// </summary>
    /// <param name="payInfo"></param>
    public static void PayWithInfo(string payInfo)
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    // payInfo is forwarded unchanged as one string; its content and format are
                    // whatever the Java SDKPay method expects, and nothing is checked on this
                    // side.
                    jo.Call("SDKPay", payInfo);
                }
            }
        }
    }

    /// <summary>
    /// 显示浮动窗口
    /// </summary>
    /// <param name="json"> 详见通讯协议文档 (1000_通讯协议.doc) 中的 12_SDK浮动窗口_20130604.doc  </param>
    public static void ShowFloat(string json)
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    // The json text is passed through as-is; it is neither parsed nor validated in
                    // C#.
                    jo.Call("ShowFloat", json);
                }
            }
        }
    }

    /// <summary>
    /// 进入粉丝团
    /// </summary>
    public static void GotoFans()
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    // The four page wrappers differ only in the argument-less Java method they
                    // name, and those names do not match the C# ones (GotoFans calls OpenFunsPage,
                    // GotoBaha OpenBahamut, GotoOfficial OpenHome, GotoCustomerService
                    // OpenService), so a rename on either side must keep this mapping.
                    jo.Call("OpenFunsPage");
                }
            }
        }
    }

    /// <summary>
    /// 进入巴哈姆特
    /// </summary>
    public static void GotoBaha()
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("OpenBahamut");
                }
            }
        }
    }

    /// <summary>
    /// 进入官网
    /// </summary>
    public static void GotoOfficial()
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("OpenHome");
                }
            }
        }
    }

    /// <summary>
    /// 进入客户中心
    /// </summary>
    public static void GotoCustomerService()
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("OpenService");
                }
            }
        }
    }

    /// <summary>
    /// 上报游戏中心积分
    /// </summary>
    /// <param name="scoreString">积分的值</param>
    /// <param name="identifier">积分的定义id，同在APP后台添加的定义</param>
    public static void GameCenterReportScore(string scoreString, string identifier)
    {
    }

    /// <summary>
    /// 上报游戏中心完成成就
    /// </summary>
    /// <param name="achievementID">成就的唯一id,同在APP后台添加的定义</param>
    public static void GameCenterUpdateAchievement(string achievementID)
    {
    }

    /// <summary>
    /// 显示游戏中心页面
    /// </summary>
    public static void ShowGameCenter()
    {
    }
}
