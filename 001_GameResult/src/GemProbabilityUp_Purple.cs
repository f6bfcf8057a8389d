using UnityEngine;

/// <summary>
/// 出現確率アップ　紫宝石
/// </summary>
public class GemProbabilityUp_Purple : GemProbabilityUp_Base
{
	/// <summary>
	/// Raises the appearance rate of PURPLE gems only.
	/// </summary>
	public GemProbabilityUp_Purple()
	{
	}
	
	/*
	 * 特定色
	 */
	public override ELEMENT element
	{
		get{
			return ELEMENT.PURPLE;
		}
	}
}
