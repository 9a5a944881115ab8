using UnityEngine;

/// <summary>
/// Holds the scene's data sheets, set in the inspector, and loads them as the scene starts.
/// </summary>
public class DataObjects : MonoBehaviour {
	public SheetData mySceneLevelParameters;
	public SheetData myWeaponsParameters;

	private static DataObjects instance_ = null;
	public static DataObjects Instance {
		get {
			if (instance_ == null) {
				instance_ = FindObjectOfType<DataObjects> ();
			}
			return instance_;
		}
	}

	void Awake() {
		mySceneLevelParameters.LoadFileContent ();
		myWeaponsParameters.LoadFileContent ();
	}
}
