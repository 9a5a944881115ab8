/*
 * Shows a text message by playing a child tween forward, then reverses the tween after the given
 * time.
 */
using UnityEngine;

public class Notification : MonoBehaviour
{

    private static Notification instance = null;

    public static Notification Instance
    {
        get
        {
			// Falls back to a scene search when no instance has been recorded.
			return instance == null? FindObjectOfType<Notification> () :instance;
        }
    }

    private UILabel myLabel;
    private TweenPosition myTween;
    private bool showed = false;

    public Notification()
    {
        instance = this;
    }

    void Awake()
    {
        myLabel = GetComponentInChildren<UILabel>();
        myTween = GetComponentInChildren<TweenPosition>();
    }

    public void Notify(string text, float time)
    {
        // Calls made while a message is still shown are dropped, not queued.
        if (!showed)
        {
            myLabel.text = text;
            myTween.PlayForward();
            showed = true;
            // Clears any pending Hide before scheduling the new one.
            CancelInvoke("Hide");
            Invoke("Hide", time);
        }
    }

    void Hide()
    {
        if (showed)
        {
            showed = false;
            myTween.PlayReverse();
        }
    }
}
