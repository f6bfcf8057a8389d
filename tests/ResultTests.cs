/*
 * Checks the stepped counter AnimCount, the frame-driven long tween TweenValueLong, and that
 * DCrypt round-trips text. Run records each value shown while Update reports more to do, then the
 * final value.
 */
using System.Collections.Generic;
using System.Linq;
using GameResult;
using UnityEngine;
using Xunit;

public class AnimCountTests
{
	static List<int> Run(AnimCount count)
	{
		var shown = new List<int>();
		while (count.Update()) shown.Add(count.GetNowPoint());
		shown.Add(count.GetNowPoint());
		return shown;
	}

	[Fact]
	public void Counts_up_in_truncated_steps_to_the_exact_end()
	{
		var count = new AnimCount();
		// Steps of 10 / 4 = 2.5 are truncated to 2, giving 22, 24, 26, and the last step lands
		// exactly on 30. The callback gets its param 7 once, and the rate is 30 / 100.
		count.SetStart(0, 100, 20, 10, 4);
		int finished = 0;
		count.callbackMO = (c, p) => finished += p;
		count.callbackMOParam = 7;
		Assert.Equal(new[] { 22, 24, 26, 30 }, Run(count));
		Assert.True(count.IsEnd());
		Assert.Equal(7, finished);
		Assert.Equal(0.3f, count.GetNowRate(), 3);
	}

	[Fact]
	public void Wraps_past_Max_and_counts_the_loop()
	{
		var count = new AnimCount();
		count.SetStart(0, 100, 90, 30, 1);
		// 90 + 30 wraps past the maximum of 100 to 20 and counts one loop, so the end rate is 0.2.
		Assert.Equal(new[] { 20 }, Run(count));
		Assert.Equal(1, count.LoopCount);
		Assert.Equal(0.2f, count.GetEndRate(), 3);
		count.SetStart(0, 100, 90, 30, 3);
		Assert.Equal(new[] { 0, 10, 20 }, Run(count));
		Assert.Equal(2, count.LoopCount);
	}

	[Fact]
	public void Nothing_moves_before_Start_and_Skip_finishes_at_once()
	{
		var count = new AnimCount();
		count.Set(0, 100, 10, 50, 10);
		// Before Start, Update still returns true but the value stays at 10. The end rate is (10 +
		// 50) / 100.
		Assert.True(count.Update());
		Assert.Equal(10, count.GetNowPoint());
		Assert.Equal(0.6f, count.GetEndRate(), 3);
		count.Start();
		count.Update();
		// Skip jumps to the end value of 60, after which Update returns false.
		count.Skip();
		Assert.False(count.Update());
		Assert.Equal(60, count.GetNowPoint());
		count.bMaxRate = true;
		Assert.Equal(1f, count.GetNowRate());
	}
}

public class TweenValueLongTests : HostTest
{
	[Fact]
	public void Begin_runs_from_the_current_value_to_the_target_over_frames()
	{
		var go = new GameObject("score");
		var seen = new List<long>();
		// A duration of 0 sets 100 at once and leaves the tween disabled. The next Begin on the
		// same object drives this same component.
		var tween = TweenValueLong.Begin(go, 0f, 100);
		Assert.Equal(100, tween.value);
		Assert.False(tween.enabled);
		tween.onUpdate.AddListener(seen.Add);
		TweenValueLong.Begin(go, 0.5f, 400);
		for (int i = 0; i < 15; i++) Host.Frame();
		// Fifteen frames in, the value is near the midpoint of 100 to 400, which is 250.
		Assert.InRange(tween.value, 240, 260);
		for (int i = 0; i < 20; i++) Host.Frame();
		Assert.Equal(400, tween.value);
		Assert.True(seen.Count >= 15 && seen[0] > 100 && seen[seen.Count - 1] == 400);
		// Every value reported is distinct and rising.
		Assert.Equal(seen.Distinct().OrderBy(v => v), seen);
	}
}

public class DCryptTests
{
	[Theory]
	[InlineData("hi")]
	[InlineData("The 53-byte text that used to come back broken: ok!!")]
	[InlineData("セーブデータ 0123456789 abcdefghijklmnopqrstuvwxyz セーブデータ 0123456789 abcdefghijklmnopqrstuvwxyz")]
	public void Decrypt_gives_back_what_Encrypt_was_given(string text)
	{
		// Covers a short text, a 53-byte one and text with multi-byte characters.
		Assert.Equal(text, DCrypt.Decrypt(DCrypt.Encrypt(text)));
	}
}
