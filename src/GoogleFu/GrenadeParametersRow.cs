namespace GoogleFu
{
	/// <summary>One GrenadeParameters row; each field holds the column of its name without '_'.</summary>
	public class GrenadeParametersRow {
		public string _name;
		public float _damagemin;
		public float _damagemax;
		public float _rangemin;
		public float _rangemax;
		public int _levelsmax;
		public int _unlocklevel;
		public int _upgradecoin;
		public int _unlockprice;
		public int _price;
	}
}
