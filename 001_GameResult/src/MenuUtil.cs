using System;
using Gallerex.Sdk.Manager;
using Gallerex.Sdk.Util;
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
		UILabel label = Target(obj, path).GetComponent<UILabel>();
		label.supportEncoding = encoding;
		label.text = text;
	}

	/// <summary>
	/// Loads the texture name + ext and puts it on the UITexture of obj, or of its child at path;
	/// onLoaded, if any, follows.
	/// </summary>
	public static void TextureASync(GameObject obj, string path, string name, Action onLoaded, string ext)
	{
		UITexture texture = Target(obj, path).GetComponent<UITexture>();
		GameResourceManager resMgr = UnitySingleton<GameResourceManager>.Instance;
		resMgr.LoadTexture(name + ext, () =>
		{
			texture.mainTexture = resMgr.Texture(name + ext);
			if (onLoaded != null)
			{
				onLoaded();
			}
		});
	}

	static GameObject Target(GameObject obj, string path)
	{
		return string.IsNullOrEmpty(path) ? obj : obj.transform.Find(path).gameObject;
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
