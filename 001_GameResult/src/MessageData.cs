using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts by category and key, read from Resources/csv/message: "category,key,text"
/// a line.
/// </summary>
public class MessageData : SingletonMonoBehaviour<MessageData>
{
	Dictionary<string, string> table = new Dictionary<string, string>();

	void Awake()
	{
		TextAsset csv = Resources.Load("csv/message") as TextAsset;
		foreach (string line in csv.text.Split('\n'))
		{
			string[] cols = line.TrimEnd('\r').Split(new[] { ',' }, 3);
			if (cols.Length == 3)
			{
				table[cols[0] + "/" + cols[1]] = cols[2];
			}
		}
	}

	/// <summary>The text, or null when there is none.</summary>
	public string Get(string category, string key)
	{
		string text;
		return table.TryGetValue(category + "/" + key, out text) ? text : null;
	}
}
