/// <summary>
/// When an over-dive skill is invoked; a skill's skill_action says which.
/// </summary>
public enum OverDiveSkillTiming
{
	GameStart
}

/// <summary>
/// What a queued skill effect is: an action that plays, or a wait that holds the queue.
/// </summary>
public enum OverDiveSkillEffectType
{
	Action,
	Wait
}
