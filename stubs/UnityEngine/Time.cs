// Stand-in of the Unity engine (not the real engine): UnityEngine.Time.
namespace UnityEngine
{
    /// <summary>
    /// Frame times, advanced by the host's frames; deltaTime is scaled by timeScale and reads
    /// fixedDeltaTime inside FixedUpdate.
    /// </summary>
    public static class Time
    {
        internal static double _time;
        internal static double _unscaledTime;
        private static float _deltaTime;
        private static float _frameDeltaTime;

        public static float deltaTime { get { return _deltaTime; } }
        public static float unscaledDeltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static float time { get { return (float)_time; } }
        public static int frameCount { get; private set; }

        internal static void BeginFrame(float deltaTime)
        {
            frameCount++;
            unscaledDeltaTime = deltaTime;
            // Unlike Unity, which caps deltaTime at Time.maximumDeltaTime, this stub scales any
            // host delta without a limit.
            _deltaTime = deltaTime * timeScale;
            _time += _deltaTime;
            _unscaledTime += deltaTime;
        }

        internal static void BeginFixedStep()
        {
            _frameDeltaTime = _deltaTime;
            _deltaTime = fixedDeltaTime;
        }

        internal static void EndFixedStep()
        {
            _deltaTime = _frameDeltaTime;
        }

        internal static void Reset()
        {
            _time = 0;
            _unscaledTime = 0;
            _deltaTime = 0f;
            unscaledDeltaTime = 0f;
            fixedDeltaTime = 0.02f;
            timeScale = 1f;
            frameCount = 0;
        }
    }
}
