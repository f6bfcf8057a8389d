/*
 * Guard skill whose Invoke(int) returns 1 only for the GUARD attack type.
 */
using UnityEngine;

public class GuardEnemyAttack_Guard : GuardEnemyAttack_Base
{
	
	public GuardEnemyAttack_Guard()
	{
	}
	protected override EnemyAttackManager.ATTACK_TYPE guardAttackType
	{
		get{
			return EnemyAttackManager.ATTACK_TYPE.GUARD;
		}
	}

}
