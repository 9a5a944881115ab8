/*
 * Binds a UISlider to the GameSettings camera sensitivity and shows the stored sensitivity with
 * one decimal in a label.
 */
using UnityEngine;

public class SliderCameraSensitivityControl : MonoBehaviour {
	
	public UISlider mySlider;
	public UILabel myLabel;

	void Start () 
	{
		mySlider = GetComponent<UISlider>();
		// Halving maps a stored sensitivity of 1.0 to 0.5 on the slider.
		mySlider.value = GameSettings.Instance.cameraSensitivity/2F;
		myLabel.text = GameSettings.Instance.cameraSensitivity.ToString("0.0");
	}
	
	public void OnChangeSliderValue()
	{
		GameSettings.Instance.SetCurrentCameraSensitivity(mySlider.value);
		print(GameSettings.Instance.cameraSensitivity);
		myLabel.text = GameSettings.Instance.cameraSensitivity.ToString("0.0");
	}

	/// <summary>
	/// Start runs after the first OnEnable, so the slider is hooked that first time only if
	/// mySlider was set beforehand.
	/// </summary>
	void OnEnable()
	{
		if (mySlider != null)
		{
			EventDelegate.Add(mySlider.onChange, OnChangeSliderValue);
		}
	}
	
	void OnDisable()
	{
		if (mySlider != null)
		{
			EventDelegate.Remove(mySlider.onChange, OnChangeSliderValue);
		}
	}
}
