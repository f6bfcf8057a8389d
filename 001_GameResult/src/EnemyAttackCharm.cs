using UnityEngine;

/********************************
 * 
 * EnemyAttackCharm
 * 		魅了: a lock attack, locking divers for some turns with the charm effect on their face icons
 * 
 * *****************************/
public class EnemyAttackCharm : EnemyAttackDiverStatusChange {

	public EnemyAttackCharm( )
	{
		attackType = EnemyAttackManager.ATTACK_TYPE.CHARM;
		ExpireType = StatusExpireType.Turn;
		pfEffect = Resources.Load("INGame/fx_charm") as GameObject;
		pfEffectGen = Resources.Load("INGame/fx_charm_gen") as GameObject;
		applySEName = "EneSkill_charm";
	}

	/// <summary>
	/// The chain's count shows the turns left.
	/// </summary>
	protected override void CountdownStatus(BadStatusInfo info)
	{
		DiverObject diver = SingletonMonoBehaviour<GameFieldDiverManager>.Instance.diver_manager.Diver(info.diver_index);
		MenuUtil.LabelText(diver.StatusEffect, "03_chain/count_label", info.count.ToString());
	}
}
