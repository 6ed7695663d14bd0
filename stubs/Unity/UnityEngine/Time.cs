// Stand-in for UnityEngine.Time: advanced by EngineLoop.Tick, one frame at a time.
namespace UnityEngine
{
	public static class Time
	{
		static float s_TimeScale = 1f;

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeSinceLevelLoad { get { return time; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static int frameCount { get; private set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float maximumDeltaTime { get; set; } = 0.3333333f;

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value < 0f ? 0f : value; }
		}

		internal static void Advance(float unscaled)
		{
			frameCount++;
			unscaledDeltaTime = unscaled;
			unscaledTime += unscaled;
			realtimeSinceStartup += unscaled;
			// Unlike Unity, deltaTime is not capped at maximumDeltaTime, and smoothDeltaTime just
			// returns it unsmoothed.
			deltaTime = unscaled * s_TimeScale;
			time += deltaTime;
		}
	}
}
