// Stand-in for the Unity engine: Application (levels through Engine's scene table, platform, data folders, Quit)
using System;

namespace UnityEngine
{
    public static class Application
    {
        private static string _loadedLevelName = "";

        // Unity's editor (Windows): the game's guards keep the phone branches and the device SDK out, as they do there
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsEditor; } }

        public static string loadedLevelName { get { return _loadedLevelName; } }

        public static string persistentDataPath { get { return Engine.PersistentDataPath; } }
        public static string temporaryCachePath { get { return Engine.TemporaryCachePath; } }
        public static string dataPath { get { return Engine.DataPath; } }

        public static NetworkReachability internetReachability { get { return Engine.InternetReachability; } }

        /// <summary>
        /// Only kept here: RunFrame takes its step from its own argument, whereas Unity uses this
        /// value to cap the frame rate.
        /// </summary>
        public static int targetFrameRate { get; set; }
        public static bool runInBackground { get; set; }

        public static void LoadLevel(string name) { Engine.RequestLevel(name, false); }

        public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLevel(name, false); }

        public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Engine.RequestLevel(name, true); }

        public static void Quit() { Engine.QuitRequested = true; }

        /// <summary>
        /// Only writes the address to standard output; Unity opens it in the default browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

        internal static void SetLoadedLevel(string name)
        {
            _loadedLevelName = name;
        }

        internal static void ResetState()
        {
            _loadedLevelName = "";
            targetFrameRate = 0;
            runInBackground = false;
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        OSXWebPlayer = 3,
        OSXDashboardPlayer = 4,
        WindowsWebPlayer = 5,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public enum ThreadPriority
    {
        Low = 0,
        BelowNormal = 1,
        Normal = 2,
        High = 4
    }
}
