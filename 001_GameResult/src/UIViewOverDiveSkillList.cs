using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list of over-dive skills: a row in its table for each skill, showing its description.
/// </summary>
public class UIViewOverDiveSkillList : MonoBehaviour
{
	public UITable table;
	/// <summary>The row copied for each skill; its UILabel shows the description.</summary>
	public GameObject rowPrefab;
	/// <summary>The diver the skills belong to, 0 for the party's.</summary>
	public int diverId;

	public void Setup(List<OverDiveSkillData> data, int diverId)
	{
		this.diverId = diverId;
		for (int i = table.transform.childCount - 1; 0 <= i; --i)
		{
			NGUITools.Destroy(table.transform.GetChild(i).gameObject);
		}
		foreach (OverDiveSkillData skill in data)
		{
			NGUITools.AddChild(table.gameObject, rowPrefab).GetComponent<UILabel>().text = skill.ToString();
		}
		table.repositionNow = true;
	}
}
