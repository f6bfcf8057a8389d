/*
 * Base for multiplier leader skills. The static LifeRate, HealRate and AtkRate walk Skills, skip
 * entries that are not RateUpSkill, and multiply together each one's element rate and type rate.
 * With no such skills the result is 1. Subclasses override only the hooks they need; the others
 * return 1 and leave the product unchanged.
 */
using UnityEngine;

public abstract class RateUpSkill : LeaderSkill {
	public static float LifeRate (ELEMENT elem, ELEMENT subElem, DiverObject.DIVER_TYPE type) {
		float rate = 1;
		foreach (var lsd in Skills) {
			var rup = lsd as RateUpSkill;
			if (rup == null)
				continue;
			// Example: two skills with element life rates 1.5 and 1.2 and type rates of 1 give 1.5
			// × 1.2 = 1.8.
			rate *= rup.LifeRate(elem, subElem) * rup.LifeRate(type);
		}
		return rate;
	}

	public static float HealRate (ELEMENT elem, ELEMENT subElem, DiverObject.DIVER_TYPE type) {
		float rate = 1;
		foreach (var lsd in Skills) {
			var rup = lsd as RateUpSkill;
			if (rup == null)
				continue;
			rate *= rup.HealRate(elem, subElem) * rup.HealRate(type);
		}
		return rate;
	}

	public static float AtkRate(ELEMENT elem, DiverObject.DIVER_TYPE type) {
		float rate = 1;
		foreach (var lsd in Skills) {
			var rup = lsd as RateUpSkill;
			if (rup == null)
				continue;
			rate *= rup.AtkRate(elem) * rup.AtkRate(type);
		}
		return rate;
	}

	protected virtual float LifeRate(ELEMENT elem, ELEMENT elemSub) {
		return 1;
	}

	protected virtual float LifeRate(DiverObject.DIVER_TYPE type) {
		return 1;
	}

	protected virtual float HealRate(ELEMENT elem, ELEMENT elemSub) {
		return 1;
	}

	protected virtual float HealRate(DiverObject.DIVER_TYPE type) {
		return 1;
	}

	protected virtual float AtkRate(ELEMENT elem) {
		return 1;
	}

	protected virtual float AtkRate(DiverObject.DIVER_TYPE type) {
		return 1;
	}

	protected virtual float GuardRate(ELEMENT elem) {
		return 1;
	}
}
