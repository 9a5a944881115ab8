// Stand-in for NGUI's UIProgressBar: a value from 0 to 1 that runs onChange when it changes.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();

	float current;

	public float value
	{
		get { return current; }
		set
		{
			float next = Math.Clamp(value, 0f, 1f);
			if (next == current) return;
			current = next;
			EventDelegate.Execute(onChange);
		}
	}
}
