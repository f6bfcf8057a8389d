/*
 * Heal-type variant of DiverStatusUp_PercentageValue_Base whose Load override picks the recovery
 * effect prefab and the "liferecovery" sound.
 */
using UnityEngine;

public class DiverStatusUp_PercentageValue_Heal : DiverStatusUp_PercentageValue_Base
{
	public override DiverObject.STATUS_TYPE type
	{
		get
		{
			return DiverObject.STATUS_TYPE.HEAL;
		}
	}

	public DiverStatusUp_PercentageValue_Heal()
		: base()
	{
	}

	protected override void Load()
	{
		base.effectPrefab = (Resources.Load("INGame/fx_rec_up") as GameObject);
		base.seName = "liferecovery";
	}
}
