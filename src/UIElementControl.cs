using UnityEngine;

/// <summary>
/// A panel element that flies in and out with its TweenPosition, as Notification does.
/// </summary>
public class UIElementControl : MonoBehaviour {
	private TweenPosition myTween;

	void Awake() {
		myTween = GetComponent<TweenPosition> ();
	}

	public void Show() {
		myTween.PlayForward ();
	}

	public void Hide() {
		myTween.PlayReverse ();
	}
}
