/*
 * Guard skill whose Invoke(int) returns 1 only for the BOMB attack type.
 */
using UnityEngine;

public class GuardEnemyAttack_Bomb : GuardEnemyAttack_Base
{
	
	public GuardEnemyAttack_Bomb()
	{
	}
	protected override EnemyAttackManager.ATTACK_TYPE guardAttackType
	{
		get{
			return EnemyAttackManager.ATTACK_TYPE.BOMB;
		}
	}

}
