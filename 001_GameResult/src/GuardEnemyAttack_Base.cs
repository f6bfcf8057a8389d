/*
 * Guard skill base whose Invoke(int) returns 1 when the attack type matches guardAttackType and 0
 * otherwise. Stacked copies add their rates.
 */
using UnityEngine;

public class GuardEnemyAttack_Base : OverDiveSkillData
{
	public GuardEnemyAttack_Base()
	{
	}

	protected virtual EnemyAttackManager.ATTACK_TYPE guardAttackType
	{
		get{
			return EnemyAttackManager.ATTACK_TYPE.NONE;
		}
	}

	/*
	 *  ガード対象の攻撃種別なら1、それ以外は0を返す。
	 */
	public override int Invoke(int param)
	{
		return (param == (int)guardAttackType)? 1: 0;
	}
	
	/**
	 * 重ねし
	 */
	public override void Overlap(OverDiveSkillData overlap)
	{
		skill_rate	+=	overlap.skill_rate;
	}
}
