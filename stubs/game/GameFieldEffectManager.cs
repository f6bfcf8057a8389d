// Stand-in for the renderer of the battle's effects: keeps the effects asked for, in order.
using System.Collections.Generic;
using UnityEngine;

public class GameFieldEffectManager : SingletonMonoBehaviour<GameFieldEffectManager>
{
	public enum EFFECT_ID { GEM_CHANGE_DUST, ODSKILL_DIVER_SHIELD }

	public List<EFFECT_ID> effects = new List<EFFECT_ID>();

	public void CreateEffect(EFFECT_ID id, Vector3 pos, ELEMENT elem)
	{
		effects.Add(id);
	}
}
