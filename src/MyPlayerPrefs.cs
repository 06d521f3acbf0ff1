/*
 * Every lookup reads the whole file again. The first line whose text before its first '=' equals
 * the key wins, giving the rest: "Coins=12" gives "12". A missing file throws rather than giving
 * defaults.
 */
using UnityEngine;
using System.Globalization;
using System.IO;

/// <summary>
/// Reads the old save, PlayerPrefs.txt, one key=value a line. A missing key gives the default.
/// </summary>
public static class MyPlayerPrefs
{
	private static string Find(string key)
	{
		foreach (string line in File.ReadAllLines(Application.persistentDataPath + "/PlayerPrefs.txt"))
		{
			int split = line.IndexOf('=');
			// Lines with no '=' or an empty key are skipped.
			if (split > 0 && line.Substring(0, split) == key)
			{
				return line.Substring(split + 1);
			}
		}
		return null;
	}

	public static int GetInt(string key)
	{
		return GetInt(key, 0);
	}

	public static int GetInt(string key, int defaultValue)
	{
		string value = Find(key);
		return value == null ? defaultValue : int.Parse(value, CultureInfo.InvariantCulture);
	}

	public static float GetFloat(string key)
	{
		string value = Find(key);
		return value == null ? 0f : float.Parse(value, CultureInfo.InvariantCulture);
	}

	public static bool GetBool(string key)
	{
		// Any value other than 1 is false.
		return GetInt(key) == 1;
	}
}
