// Stand-in for GameAnalytics' GA: design events are recorded in Events and printed, not sent.
using System.Collections.Generic;
using UnityEngine;

public static class GA
{
	public static readonly List<string> Events = new List<string>();

	public static class API
	{
		public static class Design
		{
			public static void NewEvent(string eventName)
			{
				Events.Add(eventName);
				Debug.Log("GA event: " + eventName);
			}
		}
	}
}
