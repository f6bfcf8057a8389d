/*
 * Posts a request to set a custom over-dive skill and parses the JSON reply into the static Data.
 * Done forwards the server time and result code to the base class and reports success only when
 * RESULT is 1.
 */
using UnityEngine;
using System;


public class SCAPI_SetCustomSkill : SCAPI_Base
{
	public static SetCustomSkill Data = new SetCustomSkill();
	
	/// <summary>
	/// 開く.
	/// </summary>
	public override void Open()
	{
		this.sc = ServerClient.Instance;
		
		sc.createConnectPost_SID("/user/diver/odskill/custom/set/"+sc.SESSION_ID+"@"+sc.ACCESS_TOKEN+"/"+sc.currentStringParam, null);
		// RESULT reads 0 until Done replaces Data, so an earlier success is not taken as this
		// request's result.
		Data.RESULT = 0;
	}
	
   public override bool Done (string res)
	{
		Data = LitJson.JsonMapper.ToObject<SetCustomSkill>(res);
		
		UpdateTime(Data.CURRENT_TIME);
		ResultCode(Data.RESULT);
		
		return Data.RESULT == 1 ? true : false;
	}
	
	[System.Serializable]
	public class SetCustomSkill
	{
		public int RESULT;
		public _USED_SKILL_INVENTORY_DATA USED_SKILL_INVENTORY_DATA;
		public long CURRENT_TIME;
	}
	
	[System.Serializable]
	public class _USED_SKILL_INVENTORY_DATA
	{
		public int id;
		public int skill_id;
	}
}
