/*
 * A mitigation variant that reduces damage only from GREEN attacks, through the base element
 * check.
 */
using UnityEngine;

public class DamageMitigate_Green : DamageMitigate_Base {
	public override ELEMENT element {
		get {
			return ELEMENT.GREEN;
		}
	}
	
	public DamageMitigate_Green() : base() { }
}
