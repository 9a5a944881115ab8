// Stand-in for PlayerPrefsX: int and bool arrays kept in PlayerPrefs, each as one comma-separated string.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static int[] GetIntArray(string key, int defaultValue, int size)
	{
		string saved = PlayerPrefs.GetString(key, null);
		if (saved == null) return Enumerable.Repeat(defaultValue, size).ToArray();
		if (saved.Length == 0) return new int[0];
		return saved.Split(',').Select(int.Parse).ToArray();
	}

	public static bool[] GetBoolArray(string key, bool defaultValue, int size)
	{
		return GetIntArray(key, defaultValue ? 1 : 0, size).Select(v => v != 0).ToArray();
	}

	public static void SetIntArray(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join(",", values));
	}

	public static void SetBoolArray(string key, bool[] values)
	{
		SetIntArray(key, values.Select(v => v ? 1 : 0).ToArray());
	}
}
