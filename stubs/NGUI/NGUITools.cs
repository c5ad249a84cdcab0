// Stand-in for the NGUI UI kit's helpers: NGUITools (AddChild, Destroy) and Localization (Resources/Localization.txt,
// a CSV with the header KEY,English,Spanish,...; the language is remembered in PlayerPrefs key "Language").
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public static class NGUITools
{
	// A copy of the prefab under parent, at localPosition zero and scale one, then Awake/OnEnable if active.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		Dictionary<UnityEngine.Object, UnityEngine.Object> map;
		GameObject go = GameObject.Copy(prefab, out map);
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		go.transform.parent = parent.transform;
		return go;
	}

	// Out of its parent at once, destroyed at the end of the frame.
	public static void Destroy(UnityEngine.Object obj)
	{
		GameObject go = obj as GameObject;
		if (go != null)
			go.transform.parent = null;
		UnityEngine.Object.Destroy(obj);
	}
}

public static class Localization
{
	static string[] languages;
	static Dictionary<string, string[]> rows;

	public static string language
	{
		get
		{
			string saved = PlayerPrefs.GetString("Language");
			if (saved != "")
				return saved;
			Load();
			return languages.Length > 0 ? languages[0] : "";
		}
		set
		{
			PlayerPrefs.SetString("Language", value);
			Engine.Broadcast("OnLocalize");
		}
	}

	// The key itself when the key or the language is missing.
	public static string Get(string key)
	{
		Load();
		string[] row;
		int column = Array.IndexOf(languages, language);
		if (column >= 0 && rows.TryGetValue(key, out row) && column + 1 < row.Length)
			return row[column + 1];
		return key;
	}

	internal static void Forget()
	{
		rows = null;
	}

	static void Load()
	{
		if (rows != null)
			return;
		languages = new string[0];
		rows = new Dictionary<string, string[]>();
		string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Localization.txt");
		if (!File.Exists(path))
			return;
		List<string[]> records = ParseCsv(File.ReadAllText(path, Encoding.UTF8));
		if (records.Count > 0)
		{
			languages = new string[records[0].Length - 1];
			Array.Copy(records[0], 1, languages, 0, languages.Length);
		}
		for (int i = 1; i < records.Count; i++)
		{
			if (records[i][0] != "")
				rows[records[i][0]] = records[i];
		}
	}

	// Fields may be quoted, with "" for a quote; a quoted field may hold commas and line breaks.
	static List<string[]> ParseCsv(string text)
	{
		List<string[]> records = new List<string[]>();
		List<string> fields = new List<string>();
		StringBuilder field = new StringBuilder();
		bool quoted = false;
		text = text.Replace("\r", "").TrimStart('\uFEFF').TrimEnd('\n') + "\n";
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (c == '"' && quoted && i + 1 < text.Length && text[i + 1] == '"')
				field.Append(text[i++]);
			else if (c == '"')
				quoted = !quoted;
			else if (quoted || (c != ',' && c != '\n'))
				field.Append(c);
			else
			{
				fields.Add(field.ToString());
				field.Length = 0;
				if (c == '\n')
				{
					records.Add(fields.ToArray());
					fields.Clear();
				}
			}
		}
		return records;
	}
}
