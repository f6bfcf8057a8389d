/*
 * Percentage heal. Invoke does nothing when HP is 0 or below. Otherwise it rolls against
 * skill_rate, and on success it queues a one-second wait at sort 9 and then, at sort 10, the
 * action that heals skill_parameter percent of max HP. Stacking adds percentages.
 */
using UnityEngine;
using gallerex.coconut.se;
using System.Collections;

/// <summary>
/// 回復スキル　割合回復
/// </summary>
public class Heal_PercentageValue : OverDiveSkillData
{
	public Heal_PercentageValue()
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
		int maxHP = GameFieldDiverManager.Instance.diver_manager.MaxHitpoint;
		// MaxHitpoint 300 with skill_parameter 10 heals 30. The result is truncated, so 5 percent
		// of 19 heals 0.
		var v = (int)(maxHP * (skill_parameter / (float)100));
		GameFieldDiverManager.Instance.diver_manager.SetHealPoint(v , false);
		yield return null;
	}
}
