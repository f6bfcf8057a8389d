/*
 * Exercises the enemy attacks and one skill on the shared battle scene. CounterAttackTests adds
 * two inactive connecter slots that a counter icon is placed under per enemy, CharmAttackTests
 * locks divers and reads back their status effects, and FieldAttackTests marks, heals and changes
 * blocks of the 6x5 field, then drives the element change and the turn-adding skill. Time moves
 * only through Frames, so the frame counts in the assertions pin exact delays.
 */
using System.Linq;
using Gallerex.Sdk.Manager;
using Gallerex.Sdk.Util;
using UnityEngine;
using Xunit;

public class CounterAttackTests : BattleTest
{
	/// <summary>
	/// Enemy guid 1 uses slot 0 and guid 2 slot 1, as Icon(0) after Start(1, …) and Icon(1) after
	/// Start(2, …) show.
	/// </summary>
	readonly GameObject[] connecters = new GameObject[2];
	readonly EnemyAttackCounterAttack counter;

	public CounterAttackTests()
	{
		counter = new EnemyAttackCounterAttack();
		// The slots start inactive so the test can see that starting a counter activates the one
		// for its enemy.
		var offset = Child(new GameObject("Enemy_Connecters"), "ip4_offset");
		for (int i = 0; i < 2; i++)
		{
			connecters[i] = Child(offset, "Enemy_Connect_0" + (i + 1));
			connecters[i].SetActive(false);
		}
	}

	/// <summary>
	/// Returns null once the icon is destroyed, which the expiry and DeleteIcon checks rely on.
	/// </summary>
	CounterAttackController Icon(int enemy)
	{
		return connecters[enemy].GetComponentInChildren<CounterAttackController>();
	}

	void Start(int guid, int turns)
	{
		// The text "Counter N" set here is what later shows up as the cut-in title.
		counter.SetEnemyAttackParam(turns, "Counter " + guid, ELEMENT.NONE, guid);
		counter.SetEnemyAttackStart();
	}

	[Fact]
	public void A_hit_enemy_answers_once_a_turn_with_a_delayed_direct_attack()
	{
		Start(2, 0);
		Assert.True(connecters[1].activeSelf);
		// A turn argument of 0 still shows 3 turns on the icon.
		Assert.Equal(3, Icon(1).TurnCount);
		Assert.Equal(new Vector3(-150f, 160f, 0f), Icon(1).transform.localPosition);
		Assert.Equal("counter_attack", sound.played.Last());
		int damaged = 0;
		game.field.OnDiverDamaged += () => damaged++;
		// Two hits in one turn give a single counter: the damage count below stays at 1.
		enemies.GetEnemy(2).Damage(10);
		enemies.GetEnemy(2).Damage(10);
		Assert.Equal(CounterAttackController.STATE.EXEC, Icon(1).State);
		// The counter lands on the 120th frame: after 119 only the cut-in has started and HP is
		// still 1000; the next frame takes enemy 2's power of 300, leaving 700.
		Frames(119);
		Assert.Equal(1000, party.Hitpoint);
		Assert.Equal(new[] { "Counter 2" }, cutIns.cutIns);
		Frames(1);
		Assert.Equal(700, party.Hitpoint);
		Assert.Equal(1, damaged);
		Assert.Equal(CounterAttackController.STATE.IDLE, Icon(1).State);
		// Once the icon is IDLE again, a new hit arms it, and 120 frames later HP falls another
		// 300 to 400.
		enemies.GetEnemy(2).Damage(10);
		Frames(120);
		Assert.Equal(400, party.Hitpoint);
	}

	[Fact]
	public void Counters_count_down_expire_and_stack()
	{
		Start(1, 2);
		// One field update counts 2 down to 1.
		counter.UpdateField();
		Assert.Equal(1, Icon(0).TurnCount);
		// Starting again on the same enemy adds to the remaining count, 1 + 3 = 4, and does not
		// make a second entry.
		Start(1, 3);
		Assert.Equal(4, Icon(0).TurnCount);
		Assert.Single(counter.counterList);
		// Four updates use up the 4 turns and drop the entry; the icon is gone one frame later,
		// and later hits no longer counter.
		for (int i = 0; i < 4; i++) counter.UpdateField();
		Assert.Empty(counter.counterList);
		Frames(1);
		Assert.Null(Icon(0));
		enemies.GetEnemy(1).Damage(10);
		Frames(200);
		Assert.Equal(1000, party.Hitpoint);
	}

