/*
 * Gives a flat status bonus to one diver. Clone runs the subclass Load to pick an effect prefab
 * and sound, then tags the copy with its diver index. The first Invoke() rolls skill_rate once. On
 * success it marks the skill active, queues a game-start effect whose sort depends on the status
 * type, and queues a 1-second wait right after it. From then on, Invoke(int) adds skill_parameter
 * to positive values.
 */
using UnityEngine;
using System.Collections;
using System;

public class DiverStatusUp_FixedValue_Base : OverDiveSkillData, IOverDiveSkillForDiver {
	public int targetDiverIndex { get; set; }
	
	public virtual DiverObject.STATUS_TYPE type { get { return DiverObject.STATUS_TYPE.NONE; } }

	/// <summary>
	/// Set only by a successful roll in Invoke(); it gates the bonus in Invoke(int).
	/// </summary>
	private bool isSkillActive = false;
	
	public virtual GameObject effectPrefab { get; set; }
	
	public virtual string seName { get; set; }
	
	/// <summary>
	/// Makes Invoke() roll at most once per instance, even when it is called again.
	/// </summary>
	bool once = false;
	
	public DiverStatusUp_FixedValue_Base() : base() { }
	
	public override int hashCode {
		get {
			// Type and target index join the key, so copies for another stat or diver give a
			// different value.
			return (prog_id.GetHashCode() + skill_rate.GetHashCode()
					+ type.GetHashCode() + targetDiverIndex.GetHashCode()).GetHashCode();
		}
	}
	
	protected virtual void Load() {
		// Default when a subclass does not override it: with no prefab, InvokeEffect plays neither
		// sound nor effect.
		effectPrefab = null;
		seName = string.Empty;
	}
	
	public override OverDiveSkillData Clone(int diverIndex)
	{
		Load();
		
		var clone = base.Clone(diverIndex) as DiverStatusUp_FixedValue_Base;
		clone.targetDiverIndex = diverIndex;
		return clone;
	}
	
	public override void Overlap (OverDiveSkillData overlap) {
		skill_parameter += overlap.skill_parameter;
	}
	
	public override void Invoke() {
		if (once)
			return;
		
		once = true;
		int num = UnityEngine.Random.Range(0, 100);
		if (num < skill_rate) {
			isSkillActive = true;
			
			DiverManager diver_manager = SingletonMonoBehaviour<GameFieldDiverManager>.Instance.diver_manager;
			var diver = diver_manager.Diver(targetDiverIndex);
			var info = new OverDiveSkillEffectData(OverDiveSkillTiming.GameStart, InvokeEffect(diver), -1);
			
			// Sort values 10, 20 and 30 order the attack, heal and life effects; any other type
			// leaves info.sort unchanged.
			switch (type) {
				case DiverObject.STATUS_TYPE.ATTACK: {
					info.sort = 10;
				} break;
				
				case DiverObject.STATUS_TYPE.HEAL: {
					info.sort = 20;
				} break;
				
				case DiverObject.STATUS_TYPE.LIFE: {
					// ヒットポイントの増加
					diver_manager.MaxHitpoint += skill_parameter;
					// Current hit points are set to the new maximum, so the bonus also refills the
					// team.
					diver_manager.Hitpoint = diver_manager.MaxHitpoint;
					info.sort = 30;
				} break;
			}

			SingletonMonoBehaviour<GameFieldOverDiveSkillManager>.Instance.RegisterOverDiveSkillEffect(info);
			
			// デモのために少し待たせる
			var wait = OverDiveSkillEffectData.Wait(OverDiveSkillTiming.GameStart, 1, info.sort + 1);
			// The wait uses sort + 1 to fall right after its effect; for example, a LIFE effect at
			// 30 is followed by a wait at 31.
			SingletonMonoBehaviour<GameFieldOverDiveSkillManager>.Instance.RegisterOverDiveSkillEffect(wait);
		}
	}
	
	public override int Invoke(int param) {
		int final = param;
		// Zero or negative inputs pass through unchanged. Once the skill is active, 120 with
		// skill_parameter 15 becomes 135.
		if (param > 0 && isSkillActive) {
			final = param + skill_parameter;
		}
		return final;
	}
	
	IEnumerator InvokeEffect(DiverObject diver) {
		// Sound and face-icon effect both depend on a prefab having been loaded.
		if (effectPrefab != null) {
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(seName);
			
			// 顔アイコンの発光
			GameObject faceObj = diver.GetFaceIconObject();
			NGUITools.AddChild(faceObj, effectPrefab);
		}
		yield return null;
	}

	public override string ToString()
	{
		DiversData.DiverData diver = null;
		// Falls back to the menu message when diverId has no entry in DiverSets.
		if (SingletonMonoBehaviour<RootController>.Instance.diverData.DiverSets.ContainsKey(diverId)) {
			diver = SingletonMonoBehaviour<RootController>.Instance.diverData.DiverSets[diverId];
		}

		// Fills the [DIVERNAME] placeholder in the base text with the diver's name or the fallback
		// message.
		return base.ToString().Replace("[DIVERNAME]", diver != null ? diver.name : SingletonMonoBehaviour<MessageData>.Instance.Get("menu", "over_dive_skill_myself"));
	}
}
