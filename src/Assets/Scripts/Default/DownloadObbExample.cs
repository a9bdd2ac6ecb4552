/*
 * Downloads the Android expansion (OBB) file from a server chosen by channel and shows its
 * progress on screen. StartDownload sets the on-screen check flag and asks SDKBase to start the
 * transfer, naming this GameObject and its UpdateProgress method as the receiver of progress
 * messages. UpdateProgress turns each message into _showMsg, which OnGUI draws every frame. On
 * success it hands control to the Default component on the same GameObject to load the game. Only
 * the Efun and Vtc Android channels start a download or see the progress text.
 */
using UnityEngine;

public class DownloadObbExample : MonoBehaviour
{
    /// <summary>
    /// OnGUI draws nothing until StartDownloadContinue sets this flag.
    /// </summary>
    public bool _startCheckObb = false;

    private string _showMsg = string.Empty;

    private void OnGUI()
    {
        if (_startCheckObb)
        {
            // When not running on Android, only a warning label is drawn.
            if (!GooglePlayDownloader.RunningOnAndroid())
            {
                GUI.Label(new Rect(10, 10, Screen.width - 10, 20), "Use GooglePlayDownloader only on Android device!");
                return;
            }

            string expPath = GooglePlayDownloader.GetExpansionFilePath();
            if (expPath == null)
            {
                GUI.Label(new Rect(10, 10, Screen.width - 10, 20), "External storage is not available!");
            }
            else
            {
                string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
                // Progress is drawn only while the main OBB path is still missing. Once the file
                // exists, OnGUI draws nothing.
                if (mainPath == null)
                {
                    Camera dacCamera = this.gameObject.GetComponent<Camera>();
                    if (dacCamera != null)
                    {
                        // If this GameObject also has a Camera, its background turns white behind
                        // the red text.
                        dacCamera.backgroundColor = Color.white;
                    }

                    GUIStyle guiStyle = new GUIStyle();
                    guiStyle.normal.textColor = Color.red;
                    guiStyle.fontSize = 30;

                    if (Global.Channel == ChannelType.Android_Efun || Global.Channel == ChannelType.Android_Vtc)
                    {
                        // The labels sit at fixed pixel offsets from the screen centre.
                        GUI.Label(new Rect(Screen.width / 2 - 520, Screen.height / 2 - 50, 300, 50), "Dữ liệu đang được tải về, tướng công xin chờ Điêu Thuyền một chút thôi nha...", guiStyle);
                        GUI.Label(new Rect(Screen.width / 2 - 40, Screen.height / 2, 100, 200), _showMsg, guiStyle);
                    }
                }
            }
        }
    }

    public void StartDownload()
    {
        StartDownloadContinue();
    }

    public void StartDownloadContinue()
    {
        // Shows "0%" until the first progress message arrives.
        _showMsg = string.Format("{0}%", 0);

        _startCheckObb = true;

        if (Global.Channel == ChannelType.Android_Efun || Global.Channel == ChannelType.Android_Vtc)
        {
            // On other channels the flag is still set, but no download starts.
            string serviceUrl = string.Empty;
            if (Global.Channel == ChannelType.Android_Efun)
            {
                serviceUrl = "https://obb.download.example/game/obb/" + GooglePlayDownloader.JustGetObbName();
            }
            else if (Global.Channel == ChannelType.Android_Vtc)
            {
                serviceUrl = "https://cdn.mirror.example/Resource/obb/" + GooglePlayDownloader.JustGetObbName();
            }
            string destPath = GooglePlayDownloader.GetExpansionFilePath();
            if (destPath == null)
            {
                // If the destination is unavailable, a localized message is shown and no download
                // starts.
                _showMsg = Language.Get("无法访问SD卡");
            }
            else
            {

                Debug.Log("obb:" + serviceUrl + "     " + destPath);
                // The SDK reports back by calling "UpdateProgress" by name on this GameObject.
                // Renaming either the object or the method breaks the callback.
                SDKBase.StartDownloadObb(this.gameObject.name, "UpdateProgress", serviceUrl, destPath);
            }
        }
    }

    public void UpdateProgress(string msg)
    {
        // Messages take the form "status&detail": "downloading&42" shows "42%", and
        // "downloadFail&x" shows x as it is. Any other status is ignored.
        var msgs = msg.Split('&');
        if (msgs[0] == "downloading")
        {
            _showMsg = msgs[1] + "%";
        }
        else if (msgs[0] == "downloadFail")
        {
            _showMsg = msgs[1];
        }
        else if (msgs[0] == "downloadSuccess")
        {
            // On success, nothing happens unless a Default component sits on the same GameObject.
            Default curDefault = this.gameObject.GetComponent<Default>();
            if (curDefault != null)
            {
                curDefault.StartGame();
            }
        }
    }
}
