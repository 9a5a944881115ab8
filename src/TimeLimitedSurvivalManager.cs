/*
 * Counts a static leftTime down each frame from the selected level's SurvivalTime, and stops
 * decrementing once it is zero or below.
 */
using UnityEngine;

public class TimeLimitedSurvivalManager : MonoBehaviour {
	public   static float leftTime;

	
    void Start () {
		int selectedLevel = PlayerPrefs.GetInt ("SelectedLevel", 1);
		leftTime = DataObjects.Instance.mySceneLevelParameters.GetIntValue (selectedLevel, "SurvivalTime");
    }
    
    void Update () {
		if (leftTime > 0) {
			leftTime -= Time.deltaTime;
		}
    }
}
