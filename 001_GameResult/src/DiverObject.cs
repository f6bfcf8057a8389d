using UnityEngine;

/// <summary>
/// One diver of the party in battle.
/// </summary>
public class DiverObject
{
	public enum STATUS_TYPE { NONE, ATTACK, HEAL, LIFE }
	public enum DIVER_TYPE { NONE, BALANCE, ATTACK, HEAL, GUARD }
	/// <summary>OWN is the player's own diver; FRIEND and GUEST come from other players.</summary>
	public enum TYPE { OWN, FRIEND, GUEST }
	public enum STATUS { ACTIVE, LOCK }

	public TYPE Type;
	public DIVER_TYPE DiverType;
	public ELEMENT Element;
	public int Healpoint;
	public STATUS Status;
	/// <summary>The bad status's effect on the face icon, while one is on.</summary>
	public GameObject StatusEffect;
	public int SkillGauge;
	/// <summary>The diver's face icon on the field.</summary>
	public GameObject FaceIcon;

	public void AddSkillGauge(int value)
	{
		SkillGauge += value;
	}

	public GameObject GetFaceIconObject()
	{
		return FaceIcon;
	}

	public Vector3 GetFacePosition()
	{
		return FaceIcon.transform.localPosition;
	}

	/// <summary>The clear flash is the renderer's part; the caller has already cleared the status.</summary>
	public void SetStatusClearEffect()
	{
	}
}
