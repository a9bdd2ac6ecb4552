// Stand-in for Crashes, the crash-report uploader: it prints what it would send, nothing leaves this machine.
using System.IO;
using UnityEngine;

public class Crashes
{
    private const string REPORT_FOLDER = "crashes";

    private static Crashes _instance;
    public static Crashes Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Crashes();
            }
            return _instance;
        }
    }

    // Reports left under persistentDataPath/crashes are printed and removed, as an upload would
    public void UploadCrashReport()
    {
        string folder = Path.Combine(Application.persistentDataPath, REPORT_FOLDER);
        if (!Directory.Exists(folder))
        {
            Debug.Log("Crashes: no crash report");
            return;
        }
        foreach (string file in Directory.GetFiles(folder))
        {
            Debug.Log("Crashes: report " + Path.GetFileName(file) + "\n" + File.ReadAllText(file));
            File.Delete(file);
        }
    }
}
