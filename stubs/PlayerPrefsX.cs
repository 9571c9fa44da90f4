// Stand-in for the PlayerPrefsX script: stores an int array in PlayerPrefs as one comma-separated string.
using System;
using UnityEngine;

public class PlayerPrefsX
{
	public static void SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join(",", intArray));
	}

	public static int[] GetIntArray(string key)
	{
		string stored = PlayerPrefs.GetString(key);
		return stored == "" ? new int[0] : Array.ConvertAll(stored.Split(','), int.Parse);
	}
}
