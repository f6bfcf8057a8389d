/*
 * Checks how leader skills loaded into numbered slots change the attack, heal and life multipliers
 * that RateUpSkill reports for the party BattleTest sets up. Each test loads LeaderSkillData, then
 * reads AtkRate, HealRate or LifeRate for chosen elements and diver types, where 1 means no
 * effect. Skills in slots 0 and 1 multiply, and Unload is called before slot 0 is loaded again.
 */
using System.Collections.Generic;
using Xunit;
using DT = DiverObject.DIVER_TYPE;

public class LeaderSkillTests : BattleTest
{
	/// <summary>
	/// Fields left out keep their defaults, so num, greater_rate and types stay unset in skills
	/// built here.
	/// </summary>
	static LeaderSkillData Data(LeaderSkill.LeaderSkillType type, float rate, params ELEMENT[] elems)
	{
		return new LeaderSkillData { type = type, rate = rate, elems = new List<ELEMENT>(elems) };
	}

	[Fact]
	public void ElementRate_applies_to_matching_elements_by_type_group()
	{
		// With ELEMENT_N only the first listed element, RED, is raised and only for attack: BLUE
		// stays at 1 and RED healing is untouched.
		LeaderSkill.Load(0, new ElementRate(), Data(LeaderSkill.LeaderSkillType.ELEMENT_N, 2f, ELEMENT.RED, ELEMENT.BLUE));
		Assert.Equal(2f, RateUpSkill.AtkRate(ELEMENT.RED, DT.ATTACK));
		Assert.Equal(1f, RateUpSkill.AtkRate(ELEMENT.BLUE, DT.ATTACK));
		Assert.Equal(1f, RateUpSkill.HealRate(ELEMENT.RED, ELEMENT.RED, DT.HEAL));
		// This slot-1 skill stacks on slot 0 by multiplying, so RED attack becomes 2 × 1.5 = 3.
		// BLUE now counts too, while life stays at 1.
		LeaderSkill.Load(1, new ElementRate(), Data(LeaderSkill.LeaderSkillType.ELEMENT2_ATK_HEAL_N, 1.5f, ELEMENT.RED, ELEMENT.BLUE));
		Assert.Equal(3f, RateUpSkill.AtkRate(ELEMENT.RED, DT.ATTACK));
		Assert.Equal(1.5f, RateUpSkill.AtkRate(ELEMENT.BLUE, DT.ATTACK));
		// HealRate is matched on its second element here: a GREEN diver with BLUE as that element
		// still gets 1.5.
		Assert.Equal(1.5f, RateUpSkill.HealRate(ELEMENT.GREEN, ELEMENT.BLUE, DT.HEAL));
		Assert.Equal(1f, RateUpSkill.LifeRate(ELEMENT.RED, ELEMENT.BLUE, DT.HEAL));
	}

	[Fact]
	public void Life_and_heal_groups_match_the_sub_element_or_any()
	{
		// ANY makes both life and heal match even with NONE as the second element, while attack
		// stays untouched.
		LeaderSkill.Load(0, new ElementRate(), Data(LeaderSkill.LeaderSkillType.ELEMENT_LIFE_HEAL, 2f, ELEMENT.ANY));
		Assert.Equal(2f, RateUpSkill.LifeRate(ELEMENT.GREEN, ELEMENT.NONE, DT.GUARD));
		Assert.Equal(2f, RateUpSkill.HealRate(ELEMENT.GREEN, ELEMENT.NONE, DT.GUARD));
		Assert.Equal(1f, RateUpSkill.AtkRate(ELEMENT.GREEN, DT.GUARD));
		LeaderSkill.Unload();
		// Only the second element is matched for life: WHITE gives 3 whatever the first element
		// is, GREEN gives 1.
		LeaderSkill.Load(0, new ElementRate(), Data(LeaderSkill.LeaderSkillType.ELEMENT2_LIFE_N, 3f, ELEMENT.WHITE, ELEMENT.ANY));
		Assert.Equal(3f, RateUpSkill.LifeRate(ELEMENT.RED, ELEMENT.WHITE, DT.GUARD));
		Assert.Equal(1f, RateUpSkill.LifeRate(ELEMENT.RED, ELEMENT.GREEN, DT.GUARD));
	}

