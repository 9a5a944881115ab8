using UnityEngine;

public class DelayedStartPlaylist : MonoBehaviour {

	bool triggered;
	float starttimer = 0.2f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		starttimer -= Time.deltaTime;
		// The flag limits this to one run.
		if (starttimer <= 0 && !triggered) {
			triggered = true;
			// Missing MusicOn counts as on; only a stored 0 mutes.
			bool musicOn = (PlayerPrefs.GetInt ("MusicOn", 1) == 0 ? false : true);
			MasterAudio.PlaylistsMuted = !musicOn;
			GetComponent<PlaylistController>().PlayNextSong ();
		}
	}
}
