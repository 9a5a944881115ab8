namespace GoogleFu
{
	/// <summary>The PropsParameters sheet, filled from Resources/Data/PropsParameters.json in Awake.</summary>
	public class PropsParameters : GoogleFuTable<PropsParametersRow> {
	}
}
