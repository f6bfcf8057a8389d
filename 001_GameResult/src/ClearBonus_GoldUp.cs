/*
 * A skill data type that keeps every behavior of OverDiveSkillData unchanged.
 */
using UnityEngine;

public class ClearBonus_GoldUp : OverDiveSkillData {
	public ClearBonus_GoldUp() : base() { }
}
