/********************************
 * 
 * EnemyAttackDustAttack
 * 		ダストに攻撃
 * 
 * 
 * *****************************/
public class EnemyAttackDustAttack : EnemyAttack {

	public EnemyAttackDustAttack( )
	{
	}
	
	~EnemyAttackDustAttack( )
	{
	}
	
	public override void update()
	{
	}

	#region override function...

	//攻撃ブロック設定
	void setAttackBlock( BlockObject block )
	{
		// Clears existing effects before applying the enemy-attack status and the move sound.
		block.ClearEffect();
		block.Set( BlockObject.BLOCK_STATUS.BLOCK_ENEMY_ATTACK );
		
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("EneSkill_dustheel_move", 0);//移動音
	}
	
	/// <summary>
	/// Marks a dust block at (x, y) as an enemy attack block that carries the enemy's power and
	/// element, then queues it in the field's enemyAttackBlockselList. Missing or non-dust cells
	/// are ignored.
	/// </summary>
	public override void SetEnemyAttack( int x, int y, int enemy_guid )
	{
		BlockObject block = this.getBlock( x, y );

		if(block == null || ElementUtil.IsDust(block.getElement()) == false){
			//ブロックがダストじゃないよ
			return;
		}
		block.enemy_guid = enemy_guid;
		setAttackBlock( block );
		// Power and element are recorded only if the status actually took hold after Set.
		if ( block != null && block.Test( BlockObject.BLOCK_STATUS.BLOCK_ENEMY_ATTACK ) ) {
			block.enemy_power=(int)(SingletonMonoBehaviour<GameSystem>.Instance.enemy_manager.GetEnemyPower( enemy_guid ));
			block.enemy_element=(ELEMENT)(SingletonMonoBehaviour<GameSystem>.Instance.enemy_manager.GetEnemyElement( enemy_guid ));
			SingletonMonoBehaviour<GameSystem>.Instance.field.enemyAttackBlockselList.Add( block );
		}
	}
	#endregion
}