	[Fact]
	public void Restore_rebuilds_icons_and_hooks_and_DeleteIcon_removes_them()
	{
		Start(1, 5);
		var saved = new EnemyAttackCounterAttack();
		// The saved entry is built from the live one before DeleteIcon removes enemy 1's icon;
		// Restore on another instance must rebuild both the icon with its 5 turns and the damage
		// hook.
		saved.counterList.Add(new EnemyAttackCounterAttack.CounterAttackInfo(counter.counterList[0]));
		counter.DeleteIcon(1);
		Frames(1);
		Assert.Null(Icon(0));
		saved.Restore();
		Assert.Equal(5, Icon(0).TurnCount);
		enemies.GetEnemy(1).Damage(10);
		Frames(120);
		// The rebuilt hook counters with enemy 1's power: 1000 − 120 = 880.
		Assert.Equal(880, party.Hitpoint);
	}
}

public class CharmAttackTests : BattleTest
{
	readonly EnemyAttackCharm charm;

	public CharmAttackTests()
	{
		charm = new EnemyAttackCharm();
	}

	void Attack(int turns, string param, ELEMENT elem)
	{
		// Every charm here comes from enemy guid 1; param is a comma-separated list of key=value
		// pairs, or null.
		charm.SetEnemyAttackParam(turns, param, elem, 1);
		charm.SetEnemyAttackStart();
	}

	int[] Locked()
	{
		return Enumerable.Range(0, 5).Where(i => Divers[i].Status == DiverObject.STATUS.LOCK).ToArray();
	}

	[Fact]
	public void The_charm_locks_the_diver_of_the_type_with_its_effect_and_count()
	{
		// type=heal picks the only HEAL diver, slot 1, and the turn count 2 is shown on
		// count_label.
		Attack(2, "type=heal", ELEMENT.NONE);
		Assert.Equal(new[] { 1 }, Locked());
		var effect = Divers[1].StatusEffect;
		Assert.Equal("2", effect.transform.Find("03_chain/count_label").GetComponent<UILabel>().text);
		Assert.Equal(new[] { 8, 9 }, new[] { effect.transform.Find("01_Smork").gameObject.layer, effect.transform.Find("02_Hart").gameObject.layer });
		Assert.Equal(2, Divers[1].FaceIcon.transform.childCount);
		Assert.Equal("EneSkill_charm", sound.played.Last());
	}

	[Fact]
	public void Without_the_type_the_charm_looks_for_the_element_then_anyone()
	{
		// With a type given, only divers of that type count: one GUARD exists, so tgt_count=2
		// still locks only slot 2.
		Attack(2, "type=guard,tgt_count=2", ELEMENT.RED);
		Assert.Equal(new[] { 2 }, Locked());
		// Without a type the element picks: the RED slots 0 and 4 join slot 2, which is still
		// locked.
		Attack(2, "tgt_count=2", ELEMENT.RED);
		Assert.Equal(new[] { 0, 2, 4 }, Locked());
		// No diver is PURPLE, so the charm still locks one more diver, bringing the count from 3
		// to 4.
		Attack(2, null, ELEMENT.PURPLE);
		Assert.Equal(4, Locked().Length);
	}

	[Fact]
	public void The_search_order_can_put_any_diver_first()
	{
		var picked = new System.Collections.Generic.HashSet<int>();
		// Across 200 rounds, each undone by Cancel(0), every one of the five slots must be picked
		// at least once, so the pick order is not fixed.
		for (int i = 0; i < 200; i++)
		{
			Attack(2, null, ELEMENT.NONE);
			picked.UnionWith(Locked());
			charm.Cancel(0);
		}
		Assert.Equal(5, picked.Count);
	}

	[Fact]
	public void A_guard_skill_on_the_diver_blocks_the_charm()
	{
		// A GuardEnemyAttack_Charm with rate 100 on slot 1 stops the charm aimed at that slot and
		// plays a single shield effect.
		skills.AddOverDiveSkill(new GuardEnemyAttack_Charm { prog_id = 9, skill_rate = 100 }, 1);
		Attack(2, "type=heal", ELEMENT.NONE);
		Assert.Empty(Locked());
		Assert.Equal(new[] { GameFieldEffectManager.EFFECT_ID.ODSKILL_DIVER_SHIELD }, effects.effects);
	}

	[Fact]
	public void The_charm_counts_down_and_clears()
	{
		Attack(2, "type=attack", ELEMENT.NONE);
		var diver = Divers[Locked()[0]];
		// Each field update takes one turn: 2 to 1 updates the label, and 1 to 0 unlocks the
		// diver, removes its effect and empties badStatusList.
		charm.UpdateField();
		Assert.Equal("1", diver.StatusEffect.transform.Find("03_chain/count_label").GetComponent<UILabel>().text);
		charm.UpdateField();
		Assert.Empty(Locked());
		Assert.Null(diver.StatusEffect);
		Assert.Empty(charm.badStatusList);
	}

