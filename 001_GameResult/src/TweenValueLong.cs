using UnityEngine;
using UnityEngine.Events;

[System.Serializable] public class TweenValueLongCallback : UnityEvent<long> {}

public class TweenValueLong : UITweener {

	/// <summary>
	/// Value to tween from.
	/// </summary>
	
	public long from = 0;
	
	/// <summary>
	/// Value to tween to.
	/// </summary>
	
	public long to = 1;
	
	/// <summary>
	/// Event delegates called when the value changes.
	/// </summary>
	
	public TweenValueLongCallback onUpdate = new TweenValueLongCallback();
	
	/// <summary>
	/// Starts at -1 so the first value set always differs and onUpdate fires.
	/// </summary>
	long mValue = -1;
	
	/// <summary>
	/// Tweened value.
	/// </summary>
	
	public long value { get { return mValue; } set { if (mValue != value) { mValue = value; onUpdate.Invoke(mValue); } } }

	/// <summary>
	/// Tween the value.
	/// </summary>
	
	protected override void OnUpdate (float factor, bool isFinished)
	{
		// Goes through float, so large longs lose precision beyond about 2^24.
		value = (long)Mathf.Lerp(from, to, factor);
	}

	/// <summary>
	/// Start the tweening operation.
	/// </summary>
	
	static public TweenValueLong Begin (GameObject go, float duration, long value, float delay = 0)
	{
		TweenValueLong comp = UITweener.Begin<TweenValueLong>(go, duration);
		// Starts from the current value, so chained calls continue from where the last tween
		// stopped.
		comp.from = comp.value;
		comp.to = value;
		comp.delay = delay;
		
		// A zero or negative duration jumps straight to the end value and fires onUpdate once.
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
	
	public override void SetStartToCurrentValue () { from = value; }
	public override void SetEndToCurrentValue () { to = value; }
}
