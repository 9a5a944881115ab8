// Stand-in for UnityEngine.Coroutine: the handle StartCoroutine gives; yielding it waits for the coroutine to end.
namespace UnityEngine
{
	public class Coroutine
	{
		internal bool isDone;
	}
}
