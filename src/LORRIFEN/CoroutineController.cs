using System.Collections;
using UnityEngine;

namespace LORRIFEN
{
	/// <summary>
	/// Runs a routine as a coroutine of a MonoBehaviour and raises onFinish when it ends.
	/// </summary>
	public class CoroutineController
	{
		public delegate void OnFinish(CoroutineController controller);

		public OnFinish onFinish;

		private IEnumerator routine;

		public CoroutineController(IEnumerator routine)
		{
			this.routine = routine;
		}

		public void StartCoroutine(MonoBehaviour monoBehaviour)
		{
			monoBehaviour.StartCoroutine(Run());
		}

		IEnumerator Run()
		{
			yield return routine;
			if (onFinish != null)
				onFinish(this);
		}
	}
}
