using System;
using UnityEngine;

/// <summary>
/// The host's part in one short battle, as the battle scene would play it: the managers, a party
/// of two divers bringing over-dive skills, and one red enemy holding a counter attack.
/// </summary>
public static class BattleScene
{
	public static void Play()
	{
		// Destroys each root object not marked by DontDestroyOnLoad, so objects built by earlier
		// scenes are gone before this one is built.
		Host.LoadScene();
		var icon = new GameObject("st_counter_icon");
		icon.AddComponent<CounterAttackController>();
		// Registering a GameObject takes it and its children out of the scene, so only
		// Resources.Load with this path reaches it.
		Host.Asset("chara/st_counter_icon", icon);
		// Builds Enemy_Connecters/ip4_offset/Enemy_Connect_01 with the leaf inactive, so
		// GameObject.Find skips it.
		Child(Child(new GameObject("Enemy_Connecters"), "ip4_offset"), "Enemy_Connect_01").SetActive(false);

		var root = new GameObject("GameSystem");
		var game = root.AddComponent<GameSystem>();
		var skills = root.AddComponent<GameFieldOverDiveSkillManager>();
		var party = root.AddComponent<GameFieldDiverManager>().diver_manager;
		root.AddComponent<EnemyManager>().enemies.Add(new EnemyObject { guid = 1, Power = 300, Hitpoint = 800, Element = ELEMENT.RED });
		root.AddComponent<SoundManager>();
		root.AddComponent<GameFieldCutInManager>();
		party.GetDivers().Add(new DiverObject { Element = ELEMENT.RED, FaceIcon = new GameObject("face_0") });
		party.GetDivers().Add(new DiverObject { Element = ELEMENT.BLUE, FaceIcon = new GameObject("face_1") });
		party.MaxHitpoint = 1000;
		party.Hitpoint = 600;

		skills.AddOverDiveSkill(new Heal_FixedValue { prog_id = 1, skill_rate = 100, skill_parameter = 250 }, 0);
		skills.AddOverDiveSkill(new DamageMitigate_Red { prog_id = 2, skill_rate = 100, skill_parameter = 100 }, 0);
		skills.AddOverDiveSkill(new DiverSurvive { prog_id = 3, skill_rate = 100 }, 1);
		skills.InvokeOverDiveSkill(OverDiveSkillTiming.GameStart);
		while (skills.IsPlaying) Host.Frame();
		Console.WriteLine("Battle: party HP {0}/{1} after the game-start skills (heal 250)", party.Hitpoint, party.MaxHitpoint);

		var counter = new EnemyAttackCounterAttack();
		counter.SetEnemyAttackParam(0, "Counter", ELEMENT.NONE, 1);
		counter.SetEnemyAttackStart();
		game.enemy_manager.GetEnemy(1).Damage(100);
		while (game.field.IsEventWaiting) Host.Frame();
		Console.WriteLine("Battle: party HP {0}/{1} after the red enemy's counter (power 300, cut 100)", party.Hitpoint, party.MaxHitpoint);
	}

	static GameObject Child(GameObject parent, string name)
	{
		var child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		return child;
	}
}
