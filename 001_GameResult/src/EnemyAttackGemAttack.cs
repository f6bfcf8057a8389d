/********************************
 * 
 * EnemyAttackGemAttack
 * 		ジェムブロックに攻撃
 * 
 * 
 * *****************************/
public class EnemyAttackGemAttack : EnemyAttack {

	public EnemyAttackGemAttack( )
	{
	}
	
	~EnemyAttackGemAttack( )
	{
	}
	public override void update()
	{
	}

	#region override function...
	   /// <summary>
	   /// Clears effects, then sets enemy-attack status and plays the move sound.
	   /// </summary>
	   void setAttackBlock( BlockObject block )
	   {
		      block.ClearEffect();
		      block.Set( BlockObject.BLOCK_STATUS.BLOCK_ENEMY_ATTACK );
		      SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("EneSkill_dustheel_move", 0);
	   }
	   /// <summary>
	   /// Marks any existing block at (x, y) as an enemy attack block with the enemy's power and
	   /// element. It calls ResetBreakBlock and queues the block in enemyAttackBlockselList, and
	   /// missing cells are ignored.
	   /// </summary>
	   public override void SetEnemyAttack( int x, int y, int enemy_guid )
	   {
	      BlockObject block = this.getBlock( x, y );
	      if ( block == null ) return;
	      block.enemy_guid = enemy_guid;		
	      setAttackBlock( block );
	      // Power and element are stored only when the status actually took hold after Set.
	      if ( block != null && block.Test( BlockObject.BLOCK_STATUS.BLOCK_ENEMY_ATTACK ) ) {
	         block.enemy_power=(int)(SingletonMonoBehaviour<GameSystem>.Instance.enemy_manager.GetEnemyPower( enemy_guid ));
	         block.enemy_element=(ELEMENT)(SingletonMonoBehaviour<GameSystem>.Instance.enemy_manager.GetEnemyElement( enemy_guid ));
	         block.ResetBreakBlock();
	         SingletonMonoBehaviour<GameSystem>.Instance.field.enemyAttackBlockselList.Add( block );
	      }
	   }
		#endregion
	}
