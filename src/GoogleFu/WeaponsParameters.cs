namespace GoogleFu
{
	/// <summary>The WeaponsParameters sheet, filled from Resources/Data/WeaponsParameters.json in Awake.</summary>
	public class WeaponsParameters : GoogleFuTable<WeaponsParametersRow> {
	}
}
