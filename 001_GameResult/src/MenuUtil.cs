using UnityEngine;

/// <summary>
/// Helpers for the menus' NGUI objects.
/// </summary>
public static class MenuUtil
{
	/// <summary>
	/// Sets the text of the UILabel on obj, or on its child at path; encoding says whether the
	/// label reads NGUI's colour codes in it.
	/// </summary>
	public static void LabelText(GameObject obj, string path, string text, bool encoding = true)
	{
		GameObject target = string.IsNullOrEmpty(path) ? obj : obj.transform.Find(path).gameObject;
		UILabel label = target.GetComponent<UILabel>();
		label.supportEncoding = encoding;
		label.text = text;
	}

	/// <summary>Puts obj and all its children on the layer.</summary>
	public static void SetLayer(GameObject obj, int layer)
	{
		obj.layer = layer;
		for (int i = 0; i < obj.transform.childCount; ++i)
		{
			SetLayer(obj.transform.GetChild(i).gameObject, layer);
		}
	}
}
