/*
 * Charges every diver's skill gauge at game start. One roll against skill_rate decides success for
 * the whole team; a rate of 100 always passes and 0 never does. On success it queues one sort-5
 * effect per diver from GetDivers, then a 2-second wait with sort 6 so the wait follows those
 * effects.
 */
using UnityEngine;

public class DiverSkillCharge_All : DiverSkillCharge_Base
{
	public DiverSkillCharge_All()
		: base()
	{
	}

	public override void Invoke()
	{
		int num = Random.Range(0, 100);
		if (num < base.skill_rate)
		{
			DiverManager diver_manager = SingletonMonoBehaviour<GameFieldDiverManager>.Instance.diver_manager;
			System.Collections.Generic.List<DiverObject> divers = diver_manager.GetDivers();
			foreach (DiverObject diver in divers)
			{
				SingletonMonoBehaviour<GameFieldOverDiveSkillManager>.Instance.RegisterOverDiveSkillEffect(new OverDiveSkillEffectData(OverDiveSkillTiming.GameStart, InvokeEffect(diver), -1)
				{
					sort = 5
				});
			}
			OverDiveSkillEffectData overDiveSkillEffectData = OverDiveSkillEffectData.Wait(OverDiveSkillTiming.GameStart, 2f, 6);
			SingletonMonoBehaviour<GameFieldOverDiveSkillManager>.Instance.RegisterOverDiveSkillEffect(overDiveSkillEffectData);
		}
	}

	/// <summary>
	/// All the work runs on the coroutine's first step. It adds skill_parameter to the gauge,
	/// attaches the charge-up prefab to the face icon, plays the sound, then yields once.
	/// </summary>
	private System.Collections.IEnumerator InvokeEffect(DiverObject diver)
	{
		diver.AddSkillGauge(skill_parameter);
		NGUITools.AddChild(diver.GetFaceIconObject(), effectChargeUp);
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("goddess_charge");
		yield return null;
	}
}
