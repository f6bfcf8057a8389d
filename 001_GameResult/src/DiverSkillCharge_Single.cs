/*
 * Charges the skill gauge of one diver. Clone records the diver index on the copy, and the hash
 * key adds that index. On a successful skill_rate roll, Invoke adds skill_parameter to that
 * diver's gauge right away instead of queuing an effect. It then shows the charge effect and plays
 * the sound. When EnemyWaveCountDisp is zero or below, a successful roll does nothing.
 */
using UnityEngine;
using System;

public class DiverSkillCharge_Single : DiverSkillCharge_Base, IOverDiveSkillForDiver {
	public int targetDiverIndex { get; set; }

	public DiverSkillCharge_Single() : base() { }

	public override OverDiveSkillData Clone(int diverIndex)
	{
		// The base copy is cast back to this type so the target index can be set on it.
		var clone = base.Clone(diverIndex) as DiverSkillCharge_Single;
		clone.targetDiverIndex = diverIndex;
		return clone;
	}

	public override int hashCode {
		get {
			// The target index is part of the key, so charges on different characters stay separate.
			return (base.hashCode + targetDiverIndex.GetHashCode()).GetHashCode();
		}
	}

	public override void Invoke() {
		int num = UnityEngine.Random.Range(0, 100);
		if (num < skill_rate) {
			if (SingletonMonoBehaviour<EnemyManager>.Instance.EnemyWaveCountDisp > 0) {
				DiverManager diver_manager = SingletonMonoBehaviour<GameFieldDiverManager>.Instance.diver_manager;
				DiverObject diver = diver_manager.Diver(targetDiverIndex);
				diver.AddSkillGauge(skill_parameter);

				GameObject faceObj = diver.GetFaceIconObject();
				NGUITools.AddChild(faceObj, effectChargeUp);
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("goddess_charge");
			}
		}
	}
}
