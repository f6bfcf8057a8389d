/// <summary>
/// Reads parameter strings of the form "key=value,key=value".
/// </summary>
public static class StringParser
{
	/// <summary>The key's value, or null when the string doesn't have the key.</summary>
	public static string Parse(string source, string key)
	{
		foreach (string pair in source.Split(','))
		{
			int eq = pair.IndexOf('=');
			if (0 < eq && pair.Substring(0, eq).Trim() == key)
			{
				return pair.Substring(eq + 1).Trim();
			}
		}
		return null;
	}
}
