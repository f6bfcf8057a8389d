/*
 * Per-diver guard skill whose Invoke(int) returns 1 only for HYPNOSIS attacks.
 */
using UnityEngine;

public class GuardEnemyAttack_Hypnosis : GuardEnemyAttack_StatusBase
{
	
	public GuardEnemyAttack_Hypnosis()
	{
	}
	protected override EnemyAttackManager.ATTACK_TYPE guardAttackType
	{
		get{
			return EnemyAttackManager.ATTACK_TYPE.HYPNOSIS;
		}
	}

}
