using System;
using System.Collections.Generic;

/// <summary>
/// The party in battle: its divers and the hit points they share.
/// </summary>
public class DiverManager
{
	List<DiverObject> divers = new List<DiverObject>();

	public int MaxHitpoint { get; set; }
	public int Hitpoint { get; set; }

	public List<DiverObject> GetDivers()
	{
		return divers;
	}

	public DiverObject Diver(int index)
	{
		return divers[index];
	}

	public int GetDiverNum()
	{
		return divers.Count;
	}

	/// <summary>
	/// Heals up to MaxHitpoint, and not at all in a battle without healing (GameSystem.NoHeal).
	/// Showing the healed amount is the renderer's part.
	/// </summary>
	public void SetHealPoint(int value, bool showEffect)
	{
		if (SingletonMonoBehaviour<GameSystem>.Instance.NoHeal)
		{
			return;
		}
		Hitpoint = Math.Min(MaxHitpoint, Hitpoint + value);
	}
}
