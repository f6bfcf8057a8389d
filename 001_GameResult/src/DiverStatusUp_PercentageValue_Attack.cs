/*
 * Attack-type variant of DiverStatusUp_PercentageValue_Base whose Load override picks the
 * attack-up effect prefab and the "goddess_app" sound.
 */
using UnityEngine;

public class DiverStatusUp_PercentageValue_Attack : DiverStatusUp_PercentageValue_Base
{
	public override DiverObject.STATUS_TYPE type
	{
		get
		{
			return DiverObject.STATUS_TYPE.ATTACK;
		}
	}

	public DiverStatusUp_PercentageValue_Attack()
		: base()
	{
	}

	protected override void Load()
	{
		base.effectPrefab = (Resources.Load("INGame/fx_atk_up") as GameObject);
		base.seName = "goddess_app";
	}
}
