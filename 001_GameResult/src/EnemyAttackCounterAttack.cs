/*
 * Keeps counter stances on enemies. Once started, an enemy gets an entry with a turn count and an
 * icon over it, and the first hit on that enemy in a field turn schedules a delayed counter strike
 * with a cut-in. SetEnemyAttackParam stores the enemy, the turns and the title.
 * SetEnemyAttackStart then creates or extends that enemy's entry in counterList and subscribes
 * OnDamageEvent to its OnDamage. UpdateField counts every entry down, expires finished ones and
 * clears the pending list. Restore rebuilds icons and subscriptions from counterList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Gallerex.Coffee.Tween;
using Gallerex.Coffee.Tween.Easing;
using Gallerex.Sdk.Util;

/********************************
 * 
 * EnemyAttackCounterAttack
 * 	カウンター
 * 	
 * 
 * *****************************/
public class EnemyAttackCounterAttack : EnemyAttack {
	/// <summary>
	/// Set by the latest SetEnemyAttackParam; SetCounterAttack uses it to find or create this
	/// enemy's entry.
	/// </summary>
	private int enemyGUID;	// カウンターした敵キャラ
	
	/// <summary>
	/// Turns granted by the latest SetEnemyAttackParam; a param of 0 gives DEFAULT_TURN_COUNT, so
	/// 3.
	/// </summary>
	private int turnCount;

	private readonly int DEFAULT_TURN_COUNT = 3;
		
	/// <summary>
	/// Overwritten by OnDamageEvent with the triggering entry's title just before AttackCounter
	/// copies it.
	/// </summary>
	private string cutinTitle = string.Empty;

	/// <summary>
	/// Holds one entry per enemy GUID, because SetCounterAttack extends an existing entry instead
	/// of adding a second.
	/// </summary>
	public List<CounterAttackInfo> counterList = new List<CounterAttackInfo>();

	/// <summary>
	/// GUIDs whose counter has triggered but not yet struck. Its count also sets how long each
	/// scheduled strike waits.
	/// </summary>
	private List<int> targetEnemyGUIDList = new List<int>();
	
	private GameObject counterIcon = null;
	
	public class CounterAttackInfo
	{
		public int EnemyGUID {
			get;
			set;
		}

		public int TurnCount {
			get;
			private set;
		}

		public string CutinTitle {
			get;
			set;
		}

		public CounterAttackController Controller = null;

		public CounterAttackInfo () {}

		public CounterAttackInfo(int enemyGUID, int turnCount, string cutinTitle)
		{
			EnemyGUID = enemyGUID;
			TurnCount = turnCount;
            CutinTitle = cutinTitle;
		}

		public CounterAttackInfo(int enemyGUID, int turnCount, string cutinTitle, CounterAttackController controller)
			: this(enemyGUID, turnCount, cutinTitle)
		{
			Controller = controller;
		}

		/// <summary>
		/// Copies GUID, turns and title but not Controller, so the copy has no icon until one is
		/// assigned.
		/// </summary>
		public CounterAttackInfo(CounterAttackInfo info)
			: this(info.EnemyGUID, info.TurnCount, info.CutinTitle)
		{
			
		}

		/// <summary>
		/// Stores the count and mirrors it onto the icon controller when one is attached.
		/// </summary>
		public void SetCount(int count)
		{
			TurnCount = count;
			UpdateControllerCount(TurnCount);
		}

		/// <summary>
		/// Subtracts addTurnCount, so a TurnCount of 3 becomes 2 with the default of 1.
		/// </summary>
		public void AddTurn(int addTurnCount = 1)
		{
			SetCount(TurnCount - addTurnCount);
			UpdateControllerCount(TurnCount);
		}

		private void UpdateControllerCount(int count)
		{
			if (Controller == null)
			{
				return;
			}
			Controller.SetCount(count);
		}
	}

	public EnemyAttackCounterAttack()
	{
		counterIcon = Resources.Load("chara/st_counter_icon") as GameObject;
	}

	~EnemyAttackCounterAttack( )
	{
	}
	
