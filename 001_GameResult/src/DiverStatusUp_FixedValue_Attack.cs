using UnityEngine;

public class DiverStatusUp_FixedValue_Attack : DiverStatusUp_FixedValue_Base
{
	public override DiverObject.STATUS_TYPE type
	{
		get
		{
			return DiverObject.STATUS_TYPE.ATTACK;
		}
	}

	public DiverStatusUp_FixedValue_Attack()
		: base()
	{
	}

	/// <summary>
	/// Attack boosts use the attack effect and sound.
	/// </summary>
	protected override void Load()
	{
		base.effectPrefab = (Resources.Load("INGame/fx_atk_up") as GameObject);
		base.seName = "goddess_app";
	}
}
