/*
 * Life variant of the percentage boost: its type makes Invoke raise max HP, and Load supplies the
 * HP-up effect prefab and sound name.
 */
using UnityEngine;

/// <summary>
/// ダイバーステータスアップ　割合　ライフ
/// </summary>
public class DiverStatusUp_PercentageValue_Life : DiverStatusUp_PercentageValue_Base
{
	public DiverStatusUp_PercentageValue_Life()
	{
	}

	/*
	 * 種別
	 */
	public override DiverObject.STATUS_TYPE type
	{
		get{
			return	DiverObject.STATUS_TYPE.LIFE;
		}
	}

	/*
	 * ロード
	 */
	protected override void Load(){
		effectPrefab = Resources.Load("INGame/fx_hp_up") as GameObject;
		seName = "sys_login";
	}
}
