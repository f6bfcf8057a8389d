/********************************
 * 
 * EnemyAttackDustHeal
 * 		ダストを回復
 * 
 * 
 * *****************************/
public class EnemyAttackDustHeal : EnemyAttack {

	public EnemyAttackDustHeal()
	{
	}
	
	~EnemyAttackDustHeal()
	{
	}
	
	public override void update()
	{
	}

	#region override function...

	//回復ブロック設定
	void setAttackBlock( BlockObject block )
	{
		// Acts only on PURPLE blocks, clearing effects before marking them for enemy heal.
		if(block.getElement() != ELEMENT.PURPLE){
			return;
		}
		block.ClearEffect();
		block.Set( BlockObject.BLOCK_STATUS.BLOCK_ENEMY_HEAL );
		
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("EneSkill_dustheel_move", 0);//移動音
	}
	
	
	/// <summary>
	/// Marks a dust block at (x, y) for enemy heal. It stores the enemy's heal amount as
	/// enemy_power along with its element, and queues the block in enemyAttackBlockselList.
	/// </summary>
	public override void SetEnemyAttack( int x, int y, int enemy_guid )
	{
		BlockObject block = getBlock( x, y );
		if(block == null || ElementUtil.IsDust(block.getElement()) == false){
			return;
		}
		block.enemy_guid = enemy_guid;		
		
		// A block already marked for heal is not queued again, so repeated calls on one cell do
		// not stack.
		if ( block != null && !block.Test( BlockObject.BLOCK_STATUS.BLOCK_ENEMY_HEAL ) ) {
			block.Set( BlockObject.BLOCK_STATUS.BLOCK_ENEMY_HEAL );
			block.enemy_power=(int)(SingletonMonoBehaviour<GameSystem>.Instance.enemy_manager.GetEnemyHeal( enemy_guid ));
			block.enemy_element=(ELEMENT)(SingletonMonoBehaviour<GameSystem>.Instance.enemy_manager.GetEnemyElement( enemy_guid ));
			SingletonMonoBehaviour<GameSystem>.Instance.field.enemyAttackBlockselList.Add( block );
			// Adds a field event with no callback and 15 as its delay value for each newly marked
			// block.
			SingletonMonoBehaviour<GameSystem>.Instance.field.SetEvent( null, 0, 15);
		}
	}
	#endregion
}
