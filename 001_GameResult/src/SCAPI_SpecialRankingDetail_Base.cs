/// <summary>
/// The special stage's ranking detail: subclasses open the call, this reads the reply.
/// </summary>
public class SCAPI_SpecialRankingDetail_Base : SCAPI_Base
{
	public static SpecialRankingDetail Data = new SpecialRankingDetail();

	public override bool Done(string res)
	{
		Data = LitJson.JsonMapper.ToObject<SpecialRankingDetail>(res);

		UpdateTime(Data.CURRENT_TIME);
		ResultCode(Data.RESULT);

		return Data.RESULT == 1;
	}

	[System.Serializable]
	public class SpecialRankingDetail
	{
		public int RESULT;
		public long CURRENT_TIME;
	}
}
