namespace GoogleFu
{
	/// <summary>One SceneLevelParameters row; each field holds the column of its name without '_'.</summary>
	public class SceneLevelParametersRow {
		public string _name;
		public int _waves;
		public int _unitsperwave;
		public int _totalzombies;
		public float _timebetweenwaves;
		public float _timebetweeneachzombie;
		public string _zombies;
		public int _playerspawnpoint;
		public string _zombiesspawnpoints;
		public int _reward;
		public string _scenes;
	}
}
