using System.Collections.Generic;

/// <summary>
/// The game-start call: its score string, and the reply's data.
/// </summary>
public class SCAPI_GameStart
{
	public static GameStart Data = new GameStart();

	/// <summary>Puts the start's values into the client's string parameter, joined by '_'.</summary>
	public static void MakeScoreString(int value1, int value2, int value3, List<int> values)
	{
		string list = values == null ? "" : string.Join(":", values);
		ServerClient.Instance.currentStringParam = string.Join("_", value1, value2, value3, list);
	}

	[System.Serializable]
	public class GameStart
	{
		/// <summary>The play's log id, sent back with the result.</summary>
		public long PLAY_LOG_ID;
	}
}
