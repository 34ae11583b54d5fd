// Stand-in for UnityEngine.Application: a desktop player whose folders the host sets; levels load at the end of the frame.
using UnityEngine.Hosting;

namespace UnityEngine
{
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
        PS3 = 9,
        XBOX360 = 10,
        Android = 11,
        LinuxPlayer = 13
    }

    public enum ThreadPriority
    {
        Low = 0,
        BelowNormal = 1,
        Normal = 2,
        High = 4
    }

    public static class Application
    {
        static string s_LoadedLevelName = string.Empty;
        static int s_LoadedLevel;
        internal static float s_LevelLoadTime;

        public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
        public static string dataPath = ".";
        public static string streamingAssetsPath = "./StreamingAssets";
        public static string persistentDataPath = ".";
        public static string temporaryCachePath = ".";
        public static int targetFrameRate = -1;
        public static ThreadPriority backgroundLoadingPriority = ThreadPriority.Normal;

        public static bool isLoadingLevel
        {
            get { return EngineLoop.LoadingLevel; }
        }

        public static void LoadLevel(string name)
        {
            EngineLoop.LoadLevel(name);
        }

        internal static int LevelLoaded(string name)
        {
            s_LoadedLevelName = name;
            s_LoadedLevel++;
            s_LevelLoadTime = Time.time;
            return s_LoadedLevel;
        }

        internal static void ResetLevel()
        {
            s_LoadedLevelName = string.Empty;
            s_LoadedLevel = 0;
            s_LevelLoadTime = 0f;
        }

        /// <summary>
        /// Only logs the address; Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL " + url);
        }

        /// <summary>
        /// Only logs the function name and drops the arguments; Unity calls that function in the
        /// hosting web page.
        /// </summary>
        public static void ExternalCall(string functionName, params object[] args)
        {
            Debug.Log("Application.ExternalCall " + functionName);
        }

        public static void Quit()
        {
            EngineLoop.Broadcast("OnApplicationQuit");
            EngineLoop.QuitRequested = true;
        }
    }
}
