namespace GoogleFu
{
	/// <summary>One PropsAttributes row; each field holds the column of its name without '_'.</summary>
	public class PropsAttributesRow {
		public string _NAME;
		public string _HEALTHVALUE;
		public string _BULLETVALUE;
		public string _EXPERIENCEVALUE;
		public string _FREEZETIME;
		public string _SLOWDONWRATE;
		public string _SELFEXP;
		public string _ACBOMB;
	}
}