	public override void SetEnemyAttackParam( int param, string param_str, ELEMENT elem, int enmy_guid )
	{
		enemyGUID = enmy_guid;
		turnCount = param == 0 ? DEFAULT_TURN_COUNT : param;
        cutinTitle = param_str;
	}

	public override void SetEnemyAttackStart()
	{
		// カウンター開始
		SetCounterAttack();
	}

	/// <summary>
	/// Runs once per field turn. It decrements each entry, stops its exec animation, and expires
	/// entries whose controller reports zero: the icon is destroyed after its end animation, the
	/// damage handler is unsubscribed and the entry is removed. Always returns false.
	/// </summary>
	public override bool UpdateField()
	{
		for (int i = 0; i < counterList.Count; i++)
		{
			CounterAttackInfo info = counterList[i];
			CounterAttackController curController = info.Controller;
			info.AddTurn(1);
			curController.EndExec();
			if (curController.IsTurnZero())
			{
				curController.PlayEnd(() =>
				{
					UnityEngine.Object.Destroy(curController.gameObject);
				});
				EnemyObject enemy = SingletonMonoBehaviour<GameSystem>.Instance.enemy_manager.GetEnemy(info.EnemyGUID);
				if (enemy != null)
				{
					enemy.OnDamage -= OnDamageEvent;
				}
				counterList.Remove(info);
				// Removal shifts later entries down one place, and stepping back keeps the next
				// entry from being skipped.
				i--;
			}
		}
		// Re-arms every counter for the next turn, because OnDamageEvent ignores GUIDs still in
		// this list.
		targetEnemyGUIDList.Clear();
		return false;
	}

	/// <summary>
	/// Subscribed to the field's OnDiverDamaged by OnDamageEvent.
	/// </summary>
	public void EndExecAnimation()
	{
		foreach (CounterAttackInfo info in counterList)
		{
			info.Controller.EndExec();
		}
	}

	private void SetCounterAttack()
	{
		EnemyManager mgr = SingletonMonoBehaviour<GameSystem>.Instance.enemy_manager;
		EnemyObject enemy = mgr.GetEnemy(enemyGUID);
		// An existing entry means the new turns stack: an icon showing 2 plus a turnCount of 3
		// becomes 5.
		CounterAttackInfo info = counterList.FirstOrDefault(o => o.EnemyGUID == enemyGUID);
		if (info == null)
		{
			CounterAttackController controller = CreateIconObject(enemyGUID, turnCount);
			CounterAttackInfo newInfo = new CounterAttackInfo(enemyGUID, turnCount, cutinTitle, controller);
			newInfo.SetCount(turnCount);
			SetEvent(newInfo);
			counterList.Add(newInfo);
		}
		else
		{
			// The sum is based on the controller's count, not on info.TurnCount.
			info.SetCount(info.Controller.TurnCount + turnCount);
		}
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("counter_attack");
	}

	/// <summary>
	/// Looks up the connector slot by enemy index, one-based with two digits, so index 0 gives
	/// ip4_offset/Enemy_Connect_01. It activates the slot, adds the icon at x -150 for bosses or
	/// -60 otherwise (y 160), sets the count and starts the intro. Returns null when no
	/// Enemy_Connecters object exists.
	/// </summary>
	private CounterAttackController CreateIconObject(int enemyGUID, int turnCount)
	{
		EnemyManager mgr = SingletonMonoBehaviour<GameSystem>.Instance.enemy_manager;
        GameObject enemyConnecterSet = GameObject.Find("Enemy_Connecters");
        if(enemyConnecterSet){
            int idx = mgr.GetEnemyIndex(enemyGUID);
            string path = string.Format("ip4_offset/Enemy_Connect_{0:D2}", idx+1);
			GameObject enemyConnecter = enemyConnecterSet.transform.Find(path).gameObject;
			enemyConnecter.SetActive(true);
            GameObject icon = NGUITools.AddChild(enemyConnecter, counterIcon);
            icon.transform.localPosition = mgr.IsBoss(enemyGUID) ? new Vector3(-150.0f, 160.0f) : new Vector3(-60.0f, 160.0f);
            CounterAttackController iconCtrl = icon.GetComponent< CounterAttackController >();
            iconCtrl.SetCount(turnCount);
            iconCtrl.PlayStart();
			return iconCtrl;
        }
		return null;
	}

