// Stand-in for UnityEngine.Time: the frame clock kept by EngineHost.
namespace UnityEngine
{
    public sealed class Time
    {
        static Time() { EngineHost.ResetStatics += () => { fixedDeltaTime = 0.02f; maximumDeltaTime = 0.3333333f; }; }
        public static float time { get { return EngineHost.s_Time; } }
        public static float deltaTime { get { return EngineHost.s_DeltaTime; } }
        public static float unscaledTime { get { return EngineHost.s_UnscaledTime; } }
        public static float unscaledDeltaTime { get { return EngineHost.s_UnscaledDeltaTime; } }
        /// <summary>
        /// Returns the unsmoothed deltaTime in this stub, while Unity returns a value smoothed over
        /// recent frames.
        /// </summary>
        public static float smoothDeltaTime { get { return EngineHost.s_DeltaTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime { get { return EngineHost.s_Time; } }
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static float realtimeSinceStartup { get { return EngineHost.RealtimeSinceStartup; } }
        public static float timeSinceLevelLoad { get { return EngineHost.s_Time - EngineHost.s_LevelLoadTime; } }
        public static int frameCount { get { return EngineHost.s_FrameCount; } }
        public static float timeScale
        {
            get { return EngineHost.s_TimeScale; }
            set { EngineHost.s_TimeScale = value < 0f ? 0f : value; }
        }
    }
}
