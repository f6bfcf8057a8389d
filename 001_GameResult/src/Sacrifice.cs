/*
 * Leader skill that scales life by greater_rate percent, floored at 0.01, and attack by
 * skillData.rate, whatever the diver type.
 */
using UnityEngine;

public class Sacrifice : RateUpSkill {
	protected override float LifeRate(DiverObject.DIVER_TYPE type) {
		float rate = 1;
		// Example: greater_rate 50 gives 0.5, and 0 gives the floor of 0.01.
		rate *= Mathf.Max(0.01f, skillData.greater_rate / 100f);
		return rate;
	}

	protected override float AtkRate(DiverObject.DIVER_TYPE type) {
		float rate = 1;
		rate *= skillData.rate;
		return rate;
	}
}
