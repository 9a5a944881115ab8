namespace GoogleFu
{
	/// <summary>One PropsLevelSetting row; each field holds the column of its name without '_'.</summary>
	public class PropsLevelSettingRow {
		public string _NUMOFRTPROPS;
		public string _TYPEOFRTPROPS;
		public string _PROPSBAGCAPACITY;
	}
}
