/// <summary>
/// The play's score, and its string for the server.
/// </summary>
public class PlayScore
{
	public int score;
	public int maxCombo;
	public string SRV_SCORE;

	public void MakeSrvScore()
	{
		SRV_SCORE = score + "_" + maxCombo;
	}
}
