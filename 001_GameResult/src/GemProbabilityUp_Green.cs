using UnityEngine;

/// <summary>
/// 出現確率アップ　緑宝石
/// </summary>
public class GemProbabilityUp_Green : GemProbabilityUp_Base
{
	/// <summary>
	/// Raises the appearance rate of GREEN gems only.
	/// </summary>
	public GemProbabilityUp_Green()
	{
	}
	
	/*
	 * 特定色
	 */
	public override ELEMENT element
	{
		get{
			return ELEMENT.GREEN;
		}
	}
}
