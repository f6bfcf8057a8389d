/// <summary>
/// Base of the enemies' attacks. The battle sets an attack up with SetEnemyAttackParam, starts it
/// with SetEnemyAttackStart or aims it at blocks with SetEnemyAttack, and calls UpdateField once
/// a field turn.
/// </summary>
public class EnemyAttack
{
	protected EnemyAttackManager.ATTACK_TYPE attackType = EnemyAttackManager.ATTACK_TYPE.NONE;

	/// <summary>Turns left before the attack goes off.</summary>
	public int Turn { get; set; }

	public virtual void update()
	{
	}

	public virtual void SetEnemyAttackParam(int param, string param_str, ELEMENT elem, int enmy_guid)
	{
	}

	public virtual void SetEnemyAttackStart()
	{
	}

	public virtual void SetEnemyAttack(int x, int y, int enemy_guid)
	{
	}

	/// <summary>Once a field turn; true while the attack still holds the field.</summary>
	public virtual bool UpdateField()
	{
		return false;
	}

	/// <summary>Rebuilds what the attack shows when a saved battle goes on.</summary>
	public virtual void Restore()
	{
	}

	public virtual void Cancel(int num)
	{
	}

	protected BlockObject getBlock(int x, int y)
	{
		return SingletonMonoBehaviour<GameSystem>.Instance.field.blocks[x, y];
	}

	public void AddTurn(int num)
	{
		Turn += num;
	}
}
