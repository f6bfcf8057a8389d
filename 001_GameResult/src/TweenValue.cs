using UnityEngine;
using UnityEngine.Events;

namespace Gallerex.Coffee.Tween
{
	[System.Serializable] public class TweenValueCallback : UnityEvent<float> {}

	/// <summary>
	/// Tweens a float value; the float twin of TweenValueLong.
	/// </summary>
	public class TweenValue : UITweener {

		public float from = 0;

		public float to = 1;

		/// <summary>
		/// Event delegates called when the value changes.
		/// </summary>
		public TweenValueCallback onUpdate = new TweenValueCallback();

		/// <summary>
		/// Starts at -1 so the first value set always differs and onUpdate fires.
		/// </summary>
		float mValue = -1;

		public float value { get { return mValue; } set { if (mValue != value) { mValue = value; onUpdate.Invoke(mValue); } } }

		protected override void OnUpdate (float factor, bool isFinished)
		{
			value = Mathf.Lerp(from, to, factor);
		}

		/// <summary>
		/// Starts from the current value; a zero or negative duration jumps to the end at once.
		/// </summary>
		static public TweenValue Begin (GameObject go, float duration, float value, float delay = 0)
		{
			TweenValue comp = UITweener.Begin<TweenValue>(go, duration);
			comp.from = comp.value;
			comp.to = value;
			comp.delay = delay;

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
}

namespace Gallerex.Coffee.Tween.Easing
{
}
