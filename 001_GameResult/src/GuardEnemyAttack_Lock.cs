/*
 * Guard skill whose Invoke(int) returns 1 only for the LOCK attack type.
 */
using UnityEngine;

public class GuardEnemyAttack_Lock : GuardEnemyAttack_Base
{
	
	public GuardEnemyAttack_Lock()
	{
	}
	protected override EnemyAttackManager.ATTACK_TYPE guardAttackType
	{
		get{
			return EnemyAttackManager.ATTACK_TYPE.LOCK;
		}
	}

}
