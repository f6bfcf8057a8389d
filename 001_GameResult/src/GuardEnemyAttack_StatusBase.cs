/*
 * Guard skill bound to one diver. Clone takes the base clone and stores the diver index on it, and
 * the hash joins prog_id and that index as text, so each diver's copy hashes apart.
 */
using UnityEngine;

public class GuardEnemyAttack_StatusBase : GuardEnemyAttack_Base, IOverDiveSkillForDiver
{
	public GuardEnemyAttack_StatusBase()
	{
	}

	/* 現在セットされているダイバー番号
	 */
	public int targetDiverIndex { get; set; }

	/**
	 * ハッシュ
	 */
	public override int hashCode
	{
		get{
			return string.Format("{0}{1}" , prog_id , targetDiverIndex).GetHashCode() ;
		}
	}
	
	/**
	 * クローン
	 */
	public override OverDiveSkillData Clone(int diverIndex)
	{
		var skill =  base.Clone(diverIndex) as GuardEnemyAttack_StatusBase;
		skill.targetDiverIndex = diverIndex;
		return skill;
	}
}