	[Fact]
	public void ELEMENT_ALL_needs_four_own_divers_of_different_elements()
	{
		// The party BattleTest sets up meets this skill's condition, so healing gets 2.5 for any
		// element and attack is left alone.
		LeaderSkill.Load(0, new ElementRate(), new LeaderSkillData { type = LeaderSkill.LeaderSkillType.ELEMENT_ALL, rate = 2.5f, num = 1 });
		Assert.Equal(2.5f, RateUpSkill.HealRate(ELEMENT.NONE, ELEMENT.NONE, DT.NONE));
		Assert.Equal(1f, RateUpSkill.AtkRate(ELEMENT.NONE, DT.NONE));
		LeaderSkill.Unload();
		// Making diver 3 RED breaks the condition in the test's name, so the reload leaves healing
		// at 1.
		Divers[3].Element = ELEMENT.RED;
		LeaderSkill.Load(0, new ElementRate(), new LeaderSkillData { type = LeaderSkill.LeaderSkillType.ELEMENT_ALL, rate = 2.5f, num = 1 });
		Assert.Equal(1f, RateUpSkill.HealRate(ELEMENT.NONE, ELEMENT.NONE, DT.NONE));
	}

	[Fact]
	public void Offensive_stops_healing_for_the_battle_for_its_attack_rate()
	{
		// Nonzero heal points make the Offensive skill's zeroing visible.
		foreach (var d in Divers) d.Healpoint = 50;
		LeaderSkill.Load(0, new Offensive(), Data(LeaderSkill.LeaderSkillType.BOOST_N, 1.8f));
		Assert.True(game.NoHeal);
		Assert.All(Divers, d => Assert.Equal(0, d.Healpoint));
		// The attack boost applies even to a GREEN diver of HEAL type.
		Assert.Equal(1.8f, RateUpSkill.AtkRate(ELEMENT.GREEN, DT.HEAL), 3);
		party.Hitpoint = 300;
		// With NoHeal set, the 200 of healing is dropped and the hitpoints stay at 300.
		party.SetHealPoint(200, false);
		Assert.Equal(300, party.Hitpoint);
	}

	[Fact]
	public void Sacrifice_trades_life_for_attack_with_a_floor()
	{
		// greater_rate 50 halves life to 0.5 while attack takes the full rate of 3.
		LeaderSkill.Load(0, new Sacrifice(), new LeaderSkillData { rate = 3f, greater_rate = 50 });
		Assert.Equal(0.5f, RateUpSkill.LifeRate(ELEMENT.RED, ELEMENT.NONE, DT.ATTACK));
		Assert.Equal(3f, RateUpSkill.AtkRate(ELEMENT.RED, DT.ATTACK));
		LeaderSkill.Unload();
		LeaderSkill.Load(0, new Sacrifice(), new LeaderSkillData { rate = 3f, greater_rate = 0 });
		// greater_rate 0 gives a life rate of 0.01, not 0.
		Assert.Equal(0.01f, RateUpSkill.LifeRate(ELEMENT.RED, ELEMENT.NONE, DT.ATTACK));
	}

	[Fact]
	public void TypeRate_applies_to_listed_types_in_its_stat()
	{
		// Only listed types in the skill's own stat are raised: GUARD healing gets 2, ATTACK
		// healing and HEAL attack stay at 1.
		LeaderSkill.Load(0, new TypeRate(), new LeaderSkillData { type = LeaderSkill.LeaderSkillType.TYPE_HEAL_N, rate = 2f, types = new List<DT> { DT.HEAL, DT.GUARD } });
		Assert.Equal(2f, RateUpSkill.HealRate(ELEMENT.RED, ELEMENT.NONE, DT.GUARD));
		Assert.Equal(1f, RateUpSkill.HealRate(ELEMENT.RED, ELEMENT.NONE, DT.ATTACK));
		Assert.Equal(1f, RateUpSkill.AtkRate(ELEMENT.RED, DT.HEAL));
		LeaderSkill.Load(1, new TypeRate(), new LeaderSkillData { type = LeaderSkill.LeaderSkillType.BERSERK_TYPE, rate = 1.5f, types = new List<DT> { DT.ATTACK } });
		Assert.Equal(1.5f, RateUpSkill.AtkRate(ELEMENT.RED, DT.ATTACK));
	}
}
