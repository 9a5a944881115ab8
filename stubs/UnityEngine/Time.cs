// Stand-in for UnityEngine.Time: advanced by Engine.Step; deltaTime is scaled by timeScale, unscaledDeltaTime is not.
using System.Diagnostics;

namespace UnityEngine
{
	public static class Time
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float timeScale { get; set; } = 1f;
		internal static int frameCount { get; private set; }

		/// <summary>
		/// This is measured from when this stopwatch was created, not from the game's start as in
		/// Unity.
		/// </summary>
		public static float realtimeSinceStartup
		{
			get { return (float)clock.Elapsed.TotalSeconds; }
		}

		internal static void Advance(float delta)
		{
			frameCount++;
			unscaledDeltaTime = delta;
			deltaTime = delta * timeScale;
			time += deltaTime;
		}
	}
}
