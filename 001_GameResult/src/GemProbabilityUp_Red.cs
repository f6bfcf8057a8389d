using UnityEngine;

/// <summary>
/// 出現確率アップ　赤宝石
/// </summary>
public class GemProbabilityUp_Red : GemProbabilityUp_Base
{
	/// <summary>
	/// Raises the appearance rate of RED gems only.
	/// </summary>
	public GemProbabilityUp_Red()
	{
	}
	
	/*
	 * 特定色
	 */
	public override ELEMENT element
	{
		get{
			return ELEMENT.RED;
		}
	}
}
