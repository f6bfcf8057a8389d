using System.Collections.Generic;

/// <summary>
/// Base of the leader skills. Loading a skill puts it among the battle's Skills and runs its
/// CallOnLoad.
/// </summary>
public class LeaderSkill
{
	public enum LeaderSkillType
	{
		ELEMENT_ALL,
		ELEMENT_N,
		BOOST_N,
		ELEMENT_ATK_HEAL,
		ELEMENT_LIFE_HEAL,
		HEAL_N,
		LIFE_N,
		ELEMENT2_ATK_N,
		ELEMENT2_HEAL_N,
		ELEMENT2_LIFE_N,
		ELEMENT2_ATK_LIFE_N,
		ELEMENT2_ATK_HEAL_N,
		ELEMENT2_HEAL_LIFE_N,
		TYPE_ATK_N,
		TYPE_HEAL_N,
		TYPE_LIFE_N,
		BERSERK_TYPE
	}

	static readonly List<LeaderSkill> loaded = new List<LeaderSkill>();

	/// <summary>The leader skills loaded for the battle.</summary>
	protected static IEnumerable<LeaderSkill> Skills
	{
		get { return loaded; }
	}

	protected LeaderSkillData skillData;

	/// <summary>Loads the skill of the leader at index (0 the player's, 1 the friend's) with its data.</summary>
	public static void Load(int index, LeaderSkill skill, LeaderSkillData data)
	{
		skill.skillData = data;
		loaded.Add(skill);
		skill.CallOnLoad(index);
	}

	/// <summary>Unloads every skill when the battle ends.</summary>
	public static void Unload()
	{
		loaded.Clear();
	}

	protected virtual void CallOnLoad(int index)
	{
	}
}

/// <summary>
/// A leader skill's master data.
/// </summary>
public class LeaderSkillData
{
	public LeaderSkill.LeaderSkillType type;
	public List<ELEMENT> elems = new List<ELEMENT>();
	public List<DiverObject.DIVER_TYPE> types = new List<DiverObject.DIVER_TYPE>();
	public float rate = 1f;
	/// <summary>ELEMENT_ALL: the rate it raises, 0 attack, 1 heal, 2 life.</summary>
	public int num;
	/// <summary>The percent of life kept (Sacrifice).</summary>
	public int greater_rate;
}
