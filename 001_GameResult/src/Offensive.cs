/*
 * Leader skill that turns off healing. On load it sets GameSystem's NoHeal flag and zeroes every
 * diver's Healpoint, and it multiplies attack by skillData.rate for every element.
 */
using UnityEngine;

public class Offensive : RateUpSkill {
	protected override void CallOnLoad(int index) {
		SingletonMonoBehaviour<GameSystem>.Instance.NoHeal = true;
		for(int i=0; i<SingletonMonoBehaviour<GameFieldDiverManager>.Instance.diver_manager.GetDiverNum(); ++i ) {
			DiverObject diver = SingletonMonoBehaviour<GameFieldDiverManager>.Instance.diver_manager.Diver( i );
			diver.Healpoint = 0;
		}
	}

	protected override float AtkRate(ELEMENT elem) {
		return skillData.rate;
	}
}
