namespace GoogleFu
{
	/// <summary>The PlayerLevelParameters sheet, filled from Resources/Data/PlayerLevelParameters.json in Awake.</summary>
	public class PlayerLevelParameters : GoogleFuTable<PlayerLevelParametersRow> {
	}
}
