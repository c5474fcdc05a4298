/*
 * The table is loaded the first time GetString is called. A key that isn't found is returned
 * unchanged, and a later line with the same key replaces an earlier one.
 */
using UnityEngine;
using System.Collections.Generic;

// Strings from Resources/Localization.txt (key<TAB>English<TAB>Russian), by the system language.
public static class Localizator
{
	public static bool isInited;
	static Dictionary<string, string> table = new Dictionary<string, string>();

	public static void Init()
	{
		// Column 2 for a Russian system language, otherwise column 1.
		int column = Application.systemLanguage == SystemLanguage.Russian ? 2 : 1;
		table.Clear();
		foreach (string line in Resources.Load<TextAsset>("Localization").text.Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries))
		{
			string[] parts = line.Split('\t');
			table[parts[0]] = parts[column];
		}
		isInited = true;
	}

	public static string GetString(string key)
	{
		if (!isInited)
			Init();
		string value;
		return table.TryGetValue(key, out value) ? value : key;
	}
}
