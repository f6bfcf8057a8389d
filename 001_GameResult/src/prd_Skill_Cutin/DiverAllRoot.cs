/*
 * Sets up a diver skill cut-in. SetupCutIn assigns the diver image, skill name and offset. It then
 * uses the element's integer value as an index into the particle and colour lists, activating the
 * matching particles and tinting the background, both lines and the name mat. Finally it passes
 * the character texture, diver id and current recording flag to the GameSystem's IP filtering.
 */
using UnityEngine;
using System.Collections.Generic;

namespace prd_Skill_Cutin
{
	public class DiverAllRoot : MonoBehaviour
	{
		#region SerializeField
		[SerializeField]
		private	UITexture	characterUITexture;
		[SerializeField]
		private	Transform	characterTransform;
		[SerializeField]
		private	UILabel		skillNameUILabel;
		[SerializeField]
		private	UISprite	backgroundMatUISprite;	//属性背景マット用
		[SerializeField]
		private UISprite	lowLineUISprite;
		[SerializeField]
		private UITexture	lowLineAddUITexture;
		[SerializeField]
		private UISprite	topLineUISprite;
		[SerializeField]
		private UITexture	topLineAddUITexture;
		[SerializeField]
		private UISprite	skillnameMatUISprite;	//スキル名称マット用

		/// <summary>
		/// Indexed by element value, like the colour lists below.
		/// </summary>
		[SerializeField]
		private List<GameObject>	starParticleList;
		[SerializeField]
		private List<GameObject>	lineParticleList;
		
		[SerializeField]
		private List<Color>		backgroundMatColorList;	//属性背景マット用
		[SerializeField]
		private List<Color>		lineColorList;			//フレーム用
		[SerializeField]
		private List<Color>		lineAddColorList;		//フレーム追加用
		[SerializeField]
		private List<Color>		skillnameMatColorList;	//スキル名称マット用
		#endregion SerializeField

		#region public
		public void	SetupCutIn(ELEMENT diverElement ,string skillName , Texture diverImage, Vector2 diverSkillOffsetVector , int diverId)
		{
			characterUITexture.mainTexture	=	diverImage;
			skillNameUILabel.text			=	skillName;
			characterTransform.localPosition=	diverSkillOffsetVector;

			// Every list must hold an entry at this index. For example, element value 2 reads the
			// third item of each list, and a shorter list throws.
			int	diverElementNumber	=	(int)diverElement;
			starParticleList[diverElementNumber].SetActive(true);
			lineParticleList[diverElementNumber].SetActive(true);
			backgroundMatUISprite.color		=	backgroundMatColorList[diverElementNumber];
			lowLineUISprite.color			=	lineColorList[diverElementNumber];
			lowLineAddUITexture.color		=	lineAddColorList[diverElementNumber];
			topLineUISprite.color			=	lineColorList[diverElementNumber];
			topLineAddUITexture.color		=	lineAddColorList[diverElementNumber];
			skillnameMatUISprite.color		=	skillnameMatColorList[diverElementNumber];

			var lobi = SingletonMonoBehaviour<GameSystem>.Instance.m_lobi;
			lobi.SetIPFiltering(this.characterUITexture.transform, diverId, lobi.isRecording);
		}
		#endregion public
	}
}
