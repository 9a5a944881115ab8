// Stand-in for UnityEngine.AudioClip: a named sound, never decoded.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
