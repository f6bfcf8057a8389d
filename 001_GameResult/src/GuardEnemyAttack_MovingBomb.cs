/*
 * Guard skill whose Invoke(int) returns 1 only for MOVING_BOMB attack types.
 */
using UnityEngine;

public class GuardEnemyAttack_MovingBomb : GuardEnemyAttack_Base
{
	
	public GuardEnemyAttack_MovingBomb()
	{
	}
	protected override EnemyAttackManager.ATTACK_TYPE guardAttackType
	{
		get{
			return EnemyAttackManager.ATTACK_TYPE.MOVING_BOMB;
		}
	}

}
