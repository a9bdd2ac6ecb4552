/*
 * Static helpers that forward device requests to the current Android activity, obtained through
 * UnityPlayer.currentActivity, next to declarations of native iOS entry points. The
 * identifier-based UID calls, free-space query and notification removal and cleanup have empty
 * bodies. GetDeviceUniqueIdentifier and Pasteboard each pass their arguments to a named Java
 * method and get nothing back. AddLocalNotification only reads a stored preference for the daily
 * reminder.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;

public class SDK
{
    [DllImport("__Internal")]
    private static extern void _iOS_GetUIDFromKeychain(string identifier, string modelName, string funName);

    [DllImport("__Internal")]
    private static extern void _iOS_SaveUIDToKeychain(string identifier, string value);

    [DllImport("__Internal")]
    private static extern void _iOS_ResetKeychain();

    [DllImport("__Internal")]
    private static extern void _iOS_GetDeviceUniqueIdentifier(string modelName, string funName);

    [DllImport("__Internal")]
    private static extern void _iOS_GetDeviceFreeSpace(string modelName, string funName);

    [DllImport("__Internal")]
    private static extern void _iOS_Pasteboard(string text);

    public static void GetUID(string identifier, string modelName, string funName)
    {
    }

    public static void SaveUID(string identifier, string value)
    {
    }

    public static void ResetUID()
    {
    }

    public static void GetDeviceUniqueIdentifier(string modelName, string funName)
    {
        // Only the macOS editor is skipped, so every other platform, the Windows editor included,
        // goes on to the Java call.
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
            // The method is void, so nothing comes back to the caller; GetMac receives modelName
            // and funName exactly as given.
            currentActivity.Call("GetMac", modelName, funName);
        }
    }

    public static void GetDeviceFreeSpace(string modelName, string funName)
    {
    }

    public static void Pasteboard(string text)
    {
        // There is no platform check here, unlike GetDeviceUniqueIdentifier. The using blocks
        // dispose both Java proxies once the call returns.
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("Pasteboard", text);
            }
        }
    }

    /**
     * 添加事件提醒
     *
     * @param name   提醒唯一标识
     * @param message 提醒消息
     * @param dt 未来的时间
     */
    public static void AddLocalNotification(string name, string message, DateTime dt)
    {
        // Only the daily reminder is gated. LocalNotificationState defaults to 1 when it has never
        // been stored, so the check passes by default; any other stored value, such as 0, returns
        // early.
        if (name == "LocalNotificationName_Daily")
        {
            int n = PlayerPrefs.GetInt("LocalNotificationState", 1);
            if (n != 1)
            {
                return;
            }
        }
    }

    /**
	* 取消事件提醒
	*
	* @param name   提醒唯一标识
	*/
    public static void RemoveLocalNotification(string name)
    {
    }

    /**
	* 清除所有已发布的提醒
	*
	*/
    public static void CleanAllReceivedLocalNotification()
    {
    }
}
