/*
 * A mitigation variant that reduces damage only from RED attacks, through the base element check.
 */
using UnityEngine;

public class DamageMitigate_Red : DamageMitigate_Base {
	public override ELEMENT element {
		get {
			return ELEMENT.RED;
		}
	}
	
	public DamageMitigate_Red() : base() { }
}
