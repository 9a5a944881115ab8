/*
 * Button removed in Release develop mode; otherwise a click finds the scene's RefreshGoogleData
 * and calls its RefreshData.
 */
using UnityEngine;

public class BtnRefreshData : MonoBehaviour {
	private RefreshGoogleData myRefresh;
	// Use this for initialization
	void Start () {
		if (GameSettings.Instance.DevelopMode == DevelopMode.Release) {
			Destroy(this.gameObject);
		}
	}

	void OnClick() {
		myRefresh = GameObject.FindObjectOfType<RefreshGoogleData>();
		myRefresh.RefreshData();
	}
}
