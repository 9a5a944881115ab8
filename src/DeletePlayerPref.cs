using UnityEngine;

public class DeletePlayerPref : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Erases every saved setting, including MusicOn, each time this object starts.
		PlayerPrefs.DeleteAll ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
