// Stand-in for GooglePlayDownloader, the Android expansion-file (OBB) helper: off Android there is no expansion storage.
using System.IO;
using UnityEngine;

public class GooglePlayDownloader
{
    // The Android package and version code the expansion file is named after (main.<version>.<package>.obb)
    public static string PackageName = string.Empty;
    public static int VersionCode = 1;

    public static bool RunningOnAndroid()
    {
        return Application.platform == RuntimePlatform.Android;
    }

    // null when no external storage is available (always so off Android)
    public static string GetExpansionFilePath()
    {
        if (!RunningOnAndroid())
        {
            return null;
        }
        return Path.Combine(Application.persistentDataPath, "obb");
    }

    // The main expansion file's path, or null when it is not there yet
    public static string GetMainOBBPath(string expansionFilePath)
    {
        if (string.IsNullOrEmpty(expansionFilePath))
        {
            return null;
        }
        string path = Path.Combine(expansionFilePath, JustGetObbName());
        return File.Exists(path) ? path : null;
    }

    public static string JustGetObbName()
    {
        return "main." + VersionCode + "." + PackageName + ".obb";
    }
}
