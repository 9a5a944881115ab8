namespace GoogleFu
{
	/// <summary>The ZombieParameters sheet, filled from Resources/Data/ZombieParameters.json in Awake.</summary>
	public class ZombieParameters : GoogleFuTable<ZombieParametersRow> {
	}
}
