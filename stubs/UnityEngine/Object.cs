// Stand-in for UnityEngine.Object: names, destruction, scene lookup and Unity's null rules
// (a destroyed object compares equal to null and is false in a condition).
using System;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		public static implicit operator bool(Object obj)
		{
			return !IsNull(obj);
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
				return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		static bool IsNull(Object obj)
		{
			return obj is null || obj.destroyed;
		}

		/// <summary>
		/// This destroys at once; Unity waits until after the current Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (IsNull(obj))
				return;
			if (obj is GameObject gameObject)
				gameObject.DestroyNow();
			else if (obj is Component component)
				component.gameObject.RemoveComponent(component);
			else
				obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject gameObject = target as GameObject ?? (target as Component).gameObject;
			gameObject.keptOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject gameObject in Engine.objects)
			{
				if (!gameObject.activeInHierarchy)
					continue;
				foreach (Component component in gameObject.components)
				{
					if (component is T found)
						return found;
				}
			}
			return null;
		}

		/// <summary>
		/// This makes an empty object at the position; Unity also copies the original's components
		/// and children.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (IsNull(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			return copy;
		}
	}
}
