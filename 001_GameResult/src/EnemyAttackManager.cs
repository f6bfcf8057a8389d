using System.Collections.Generic;

/// <summary>
/// The battle's enemy attacks, kept by name.
/// </summary>
public class EnemyAttackManager
{
	public enum ATTACK_TYPE
	{
		NONE,
		BOMB,
		BIGBOMB,
		CHARGE_DOWN,
		CHARM,
		GUARD,
		HEAVY,
		HYPNOSIS,
		LOCK,
		METEO,
		MOVING_BOMB,
		POISON,
		POWER_UP,
		WEAK,
		WITCHBREATHE
	}

	/// <summary>The attacks by name, put in by the battle's setup.</summary>
	public Dictionary<string, EnemyAttack> attacks = new Dictionary<string, EnemyAttack>();

	/// <summary>The attack kept under the name, or null.</summary>
	public EnemyAttack GetEnemyAttack(string name)
	{
		EnemyAttack attack;
		attacks.TryGetValue(name, out attack);
		return attack;
	}
}
