// Stand-in for I2 Localization's LocalizationManager: the game's languages (Resources/I2Languages.txt) and the one in use.
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		static string current;

		// The game's languages, one name a line of Resources/I2Languages.txt.
		public static List<string> GetAllLanguages()
		{
			List<string> languages = new List<string>();
			TextAsset list = Resources.Load("I2Languages") as TextAsset;
			if (list == null) return languages;
			foreach (string line in list.text.Split('\n'))
			{
				string name = line.Trim();
				if (name.Length > 0) languages.Add(name);
			}
			return languages;
		}

		// The language in use, the first of the list until one is set; setting a language not in the list changes nothing.
		public static string CurrentLanguage
		{
			get
			{
				if (current != null) return current;
				List<string> languages = GetAllLanguages();
				return languages.Count > 0 ? languages[0] : "";
			}
			set
			{
				if (GetAllLanguages().Contains(value)) current = value;
			}
		}
	}
}
