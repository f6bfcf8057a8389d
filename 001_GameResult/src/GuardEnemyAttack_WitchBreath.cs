/*
 * Guard skill whose Invoke(int) returns 1 only for the WITCHBREATHE attack type.
 */
using UnityEngine;

public class GuardEnemyAttack_WitchBreath : GuardEnemyAttack_Base
{
	
	public GuardEnemyAttack_WitchBreath()
	{
	}
	protected override EnemyAttackManager.ATTACK_TYPE guardAttackType
	{
		get{
			return EnemyAttackManager.ATTACK_TYPE.WITCHBREATHE;
		}
	}

}
