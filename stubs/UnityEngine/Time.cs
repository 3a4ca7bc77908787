// Stand-in for Unity's Time: advanced by Engine.Step. time and deltaTime are scaled by timeScale;
// realtimeSinceStartup and unscaledDeltaTime are not.
namespace UnityEngine
{
    public static class Time
    {
        private static double sTime;
        private static double sRealtime;

        public static float time
        {
            get { return (float)sTime; }
        }

        public static float deltaTime { get; private set; }

        public static float unscaledDeltaTime { get; private set; }

        /// <summary>
        /// Only Advance's dt moves this, unlike Unity's wall-clock value.
        /// </summary>
        public static float realtimeSinceStartup
        {
            get { return (float)sRealtime; }
        }

        public static int frameCount { get; private set; }

        public static float timeScale { get; set; } = 1f;

        public static float fixedDeltaTime { get; set; } = 0.02f;

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            sTime += deltaTime;
            sRealtime += dt;
        }

        internal static void Reset()
        {
            sTime = 0;
            sRealtime = 0;
            frameCount = 0;
            deltaTime = 0f;
            unscaledDeltaTime = 0f;
            timeScale = 1f;
        }
    }
}
