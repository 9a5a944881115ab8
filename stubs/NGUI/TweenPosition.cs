// Stand-in for NGUI's TweenPosition: moves its object between from and to (at once, no animation).
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;

	public void PlayForward()
	{
		transform.position = to;
	}

	public void PlayReverse()
	{
		transform.position = from;
	}
}
