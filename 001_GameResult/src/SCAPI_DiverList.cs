using System.Collections.Generic;

/// <summary>
/// The diver list call's reply data: among it, the user's custom skills.
/// </summary>
public class SCAPI_DiverList
{
	public static DiverList Data = new DiverList();

	[System.Serializable]
	public class DiverList
	{
		public List<SCAPI_SetCustomSkill._USED_SKILL_INVENTORY_DATA> USER_CUSTOM_SKILL_LIST = new List<SCAPI_SetCustomSkill._USED_SKILL_INVENTORY_DATA>();
	}
}
