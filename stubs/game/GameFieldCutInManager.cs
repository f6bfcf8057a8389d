// Stand-in for the renderer of the battle's cut-ins: keeps the cut-ins asked for, in order.
using System.Collections.Generic;

public class GameFieldCutInManager : SingletonMonoBehaviour<GameFieldCutInManager>
{
	public List<string> cutIns = new List<string>();

	public void StartOverDiveSkillCutIn(string title)
	{
		cutIns.Add(title);
	}

	public void StartEnemySkillCutIn(string title)
	{
		cutIns.Add(title);
	}
}
