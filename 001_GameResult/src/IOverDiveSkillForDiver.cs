/// <summary>
/// A skill that works on one diver, the one it was cloned for.
/// </summary>
public interface IOverDiveSkillForDiver
{
	int targetDiverIndex { get; }
}
