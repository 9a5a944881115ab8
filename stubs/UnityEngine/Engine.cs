// Stand-in only, for the host that plays Unity's part (the example, the tests): it holds the scene,
// runs one frame at a time and loads a new scene. Unity itself has no such class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		internal class PendingInvoke
		{
			public readonly MonoBehaviour target;
			public readonly string methodName;
			public readonly float time;

			public PendingInvoke(MonoBehaviour target, string methodName, float time)
			{
				this.target = target;
				this.methodName = methodName;
				this.time = time;
			}
		}

		class Routine
		{
			public readonly MonoBehaviour owner;
			public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public Func<bool> waitUntil;
			public int frame;

			public Routine(MonoBehaviour owner, IEnumerator routine)
			{
				this.owner = owner;
				stack.Push(routine);
			}
		}

		// Runs one frame: Start once before a script's first Update, then Update, coroutine steps,
		// due Invokes, LateUpdate and OnGUI, for every script on an active object.
		public static void Step(float deltaTime)
		{
			Time.Advance(deltaTime);
			List<Component> scripts = ActiveScripts();
			foreach (Component script in scripts)
			{
				if (!script.started && IsActive(script))
				{
					script.started = true;
					Send(script, "Start");
				}
			}
			Call(scripts, "Update");
			foreach (Routine routine in routines.ToArray())
			{
				if (!IsActive(routine.owner))
					routines.Remove(routine);
				else if (routine.frame != Time.frameCount && (routine.waitUntil == null || routine.waitUntil()))
					Advance(routine);
			}
			foreach (PendingInvoke pending in invokes.ToArray())
			{
				if (pending.time <= Time.time)
				{
					invokes.Remove(pending);
					if (pending.target)
						Send(pending.target, pending.methodName);
				}
			}
			Call(scripts, "LateUpdate");
			GUILayout.BeginFrame();
			Call(scripts, "OnGUI");
			Input.EndFrame();
		}

		// Destroys every object not kept by DontDestroyOnLoad, as loading a new scene does.
		public static void LoadScene()
		{
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (gameObject.transform.parent is null && !gameObject.keptOnLoad)
					Object.Destroy(gameObject);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Routine started = new Routine(owner, routine);
			routines.Add(started);
			Advance(started);
			return new Coroutine();
		}

		// Runs a coroutine to its next yield: a nested IEnumerator runs at once, a WWW is waited for,
		// anything else (null) waits a frame.
		static void Advance(Routine routine)
		{
			routine.frame = Time.frameCount;
			routine.waitUntil = null;
			while (routine.stack.Count > 0)
			{
				IEnumerator top = routine.stack.Peek();
				if (!top.MoveNext())
				{
					routine.stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator nested)
				{
					routine.stack.Push(nested);
					continue;
				}
				if (top.Current is WWW www)
					routine.waitUntil = () => www.isDone;
				return;
			}
			routines.Remove(routine);
		}

		static List<Component> ActiveScripts()
		{
			List<Component> scripts = new List<Component>();
			foreach (GameObject gameObject in objects)
			{
				if (gameObject.activeInHierarchy)
					scripts.AddRange(gameObject.components.FindAll(component => component is MonoBehaviour));
			}
			return scripts;
		}

		static bool IsActive(Component component)
		{
			return component && component.gameObject.activeInHierarchy;
		}

		static void Call(List<Component> scripts, string message)
		{
			foreach (Component script in scripts)
			{
				if (script.started && IsActive(script))
					Send(script, message);
			}
		}

		// Calls the parameterless method of that name, public or private, declared on the object's
		// class or a base class, as Unity delivers its messages.
		internal static void Send(object target, string methodName)
		{
			Type type = target.GetType();
			if (!messages.TryGetValue((type, methodName), out MethodInfo method))
			{
				for (Type declaring = type; declaring != null && method == null; declaring = declaring.BaseType)
				{
					method = declaring.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
						null, Type.EmptyTypes, null);
				}
				messages[(type, methodName)] = method;
			}
			try
			{
				method?.Invoke(target, null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
