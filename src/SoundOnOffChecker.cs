/*
 * Mirrors the GameSettings sound flag in this object's UIToggle and writes each change back
 * through SetSoundTrigger.
 */
using UnityEngine;

public class SoundOnOffChecker : MonoBehaviour {
	
	private UIToggle checkBox;
	void OnEnable()
	{
		// This guard skips the hook-up when Awake found no UIToggle.
		if (checkBox != null)
		{
			EventDelegate.Add(checkBox.onChange, OnCheckboxState);
			checkBox.value = GameSettings.Instance.SoundOn;
		}
	}
	
	void OnDisable()
	{
		if (checkBox != null)
		{
			EventDelegate.Remove(checkBox.onChange, OnCheckboxState);
		}
	}

	public void OnCheckboxState()
	{
		GameSettings.Instance.SetSoundTrigger(checkBox.value);

	}

	// Use this for initialization
	void Awake () 
	{
		checkBox = this.GetComponent<UIToggle>();
		checkBox.value = GameSettings.Instance.SoundOn;
	}
}
