using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's save data, kept through PlayerPrefs so that it is there after a restart.
/// </summary>
public static class SaveData
{
	public enum FLAG { OPEN }

	public enum DEBUG_FLAG { ENEMY_BREAK, GEM_WL, GAME_CLEAR }

	/// <summary>One diver the player owns.</summary>
	public class DiverInfo
	{
		public int DiverID;
		public int InventoryDID;
		public bool bLock;
		public int Lv = 1;
		public int LvMax = 50;
		public int Exp;
	}

	public class StageInfo
	{
		public int id;
		public int flag;
	}

	public class GoddessInfo
	{
		public int id;
		public int lv;
	}

	/// <summary>What is saved.</summary>
	public class UserData
	{
		public int CardMax = 100;
		public bool bTutorialEnd;
		public bool bEnable18;
		public int ap = 100;
		public int apMax = 100;
		public int playerRank = 1;
		public bool isFirstDownloadComplete;
		public List<DiverInfo> diverList = new List<DiverInfo>();
		/// <summary>The ids of every diver ever owned.</summary>
		public List<int> getDiverList = new List<int>();
		public List<StageInfo> stages = new List<StageInfo>();
		public List<GoddessInfo> goddesses = new List<GoddessInfo>();
		/// <summary>Party sets of four slots, each the InventoryDID of a diver, 0 for an empty slot.</summary>
		public int[][] partySets;
		public int lastInventoryDID;
		public int debugFlag;
	}

	const string KEY = "SaveData";
	const int STAGE_MAX = 90;
	const int PARTY_SET_MAX = 5;

	public static UserData Data = Load();

	static UserData Load()
	{
		string json = PlayerPrefs.GetString(KEY);
		return string.IsNullOrEmpty(json) ? NewData() : LitJson.JsonMapper.ToObject<UserData>(json);
	}

	static UserData NewData()
	{
		UserData data = new UserData();
		for (int i = 1; i <= STAGE_MAX; ++i)
		{
			data.stages.Add(new StageInfo { id = i });
		}
		data.partySets = new int[PARTY_SET_MAX][];
		for (int i = 0; i < PARTY_SET_MAX; ++i)
		{
			data.partySets[i] = new int[4];
		}
		return data;
	}

	public static void Save()
	{
		PlayerPrefs.SetString(KEY, LitJson.JsonMapper.ToJson(Data));
	}

	/// <summary>Starts a new save and keeps it.</summary>
	public static void CreateSaveFile()
	{
		Data = NewData();
		Save();
	}

	/// <summary>The stage, or null for a stage that doesn't exist.</summary>
	public static StageInfo Stage(int id)
	{
		return Data.stages.Find(s => s.id == id);
	}

	public static void SetStageFlag(int id, FLAG flag)
	{
		Stage(id).flag |= 1 << (int)flag;
	}

	/// <summary>Adds a diver under a new inventory id.</summary>
	public static void AddDiver(int diverId)
	{
		Data.diverList.Add(new DiverInfo { DiverID = diverId, InventoryDID = ++Data.lastInventoryDID });
	}

	/// <summary>Adds the owned divers to the divers ever owned.</summary>
	public static void UpdateGetDiverList()
	{
		foreach (DiverInfo diver in Data.diverList)
		{
			if (!Data.getDiverList.Contains(diver.DiverID))
			{
				Data.getDiverList.Add(diver.DiverID);
			}
		}
	}

	public static bool CheckGoddessID(int id)
	{
		return Data.goddesses.Exists(g => g.id == id);
	}

	public static void AddGoddess(int id, int lv)
	{
		Data.goddesses.Add(new GoddessInfo { id = id, lv = lv });
	}

	/// <summary>The InventoryDID in a party set's slot, 0 when empty.</summary>
	public static int GetPartySetsIndex(int set, int slot)
	{
		return Data.partySets[set][slot];
	}

	public static bool IsDiverLevelMax(int inventoryDID)
	{
		DiverInfo diver = Data.diverList.Find(d => d.InventoryDID == inventoryDID);
		return diver.LvMax <= diver.Lv;
	}

	public static void FlipDebugFlag(DEBUG_FLAG flag)
	{
		Data.debugFlag ^= 1 << (int)flag;
	}

	public static bool TestDebugFlag(DEBUG_FLAG flag)
	{
		return (Data.debugFlag & (1 << (int)flag)) != 0;
	}

	/// <summary>Whether the diver at index is in any party; if so, partyIndex is the set and partyNo the slot.</summary>
	public static bool CheckPartyInDiverIndex(int index, ref int partyIndex, ref int partyNo)
	{
		int id = Data.diverList[index].InventoryDID;
		for (int set = 0; set < Data.partySets.Length; ++set)
		{
			int slot = System.Array.IndexOf(Data.partySets[set], id);
			if (0 <= slot)
			{
				partyIndex = set;
				partyNo = slot;
				return true;
			}
		}
		return false;
	}

	public static DiverInfo GetDiverInfoIndex(int index)
	{
		return Data.diverList[index];
	}

	public static int DiverIndexToInventoryID(int index)
	{
		return Data.diverList[index].InventoryDID;
	}
}
