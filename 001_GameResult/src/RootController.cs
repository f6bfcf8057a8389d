/// <summary>
/// The game's root, holding the master data every scene reads; the game's setup fills it.
/// </summary>
public class RootController : SingletonMonoBehaviour<RootController>
{
	public DiversData.DiverDataSet diverData = new DiversData.DiverDataSet();
	/// <summary>The over-dive skills' master data by skill id.</summary>
	public System.Collections.Generic.Dictionary<int, OverDiveSkillData> overDiveSkillDictionary = new System.Collections.Generic.Dictionary<int, OverDiveSkillData>();
}
