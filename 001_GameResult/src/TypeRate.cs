/*
 * Leader-skill multipliers keyed on diver type. TYPE_ATK_N and BERSERK_TYPE scale attack,
 * TYPE_HEAL_N scales heal and TYPE_LIFE_N scales life. Each applies skillData.rate only to types
 * listed in skillData.types, and every other case returns 1.
 */
using UnityEngine;
using System;

public class TypeRate : RateUpSkill {
	protected override float AtkRate(DiverObject.DIVER_TYPE type) {
		switch (skillData.type) {
			case LeaderSkill.LeaderSkillType.TYPE_ATK_N:
			case LeaderSkill.LeaderSkillType.BERSERK_TYPE:
				return BaseTypeRate(type);
			default:
				return 1;
		}
	}
	
	protected override float HealRate(DiverObject.DIVER_TYPE type) {
		switch (skillData.type) {
			case LeaderSkill.LeaderSkillType.TYPE_HEAL_N:
				return BaseTypeRate(type);
			default:
				return 1;
		}
	}
	
	protected override float LifeRate(DiverObject.DIVER_TYPE type) {
		switch (skillData.type) {
			case LeaderSkill.LeaderSkillType.TYPE_LIFE_N:
				return BaseTypeRate(type);
			default:
				return 1;
		}
	}
	
	protected float BaseTypeRate(DiverObject.DIVER_TYPE type) {
		float rate = 1;
		// Example: a rate of 2 gives 2 for a listed type and 1 for a type not in the list.
		if (skillData.types.Contains(type))
			rate *= skillData.rate;
		return rate;
	}
}
