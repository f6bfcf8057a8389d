/*
 * Guard skill whose Invoke(int) returns 1 only for the BIGBOMB attack type.
 */
using UnityEngine;

public class GuardEnemyAttack_BigBomb : GuardEnemyAttack_Base
{
	
	public GuardEnemyAttack_BigBomb()
	{
	}
	protected override EnemyAttackManager.ATTACK_TYPE guardAttackType
	{
		get{
			return EnemyAttackManager.ATTACK_TYPE.BIGBOMB;
		}
	}

}
