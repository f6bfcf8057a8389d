/*
 * Guard skill whose Invoke(int) returns 1 only for the METEO attack type.
 */
using UnityEngine;

public class GuardEnemyAttack_Meteo : GuardEnemyAttack_Base
{
	
	public GuardEnemyAttack_Meteo()
	{
	}
	protected override EnemyAttackManager.ATTACK_TYPE guardAttackType
	{
		get{
			return EnemyAttackManager.ATTACK_TYPE.METEO;
		}
	}

}
