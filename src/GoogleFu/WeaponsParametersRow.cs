namespace GoogleFu
{
	/// <summary>One WeaponsParameters row; each field holds the column of its name without '_'.</summary>
	public class WeaponsParametersRow {
		public string _name;
		public float _fireratemin;
		public float _fireratemax;
		public float _clipsizemin;
		public float _clipsizemax;
		public float _reloadingspeedmin;
		public float _reloadingspeedmax;
		public float _damagemin;
		public float _damagemax;
		public float _accuracymin;
		public float _accuracymax;
		public int _levelsmax;
		public int _unlocklevel;
		public int _upgradecoin;
		public int _unlockprice;
		public int _bulletprice;
	}
}
