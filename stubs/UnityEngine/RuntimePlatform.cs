// Stand-in for UnityEngine.RuntimePlatform: the two phone platforms the scripts test for and a desktop one.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		LinuxPlayer,
		IPhonePlayer,
		Android
	}
}
