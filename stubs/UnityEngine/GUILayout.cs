// Stand-in for UnityEngine.GUILayout: nothing is drawn; the host reads the labels drawn in the last
// frame's OnGUI and queues a button press by its text for the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUILayout
	{
		public static readonly List<string> labels = new List<string>();
		static readonly List<string> queuedPresses = new List<string>();
		static readonly List<string> presses = new List<string>();

		// For the host: presses the button with this text in the next frame.
		public static void Press(string text)
		{
			queuedPresses.Add(text);
		}

		public static void Label(string text)
		{
			labels.Add(text);
		}

		public static bool Button(string text)
		{
			return presses.Remove(text);
		}

		internal static void BeginFrame()
		{
			labels.Clear();
			presses.Clear();
			presses.AddRange(queuedPresses);
			queuedPresses.Clear();
		}
	}
}
