using System.Text;
using UnityEngine;

/// <summary>
/// Keeps int and string arrays in PlayerPrefs; a missing key reads as an empty array.
/// </summary>
public class PlayerPrefsX
{
	public static int[] GetIntArray(string key)
	{
		string value = PlayerPrefs.GetString(key, string.Empty);
		if(value.Length == 0) {
			return new int[0];
		}
		string[] parts = value.Split(',');
		int[] array = new int[parts.Length];
		for(int i = 0; i < parts.Length; i++) {
			array[i] = int.Parse(parts[i]);
		}
		return array;
	}

	public static void SetIntArray(string key, int[] array)
	{
		PlayerPrefs.SetString(key, string.Join(",", array));
	}

	/// <summary>
	/// Each string is kept as its length, a colon and its characters, so any text round trips.
	/// </summary>
	public static string[] GetStringArray(string key)
	{
		string value = PlayerPrefs.GetString(key, string.Empty);
		System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
		int i = 0;
		while(i < value.Length) {
			int colon = value.IndexOf(':', i);
			int length = int.Parse(value.Substring(i, colon - i));
			list.Add(value.Substring(colon + 1, length));
			i = colon + 1 + length;
		}
		return list.ToArray();
	}

	public static void SetStringArray(string key, string[] array)
	{
		StringBuilder value = new StringBuilder();
		foreach(string item in array) {
			value.Append(item.Length).Append(':').Append(item);
		}
		PlayerPrefs.SetString(key, value.ToString());
	}
}
