// Stand-in for UnityEngine.Input: the host sets the mouse and the touches for the coming frame;
// a button is down in the first frame it is held and up in the first frame it is released.
namespace UnityEngine
{
	public static class Input
	{
		static readonly bool[] held = new bool[3];
		static readonly bool[] heldLastFrame = new bool[3];

		public static Vector3 mousePosition { get; set; }
		public static Touch[] touches { get; set; } = new Touch[0];

		public static int touchCount
		{
			get { return touches.Length; }
		}

		// For the host: holds or releases a mouse button from the coming frame on.
		public static void SetMouseButton(int button, bool isHeld)
		{
			held[button] = isHeld;
		}

		public static bool GetMouseButton(int button)
		{
			return held[button];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return held[button] && !heldLastFrame[button];
		}

		public static bool GetMouseButtonUp(int button)
		{
			return !held[button] && heldLastFrame[button];
		}

		internal static void EndFrame()
		{
			held.CopyTo(heldLastFrame, 0);
		}
	}
}
