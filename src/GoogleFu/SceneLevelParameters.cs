namespace GoogleFu
{
	/// <summary>The SceneLevelParameters sheet, filled from Resources/Data/SceneLevelParameters.json in Awake.</summary>
	public class SceneLevelParameters : GoogleFuTable<SceneLevelParametersRow> {
	}
}
