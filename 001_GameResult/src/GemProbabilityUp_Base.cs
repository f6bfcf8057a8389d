/*
 * Base for skills that raise one gem colour's appearance rate. Subclasses pick the element,
 * stacking adds skill_parameter, and Invoke replaces the manager's rates with the result of
 * CalcAddRates.
 */
using UnityEngine;

/// <summary>
/// 宝石出現確率　特定色　出現確率　基底
/// </summary>
public abstract class GemProbabilityUp_Base : OverDiveSkillData
{
	protected GemProbabilityUp_Base()
	{
	}
	
	/*
	 * 特定色
	 */
	public virtual ELEMENT element
	{
		get{
			return ELEMENT.NONE;
		}
	}

	/**
	 * 重ねし
	 */
	public override void Overlap(OverDiveSkillData overlap)
	{
		skill_parameter	+=	overlap.skill_parameter;
	}

	/* 特定色の出現確率を加算する */
	public override void Invoke()
	{
		var gm = GameFieldGemManager.Instance;
		gm.GemAppearRates = GameFieldGemManager.CalcAddRates(this.element, this.skill_parameter, gm.GemAppearRates, ref gm.Gems);
	}
}
