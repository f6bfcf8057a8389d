/*
 * Only holds a serialized list of UITexture references, with no behavior.
 */
using UnityEngine;
using System.Collections.Generic;

public class frend_cursor : MonoBehaviour
{
	[SerializeField]
	private List<UITexture> imageList;
}
