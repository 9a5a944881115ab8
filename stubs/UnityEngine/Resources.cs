// Stand-in for UnityEngine.Resources: loads from the Resources folder beside the running assembly;
// .json and .txt files give a TextAsset, .prefab files a GameObject asset (not in the scene).
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string name = Path.GetFileName(path);
			foreach (string extension in new[] { ".json", ".txt" })
			{
				if (File.Exists(file + extension))
					return new TextAsset { name = name, text = File.ReadAllText(file + extension) };
			}
			if (File.Exists(file + ".prefab"))
				return new GameObject(name, true);
			return null;
		}
	}
}
