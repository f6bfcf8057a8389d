/*
 * Heal-type fixed-value variant whose Load, called from Clone, picks the recovery effect prefab
 * and the "liferecovery" sound.
 */
using UnityEngine;

public class DiverStatusUp_FixedValue_Heal : DiverStatusUp_FixedValue_Base
{
	public override DiverObject.STATUS_TYPE type
	{
		get
		{
			return DiverObject.STATUS_TYPE.HEAL;
		}
	}

	public DiverStatusUp_FixedValue_Heal()
		: base()
	{
	}

	protected override void Load()
	{
		base.effectPrefab = (Resources.Load("INGame/fx_rec_up") as GameObject);
		base.seName = "liferecovery";
	}
}
