using UnityEngine;

/// <summary>
/// Blood effect settings of the guns, set in the inspector.
/// </summary>
public class GunManager : MonoBehaviour {
	public int maxBloodSplatterCount = 5;
	public float zombitHitBloodShowChance = 0.5f;

	private static GunManager instance_ = null;
	public static GunManager Instance {
		get {
			if (instance_ == null) {
				instance_ = FindObjectOfType<GunManager> ();
			}
			return instance_;
		}
	}

	public int GetMaxBloodSplatterCount() {
		return maxBloodSplatterCount;
	}

	public float GetZombitHitBloodShowChance() {
		return zombitHitBloodShowChance;
	}
}
