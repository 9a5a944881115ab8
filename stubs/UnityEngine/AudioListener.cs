// Stand-in for UnityEngine.AudioListener: the global volume.
namespace UnityEngine
{
	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
	}
}
