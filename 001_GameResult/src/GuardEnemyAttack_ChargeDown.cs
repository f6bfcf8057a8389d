/*
 * Per-diver guard skill whose Invoke(int) returns 1 only for the CHARGE_DOWN attack type.
 */
using UnityEngine;

public class GuardEnemyAttack_ChargeDown : GuardEnemyAttack_StatusBase
{
	
	public GuardEnemyAttack_ChargeDown()
	{
	}
	protected override EnemyAttackManager.ATTACK_TYPE guardAttackType
	{
		get{
			return EnemyAttackManager.ATTACK_TYPE.CHARGE_DOWN;
		}
	}

}
