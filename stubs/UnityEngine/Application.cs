// Stand-in for UnityEngine.Application: platform and persistentDataPath are set by the host;
// OpenURL records and prints the address instead of opening a browser.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static readonly List<string> openedURLs = new List<string>();

		static string dataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");

		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static int targetFrameRate { get; set; } = 30;

		// An existing folder, as Unity's always is.
		public static string persistentDataPath
		{
			get
			{
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
			set { dataPath = value; }
		}

		public static void OpenURL(string url)
		{
			openedURLs.Add(url);
			Console.WriteLine("OpenURL: " + url);
		}
	}
}
