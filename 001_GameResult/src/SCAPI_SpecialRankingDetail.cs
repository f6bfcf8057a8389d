/*
 * Posts a special stage detail request built from session, token and current parameter, then
 * zeroes Data.RESULT.
 */
using UnityEngine;


public class SCAPI_SpecialRankingDetail : SCAPI_SpecialRankingDetail_Base
{
	/// <summary>
	/// 開く.
	/// </summary>
	public override void Open()
	{
		this.sc = ServerClient.Instance;
		
		sc.createConnectPost_SID("/game/specialstage/detail/get/"+sc.SESSION_ID+"@"+sc.ACCESS_TOKEN+"/"+sc.currentStringParam, null);
		Data.RESULT = 0;
	}
}
