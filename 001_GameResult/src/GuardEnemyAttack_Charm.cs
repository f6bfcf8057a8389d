/*
 * Per-diver guard skill whose Invoke(int) returns 1 only for the CHARM type.
 */
using UnityEngine;

public class GuardEnemyAttack_Charm : GuardEnemyAttack_StatusBase
{
	
	public GuardEnemyAttack_Charm()
	{
	}
	protected override EnemyAttackManager.ATTACK_TYPE guardAttackType
	{
		get{
			return EnemyAttackManager.ATTACK_TYPE.CHARM;
		}
	}

}
