/*
 * Guard skill whose Invoke(int) returns 1 only for the POISON attack type.
 */
using UnityEngine;

public class GuardEnemyAttack_Poison : GuardEnemyAttack_Base
{
	
	public GuardEnemyAttack_Poison()
	{
	}
	protected override EnemyAttackManager.ATTACK_TYPE guardAttackType
	{
		get{
			return EnemyAttackManager.ATTACK_TYPE.POISON;
		}
	}

}
