using UnityEngine;

/// <summary>
/// The player's saved coins, and the formula that turns an upgrade level into a stat value.
/// </summary>
public class PlayingDataManager : MonoBehaviour {

	private static PlayingDataManager instance_ = null;
	public static PlayingDataManager Instance {
		get {
			if (instance_ == null) {
				instance_ = FindObjectOfType<PlayingDataManager> ();
			}
			return instance_;
		}
	}

	public int totalCoin {
		get { return PlayerPrefs.GetInt ("TotalCoin", 0); }
	}

	// A negative amount spends coins.
	public void AddCoin(int amount) {
		PlayerPrefs.SetInt ("TotalCoin", totalCoin + amount);
	}

	// The value at this level between min (level 0) and max (level maxLevels); with min 2, max 6,
	// 4 levels and level 1 this gives 3.
	public static float CaculateCurrentValue(int level, int maxLevels, float min, float max) {
		return min + (max - min) / maxLevels * level;
	}
}
