using System;
using System.Collections.Generic;

/// <summary>
/// The puzzle field: its blocks, the blocks enemies marked, and events run some frames later.
/// </summary>
public class GameField
{
	/// <summary>The blocks by x, y.</summary>
	public BlockObject[,] blocks;
	public List<BlockObject> enemyAttackBlockselList = new List<BlockObject>();
	/// <summary>Called when an enemy's attack has hit the party.</summary>
	public Action OnDiverDamaged;

	List<FieldEvent> events = new List<FieldEvent>();

	class FieldEvent
	{
		public Action<int> callback;
		public int param;
		public int frames;
	}

	public GameFieldGemManager GemManager
	{
		get { return SingletonMonoBehaviour<GameFieldGemManager>.Instance; }
	}

	/// <summary>True while events are waiting; the turn goes on once they are done.</summary>
	public bool IsEventWaiting
	{
		get { return events.Count > 0; }
	}

	/// <summary>Calls callback(param) that many frames later; a null callback is only a wait.</summary>
	public void SetEvent(Action<int> callback, int param, int frames)
	{
		events.Add(new FieldEvent { callback = callback, param = param, frames = frames });
	}

	/// <summary>Once a frame: events whose time has come run; events they set count from the next frame.</summary>
	public void Update()
	{
		foreach (FieldEvent e in events.ToArray())
		{
			if (0 < --e.frames)
			{
				continue;
			}
			events.Remove(e);
			if (e.callback != null)
			{
				e.callback(e.param);
			}
		}
	}
}
