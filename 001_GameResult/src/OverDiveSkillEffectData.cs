/*
 * Queue entry for a skill effect. The constructor builds an Action entry from a coroutine and a
 * sort order. Wait builds a Wait entry whose coroutine pauses for the given seconds and which is
 * flagged to unregister together with entries of the same sort number.
 */
using System.Collections;

public class OverDiveSkillEffectData
{
	public OverDiveSkillTiming timing;
	public OverDiveSkillEffectType type; // WaitかActionか
	public IEnumerator action;
	public int sort;
	public bool sameSortNumberUnregister; // 同じソート番号のスキルを同時に登録解除する場合はtrue
	
	public OverDiveSkillEffectData(OverDiveSkillTiming timing, IEnumerator action, int sort = -1)
	{
		this.timing = timing;
		this.sort = sort;
		this.action = action;
		type = OverDiveSkillEffectType.Action;
	}

	public static OverDiveSkillEffectData Wait(OverDiveSkillTiming timing, float time, int sort)
	{
		return new OverDiveSkillEffectData(timing, WaitForSeconds(time), sort)
			{
				type = OverDiveSkillEffectType.Wait, 
				sameSortNumberUnregister = true
			};
	}

	private static IEnumerator WaitForSeconds(float time)
	{
		yield return new UnityEngine.WaitForSeconds(time);
	}
}
