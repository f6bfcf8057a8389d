/*
 * Splits the skill data into skills for the whole party and skills for each of five divers, and
 * shows them in stacked tables. Call Setup or Apply only after data is set, because Apply reads it
 * directly. A resize in any per-diver list repositions the diver table, which in turn repositions
 * the whole-party table.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// 採集所に持込む用のスキルの一覧を表示します。
/// </summary>
public class UIViewOverDiveSkillListForParty : MonoBehaviour
{
	[SerializeField]
	[FormerlySerializedAs( "forWhole" )]
	[Header( "Entire Skills - 全体スキル" )]
	protected UIViewOverDiveSkillList entireSkillList;
	[SerializeField]
	[FormerlySerializedAs( "tableForWhole" )]
	protected UITable tableForEntireSkills;
	[SerializeField]
	protected GameObject noneLabelForEntireSkills;


	[SerializeField]
	[FormerlySerializedAs( "prefab" )]
	[Header( "Every Diver Skills - ダイバー別スキル" )]
	protected UIViewOverDiveSkillList prefabForDiverSkills;
	[SerializeField]
	[FormerlySerializedAs( "table" )]
	protected UITable tableForDiverSkills;
	[SerializeField]
	protected GameObject noneLabelForDiverSkills;


	[NonSerialized]
	public List<UIViewOverDiveSkillList> list = new List<UIViewOverDiveSkillList>();
	public List<OverDiveSkillData> data;



	void Awake()
	{
		// The prefab is only a template for the per-diver views, so it stays hidden.
		this.prefabForDiverSkills.gameObject.SetActive( false );
		// Chains the repositioning, so a diver table change also re-lays out the whole-party
		// table.
		this.tableForDiverSkills.onReposition = () =>
			{
				this.tableForEntireSkills.repositionNow = true;
			};
	}



	/// <summary>
	/// セットアップします。
	/// </summary>
	public void Setup( List<OverDiveSkillData> data )
	{
		this.data = data;
		this.Apply();
	}



	/// <summary>
	/// 現在設定されているデータを適用し、UIを反映させます。
	/// </summary>
	[ContextMenu( "Apply" )]
	public void Apply()
	{
		// 全部のスキル。
		var viewData = Enumerable.OrderBy( this.data.Where( x => x is IOverDiveSkillForDiver == false ), x => x.prog_id ).ToList();
		this.entireSkillList.Setup( viewData, 0 );
		this.noneLabelForEntireSkills.SetActive( viewData.Count == 0 );


		// ダイバー別
		for( int i = this.list.Count; i < 5; ++ i )
		{
			// Views are added only until five exist, so later calls to Apply reuse them.
			var obj = NGUITools.AddChild( this.tableForDiverSkills.gameObject, this.prefabForDiverSkills.gameObject );
			var list = obj.GetComponent<UIViewOverDiveSkillList>();
			list.table.onReposition += () =>
				{
					this.tableForDiverSkills.repositionNow = true;
				};
			this.list.Add( list );
		}
		// Stays shown unless the loop below finds at least one diver with skills.
		this.noneLabelForDiverSkills.SetActive( true );
		for( int i = 0; i < 5; ++ i )
		{
			// For example, a skill whose target diver index is 2 goes only into the third view.
			List<OverDiveSkillData> dataByDiver = this.data.Where( x => x is IOverDiveSkillForDiver && ( x as IOverDiveSkillForDiver ).targetDiverIndex == i ).ToList();
			this.list[i].gameObject.SetActive( 0 < dataByDiver.Count );
			// The diver id comes from the first matching skill, or 0 when the list is empty.
			this.list[i].Setup( dataByDiver, dataByDiver.Count > 0 ? dataByDiver[0].diverId : 0 );
			if ( dataByDiver.Count > 0 )
				this.noneLabelForDiverSkills.SetActive( false );
		}


		this.tableForDiverSkills.repositionNow = true;
	}
}
