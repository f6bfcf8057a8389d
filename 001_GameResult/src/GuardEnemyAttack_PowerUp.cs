/*
 * Guard skill whose Invoke(int) returns 1 only for the POWER_UP attack type.
 */
using UnityEngine;

public class GuardEnemyAttack_PowerUp : GuardEnemyAttack_Base
{
	
	public GuardEnemyAttack_PowerUp()
	{
	}
	protected override EnemyAttackManager.ATTACK_TYPE guardAttackType
	{
		get{
			return EnemyAttackManager.ATTACK_TYPE.POWER_UP;
		}
	}

}
