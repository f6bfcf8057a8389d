/*
 * Leader-skill multipliers keyed on element, with each rate method switching on skillData.type.
 * Single-element attack types compare only elems[0], while single-element heal and life types
 * check the main or sub element against the whole list; in both, ANY matches everything. ELEMENT2
 * types accept any listed element but do not honor ANY. ELEMENT_ALL instead uses values fixed at
 * load time. If the team's own divers, friends and guests excluded, number at least four and all
 * have distinct elements, the stat chosen by skillData.num gets skillData.rate. Types not listed
 * in a method return 1.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class ElementRate : RateUpSkill {
	/// <summary>
	/// These stay 1 unless DiverElementAllRate sets one of them for ELEMENT_ALL.
	/// </summary>
	float atkRate    = 1f;
	float healRate   = 1f;
	float lifeRate   = 1f;


	/// <summary>
	/// Only ELEMENT_ALL does work here; the other types compute their rates on each call.
	/// </summary>
	protected override void CallOnLoad(int index) {
		switch (skillData.type) {
			case LeaderSkill.LeaderSkillType.ELEMENT_ALL:
				DiverElementAllRate();
				break;
			default:
				break;
		}
	}
	
	protected override float AtkRate(ELEMENT elem) {
		switch (skillData.type) {
			case LeaderSkill.LeaderSkillType.ELEMENT_ALL:
				return atkRate;
			// BOOST_N also appears in LifeRate, so it multiplies both attack and life for its
			// element.
			case LeaderSkill.LeaderSkillType.ELEMENT_N:
			case LeaderSkill.LeaderSkillType.BOOST_N:
			case LeaderSkill.LeaderSkillType.ELEMENT_ATK_HEAL:
				return BaseElementRate(elem);
			case LeaderSkill.LeaderSkillType.ELEMENT2_ATK_N:
			case LeaderSkill.LeaderSkillType.ELEMENT2_ATK_LIFE_N:
			case LeaderSkill.LeaderSkillType.ELEMENT2_ATK_HEAL_N:
				return BaseMultiElementRate(elem);
			default:
				return 1;
		}
	}

	protected override float HealRate(ELEMENT elem, ELEMENT elemSub) {
		switch (skillData.type) {
			case LeaderSkill.LeaderSkillType.ELEMENT_ALL:
				return healRate;
			case LeaderSkill.LeaderSkillType.ELEMENT_ATK_HEAL:
			case LeaderSkill.LeaderSkillType.ELEMENT_LIFE_HEAL:
			case LeaderSkill.LeaderSkillType.HEAL_N:
				return BaseElementRate(elem, elemSub);
			case LeaderSkill.LeaderSkillType.ELEMENT2_HEAL_N:
			case LeaderSkill.LeaderSkillType.ELEMENT2_ATK_HEAL_N:
			case LeaderSkill.LeaderSkillType.ELEMENT2_HEAL_LIFE_N:
				return BaseMultiElementRate(elem, elemSub);
			default:
				return 1;
		}
	}

	protected override float LifeRate(ELEMENT elem,  ELEMENT elemSub) {
		switch (skillData.type) {
			case LeaderSkill.LeaderSkillType.ELEMENT_ALL:
				return lifeRate;
			case LeaderSkill.LeaderSkillType.LIFE_N:
			case LeaderSkill.LeaderSkillType.BOOST_N:
			case LeaderSkill.LeaderSkillType.ELEMENT_LIFE_HEAL:
				return BaseElementRate(elem, elemSub);
			case LeaderSkill.LeaderSkillType.ELEMENT2_LIFE_N:
			case LeaderSkill.LeaderSkillType.ELEMENT2_ATK_LIFE_N:
			case LeaderSkill.LeaderSkillType.ELEMENT2_HEAL_LIFE_N:
				return BaseMultiElementRate(elem, elemSub);
			default:
				return 1;
		}
	}

	float BaseElementRate(ELEMENT elem, ELEMENT elemSub) {
		float rate = 1;
		// Example: with elems {RED}, elem BLUE and elemSub RED, the sub element matches and rate
		// becomes skillData.rate.
		if (skillData.elems.Contains(elem) || skillData.elems.Contains(elemSub) || skillData.elems.Contains(ELEMENT.ANY))
			rate *= skillData.rate;
		return rate;
	}

	float BaseElementRate(ELEMENT elem) {
		float rate = 1;
		// Needs at least one entry in elems, and only the first entry is compared.
		if (skillData.elems[0] == elem || skillData.elems[0] == ELEMENT.ANY)
			rate *= skillData.rate;
		return rate;
	}

	float BaseMultiElementRate(ELEMENT elem) {
		// Unlike BaseElementRate, an ANY entry does not match here.
		if (skillData.elems.Contains(elem))
			return skillData.rate;
		return 1;
	}

	float BaseMultiElementRate(ELEMENT elem, ELEMENT elemSub) {
		if (skillData.elems.Contains(elem) || skillData.elems.Contains(elemSub))
			return skillData.rate;
		return 1;
	}

	void DiverElementAllRate() {
		List<ELEMENT> elems = new List<ELEMENT>();

		DiverManager diverMgr = SingletonMonoBehaviour<GameFieldDiverManager>.Instance.diver_manager;
		List<DiverObject> divers = new List<DiverObject>();
		for (int i = 0; i < diverMgr.GetDiverNum(); ++i) {
			DiverObject diver = diverMgr.Diver(i);
			// Friend and guest divers are left out of both the count and the element check.
			if (diver.Type == DiverObject.TYPE.FRIEND 
			 || diver.Type == DiverObject.TYPE.GUEST)
				continue;
			divers.Add(diver);
			elems.Add(diver.Element);
		}

		// With fewer than four of the team's own divers, every rate stays 1.
		if (divers.Count < 4)
			return;

		// After sorting, equal elements sit next to each other, so one pass over neighbors finds
		// any duplicate; RED, BLUE, RED, GREEN puts both REDs together and the method returns.
		elems.Sort();
		for (int i = 0; i < elems.Count() - 1; ++i) {
			if (elems[i] == elems[i + 1])
				return;
		}

		// num picks the boosted stat: 0 for attack, 1 for heal, 2 for life; any other value sets
		// nothing.
		switch (skillData.num) {
			case 0:
				atkRate = skillData.rate;
				break;
			case 1:
				healRate = skillData.rate;
				break;
			case 2:
				lifeRate = skillData.rate;
				break;
		}
	}
}
