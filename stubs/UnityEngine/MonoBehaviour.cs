// Stand-in for UnityEngine.MonoBehaviour: the base of the game's scripts; coroutines and Invoke run on Engine's frames.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		public static void print(object message)
		{
			Debug.Log(message);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.PendingInvoke(this, methodName, Time.time + time));
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(pending => pending.target == this && pending.methodName == methodName);
		}
	}
}
