// Stand-in for UnityEngine.Time, kept by the frame loop.
namespace UnityEngine
{
    public static class Time
    {
        static float s_Time;
        static float s_DeltaTime;
        static float s_SmoothDeltaTime;
        static float s_Realtime;
        static int s_FrameCount;

        public static float timeScale = 1f;

        public static float time
        {
            get { return s_Time; }
        }

        public static float deltaTime
        {
            get { return s_DeltaTime; }
        }

        public static float smoothDeltaTime
        {
            get { return s_SmoothDeltaTime; }
        }

        public static float fixedTime
        {
            // Same as time here; Unity's fixedTime moves in fixed-timestep steps.
            get { return s_Time; }
        }

        public static float realtimeSinceStartup
        {
            get { return s_Realtime; }
        }

        internal static void Advance(float dt)
        {
            s_Realtime += dt;
            // Uncapped here; Unity limits deltaTime to maximumDeltaTime.
            s_DeltaTime = dt * timeScale;
            s_Time += s_DeltaTime;
            s_SmoothDeltaTime = s_FrameCount == 0 ? s_DeltaTime : s_SmoothDeltaTime + (s_DeltaTime - s_SmoothDeltaTime) * 0.2f;
            s_FrameCount++;
        }

        internal static void Reset()
        {
            s_Time = s_DeltaTime = s_SmoothDeltaTime = s_Realtime = 0f;
            s_FrameCount = 0;
            timeScale = 1f;
        }
    }
}
