/*
 * Rescue skill: if a roll against skill_rate succeeds, it lifts HP from exactly 0 to 1 and shows a
 * cut-in. Stacking adds rates, and the hash uses prog_id only.
 */
using UnityEngine;
using gallerex.coconut.se;

/// <summary>
/// 救済スキル：HP0時に生存させる
/// </summary>
public class DiverSurvive : OverDiveSkillData
{
	public DiverSurvive()
	{
	}
	
	/*
	 * 重ねがけ処理
	 */
	public override void Overlap(OverDiveSkillData overlap)
	{
		skill_rate	+=	overlap.skill_rate;
	}
	/*
	 * IDによる比較
	 */
	public override int hashCode
	{
		get{
			return this.prog_id.GetHashCode().GetHashCode();
		}
	}
	/*
	 * Invoke処理
	 */
	public override void Invoke()
	{
		int ran = UnityEngine.Random.Range(0 , 100);
		if(ran < skill_rate)
		{
			DiverManager dm = GameFieldDiverManager.Instance.diver_manager;
			int hp = dm.Hitpoint;
			// HP0：生存させる
			if(hp == 0)
			{
				dm.Hitpoint = 1;
				GameFieldCutInManager.Instance.StartOverDiveSkillCutIn("即死防御");
			}
		}
	}
}
