// Stand-in for the ad services' AD: ad requests are recorded in Requests and printed; no ad is shown.
using System.Collections.Generic;
using UnityEngine;

public class AD
{
	public static AD Instance { get; } = new AD();

	public readonly List<string> Requests = new List<string>();

	public void ShowFirstFullScreenAD()
	{
		Requests.Add("ShowFirstFullScreenAD");
		Debug.Log("AD request: ShowFirstFullScreenAD");
	}
}
