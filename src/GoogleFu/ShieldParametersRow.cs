namespace GoogleFu
{
	/// <summary>One ShieldParameters row; each field holds the column of its name without '_'.</summary>
	public class ShieldParametersRow {
		public string _name;
		public float _healthmin;
		public float _healthmax;
		public int _levelsmax;
		public int _unlocklevel;
		public int _upgradecoin;
		public int _unlockprice;
	}
}
