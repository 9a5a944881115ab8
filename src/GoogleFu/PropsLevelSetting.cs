namespace GoogleFu
{
	/// <summary>The PropsLevelSetting sheet, filled from Resources/Data/PropsLevelSetting.json in Awake.</summary>
	public class PropsLevelSetting : GoogleFuTable<PropsLevelSettingRow> {
	}
}
