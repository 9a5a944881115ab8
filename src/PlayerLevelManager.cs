using UnityEngine;

/// <summary>
/// The player's saved level; a new player is level 1.
/// </summary>
public class PlayerLevelManager : MonoBehaviour {

	private static PlayerLevelManager instance_ = null;
	public static PlayerLevelManager Instance {
		get {
			if (instance_ == null) {
				instance_ = FindObjectOfType<PlayerLevelManager> ();
			}
			return instance_;
		}
	}

	public int currentPlayerLevel {
		get { return PlayerPrefs.GetInt ("CurrentPlayerLevel", 1); }
	}
}
