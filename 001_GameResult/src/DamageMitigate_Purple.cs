/*
 * A mitigation variant that reduces damage only from PURPLE attacks, through the base element
 * check.
 */
using UnityEngine;

public class DamageMitigate_Purple : DamageMitigate_Base {
	public override ELEMENT element {
		get {
			return ELEMENT.PURPLE;
		}
	}

	public DamageMitigate_Purple() : base() { }
}
