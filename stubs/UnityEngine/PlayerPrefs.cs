// Stand-in for UnityEngine.PlayerPrefs: saved values kept in PlayerPrefs.json in persistentDataPath,
// written on every change and read again whenever persistentDataPath points elsewhere.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints = new Dictionary<string, int>();
			public Dictionary<string, float> floats = new Dictionary<string, float>();
			public Dictionary<string, string> strings = new Dictionary<string, string>();
		}

		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
		static Store store;
		static string file;

		static Store Prefs
		{
			get
			{
				string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
				if (path != file)
				{
					file = path;
					store = File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file), options) : new Store();
				}
				return store;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Prefs.ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return Prefs.floats.TryGetValue(key, out float value) ? value : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Prefs.strings.TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, Prefs.ints, value);
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, Prefs.floats, value);
		}

		public static void SetString(string key, string value)
		{
			Set(key, Prefs.strings, value);
		}

		public static void DeleteAll()
		{
			Prefs.ints.Clear();
			store.floats.Clear();
			store.strings.Clear();
			Save();
		}

		// A key holds one value of one type, as in Unity.
		static void Set<T>(string key, Dictionary<string, T> values, T value)
		{
			Prefs.ints.Remove(key);
			store.floats.Remove(key);
			store.strings.Remove(key);
			values[key] = value;
			Save();
		}

		/// <summary>
		/// This is private here and runs after each change, while Unity's Save is public.
		/// </summary>
		static void Save()
		{
			File.WriteAllText(file, JsonSerializer.Serialize(store, options));
		}
	}
}
