namespace GoogleFu
{
	/// <summary>One ZombieParameters row; each field holds the column of its name without '_'.</summary>
	public class ZombieParametersRow {
		public string _name;
		public float _speed;
		public int _attack;
		public float _health;
		public int _chancetodrop;
		public string _comment;
	}
}
