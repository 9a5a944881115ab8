namespace GoogleFu
{
	/// <summary>One PropsParameters row; each field holds the column of its name without '_'.</summary>
	public class PropsParametersRow {
		public string _name;
		public float _grademin;
		public float _grademax;
		public int _levelsmax;
		public int _unlocklevel;
		public int _upgradecoin;
		public int _unlockprice;
		public int _price;
	}
}
