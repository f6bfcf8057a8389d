/*
 * Guard skill whose Invoke(int) returns 1 only for the HEAVY attack type.
 */
using UnityEngine;

public class GuardEnemyAttack_Heavy : GuardEnemyAttack_Base
{
	
	public GuardEnemyAttack_Heavy()
	{
	}
	protected override EnemyAttackManager.ATTACK_TYPE guardAttackType
	{
		get{
			return EnemyAttackManager.ATTACK_TYPE.HEAVY;
		}
	}

}
