namespace GoogleFu
{
	/// <summary>The GrenadeParameters sheet, filled from Resources/Data/GrenadeParameters.json in Awake.</summary>
	public class GrenadeParameters : GoogleFuTable<GrenadeParametersRow> {
	}
}
