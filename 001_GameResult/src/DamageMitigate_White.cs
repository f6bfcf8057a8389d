/*
 * A mitigation variant that reduces damage only from WHITE attacks, through the base element
 * check.
 */
using UnityEngine;

public class DamageMitigate_White : DamageMitigate_Base {
	public override ELEMENT element {
		get {
			return ELEMENT.WHITE;
		}
	}
	
	public DamageMitigate_White() : base() { }
}
