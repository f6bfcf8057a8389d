/*
 * Fixed-amount heal. Invoke does nothing when HP is 0 or below. Otherwise it rolls against
 * skill_rate, and on success it queues a one-second wait at sort 9 and then, at sort 10, the
 * action that passes skill_parameter to SetHealPoint. Stacking adds heal amounts.
 */
using UnityEngine;
using gallerex.coconut.se;
using System.Collections;

/// <summary>
/// 回復スキル　固定値回復
/// </summary>
public class Heal_FixedValue : OverDiveSkillData
{
	public Heal_FixedValue()
	{
	}
	
	/**
	 * 重ねし
	 */
	public override void Overlap(OverDiveSkillData overlap)
	{
		skill_parameter	+=	overlap.skill_parameter;
	}
	/*
	 * IDによる比較
	 */
	public override int hashCode
	{
		get{
			return ( prog_id.GetHashCode() + skill_action.GetHashCode()  + skill_rate.GetHashCode()).GetHashCode() ;
		}
	}

	public override void Invoke()
	{
		if (GameFieldDiverManager.Instance.diver_manager.Hitpoint <= 0) {
			return;
		}

		// Range(0, 100) yields 0 to 99, so a rate of 25 succeeds on 25 of the 100 values.
		int ran = UnityEngine.Random.Range(0 , 100);
		if(ran < this.skill_rate)
		{
			// Wait
			OverDiveSkillEffectData wait = OverDiveSkillEffectData.Wait(skill_action , 1f , 9);
			GameFieldOverDiveSkillManager.Instance.RegisterOverDiveSkillEffect(wait);

			// ActionEffect
			OverDiveSkillEffectData action = new OverDiveSkillEffectData(skill_action , InvokeEffect() , -1);
			action.sort = 10;
			GameFieldOverDiveSkillManager.Instance.RegisterOverDiveSkillEffect(action);
		}
	}
	
	/*
	 * エフェクト
	 */
	IEnumerator InvokeEffect()
	{
		GameFieldDiverManager.Instance.diver_manager.SetHealPoint(this.skill_parameter , false);
		yield return null;
	}
}