	[Fact]
	public void Cancel_clears_every_charm_and_Restore_puts_the_effects_back()
	{
		Attack(3, "tgt_count=3", ELEMENT.NONE);
		// Copies of the three entries are taken before Cancel(0) unlocks everyone; adding them
		// back and calling Restore must relock the same three slots with effects.
		var saved = charm.badStatusList.Select(b => new EnemyAttackDiverStatusChange.BadStatusInfo(b)).ToList();
		charm.Cancel(0);
		Assert.Empty(Locked());
		Assert.Equal("status_clear", sound.played.Last());
		charm.badStatusList.AddRange(saved);
		charm.Restore();
		Assert.Equal(3, Locked().Length);
		Assert.All(saved, b => Assert.NotNull(Divers[b.diver_index].StatusEffect));
	}
}

public class FieldAttackTests : BattleTest
{
	BlockObject Block(int x, int y)
	{
		return game.field.blocks[x, y];
	}

	[Fact]
	public void The_dust_attack_marks_dust_blocks_with_the_enemys_power()
	{
		var attack = new EnemyAttackDustAttack();
		// Only PURPLE dust blocks take the attack, with the attacker's power, element and guid;
		// the RED block (1,1) is skipped and not listed.
		attack.SetEnemyAttack(1, 0, 2);
		attack.SetEnemyAttack(1, 1, 2);
		Assert.True(Block(1, 0).Test(BlockObject.BLOCK_STATUS.BLOCK_ENEMY_ATTACK));
		Assert.Equal(new object[] { 300, ELEMENT.GREEN, 2 }, new object[] { Block(1, 0).enemy_power, Block(1, 0).enemy_element, Block(1, 0).enemy_guid });
		Assert.False(Block(1, 1).Test(BlockObject.BLOCK_STATUS.BLOCK_ENEMY_ATTACK));
		Assert.Equal(new[] { Block(1, 0) }, game.field.enemyAttackBlockselList);
	}

	[Fact]
	public void The_dust_heal_marks_a_dust_block_once_and_holds_the_field()
	{
		var heal = new EnemyAttackDustHeal();
		// Marking the same dust block twice leaves one entry, and the RED block (2,1) is ignored;
		// the power 40 is enemy 1's Heal.
		heal.SetEnemyAttack(2, 0, 1);
		heal.SetEnemyAttack(2, 0, 1);
		heal.SetEnemyAttack(2, 1, 1);
		Assert.True(Block(2, 0).Test(BlockObject.BLOCK_STATUS.BLOCK_ENEMY_HEAL));
		Assert.Equal(40, Block(2, 0).enemy_power);
		Assert.Equal(new[] { Block(2, 0) }, game.field.enemyAttackBlockselList);
		// The heal holds the field's event wait for 15 frames: still waiting after 14, released on
		// the 15th.
		Frames(14);
		Assert.True(game.field.IsEventWaiting);
		Frames(1);
		Assert.False(game.field.IsEventWaiting);
	}

	[Fact]
	public void The_gem_attack_marks_any_block_and_resets_its_break()
	{
		Block(3, 2).isBreak = true;
		// Unlike the dust attacks, the gem attack takes a RED block, clears its isBreak and uses
		// enemy 1's power 120 and element.
		new EnemyAttackGemAttack().SetEnemyAttack(3, 2, 1);
		Assert.True(Block(3, 2).Test(BlockObject.BLOCK_STATUS.BLOCK_ENEMY_ATTACK));
		Assert.False(Block(3, 2).isBreak);
		Assert.Equal(new object[] { 120, ELEMENT.RED }, new object[] { Block(3, 2).enemy_power, Block(3, 2).enemy_element });
		// A null block is passed over, so the list still holds only (3,2).
		game.field.blocks[3, 3] = null;
		new EnemyAttackGemAttack().SetEnemyAttack(3, 3, 1);
		Assert.Single(game.field.enemyAttackBlockselList);
	}

	[Fact]
	public void The_dust_change_turns_a_normal_block_to_dust_30_frames_later()
	{
		var change = new EnemyAttackDustChange();
		// (4,3) is a plain RED block and changes; (4,0) is already dust and (5,3) already carries
		// an enemy attack, so neither changes and only one GEM_CHANGE_DUST effect is made.
		change.SetEnemyAttack(4, 3, 1);
		change.SetEnemyAttack(4, 0, 1);
		Block(5, 3).Set(BlockObject.BLOCK_STATUS.BLOCK_ENEMY_ATTACK);
		change.SetEnemyAttack(5, 3, 1);
		Assert.Equal(new[] { GameFieldEffectManager.EFFECT_ID.GEM_CHANGE_DUST }, effects.effects);
		// The change lands on the 30th frame: the block is still RED after 29.
		Frames(29);
		Assert.Equal(ELEMENT.RED, Block(4, 3).getElement());
		Frames(1);
		Assert.Equal(ELEMENT.PURPLE, Block(4, 3).getElement());
		Assert.Equal(ELEMENT.RED, Block(5, 3).getElement());
	}

