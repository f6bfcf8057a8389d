/*
 * Fetches special stage ranking rewards. Open posts the request and zeroes RESULT. Done
 * deserializes the reply into the static Data, forwards the time and result code, and returns true
 * only when RESULT is 1.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;


public class SCAPI_SpecialRankingReward : SCAPI_Base
{
	public static SpecialRankingRewardResult Data = new SpecialRankingRewardResult();
	
	public SCAPI_SpecialRankingReward(){}
	
	/// <summary>
	/// 開く.
	/// </summary>
	public override void Open()
	{
		this.sc = ServerClient.Instance;
		
		sc.createConnectPost_SID("/game/specialstage/reward/ranking/"+sc.SESSION_ID+"@"+sc.ACCESS_TOKEN+"/"+sc.currentStringParam, null);
		Data.RESULT = 0;
	}
	
	public override bool Done (string res)
	{
		// Data is reassigned rather than updated, so any reference to the previous object keeps
		// the old PRIZE_LIST.
		Data = LitJson.JsonMapper.ToObject<SpecialRankingRewardResult>(res);
		
		UpdateTime(Data.CURRENT_TIME);
		ResultCode(Data.RESULT);
		
		return Data.RESULT == 1 ? true : false;
	}
	
	[System.Serializable]
	public class SpecialRankingRewardResult
	{
		public int RESULT;
		public List<ServerClientAPI.ResponseData.SpecialRankingRewardData> PRIZE_LIST;
	    public string ACCESS_TOKEN_REGEN;
	    public long CURRENT_TIME;
	}
}
