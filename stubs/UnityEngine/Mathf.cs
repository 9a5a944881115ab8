// Stand-in for UnityEngine.Mathf.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static int Min(int a, int b)
		{
			return Math.Min(a, b);
		}

		/// <summary>
		/// Math.Clamp throws when min is greater than max; Unity's Mathf.Clamp does not throw.
		/// </summary>
		public static int Clamp(int value, int min, int max)
		{
			return Math.Clamp(value, min, max);
		}
	}
}
