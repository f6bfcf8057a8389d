namespace ServerClientAPI.ResponseData
{
	/// <summary>
	/// One prize of the special stage's ranking reward reply.
	/// </summary>
	[System.Serializable]
	public class SpecialRankingRewardData
	{
	}
}
