/*
 * Shared base for gauge-charge skills. Clone loads the charge-up effect prefab used by the
 * subclasses. The hash key combines prog_id and skill_rate.
 */
using UnityEngine;

public class DiverSkillCharge_Base : OverDiveSkillData {
	protected GameObject effectChargeUp = null;

	public DiverSkillCharge_Base() : base() { }

	private void Load() {
		effectChargeUp = Resources.Load("INGame/fx_charge_up") as GameObject;
	}

	public override OverDiveSkillData Clone(int diverIndex)
	{
		Load();
		return base.Clone(diverIndex);
	}

	/// <summary>
	/// Stacking adds charge amounts, so two 10-point charges become one 20-point charge at the same
	/// rate.
	/// </summary>
	public override void Overlap (OverDiveSkillData overlap) {
		skill_parameter += overlap.skill_parameter;
	}

	public override int hashCode {
		get {
			return (prog_id.GetHashCode() + skill_rate.GetHashCode()).GetHashCode();
		}
	}
}
