// Stand-in for UnityEngine.GameObject: components, activation and the lifecycle calls Unity makes
// (Awake then OnEnable when a component becomes active, OnDisable when it stops being active).
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keptOnLoad;
		bool active = true;

		public Transform transform { get; }

		public GameObject(string name) : this(name, false)
		{
		}

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			if (!asset)
				Engine.objects.Add(this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == active)
				return;
			bool parentActive = transform.parent is null || transform.parent.gameObject.activeInHierarchy;
			active = value;
			if (parentActive)
				Propagate(value);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			if (activeInHierarchy)
				component.Enable();
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T found)
					return found;
			}
			return null;
		}

		/// <summary>
		/// This also searches inactive children, unlike Unity, which returns only components found
		/// on active objects.
		/// </summary>
		public T GetComponentInChildren<T>() where T : Component
		{
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.childCount; i++)
				found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			return found;
		}

		/// <summary>
		/// A name that no component has is ignored here; Unity logs an error, as RequireReceiver is
		/// its default.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
			{
				if (!component.destroyed)
					Engine.Send(component, methodName);
			}
		}

		void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		internal void RemoveComponent(Component component)
		{
			if (activeInHierarchy && component.awakened)
				Engine.Send(component, "OnDisable");
			component.destroyed = true;
			components.Remove(component);
		}

		internal void DestroyNow()
		{
			if (activeInHierarchy)
				Propagate(false);
			MarkDestroyed();
			transform.parent = null;
		}

		void MarkDestroyed()
		{
			destroyed = true;
			Engine.objects.Remove(this);
			foreach (Component component in components)
				component.destroyed = true;
			foreach (Transform child in transform.children)
				child.gameObject.MarkDestroyed();
		}

		void Propagate(bool on)
		{
			foreach (Component component in components.ToArray())
			{
				if (destroyed)
					return;
				if (component.destroyed)
					continue;
				if (on)
					component.Enable();
				else
					Engine.Send(component, "OnDisable");
			}
			foreach (Transform child in transform.children.ToArray())
			{
				if (child.gameObject.activeSelf)
					child.gameObject.Propagate(on);
			}
		}
	}
}
