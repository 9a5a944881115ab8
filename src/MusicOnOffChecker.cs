/*
 * Mirrors the GameSettings music flag in this object's UIToggle and sends each toggle change back
 * through SetMusicTrigger.
 */
using UnityEngine;

public class MusicOnOffChecker : MonoBehaviour {
	
	private UIToggle checkBox;
	/// <summary>
	/// Awake has already cached checkBox, so the toggle is hooked on every enable.
	/// </summary>
	void OnEnable()
	{
		if (checkBox != null)
		{
			EventDelegate.Add(checkBox.onChange, OnCheckboxState);
			checkBox.value = GameSettings.Instance.MusicOn;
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
		GameSettings.Instance.SetMusicTrigger(checkBox.value);
	}
	
	void Awake()
	{
		checkBox = this.GetComponent<UIToggle>();
		checkBox.value = GameSettings.Instance.MusicOn;
	}
}