	[Fact]
	public void Packed_positions_unpack_to_their_coordinates()
	{
		// (5,4) is the far corner of the 6x5 field, the largest pair the packing has to carry.
		int packed = new BlockObject(5, 4, ELEMENT.RED).PackedXY();
		Assert.Equal(new[] { 5, 4 }, new[] { BlockObject.UnPackedX(packed), BlockObject.UnPackedY(packed) });
	}

	[Fact]
	public void The_element_change_blends_the_enemy_into_its_new_element()
	{
		var enemy = enemies.GetEnemy(1);
		enemy.enemy_disp.Texture = new GameObject("enemy").AddComponent<UITexture>();
		// Here the first argument of SetEnemyAttackParam picks the new texture: 7 gives chB_7 as
		// the sub texture blended over chB_1.
		var old = new Texture { name = "chB_1" };
		enemy.enemy_disp.Texture.mainTexture = old;
		var change = new EnemyAttackElementChange();
		change.SetEnemyAttackParam(7, null, ELEMENT.BLUE, 1);
		change.SetEnemyAttackStart();
		var material = enemy.enemy_disp.Texture.drawCall.dynamicMaterial;
		// The enemy's element changes at once, while the display keeps showing RED until the
		// animation ends.
		Assert.Equal(ELEMENT.BLUE, enemy.Element);
		Assert.Equal(ELEMENT.RED, enemy.enemy_disp.ShownElement);
		Assert.Equal(ElementUtil.GetEnemyElementColor(ELEMENT.BLUE), material.GetColor("_Color"));
		Assert.Same(old, material.GetTexture("_MainTex"));
		Assert.Same(UnitySingleton<GameResourceManager>.Instance.Texture("chB_7"), material.GetTexture("_SubTex"));
		// Around frame 30 the blend rate is near half; by frame 61 chB_7 is the main texture and a
		// blink phase runs; 20 frames later the blink is 0, BLUE is shown and the sprite update
		// flag is set.
		Frames(30);
		Assert.InRange(material.GetFloat("_Rate"), 0.4f, 0.6f);
		Frames(31);
		Assert.Equal("chB_7", enemy.enemy_disp.Texture.mainTexture.name);
		Assert.True(enemy.enemy_disp.IsChangeAnimating);
		Assert.Equal(ELEMENT.RED, enemy.enemy_disp.ShownElement);
		Assert.False(enemy.IsElementSpriteUpdate);
		Frames(20);
		Assert.Equal(0f, material.GetFloat("_Blink"));
		Assert.Equal(ELEMENT.BLUE, enemy.enemy_disp.ShownElement);
		Assert.True(enemy.IsElementSpriteUpdate);
	}

	[Fact]
	public void SkillAddTurn_adds_turns_to_the_bomb_attacks_after_its_cut_in()
	{
		var fire = new EnemyAttack { Turn = 2 };
		var bomb = new EnemyAttack { Turn = 3 };
		game.enemy_atk_manager.attacks["fire_bomb"] = fire;
		game.enemy_atk_manager.attacks["bomb"] = bomb;
		// Key bomb with amount 2: Update does nothing before StartSkill, the first Update after it
		// starts the cut-in, and only the second adds the turns.
		var skill = new SkillAddTurn(1, 2, 3, "bomb", 2);
		Assert.Equal(Skill.RESULT.IDLE, skill.Update());
		skill.StartSkill();
		Assert.Equal(Skill.RESULT.IDLE, skill.Update());
		Assert.True(skill.IsCutinStarted);
		Assert.Equal(2, fire.Turn);
		Assert.Equal(Skill.RESULT.DIRECT, skill.Update());
		// Both fire_bomb and bomb are matched by bomb: 2 + 2 = 4 and 3 + 2 = 5; the next Update
		// returns IDLE, so the turns are added only once.
		Assert.Equal(new[] { 4, 5 }, new[] { fire.Turn, bomb.Turn });
		Assert.Equal(Skill.RESULT.IDLE, skill.Update());
		// A key that matches no attack still returns DIRECT on its second Update but changes no
		// turns.
		var other = new SkillAddTurn(1, 2, 3, "heal", 2);
		other.StartSkill();
		other.Update();
		Assert.Equal(Skill.RESULT.DIRECT, other.Update());
		Assert.Equal(4, fire.Turn);
	}
}
