/*
 * Forwards an OBB download request, with its object name, update name, URL and save directory, to
 * the Android activity's StartDownloadObb method.
 */
using UnityEngine;

/**
 * 方法调用主类
 */
public class SDKBase
{
    //下载obb
    public static void StartDownloadObb(string objName, string updateName, string url, string saveDir)
    {
        // Only the macOS editor skips the call, and the using blocks release both Java proxies
        // afterwards.
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    currentActivity.Call("StartDownloadObb", objName, updateName, url, saveDir);
                }
            }
        }
    }
}
