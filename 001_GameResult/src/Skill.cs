using Gallerex.Sdk.Manager;
using Gallerex.Sdk.Util;
using UnityEngine;

/// <summary>
/// Base of the divers' active skills: the cut-in that shows when one starts, and the skill's
/// result each frame.
/// </summary>
public class Skill
{
	public enum RESULT
	{
		IDLE,
		DIRECT
	}

	public int Id;
	public int ElementID;
	/// <summary>The cut-in's picture, once loaded.</summary>
	public Texture CutinTexture;
	/// <summary>True once the cut-in has started.</summary>
	public bool IsCutinStarted;

	public bool IsLoadTexture
	{
		get { return CutinTexture != null; }
	}

	/// <summary>Starts loading the cut-in's picture of the image.</summary>
	public void createCutin(int skillID, int imageID, int elementID)
	{
		GameResourceManager resMgr = UnitySingleton<GameResourceManager>.Instance;
		string name = "cutin_" + imageID;
		resMgr.LoadTexture(name, () => CutinTexture = resMgr.Texture(name));
	}

	public void startCutin()
	{
		IsCutinStarted = true;
	}

	public virtual void StartSkill()
	{
	}

	/// <summary>Once a frame while the skill runs.</summary>
	public virtual RESULT Update()
	{
		return RESULT.IDLE;
	}
}
