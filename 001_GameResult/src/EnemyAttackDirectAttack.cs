/********************************
 * 
 * EnemyAttackDirectAttack
 * 		直接ダメージ
 * 
 * 
 * *****************************/
public class EnemyAttackDirectAttack : EnemyAttack {

	public EnemyAttackDirectAttack( )
	{
	}
	
	~EnemyAttackDirectAttack( )
	{
	}
	
	/// <summary>
	/// Has no per-update work; this attack keeps no state of its own.
	/// </summary>
	public override void update()
	{
	}
}
