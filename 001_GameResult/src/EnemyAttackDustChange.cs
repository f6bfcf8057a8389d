/********************************
 * 
 * EnemyAttackDustChange
 * 		ダストチェンジ
 * 
 * 
 * *****************************/
public class EnemyAttackDustChange : EnemyAttack {
	
	
	public EnemyAttackDustChange( )
	{
	}
	
	~EnemyAttackDustChange( )
	{
	}
	
	public override void update()
	{
	}

	#region override function...

	/// <summary>
	/// Field event callback: param holds the block's packed coordinates, which are unpacked and
	/// turned into a PURPLE block without the last flag.
	/// </summary>
	void cbChangeDust( int param )
	{
		int x=BlockObject.UnPackedX(param);
		int y=BlockObject.UnPackedY(param);

		SingletonMonoBehaviour<GameSystem>.Instance.field.GemManager.ChangeBlock( x, y, ELEMENT.PURPLE, false );
	}


	//攻撃ブロック設定
	void setAttackBlock(BlockObject block )
	{
		// Only normal blocks change; other blocks get no effect, event or sound.
		if(block.IsNormal() == false){
			return;
		}
		int x=block.GetX();
		int y=block.GetY();

		UnityEngine.Vector3 pos=SingletonMonoBehaviour<GameFieldParam>.Instance.getGridScreenToWorldPoint(x,y);
		//Effect発生
		SingletonMonoBehaviour<GameFieldEffectManager>.Instance.CreateEffect( GameFieldEffectManager.EFFECT_ID.GEM_CHANGE_DUST,pos,ELEMENT.WHITE);
		
		// The change is deferred through a field event with 30 as its delay value, passing packed
		// x,y because the callback takes a single int.
		SingletonMonoBehaviour<GameSystem>.Instance.field.SetEvent( this.cbChangeDust, block.PackedXY(), 30);
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("EneSkill_changedust", 0);//移動音	
	}
	
	
	public override void SetEnemyAttack( int x, int y, int enemy_guid) 
	{
		this.setAttackBlock( getBlock( x, y ) );
	}
	#endregion
}
