/*
 * Extension methods that wrap a routine in a CoroutineController, start it on the given
 * MonoBehaviour and return the controller. The second overload also attaches an onFinish callback.
 */
using System;
using System.Collections;
using UnityEngine;

namespace LORRIFEN
{
	public static class CoroutineExtensions
	{
		public static CoroutineController LORRIFENStartCoroutineEx(
			this MonoBehaviour monoBehaviour, IEnumerator routine)
		{
			// A null routine throws before any controller is made.
			if (null == routine)
				throw new ArgumentNullException("routine");

			CoroutineController controller =
				new CoroutineController(routine);

			controller.StartCoroutine(monoBehaviour);

			return controller;
		}

		public static CoroutineController LORRIFENStartCoroutineEx(this MonoBehaviour monoBehaviour, 
		                                                       IEnumerator routine,
		                                                       CoroutineController.OnFinish onFinish)
		{
			if (null == routine)
				throw new ArgumentNullException("routine");

			CoroutineController controller =
				new CoroutineController(routine);

			// Subscribed before StartCoroutine, so the callback is already attached when the
			// routine starts.
			controller.onFinish += onFinish;

			controller.StartCoroutine(monoBehaviour);

			return controller;
		}
	}
}
