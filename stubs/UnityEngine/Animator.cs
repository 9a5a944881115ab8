// Stand-in for UnityEngine.Animator: holds its float parameters; nothing is animated.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Component
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public float GetFloat(string name)
		{
			return floats.TryGetValue(name, out float value) ? value : 0f;
		}

		public void SetFloat(string name, float value)
		{
			floats[name] = value;
		}
	}
}
