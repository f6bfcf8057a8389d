/// <summary>
/// Master data of one over-dive skill and the base of the skills' behaviour. A diver that brings
/// the skill into battle gets its own copy through Clone.
/// </summary>
public class OverDiveSkillData
{
	public int prog_id;
	public int diverId;
	/// <summary>Percent chance that the skill works.</summary>
	public int skill_rate;
	public int skill_parameter;
	public OverDiveSkillTiming skill_action;
	public string skill_icon;
	public string skill_description;

	/// <summary>Held skills of the same class with the same key stack through Overlap instead of being held twice.</summary>
	public virtual int hashCode
	{
		get { return prog_id.GetHashCode(); }
	}

	public virtual void Overlap(OverDiveSkillData overlap)
	{
	}

	public virtual void Invoke()
	{
	}

	/// <summary>Works a value through the skill; by default it passes unchanged.</summary>
	public virtual int Invoke(int param)
	{
		return param;
	}

	/// <summary>A member-wise copy for the diver at diverIndex.</summary>
	public virtual OverDiveSkillData Clone(int diverIndex)
	{
		return (OverDiveSkillData)MemberwiseClone();
	}

	public override string ToString()
	{
		return skill_description;
	}
}
