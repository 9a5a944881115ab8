// Stand-in for NGUI's UICenterOnChild: centres a scroll list on one of its children.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	// Called after each centring.
	public EventDelegate.Callback onFinished;

	public GameObject centeredObject { get; private set; }

	public void CenterOn(Transform target)
	{
		if (target == null) return;
		centeredObject = target.gameObject;
		if (onFinished != null) onFinished();
	}

	// Centres on the child nearest to this object's position.
	public void Recenter()
	{
		Transform nearest = null;
		float best = float.MaxValue;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			float distance = Vector3.Distance(child.position, transform.position);
			if (distance < best)
			{
				best = distance;
				nearest = child;
			}
		}
		CenterOn(nearest);
	}
}
