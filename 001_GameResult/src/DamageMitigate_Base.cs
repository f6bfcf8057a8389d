/*
 * Gives chance-based damage mitigation. Invoke(int) reads the attack element from its integer
 * argument, and if the skill's element is NONE or matches it, rolls 0–99 against skill_rate and
 * returns skill_parameter. Otherwise it returns 0. For example, a rate of 25 succeeds on rolls
 * 0–24.
 */
using System;

public class DamageMitigate_Base : OverDiveSkillData
{
	public virtual ELEMENT element
	{
		get
		{
			return ELEMENT.NONE;
		}
	}

	public DamageMitigate_Base()
		: base()
	{
	}

	/// <summary>
	/// Stacking sums the mitigation amounts and leaves the rate as it is.
	/// </summary>
	public override void Overlap(OverDiveSkillData overlap)
	{
		skill_parameter += overlap.skill_parameter;
	}

	public override int hashCode
	{
		get
		{
			// The element is part of the key, so variants for different colors give different
			// values.
			return (prog_id.GetHashCode() + skill_rate.GetHashCode() + element.GetHashCode()).GetHashCode();
		}
	}

	public override void Invoke()
	{
	}

	public override int Invoke(int param)
	{
		ELEMENT attackElement = (ELEMENT)param;
		int result = 0;
		if (element == ELEMENT.NONE || attackElement == element)
		{
			int num = UnityEngine.Random.Range(0, 100);
			if (num < base.skill_rate)
			{
				result = base.skill_parameter;
			}
		}
		return result;
	}
}
