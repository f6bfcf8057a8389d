/*
 * Locks divers with a counted status. On start it picks targets by diver type, falls back to
 * element and then to random, records each target in badStatusList and shows a face-icon effect.
 * UpdateField counts the entries down and clears those that reach zero, unless ExpireType is
 * Etarnal. Cancel clears every entry. Subclasses can change effects and sounds through pfEffect,
 * pfEffectGen, applySEName, setEffect, ClearBadStatus and CountdownStatus. Restore recreates the
 * effects from badStatusList.
 */
using System;
using System.Collections.Generic;

/********************************
 * 
 * EnemyAttackDiverStatusChange
 * 		潜水夫に状態変化
 * 		ゲームソース側で行動ロック系はEnemyAttackDiverStatusChangeを継承して定義する
 * 
 * 
 * *****************************/
public class EnemyAttackDiverStatusChange : EnemyAttack {
	public enum StatusExpireType
	{
		Turn,	// 一定ターンで消滅
		/// <summary>
		/// With this type UpdateField returns at once, so entries last until Cancel clears them.
		/// </summary>
		Etarnal		// 時限オチ無し
	}

	public class BadStatusInfo
	{
		/// <summary>
		/// Index passed to the diver manager's Diver lookup.
		/// </summary>
		public int diver_index;
		/// <summary>
		/// Turns left; set from attackParam and decremented by UpdateField.
		/// </summary>
		public int count;
		public BadStatusInfo()
		{
		}
		public BadStatusInfo(BadStatusInfo info)
		{
			this.diver_index = info.diver_index;
			this.count = info.count;
		}
	}
	public List<BadStatusInfo> badStatusList = new List<BadStatusInfo>();
	protected StatusExpireType ExpireType{get;set;}

	protected UnityEngine.GameObject pfEffectGen;
	protected UnityEngine.GameObject pfEffect;
	

	protected string applySEName = string.Empty;
	protected string clearSEName = "status_clear";

	/// <summary>
	/// Turns given to each new entry. It starts at 2 and keeps its previous value when param is 0
	/// or less.
	/// </summary>
	private int attackParam = 2;
	/// <summary>
	/// Maximum divers matched per SetBadStatus pass; defaults to 1.
	/// </summary>
	private int targetCount = 1;
	private ELEMENT attackParamElement = ELEMENT.NONE;
	/// <summary>
	/// SetEnemyAttackParam resets this to NONE before parsing.
	/// </summary>
	private DiverObject.DIVER_TYPE targetDiverType = DiverObject.DIVER_TYPE.BALANCE;

	public EnemyAttackDiverStatusChange( )
	{
	}
	
	~EnemyAttackDiverStatusChange( )
	{
	}
	
	public override void update()
	{
	}

	/// <summary>
	/// The argument is not read by Cancel(int).
	/// </summary>
	protected void Cancel(){
		this.Cancel(0);		
	}
	public override void Cancel(int num){
		bool flagSe = false;
		// Walks backward because ClearBadStatus removes the entry from the list. The clear sound
		// plays once, and only if anything was cleared.
		for (int i = badStatusList.Count - 1; i >= 0; i--) {
			ClearBadStatus(badStatusList[i]);
			flagSe = true;
		}
		if(flagSe){
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(clearSEName);
		}
	}

	/// <summary>
	/// Sets the diver back to ACTIVE. The effect is destroyed, and the clear effect played, only
	/// when the diver has one.
	/// </summary>
	protected virtual void ClearBadStatus(BadStatusInfo info)
	{
		DiverManager mgr = SingletonMonoBehaviour<GameFieldDiverManager>.Instance.diver_manager;
		DiverObject diver = mgr.Diver(info.diver_index);

		diver.Status = DiverObject.STATUS.ACTIVE;

		if (diver.StatusEffect != null)
		{
			UnityEngine.Object.Destroy(diver.StatusEffect);
			diver.StatusEffect = null;
			diver.SetStatusClearEffect();
		}
		badStatusList.Remove(info);
	}
	
