/*
 * Per-diver guard skill whose Invoke(int) returns 1 only for the WEAK type.
 */
using UnityEngine;

public class GuardEnemyAttack_Weak : GuardEnemyAttack_StatusBase
{
	
	public GuardEnemyAttack_Weak()
	{
	}
	protected override EnemyAttackManager.ATTACK_TYPE guardAttackType
	{
		get{
			return EnemyAttackManager.ATTACK_TYPE.WEAK;
		}
	}

}
