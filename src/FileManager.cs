using System.IO;

/// <summary>
/// Reads and writes the game's text files, such as the data sheets saved in persistentDataPath.
/// </summary>
public static class FileManager {

	public static void CreateFile(string folder, string fileName, string text) {
		File.WriteAllText (Path.Combine (folder, fileName), text);
	}

	public static string LoadFile(string folder, string fileName) {
		return File.ReadAllText (Path.Combine (folder, fileName));
	}
}
