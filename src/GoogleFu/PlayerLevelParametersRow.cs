namespace GoogleFu
{
	/// <summary>One PlayerLevelParameters row; each field holds the column of its name without '_'.</summary>
	public class PlayerLevelParametersRow {
		public int _exp;
		public int _reward;
		public int _health;
	}
}
