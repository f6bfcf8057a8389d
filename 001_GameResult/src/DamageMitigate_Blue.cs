/*
 * A mitigation variant that reduces damage only from BLUE attacks, through the base element check.
 */
using UnityEngine;

public class DamageMitigate_Blue : DamageMitigate_Base {
	public override ELEMENT element {
		get {
			return ELEMENT.BLUE;
		}
	}
	
	public DamageMitigate_Blue() : base() { }
}
