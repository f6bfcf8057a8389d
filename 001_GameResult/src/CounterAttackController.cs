using System;
using UnityEngine;

/// <summary>
/// The counter icon over an enemy: the turns left, and its start, exec and end animations, which
/// the renderer plays from State.
/// </summary>
public class CounterAttackController : MonoBehaviour
{
	public enum STATE { IDLE, START, EXEC, END }

	public STATE State { get; private set; }
	public int TurnCount { get; private set; }
	Action onEnd;

	public void SetCount(int count)
	{
		TurnCount = count;
	}

	public bool IsTurnZero()
	{
		return TurnCount <= 0;
	}

	public void PlayStart()
	{
		State = STATE.START;
	}

	public void PlayExec()
	{
		State = STATE.EXEC;
	}

	public void EndExec()
	{
		State = STATE.IDLE;
	}

	/// <summary>Plays the end, calling onEnd on the next frame, when it has been played.</summary>
	public void PlayEnd(Action onEnd)
	{
		State = STATE.END;
		this.onEnd = onEnd;
	}

	void Update()
	{
		if (onEnd == null)
		{
			return;
		}
		Action end = onEnd;
		onEnd = null;
		end();
	}
}
