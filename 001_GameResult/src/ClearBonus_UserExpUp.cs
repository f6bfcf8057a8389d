/*
 * A skill data type that keeps every behavior of OverDiveSkillData unchanged.
 */
using UnityEngine;

public class ClearBonus_UserExpUp : OverDiveSkillData {
	public ClearBonus_UserExpUp() : base() { }
}
