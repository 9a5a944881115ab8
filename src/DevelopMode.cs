/// <summary>
/// Debug builds read data sheets saved in persistentDataPath and keep the refresh tools; Release
/// builds read only the bundled sheets.
/// </summary>
public enum DevelopMode {
	Debug,
	Release
}
