namespace GoogleFu
{
	/// <summary>The PropsAttributes sheet, filled from Resources/Data/PropsAttributes.json in Awake.</summary>
	public class PropsAttributes : GoogleFuTable<PropsAttributesRow> {
	}
}
