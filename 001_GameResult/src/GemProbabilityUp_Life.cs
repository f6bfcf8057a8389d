using UnityEngine;

/// <summary>
/// 出現確率アップ　ゼンマイ
/// </summary>
public class GemProbabilityUp_Life : GemProbabilityUp_Base
{
	/// <summary>
	/// Raises the appearance rate of LIFE gems only.
	/// </summary>
	public GemProbabilityUp_Life()
	{
	}
	
	/*
	 * 特定色
	 */
	public override ELEMENT element
	{
		get{
			return ELEMENT.LIFE;
		}
	}
}
