/*
 * A mitigation variant reporting NONE, which the base Invoke treats as matching every attack
 * element.
 */
using UnityEngine;

public class DamageMitigate_All : DamageMitigate_Base {
	public override ELEMENT element {
		get {
			return ELEMENT.NONE;
		}
	}
	
	public DamageMitigate_All() : base() { }
}
