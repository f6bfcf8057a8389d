/*
 * Changes an enemy's element with a shader blend. SetEnemyAttackParam stores the enemy, the new
 * element and an image ID. SetEnemyAttackStart sets colour and textures on the enemy's material
 * and tweens _Rate from 0 to 1, then swaps the texture and updates the element display in a later
 * field event. The enemy's Element field changes at once, while the sprite update waits for that
 * event.
 */
using Gallerex.Coffee.Tween;
using Gallerex.Coffee.Tween.Easing;
using UnityEngine;
using Gallerex.Sdk.Manager;
using Gallerex.Sdk.Util;

/********************************
 * 
 * EnemyAttackElementChange
 * 		エネミー属性変化
 * 
 * 
 * *****************************/
public class EnemyAttackElementChange : EnemyAttack {
	
	private int enemyGUID;
	
	private ELEMENT changeElement;

	/// <summary>
	/// 0 keeps the current texture; any other value loads chB_ followed by the number.
	/// </summary>
	private int imageID;

	Material myMaterial;
	
	public EnemyAttackElementChange( )
	{
		Shader shader = Shader.Find("Custom/enemy_element_change");
		myMaterial = new Material(shader);
	}
	
	~EnemyAttackElementChange( )
	{
	}
	
	public override void SetEnemyAttackParam( int param, string param_str, ELEMENT elem, int enmy_guid )
	{
		enemyGUID = enmy_guid;
		changeElement = elem;
		imageID = param;
	}
	
	public override void SetEnemyAttackStart()
	{
		EnemyObject enemy = SingletonMonoBehaviour<GameSystem>.Instance.enemy_manager.GetEnemy( enemyGUID );
		UnityEngine.Texture nTexture = null;
		// Captured before Element is overwritten so the finish animation can show the old element.
		ELEMENT oldElement = enemy.Element;
		enemy.ImageID = imageID;
		enemy.enemy_disp.Texture.drawCall.dynamicMaterial.SetColor( "_Color", ElementUtil.GetEnemyElementColor( changeElement ) );
		enemy.enemy_disp.Texture.drawCall.dynamicMaterial.SetTexture( "_MainTex", enemy.enemy_disp.Texture.mainTexture ); 
		// A non-zero ID loads the texture asynchronously and sets it as _SubTex once loaded; 0
		// uses the current main texture as _SubTex.
		if (imageID != 0) {
			GameResourceManager resMgr = UnitySingleton<GameResourceManager>.Instance;
			resMgr.LoadTexture( "chB_" + imageID, () => {
				nTexture = resMgr.Texture("chB_" + imageID);
				enemy.enemy_disp.Texture.drawCall.dynamicMaterial.SetTexture("_SubTex", nTexture );
				} );
		}
		else {
			enemy.enemy_disp.Texture.drawCall.dynamicMaterial.SetTexture("_SubTex", enemy.enemy_disp.Texture.mainTexture);			
		}		
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( "element_change" );
		

		var tweenValue = TweenValue.Begin(enemy.enemy_disp.Texture.gameObject, 1.0f, 1.0f, 0.0f);
		tweenValue.from = 0.0f;
		tweenValue.to = 1.0f;
		enemy.enemy_disp.Texture.drawCall.dynamicMaterial.SetFloat( "_Rate", 0.0f );
		enemy.enemy_disp.Texture.drawCall.dynamicMaterial.SetFloat( "_Blink", 1.0f );
		tweenValue.onUpdate.AddListener((value) => 
		{
			enemy.enemy_disp.Texture.drawCall.dynamicMaterial.SetFloat( "_Rate", value );
		});
		tweenValue.onFinished.Add(new EventDelegate(() => 
		{
			// nTexture is assigned by the load callback, so it stays null if loading has not
			// finished when the tween ends.
			if (imageID != 0) {
				enemy.enemy_disp.Texture.mainTexture = nTexture;
			}
			// After a further field event with delay 20, blinking stops, the new element is shown
			// and sprite updates resume.
			SingletonMonoBehaviour<GameSystem>.Instance.field.SetEvent((n) =>
			{
				enemy.enemy_disp.Texture.drawCall.dynamicMaterial.SetFloat( "_Blink", 0 );
				enemy.enemy_disp.SetElement( changeElement );
				enemy.IsElementSpriteUpdate = true;
			}, 0, 20);
			enemy.enemy_disp.ShowElementChangeAnimation(oldElement, changeElement);
		}));
		// Runs right after the tween starts: sprite updates pause until the finish event, and
		// Element takes the new value immediately.
		enemy.enemy_disp.SetElementChangeSprite(enemy.Element, changeElement);
		enemy.IsElementSpriteUpdate = false;
		enemy.Element = changeElement;
	}

}
