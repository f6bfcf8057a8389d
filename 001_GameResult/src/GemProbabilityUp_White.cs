using UnityEngine;

/// <summary>
/// 出現確率アップ　白宝石
/// </summary>
public class GemProbabilityUp_White : GemProbabilityUp_Base
{
	/// <summary>
	/// Raises the appearance rate of WHITE gems only.
	/// </summary>
	public GemProbabilityUp_White()
	{
	}
	
	/*
	 * 特定色
	 */
	public override ELEMENT element
	{
		get{
			return ELEMENT.WHITE;
		}
	}
}
