// Stand-in for NGUI's EventDelegate: a callback held in a widget's event list (onChange and the like).
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback callback;

	EventDelegate(Callback callback)
	{
		this.callback = callback;
	}

	// Adds the callback unless the list already holds it.
	public static void Add(List<EventDelegate> list, Callback callback)
	{
		foreach (EventDelegate del in list)
		{
			if (del.callback == callback) return;
		}
		list.Add(new EventDelegate(callback));
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		int index = list.FindIndex(del => del.callback == callback);
		if (index < 0) return false;
		list.RemoveAt(index);
		return true;
	}

	// Runs every callback of the list; a callback may add to or remove from the list meanwhile.
	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate del in list.ToArray())
		{
			del.callback();
		}
	}
}
