/*
 * Exercises over-dive skills: data objects added to a skill list for a diver index, fired at a
 * timing, and the effects they queue, which play over frames. Skill<T> builds a skill that fires
 * at GameStart with a given rate and parameter. Tests read held effects such as damage cuts and
 * survival through an enemy's direct attack. Others invoke GameStart and call PlayEffects, so
 * queued effects fill gauges, heal, add icons and play sounds. Across these tests, rate 100 makes
 * a skill fire and rate 0 keeps it off.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OverDiveSkillTests : BattleTest
{
	/// <summary>
	/// id becomes prog_id. Adding skills that share a prog_id and class can merge them into one
	/// entry, as the last test shows, so tests pass distinct ids to keep entries apart.
	/// </summary>
	static T Skill<T>(int rate, int parameter, int id = 1) where T : OverDiveSkillData, new()
	{
		return new T { prog_id = id, skill_rate = rate, skill_parameter = parameter, skill_action = OverDiveSkillTiming.GameStart };
	}

	[Fact]
	public void Held_damage_cuts_reduce_an_enemys_direct_attack_of_their_element()
	{
		skills.AddOverDiveSkill(Skill<DamageMitigate_Red>(100, 30), 0);
		skills.AddOverDiveSkill(Skill<DamageMitigate_Purple>(100, 500, id: 2), 1);
		enemies.GetEnemy(1).SetDirectAttack();
		// The hit from enemy 1 takes the party from its starting hitpoints to 910.
		Assert.Equal(910, party.Hitpoint);
		enemies.GetEnemy(2).SetDirectAttack();
		// Enemy 2's hit costs 300 with the Purple cut held, and 275 once All's 25 is added. After
		// the clear, the rate-0 Green skill leaves it at 300, while Green 400 at rate 100 takes it
		// to 0. So only firing, matching cuts count, and a cut larger than the hit floors the
		// damage at zero instead of healing.
		Assert.Equal(610, party.Hitpoint);
		skills.AddOverDiveSkill(Skill<DamageMitigate_All>(100, 25, id: 3), 2);
		enemies.GetEnemy(2).SetDirectAttack();
		Assert.Equal(335, party.Hitpoint);
		// Emptying the list directly drops every held cut before the Green cases.
		skills.skills.Clear();
		skills.AddOverDiveSkill(Skill<DamageMitigate_Green>(0, 300), 0);
		enemies.GetEnemy(2).SetDirectAttack();
		Assert.Equal(35, party.Hitpoint);
		skills.AddOverDiveSkill(Skill<DamageMitigate_Green>(100, 400, id: 2), 0);
		enemies.GetEnemy(2).SetDirectAttack();
		Assert.Equal(35, party.Hitpoint);
	}

	[Fact]
	public void DiverSkillCharge_All_fills_every_gauge_when_the_game_start_effects_play()
	{
		skills.AddOverDiveSkill(Skill<DiverSkillCharge_All>(100, 20), 0);
		// Invoking only queues the effect, so the gauges stay at 0 until PlayEffects runs it.
		skills.InvokeOverDiveSkill(OverDiveSkillTiming.GameStart);
		Assert.All(Divers, d => Assert.Equal(0, d.SkillGauge));
		PlayEffects();
		Assert.All(Divers, d => Assert.Equal(20, d.SkillGauge));
		Assert.All(Divers, d => Assert.Equal(1, d.FaceIcon.transform.childCount));
		// Each of the five divers gets its own charge sound and one face icon child.
		Assert.Equal(5, sound.played.Count(s => s == "goddess_charge"));
	}

	[Fact]
	public void DiverSkillCharge_Single_fills_only_its_divers_gauge_while_a_wave_is_shown()
	{
		var charge = Skill<DiverSkillCharge_Single>(100, 30);
		skills.AddOverDiveSkill(charge, 2);
		// The same data object, added for divers 2 and 4, charges both.
		skills.AddOverDiveSkill(charge, 4);
		skills.InvokeOverDiveSkill(OverDiveSkillTiming.GameStart);
		// With no wave shown yet, the GameStart invoke changes nothing.
		Assert.Equal(0, Divers[2].SkillGauge);
		enemies.EnemyWaveCountDisp = 1;
		skills.InvokeOverDiveSkill(OverDiveSkillTiming.GameStart);
		// Once a wave count is shown, the charge lands on invoke without PlayEffects, giving 30
		// only at indexes 2 and 4.
		Assert.Equal(new[] { 0, 0, 30, 0, 30 }, Divers.Select(d => d.SkillGauge));
	}

	[Fact]
	public void Fixed_status_up_rolls_once_and_raises_positive_values_while_active()
	{
		skills.AddOverDiveSkill(Skill<DiverStatusUp_FixedValue_Attack>(100, 20), 1);
		skills.AddOverDiveSkill(Skill<DiverStatusUp_FixedValue_Heal>(0, 20, id: 2), 1);
		var attack = skills.skills[0];
		// Before GameStart fires, the attack skill passes values through unchanged.
		Assert.Equal(100, attack.Invoke(100));
		skills.InvokeOverDiveSkill(OverDiveSkillTiming.GameStart);
		skills.InvokeOverDiveSkill(OverDiveSkillTiming.GameStart);
		// Two invokes still give 100 + 20 = 120, not 140, because the skill applies once. Zero and
		// negative inputs are left as they are.
		Assert.Equal(120, attack.Invoke(100));
		Assert.Equal(0, attack.Invoke(0));
		Assert.Equal(-5, attack.Invoke(-5));
		// The rate-0 heal skill never becomes active, so it adds nothing.
		Assert.Equal(100, skills.skills[1].Invoke(100));
		PlayEffects();
		// Only the firing skill plays a sound and adds an icon, to diver 1.
		Assert.Equal(new[] { "goddess_app" }, sound.played);
		Assert.Equal(1, Divers[1].FaceIcon.transform.childCount);
	}

	[Fact]
	public void Life_status_up_raises_the_maximum_and_refills()
	{
		party.Hitpoint = 400;
		skills.AddOverDiveSkill(Skill<DiverStatusUp_FixedValue_Life>(100, 200), 0);
		skills.InvokeOverDiveSkill(OverDiveSkillTiming.GameStart);
		// Fixed +200 lifts the maximum from 1000 to 1200 and refills the 400 hitpoints to it, with
		// no PlayEffects needed.
		Assert.Equal(1200, party.MaxHitpoint);
		Assert.Equal(1200, party.Hitpoint);
		skills.AddOverDiveSkill(Skill<DiverStatusUp_PercentageValue_Life>(100, 15, id: 2), 0);
		skills.InvokeOverDiveSkill(OverDiveSkillTiming.GameStart);
		// The percentage is taken on the raised maximum: 1200 × 1.15 = 1380.
		Assert.Equal(1380, party.MaxHitpoint);
		Assert.Equal(1380, party.Hitpoint);
	}

	[Fact]
	public void Percentage_status_up_adds_a_truncated_percentage_while_active()
	{
		skills.AddOverDiveSkill(Skill<DiverStatusUp_PercentageValue_Attack>(100, 10), 3);
		var attack = skills.skills[0];
		Assert.Equal(55, attack.Invoke(55));
		skills.InvokeOverDiveSkill(OverDiveSkillTiming.GameStart);
		// 10% of 55 is 5.5, truncated to 5, so 55 becomes 60. Zero stays 0.
		Assert.Equal(60, attack.Invoke(55));
		Assert.Equal(0, attack.Invoke(0));
	}

	[Fact]
	public void Status_up_descriptions_name_the_diver_or_the_diver_itself()
	{
		var known = Skill<DiverStatusUp_FixedValue_Attack>(100, 20);
		known.diverId = 101;
		known.skill_description = "[DIVERNAME]の攻撃力アップ";
		var unknown = Skill<DiverStatusUp_PercentageValue_Heal>(100, 20);
		unknown.skill_description = "[DIVERNAME]の回復力アップ";
		// [DIVERNAME] is replaced by the name found for diverId 101, or by a fixed phrase when no
		// diver id is set.
		Assert.Equal("Aquaの攻撃力アップ", known.ToString());
		Assert.Equal("このダイバーの回復力アップ", unknown.ToString());
	}

	[Fact]
	public void Held_DiverSurvive_keeps_a_party_brought_to_exactly_zero_alive()
	{
		skills.AddOverDiveSkill(Skill<DiverSurvive>(100, 0), 0);
		party.Hitpoint = 100;
		enemies.GetEnemy(2).SetDirectAttack();
		// The hit that would empty the party leaves it at 1 and shows the survival cut-in once.
		Assert.Equal(1, party.Hitpoint);
		Assert.Equal(new[] { "即死防御" }, cutIns.cutIns);
		skills.skills[0].skill_rate = 0;
		// Setting skill_rate to 0 on the held entry turns survival off, so the next hit reaches 0.
		enemies.GetEnemy(2).SetDirectAttack();
		Assert.Equal(0, party.Hitpoint);
	}

	[Fact]
	public void GemProbabilityUp_raises_its_colours_rate()
	{
		var gems = GameFieldGemManager.Instance;
		// Indexes follow the ELEMENT values, so BLUE's preset 10 sits at index 2.
		gems.GemAppearRates[(int)ELEMENT.BLUE] = 10;
		Skill<GemProbabilityUp_Red>(100, 15).Invoke();
		Skill<GemProbabilityUp_Life>(100, 5).Invoke();
		// Invoking the skills directly, without a list, adds 15 at RED's index 1 and 5 at LIFE's
		// index 6. Gems then lists every element with a nonzero rate, in index order.
		Assert.Equal(new[] { 0, 15, 10, 0, 0, 0, 5 }, gems.GemAppearRates);
		Assert.Equal(new[] { ELEMENT.RED, ELEMENT.BLUE, ELEMENT.LIFE }, gems.Gems);
	}

	[Fact]
	public void Guards_match_only_their_attack_type()
	{
		Assert.Equal(1, new GuardEnemyAttack_Bomb().Invoke((int)EnemyAttackManager.ATTACK_TYPE.BOMB));
		// Each guard returns 1 only for its own attack type: BIGBOMB does not count as BOMB, nor
		// HYPNOSIS as CHARM.
		Assert.Equal(0, new GuardEnemyAttack_Bomb().Invoke((int)EnemyAttackManager.ATTACK_TYPE.BIGBOMB));
		Assert.Equal(1, new GuardEnemyAttack_WitchBreath().Invoke((int)EnemyAttackManager.ATTACK_TYPE.WITCHBREATHE));
		Assert.Equal(1, new GuardEnemyAttack_Charm().Invoke((int)EnemyAttackManager.ATTACK_TYPE.CHARM));
		Assert.Equal(0, new GuardEnemyAttack_Charm().Invoke((int)EnemyAttackManager.ATTACK_TYPE.HYPNOSIS));
	}

	[Fact]
	public void Heals_apply_when_their_effect_plays_and_stop_at_the_maximum()
	{
		party.Hitpoint = 500;
		skills.AddOverDiveSkill(Skill<Heal_FixedValue>(100, 300), 0);
		skills.InvokeOverDiveSkill(OverDiveSkillTiming.GameStart);
		Assert.Equal(500, party.Hitpoint);
		PlayEffects();
		// The heal waits for PlayEffects, then adds 300.
		Assert.Equal(800, party.Hitpoint);
		skills.InvokeOverDiveSkill(OverDiveSkillTiming.GameStart);
		PlayEffects();
		// A second 300 from 800 stops at the 1000 maximum.
		Assert.Equal(1000, party.Hitpoint);
		party.Hitpoint = 200;
		skills.skills.Clear();
		skills.AddOverDiveSkill(Skill<Heal_PercentageValue>(100, 25), 0);
		skills.InvokeOverDiveSkill(OverDiveSkillTiming.GameStart);
		PlayEffects();
		// The percentage is taken on the maximum, not on current hitpoints: 200 + 25% of 1000 =
		// 450.
		Assert.Equal(450, party.Hitpoint);
	}

	[Fact]
	public void Heals_skip_a_downed_party_and_a_battle_without_healing()
	{
		party.Hitpoint = 0;
		skills.AddOverDiveSkill(Skill<Heal_FixedValue>(100, 300), 0);
		skills.InvokeOverDiveSkill(OverDiveSkillTiming.GameStart);
		// At 0 hitpoints the heal queues nothing, so no effect is playing.
		Assert.False(skills.IsPlaying);
		party.Hitpoint = 100;
		game.NoHeal = true;
		skills.InvokeOverDiveSkill(OverDiveSkillTiming.GameStart);
		PlayEffects();
		// With NoHeal set, the effect plays but the 100 hitpoints stay.
		Assert.Equal(100, party.Hitpoint);
	}

	[Fact]
	public void Queued_effects_play_in_sort_order_with_one_wait_per_sort_number()
	{
		var order = new System.Collections.Generic.List<int>();
		// mark(n) builds an enumerator that records n in order the first time it is advanced, so
		// order shows when each effect ran.
		System.Func<int, System.Collections.IEnumerator> mark = n => new[] { 0 }.Select(_ => { order.Add(n); return (object)null; }).GetEnumerator();
		skills.RegisterOverDiveSkillEffect(new OverDiveSkillEffectData(OverDiveSkillTiming.GameStart, mark(20), 20));
		skills.RegisterOverDiveSkillEffect(OverDiveSkillEffectData.Wait(OverDiveSkillTiming.GameStart, 1f, 11));
		skills.RegisterOverDiveSkillEffect(OverDiveSkillEffectData.Wait(OverDiveSkillTiming.GameStart, 1f, 11));
		skills.RegisterOverDiveSkillEffect(new OverDiveSkillEffectData(OverDiveSkillTiming.GameStart, mark(10), 10));
		Frames(2);
		// Effects run by sort number, not by registration, so 10 comes first, then the waits at
		// 11, then 20.
		Assert.Equal(new[] { 10 }, order);
		Frames(50);
		Assert.Equal(new[] { 10 }, order);
		Frames(20);
		// The two 1-second waits share sort number 11 and hold the queue once, which the test
		// expects to end between frame 52 and frame 72.
		Assert.Equal(new[] { 10, 20 }, order);
	}

	[Fact]
	public void Skills_taken_in_stack_as_their_hashCode_says()
	{
		skills.AddOverDiveSkill(Skill<DiverSkillCharge_All>(50, 10), 0);
		skills.AddOverDiveSkill(Skill<DiverSkillCharge_All>(50, 15), 1);
		skills.AddOverDiveSkill(Skill<DiverStatusUp_FixedValue_Attack>(50, 10, id: 2), 0);
		skills.AddOverDiveSkill(Skill<DiverStatusUp_FixedValue_Attack>(50, 10, id: 2), 1);
		skills.AddOverDiveSkill(Skill<DiverSurvive>(30, 0, id: 3), 0);
		skills.AddOverDiveSkill(Skill<DiverSurvive>(40, 0, id: 3), 1);
		skills.AddOverDiveSkill(Skill<DamageMitigate_Red>(50, 10, id: 4), 0);
		skills.AddOverDiveSkill(Skill<DamageMitigate_Blue>(50, 10, id: 4), 0);
		skills.AddOverDiveSkill(Skill<DamageMitigate_Blue>(50, 10, id: 3), 0);
		skills.AddOverDiveSkill(Skill<DamageMitigate_Red>(30, 20, id: 5), 0);
		skills.AddOverDiveSkill(Skill<DiverSkillCharge_All>(30, 10, id: 6), 0);
		// Of 11 adds, 9 entries remain. Each of DiverSkillCharge_All id 1 and DiverSurvive id 3
		// merges its pair into one entry. Different classes sharing an id (Red and Blue 4, Blue
		// and Survive 3) stay apart.
		Assert.Equal(9, skills.skills.Count);
		// The merged charge adds its parameters, 10 + 15 = 25, while the merged survive adds its
		// rates, 30 + 40 = 70.
		Assert.Equal(25, skills.skills[0].skill_parameter);
		// The fixed attack skills are not merged: each keeps its own target diver.
		Assert.Equal(new[] { 0, 1 }, skills.skills.OfType<DiverStatusUp_FixedValue_Attack>().Select(s => s.targetDiverIndex));
		Assert.Equal(70, skills.skills.OfType<DiverSurvive>().Single().skill_rate);
	}
}
