namespace GoogleFu
{
	/// <summary>The ShieldParameters sheet, filled from Resources/Data/ShieldParameters.json in Awake.</summary>
	public class ShieldParameters : GoogleFuTable<ShieldParametersRow> {
	}
}
