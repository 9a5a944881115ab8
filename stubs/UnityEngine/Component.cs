// Stand-in for UnityEngine.Component: a part of a GameObject.
namespace UnityEngine
{
	public class Component : Object
	{
		internal bool awakened;
		internal bool started;

		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		// Unity 4's shortcut to the object's AudioSource.
		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return gameObject.GetComponentInChildren<T>();
		}

		internal void Enable()
		{
			if (!awakened)
			{
				awakened = true;
				Engine.Send(this, "Awake");
			}
			if (!destroyed && gameObject.activeInHierarchy)
				Engine.Send(this, "OnEnable");
		}
	}
}
