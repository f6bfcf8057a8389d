/*
 * Percentage stat boost tied to one diver. Clone runs Load on the source skill, then sets the
 * diver index on the copy. Invoke rolls once against skill_rate. On success it marks the skill
 * active, raises max HP at once for the LIFE type, and queues a GameStart effect plus a one-second
 * wait sorted just after it. While the skill is active, Invoke(int) raises positive values by
 * skill_parameter percent, and stacking adds percentages.
 */
using UnityEngine;
using gallerex.coconut.se;
using System.Collections;
using DiversData;

/// <summary>
/// ダイバーステータスアップ　割合　基底
/// </summary>
public class DiverStatusUp_PercentageValue_Base : OverDiveSkillData, IOverDiveSkillForDiver
{
	bool isSkillActive;
	// 複数呼ばれても一回のみ実行
	bool once;
	public DiverStatusUp_PercentageValue_Base()
	{
	}

	/* 現在セットされているダイバー番号
	 */
	public int targetDiverIndex { get; set; }

	/*
	 * 種別
	 */
	public virtual DiverObject.STATUS_TYPE type
	{
		get{
			return	DiverObject.STATUS_TYPE.NONE;
		}
	}
	
	/*
	 * エフェクト
	 */
	public virtual GameObject effectPrefab { get; set; }

	/*
	 * SEの名称
	 */
	public virtual string seName { get; set; }

	/**
	 * ハッシュ
	 */
	public override int hashCode
	{
		get{
			// Includes the type and the diver index, so copies for different divers usually hash
			// differently.
			return ( prog_id.GetHashCode() + skill_rate.GetHashCode() + type.GetHashCode() + targetDiverIndex.GetHashCode()).GetHashCode() ;
		}
	}
	
	/*
	 * ロード
	 */
	protected virtual void Load(){
		effectPrefab = null;
		seName = string.Empty;
	}
	
	/**
	 * クローン
	 */
	public override OverDiveSkillData Clone(int diverIndex)
	{
		this.Load();
		var skill =  base.Clone(diverIndex) as DiverStatusUp_PercentageValue_Base;
		skill.targetDiverIndex = diverIndex;
		return skill;
	}
	
	/**
	 * 重ねし
	 */
	public override void Overlap(OverDiveSkillData overlap)
	{
		skill_parameter	+=	overlap.skill_parameter;
	}

	/*
	 * スキル発動判定
	 */
	public override void Invoke()
	{
		// Later calls return here, so the roll and its effects happen at most once per instance.
		if(once)return;
		once = true;

		int ran = UnityEngine.Random.Range(0 , 100);
		if(ran < skill_rate)
		{
			isSkillActive = true;

			DiverManager dm = GameFieldDiverManager.Instance.diver_manager;
			DiverObject diver = dm.Diver(targetDiverIndex);
			OverDiveSkillEffectData ef = new OverDiveSkillEffectData(OverDiveSkillTiming.GameStart, InvokeEffect(diver), -1);
			switch(type){
			case DiverObject.STATUS_TYPE.ATTACK:
				ef.sort = 10;
				break;
			case DiverObject.STATUS_TYPE.HEAL:
				ef.sort = 20;
				break;
			case DiverObject.STATUS_TYPE.LIFE:
				// With MaxHitpoint 200 and skill_parameter 15 this is 30, so max HP becomes 230
				// and HP is refilled to 230.
				float attackRate = dm.MaxHitpoint * (skill_parameter / (float)100);
				dm.MaxHitpoint += (int)attackRate;
				dm.Hitpoint = dm.MaxHitpoint;

				ef.sort = 30;
				break;
			}
			GameFieldOverDiveSkillManager.Instance.RegisterOverDiveSkillEffect(ef);

			// 上記スキル終了を待つ時にウェイトをいれないと、次のスキルのエフェクトが被るため、
			// 一瞬だけウェイトするスキルを入れておく。
			OverDiveSkillEffectData wait = OverDiveSkillEffectData.Wait(OverDiveSkillTiming.GameStart, 1f, ef.sort+ 1);
			GameFieldOverDiveSkillManager.Instance.RegisterOverDiveSkillEffect(wait);			
		}
	}
	
	/*
	 * パラメータに割合を加算する
	 */
	public override int Invoke(int param)
	{
		int ret = param;
		if(0 < param){
			if(isSkillActive)
			{
				// With param 50 and skill_parameter 20, add is 10 and 60 is returned. The fraction
				// is truncated, and a zero or negative param passes through unchanged.
				int add =(int)(param * (skill_parameter / (float)100));
				ret = param + add;
			}
		}
		return ret;
	}

	/*
	 * エフェクト
	 */
	IEnumerator InvokeEffect(DiverObject diver)
	{
		// The base Load leaves the prefab null, so only subclasses that load one play a sound and
		// spawn the effect.
		if(effectPrefab != null){
			// SE
			SoundManager.Instance.PlaySE(seName );;
			NGUITools.AddChild(diver.GetFaceIconObject(), effectPrefab );
		}
		yield return null;
	}
	
	/*
	 * ダイバー名を置き換えた説明文を返します
	 */
	 public override string ToString()
	{
		DiverData diverData	=	null;
		if(SingletonMonoBehaviour<RootController>.Instance.diverData.DiverSets.ContainsKey(diverId))
		{
			diverData = SingletonMonoBehaviour<RootController>.Instance.diverData.DiverSets[diverId];
		} 
		return base.ToString().Replace("[DIVERNAME]" , (diverData != null)?diverData.name: SingletonMonoBehaviour<MessageData>.Instance.Get("menu" , "over_dive_skill_myself"));
	}
}
