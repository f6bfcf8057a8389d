/*
 * Life-type fixed-value variant: the base Invoke raises the team's max hit points, and this Load
 * picks its effect and sound.
 */
using UnityEngine;

public class DiverStatusUp_FixedValue_Life : DiverStatusUp_FixedValue_Base
{
	public override DiverObject.STATUS_TYPE type
	{
		get
		{
			return DiverObject.STATUS_TYPE.LIFE;
		}
	}

	public DiverStatusUp_FixedValue_Life()
		: base()
	{
	}

	protected override void Load()
	{
		base.effectPrefab = (Resources.Load("INGame/fx_hp_up") as GameObject);
		base.seName = "sys_login";
	}
}
