// Stand-in for NGUI's UIToggle: a checkbox that flips on click and runs onChange when its value changes,
// and once as it starts, with the value it starts with.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();

	bool current;

	public bool value
	{
		get { return current; }
		set
		{
			if (value == current) return;
			current = value;
			EventDelegate.Execute(onChange);
		}
	}

	void Start()
	{
		EventDelegate.Execute(onChange);
	}

	// NGUI delivers clicks as the message "OnClick" (GameObject.SendMessage).
	void OnClick()
	{
		value = !value;
	}
}