	public override bool UpdateField()
	{
		if (ExpireType == StatusExpireType.Etarnal) return false;
		
		for (int i = badStatusList.Count - 1; i >= 0 ; i--)
		{
			BadStatusInfo info = badStatusList[i];
			// Pre-decrement: a count of 2 becomes 1 and only counts down, and the next update
			// reaches 0 and clears it.
			if (--info.count <= 0)
			{
				ClearBadStatus(badStatusList[i]);
			}
			else
			{
				CountdownStatus(badStatusList[i]);
			}
		}
		return false;
	}
	
	protected virtual void CountdownStatus(BadStatusInfo info){}

	/// <summary>
	/// Reads "type" from param_str by substring, checking balance, attack, heal and guard in that
	/// order, and reads "tgt_count" as an integer. Unparsable counts leave 1. An element of NONE
	/// becomes ANY, so the element pass matches every diver.
	/// </summary>
	public override void SetEnemyAttackParam( int param, string param_str, ELEMENT elem, int enmy_guid )
	{

		targetCount = 1;
		targetDiverType = DiverObject.DIVER_TYPE.NONE;
		if(param > 0) attackParam = param;
		if(param_str != null){
			string tgt_type = StringParser.Parse(param_str, "type");
			if(tgt_type != null){
				if(tgt_type.Contains("balance")){
					targetDiverType = DiverObject.DIVER_TYPE.BALANCE;
				}else if(tgt_type.Contains("attack")){
					targetDiverType = DiverObject.DIVER_TYPE.ATTACK;
				}else if(tgt_type.Contains("heal")){
					targetDiverType = DiverObject.DIVER_TYPE.HEAL;
				}else if(tgt_type.Contains("guard")){
					targetDiverType = DiverObject.DIVER_TYPE.GUARD;
				}
			}
			string tgt_count = StringParser.Parse(param_str, "tgt_count");
			int tmp;
			if(tgt_count != null){
				bool is_success = int.TryParse(tgt_count, out tmp);
				if(is_success){
					targetCount = tmp;
				}
			}
		}
		if(elem == ELEMENT.NONE){
			attackParamElement = ELEMENT.ANY;
		}else{
			attackParamElement = elem;
		}
	}
	/// <summary>
	/// Each fallback pass runs only when the previous pass matched no diver at all.
	/// </summary>
	public override void SetEnemyAttackStart()
	{
		bool is_success = SetBadStatus(SEARCH.DIVER_TYPE);
		if(!is_success){
			is_success |= SetBadStatus(SEARCH.ELEM);
			if(!is_success){
				is_success = SetBadStatus(SEARCH.RANDOM);
			}	
		}
		if(is_success) PlayApplySE();
	}
	private void PlayApplySE(){
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(applySEName);	
	}
	protected enum SEARCH{
		DIVER_TYPE,
		ELEM,
		RANDOM
	}
	/// <summary>
	/// Returns true when at least one diver matched, including shielded divers. Because the order
	/// is shuffled, the pick among matching divers is random, and the loop stops once targetCount
	/// is reached.
	/// </summary>
	private bool SetBadStatus(SEARCH search_type){
		var mgr = SingletonMonoBehaviour<GameFieldDiverManager>.Instance.diver_manager;
		int diver_num = mgr.GetDiverNum();

		int tgt_count = 0;
		List<int> random_diver_order = new List<int>();
		for(int i=0; i<diver_num; i++){
			random_diver_order.Add(i);
		}
		// Shuffles the diver order; Range(0, i+1) on ints may return i, so every order is equally
		// likely.
		for(int i=diver_num-1; 0 < i; i--){
			int random_int = UnityEngine.Random.Range(0, i+1);
			int store = random_diver_order[i];
			random_diver_order[i] = random_diver_order[random_int];
			random_diver_order[random_int] = store;
		}
		for(int j=0; j<diver_num; j++){
			int i = random_diver_order[j];
			var diver = mgr.Diver(i);
			// 毒状態のダイバーに新たな状態異常は付与できない
			if(diver.Status != DiverObject.STATUS.ACTIVE) continue;

			// 攻守気知に対しての条件
			bool is_attack_type = false;
			switch(search_type){
			case SEARCH.DIVER_TYPE://タイプしらべ
				if(diver.DiverType == targetDiverType) is_attack_type = true;
                break;
			case SEARCH.ELEM://属性ダイバーを探す
				if(diver.Element == attackParamElement || attackParamElement == ELEMENT.ANY) is_attack_type = true;
				break;
			case SEARCH.RANDOM://適当
				is_attack_type = true;
				break;
			}

			if(is_attack_type){
				// ダイバー防御効果
				var pin = SingletonMonoBehaviour<GameFieldOverDiveSkillManager>.Instance.FirstOrDefaultWithProbability<GuardEnemyAttack_StatusBase>((e) => {
					return e.targetDiverIndex == i && e.Invoke((int)attackType) == 1;
				});
				if(pin != null){
					UnityEngine.Vector3 pos = SingletonMonoBehaviour<GameFieldDiverManager>.Instance.diver_manager.Diver(i).GetFacePosition();
					SingletonMonoBehaviour<GameFieldEffectManager>.Instance.CreateEffect(GameFieldEffectManager.EFFECT_ID.ODSKILL_DIVER_SHIELD, pos, ELEMENT.WHITE);
				}else{
					var info = new BadStatusInfo();
					info.diver_index = i;
					info.count = attackParam;
					badStatusList.Add(info);

					this.setEffect(diver, info);
				}
				tgt_count ++;
				// A targetCount of 1 or less stops after the first match.
				if(targetCount <= tgt_count){
					break;
				}
			}
		}
		return 0 < tgt_count;
	}