	/// <summary>
	/// Also called by Restore to re-attach the handler for entries that were saved.
	/// </summary>
	private void SetEvent(CounterAttackInfo info)
	{
		EnemyObject enemy = SingletonMonoBehaviour<GameSystem>.Instance.enemy_manager.GetEnemy(info.EnemyGUID);
		enemy.OnDamage += OnDamageEvent;
	}

	/// <summary>
	/// Only the first hit on an enemy triggers its counter. Later hits are ignored until the strike
	/// removes the GUID or UpdateField clears the list.
	/// </summary>
	private void OnDamageEvent(int guid, int hp)
	{
		if (targetEnemyGUIDList.Contains(guid) == true)
		{
			return;
		}
		targetEnemyGUIDList.Add(guid);
		
		// 発動
		CounterAttackInfo info = counterList.First(e => e.EnemyGUID == guid);
		EnemyObject enemy = SingletonMonoBehaviour<GameSystem>.Instance.enemy_manager.GetEnemy(info.EnemyGUID);

		cutinTitle = info.CutinTitle;
		info.Controller.PlayExec();
		AttackCounter(info.EnemyGUID);
		// Removing the handler before adding it leaves a single subscription, however many
		// counters trigger.
		SingletonMonoBehaviour<GameSystem>.Instance.field.OnDiverDamaged -= EndExecAnimation;
		SingletonMonoBehaviour<GameSystem>.Instance.field.OnDiverDamaged += EndExecAnimation;
	}

	/// <summary>
	/// Ends an enemy's counter at once: it unsubscribes, drops the entry and destroys the icon
	/// after its end animation. An enemy with no entry is ignored.
	/// </summary>
	public void DeleteIcon(int guid)
	{
		var info = counterList.FirstOrDefault(e => e.EnemyGUID == guid);
		if (info == null)
		{
			return;
		}
		EnemyObject enemy = SingletonMonoBehaviour<GameSystem>.Instance.enemy_manager.GetEnemy(info.EnemyGUID);
		enemy.OnDamage -= OnDamageEvent;
		counterList.Remove( info );
		info.Controller.PlayEnd(() =>
		{
			UnityEngine.Object.Destroy(info.Controller.gameObject);						
		});
	}
		
	/// <summary>
	/// Schedules three nested field events, with delays of 20 + idx*60, then 40 + idx*60 before the
	/// cut-in, then 60 before the direct attack. With two pending counters, the first waits 20 then
	/// 40 and the second waits 80 then 100, which keeps their cut-ins apart.
	/// </summary>
	private void AttackCounter(int enemyGUID)
	{
		int idx = targetEnemyGUIDList.Count - 1;
		// Copied so that a later change to cutinTitle cannot alter this chain's cut-in.
		string title = this.cutinTitle;
		SingletonMonoBehaviour<GameSystem>.Instance.field.SetEvent((p) =>
		{
			var enemy = SingletonMonoBehaviour<GameSystem>.Instance.enemy_manager.GetEnemy(enemyGUID);
			SingletonMonoBehaviour<GameSystem>.Instance.field.SetEvent((p1) =>
			{
				SingletonMonoBehaviour<GameFieldCutInManager>.Instance.StartEnemySkillCutIn(title);
				SingletonMonoBehaviour<GameSystem>.Instance.field.SetEvent((p2) =>
				{
					enemy.SetDirectAttack();
					targetEnemyGUIDList.Remove(enemyGUID);
				}, 0, 60);
			}, 0, 20 + 20 + (idx * 60));
		}, 0, 20 + idx * 60);
	}

	/// <summary>
	/// Recreates each icon from the entry's stored TurnCount and re-subscribes damage events.
	/// </summary>
	public override void Restore()
	{
		foreach (CounterAttackInfo info in counterList)
		{
			info.Controller = CreateIconObject(info.EnemyGUID, info.TurnCount);
			SetEvent(info);
		}
	}
}
