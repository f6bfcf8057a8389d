// Stand-in for the game's local server emulation: an exp estimate from the saved diver (100 exp a
// level), and the exp posts kept in order.
using System.Collections.Generic;

public class ServerClientDB : SingletonMonoBehaviour<ServerClientDB>
{
	public class Exp
	{
		public int nowExp;
		public int nextExp;
	}

	public Exp ExpResult = new Exp();
	/// <summary>The exp posts: "InventoryDID:exp".</summary>
	public List<string> posted = new List<string>();

	public void PostDiver_ExpEstimate(int inventoryDID, int addExp)
	{
		SaveData.DiverInfo diver = SaveData.Data.diverList.Find(d => d.InventoryDID == inventoryDID);
		ExpResult = new Exp { nowExp = diver.Exp + addExp, nextExp = diver.Lv * 100 };
	}

	public void PostDiver_Exp(int inventoryDID, int exp)
	{
		posted.Add(inventoryDID + ":" + exp);
	}
}