	/// <summary>
	/// Re-applies effect and LOCK status for every saved entry.
	/// </summary>
	public override void Restore()
	{
		var mgr = SingletonMonoBehaviour<GameFieldDiverManager>.Instance.diver_manager;
		foreach(BadStatusInfo each in badStatusList)
		{
			var diver = mgr.Diver(each.diver_index);
			this.setEffect(diver, each);
		}
	}

	/// <summary>
	/// Clones pfEffect under the diver's face icon and copies the layers of its 01_Smork and
	/// 02_Hart children from the prefab. It writes the count into 03_chain/count_label, keeps the
	/// clone on the diver so ClearBadStatus can destroy it, sets LOCK, then adds pfEffectGen.
	/// </summary>
	protected virtual void setEffect(DiverObject diver, BadStatusInfo info){
		UnityEngine.GameObject iconObj = diver.GetFaceIconObject();

		UnityEngine.GameObject effectSpace = NGUITools.AddChild(iconObj, pfEffect);
		UnityEngine.GameObject org_01 = pfEffect.transform.Find("01_Smork").gameObject;
		UnityEngine.GameObject effectObject_01 = effectSpace.transform.Find("01_Smork").gameObject;
		if(effectObject_01){
			MenuUtil.SetLayer(effectObject_01, org_01.layer );
		}

		UnityEngine.GameObject org_02 = pfEffect.transform.Find("02_Hart").gameObject;
		UnityEngine.GameObject effectObject_02 = effectSpace.transform.Find("02_Hart").gameObject;
		if(effectObject_02){
			MenuUtil.SetLayer(effectObject_02, org_02.layer );
		}
		// Shows the starting count; the base CountdownStatus does not refresh this label.
		MenuUtil.LabelText(effectSpace, "03_chain/count_label", info.count.ToString() );

        diver.StatusEffect = effectSpace;
		diver.Status = DiverObject.STATUS.LOCK;

		UnityEngine.GameObject effectGen = NGUITools.AddChild(iconObj, pfEffectGen);
	}
}
