// Stand-in for UnityEngine.Screen: the player's window is 960x640.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 960;
        public static int height = 640;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }
}
