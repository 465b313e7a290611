// Stand-in for UnityEngine.Time: the clock of the player's frame loop.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float smoothDeltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;

        public static float realtimeSinceStartup
        {
            get { return (float)System.Diagnostics.Stopwatch.GetElapsedTime(startTicks).TotalSeconds; }
        }

        /// <summary>
        /// Counts from when this class is first set up, where Unity counts from the player's start.
        /// </summary>
        private static readonly long startTicks = System.Diagnostics.Stopwatch.GetTimestamp();
    }
}
