using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Holds the over-dive skills the party brought into battle, invokes them at their timing, and
/// plays the effects they queue one after another in sort order.
/// </summary>
public class GameFieldOverDiveSkillManager : SingletonMonoBehaviour<GameFieldOverDiveSkillManager>
{
	public List<OverDiveSkillData> skills = new List<OverDiveSkillData>();
	List<OverDiveSkillEffectData> effects = new List<OverDiveSkillEffectData>();
	bool playing;

	/// <summary>True while queued effects are left to play.</summary>
	public bool IsPlaying
	{
		get { return playing || effects.Count > 0; }
	}

	/// <summary>
	/// Takes a diver's skill in as a copy for that diver; a held skill of the same class with the
	/// same hashCode takes the copy through Overlap instead.
	/// </summary>
	public void AddOverDiveSkill(OverDiveSkillData skill, int diverIndex)
	{
		OverDiveSkillData clone = skill.Clone(diverIndex);
		OverDiveSkillData held = skills.FirstOrDefault(s => s.GetType() == clone.GetType() && s.hashCode == clone.hashCode);
		if (held != null)
		{
			held.Overlap(clone);
		}
		else
		{
			skills.Add(clone);
		}
	}

	public void InvokeOverDiveSkill(OverDiveSkillTiming timing)
	{
		foreach (OverDiveSkillData skill in skills.Where(s => s.skill_action == timing).ToList())
		{
			skill.Invoke();
		}
	}

	public void RegisterOverDiveSkillEffect(OverDiveSkillEffectData effect)
	{
		effects.Add(effect);
	}

	/// <summary>The first held skill of type T that passes the predicate and then its skill_rate roll.</summary>
	public T FirstOrDefaultWithProbability<T>(Func<T, bool> predicate) where T : OverDiveSkillData
	{
		return skills.OfType<T>().FirstOrDefault(s => predicate(s) && UnityEngine.Random.Range(0, 100) < s.skill_rate);
	}

	void Update()
	{
		if (!playing && effects.Count > 0)
		{
			playing = true;
			StartCoroutine(PlayEffects());
		}
	}

	/// <summary>
	/// Plays the lowest sort first, registration order breaking ties; a wait drops the other
	/// entries of its sort number, so several skills' waits hold the queue once.
	/// </summary>
	IEnumerator PlayEffects()
	{
		while (effects.Count > 0)
		{
			OverDiveSkillEffectData effect = effects.OrderBy(e => e.sort).First();
			effects.Remove(effect);
			if (effect.sameSortNumberUnregister)
			{
				effects.RemoveAll(e => e.sort == effect.sort);
			}
			yield return effect.action;
		}
		playing = false;
	}
}
