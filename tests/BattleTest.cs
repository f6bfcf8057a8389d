/*
 * Builds one battle scene per test instance for the battle test classes to share. The constructor
 * registers placeholder prefabs with the host, puts every manager on a single GameSystem object,
 * then fills the party, the enemy list and the field. Subclasses reach the managers through the
 * protected fields and move time only with Frames or PlayEffects, one host frame per step.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's battle scene: the managers, a party of five, two enemies, a 6x5 field of blocks,
/// and blank placeholders for the prefabs the scripts load.
/// </summary>
public abstract class BattleTest : HostTest
{
	protected readonly GameSystem game;
	protected readonly DiverManager party;
	protected readonly GameFieldOverDiveSkillManager skills;
	protected readonly EnemyManager enemies;
	protected readonly SoundManager sound;
	protected readonly GameFieldCutInManager cutIns;
	protected readonly GameFieldEffectManager effects;

	protected BattleTest()
	{
		foreach (var path in new[] { "INGame/fx_charge_up", "INGame/fx_atk_up", "INGame/fx_hp_up", "INGame/fx_rec_up", "INGame/fx_charm_gen" })
			Host.Asset(path, new GameObject(path));
		// The charm tests read layers 8 and 9 and the count_label UILabel back from a diver's
		// spawned StatusEffect, so the prefab must keep this shape.
		var charm = new GameObject("fx_charm");
		Child(charm, "01_Smork").layer = 8;
		Child(charm, "02_Hart").layer = 9;
		Child(Child(charm, "03_chain"), "count_label").AddComponent<UILabel>();
		Host.Asset("INGame/fx_charm", charm);
		var icon = new GameObject("st_counter_icon");
		icon.AddComponent<CounterAttackController>();
		Host.Asset("chara/st_counter_icon", icon);

		var root = new GameObject("GameSystem");
		game = root.AddComponent<GameSystem>();
		skills = root.AddComponent<GameFieldOverDiveSkillManager>();
		party = root.AddComponent<GameFieldDiverManager>().diver_manager;
		enemies = root.AddComponent<EnemyManager>();
		sound = root.AddComponent<SoundManager>();
		cutIns = root.AddComponent<GameFieldCutInManager>();
		effects = root.AddComponent<GameFieldEffectManager>();
		root.AddComponent<GameFieldGemManager>();
		root.AddComponent<GameFieldParam>();
		root.AddComponent<MessageData>();
		root.AddComponent<RootController>().diverData.DiverSets[101] = new DiversData.DiverData { name = "Aqua", sell_flag = 1 };

		// Slots pair ATTACK/RED, HEAL/BLUE, GUARD/GREEN, BALANCE/WHITE, ATTACK/RED, and slot 4 is
		// the only FRIEND; the charm tests pick divers by these pairs.
		var types = new[] { DiverObject.DIVER_TYPE.ATTACK, DiverObject.DIVER_TYPE.HEAL, DiverObject.DIVER_TYPE.GUARD, DiverObject.DIVER_TYPE.BALANCE, DiverObject.DIVER_TYPE.ATTACK };
		var elements = new[] { ELEMENT.RED, ELEMENT.BLUE, ELEMENT.GREEN, ELEMENT.WHITE, ELEMENT.RED };
		for (int i = 0; i < 5; i++)
			party.GetDivers().Add(new DiverObject { DiverType = types[i], Element = elements[i], FaceIcon = new GameObject("face_" + i), Type = i == 4 ? DiverObject.TYPE.FRIEND : DiverObject.TYPE.OWN });
		party.MaxHitpoint = party.Hitpoint = 1000;

		// Enemy numbers feed the expected results, e.g. a counter from enemy 2 leaves 1000 − 300 =
		// 700 HP, and a heal mark from enemy 1 carries 40.
		enemies.enemies.Add(new EnemyObject { guid = 1, Power = 120, Heal = 40, Hitpoint = 500, Element = ELEMENT.RED });
		enemies.enemies.Add(new EnemyObject { guid = 2, Power = 300, Hitpoint = 900, Element = ELEMENT.GREEN, IsBoss = true });

		// Row y = 0 is PURPLE and every other block RED; the field tests treat the PURPLE row as
		// dust blocks.
		game.field.blocks = new BlockObject[6, 5];
		for (int x = 0; x < 6; x++)
			for (int y = 0; y < 5; y++)
				game.field.blocks[x, y] = new BlockObject(x, y, y == 0 ? ELEMENT.PURPLE : ELEMENT.RED);
		LeaderSkill.Unload();
	}

	protected static GameObject Child(GameObject parent, string name)
	{
		var child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		return child;
	}

	protected static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Host.Frame();
	}

	/// <summary>Frames until the queued skill effects have played.</summary>
	protected void PlayEffects()
	{
		// The 1000-frame cap ends the loop even if IsPlaying never clears, so a run cannot hang
		// here.
		for (int i = 0; i < 1000 && skills.IsPlaying; i++) Host.Frame();
	}

	protected DiverObject[] Divers
	{
		get { return party.GetDivers().ToArray(); }
	}
}
