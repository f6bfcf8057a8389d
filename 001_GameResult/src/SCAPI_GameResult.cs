/// <summary>
/// The game-result call's score string.
/// </summary>
public class SCAPI_GameResult
{
	/// <summary>Puts the play's score string into the client's string parameter.</summary>
	public static void MakeScoreString(string score)
	{
		ServerClient.Instance.currentStringParam = score;
	}
}
