// Stand-in for UnityEngine.Coroutine: the handle StartCoroutine gives.
namespace UnityEngine
{
	public class Coroutine
	{
	}
}
