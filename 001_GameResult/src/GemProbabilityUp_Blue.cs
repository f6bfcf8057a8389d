using UnityEngine;

/// <summary>
/// 出現確率アップ　青宝石
/// </summary>
public class GemProbabilityUp_Blue : GemProbabilityUp_Base
{
	/// <summary>
	/// Raises the appearance rate of BLUE gems only.
	/// </summary>
	public GemProbabilityUp_Blue()
	{
	}
	
	/*
	 * 特定色
	 */
	public override ELEMENT element
	{
		get{
			return ELEMENT.BLUE;
		}
	}
}
