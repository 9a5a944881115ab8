using UnityEngine;

/// <summary>
/// The build's develop mode, set in the inspector, and the player's saved music, sound and camera
/// sensitivity choices.
/// </summary>
public class GameSettings : MonoBehaviour {
	public DevelopMode DevelopMode = DevelopMode.Release;

	private static GameSettings instance_ = null;
	public static GameSettings Instance {
		get {
			if (instance_ == null) {
				instance_ = FindObjectOfType<GameSettings> ();
			}
			return instance_;
		}
	}

	// A missing key counts as on; only a stored 0 is off, as DelayedStartPlaylist reads it.
	public bool MusicOn {
		get { return PlayerPrefs.GetInt ("MusicOn", 1) != 0; }
	}

	public bool SoundOn {
		get { return PlayerPrefs.GetInt ("SoundOn", 1) != 0; }
	}

	public float cameraSensitivity {
		get { return PlayerPrefs.GetFloat ("CameraSensitivity", 1f); }
	}

	public void SetMusicTrigger(bool on) {
		PlayerPrefs.SetInt ("MusicOn", on ? 1 : 0);
		MasterAudio.PlaylistsMuted = !on;
	}

	public void SetSoundTrigger(bool on) {
		PlayerPrefs.SetInt ("SoundOn", on ? 1 : 0);
		MasterAudio.MixerMuted = !on;
	}

	// The slider shows half the sensitivity, so 0.75 on the slider saves 1.5.
	public void SetCurrentCameraSensitivity(float sliderValue) {
		PlayerPrefs.SetFloat ("CameraSensitivity", sliderValue * 2f);
	}
}
