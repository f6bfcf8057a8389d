// Stand-in for NGUI, the UI library the scripts draw with: only the members they use. Nothing is
// drawn; widgets keep what is set on them, and tweens run on the host's frames.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback callback;

	public EventDelegate(Callback call)
	{
		callback = call;
	}

	public void Execute()
	{
		if (callback != null) callback();
	}
}

public static class NGUITools
{
	/// <summary>A copy of the prefab made a child of parent, on parent's layer, awake if active.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		var map = new Dictionary<Object, Object>();
		GameObject go = Copy(prefab, map);
		// References inside the prefab point into the copy, as Unity's instantiation leaves them.
		foreach (var copy in map.Values.OfType<Component>())
			for (var t = copy.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var value = f.GetValue(copy) as Object;
					Object mapped;
					if (value != null && map.TryGetValue(value, out mapped)) f.SetValue(copy, mapped);
				}
		go.transform.SetParent(parent.transform);
		SetLayer(go, parent.layer);
		if (go.activeInHierarchy) Host.AwakeTree(go);
		return go;
	}

	static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
	{
		var go = new GameObject(source.name);
		go.SetActive(source.activeSelf);
		go.transform.localPosition = source.transform.localPosition;
		go.transform.localScale = source.transform.localScale;
		map[source] = go;
		map[source.transform] = go.transform;
		foreach (var c in source.components.Where(c => !(c is Transform)))
		{
			var copy = (Component)c.Copy();
			copy.gameObject = go;
			var b = copy as MonoBehaviour;
			if (b != null) b.awoken = b.started = false;
			go.components.Add(copy);
			map[c] = copy;
		}
		foreach (var child in source.transform.children)
			Copy(child.gameObject, map).transform.SetParent(go.transform);
		return go;
	}

	static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		foreach (var child in go.transform.children) SetLayer(child.gameObject, layer);
	}

	public static void Destroy(Object obj)
	{
		Object.Destroy(obj);
	}
}

public class UIWidget : MonoBehaviour
{
	public Color color { get; set; } = new Color(1f, 1f, 1f);

	public float alpha
	{
		get { return color.a; }
		set { var c = color; c.a = value; color = c; }
	}

	public UIDrawCall drawCall = new UIDrawCall();
	public virtual Texture mainTexture { get; set; }
}

/// <summary>The draw call a widget is drawn in, with the material it draws with.</summary>
public class UIDrawCall
{
	public Material dynamicMaterial = new Material(Shader.Find("Unlit/Transparent Colored"));
}

public class UILabel : UIWidget
{
	public string text { get; set; }
	public bool supportEncoding = true;
}

public class UITexture : UIWidget { }

public class UISprite : UIWidget { }

public class UIPanel : MonoBehaviour
{
	public Vector2 clipOffset { get; set; }
}

public class UIScrollView : MonoBehaviour
{
	public UIPanel panel { get { return GetComponent<UIPanel>(); } }
}

/// <summary>Lays its active children out in a column of cellHeight rows when asked, then calls onReposition.</summary>
public class UITable : MonoBehaviour
{
	public delegate void OnReposition();

	public OnReposition onReposition;
	public float cellHeight = 40f;
	public bool repositionNow { get; set; }

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		int row = 0;
		foreach (var child in transform.children.Where(c => c.gameObject.activeSelf))
			child.localPosition = new Vector3(0f, -cellHeight * row++, 0f);
		if (onReposition != null) onReposition();
	}
}

/// <summary>
/// Base of the tweens: a factor moves from 0 to 1 (or back) over duration seconds of frame time,
/// after delay; each step is drawn by OnUpdate, and onFinished runs at the end.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float delay { get; set; }
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float factor;
	float waited;
	int direction = 1;

	public static T Begin<T>(GameObject go, float duration, float delay = 0f) where T : UITweener, new()
	{
		T comp = go.GetComponent<T>() ?? go.AddComponent<T>();
		comp.duration = duration;
		comp.delay = delay;
		comp.factor = 0f;
		comp.waited = 0f;
		comp.direction = 1;
		comp.enabled = true;
		return comp;
	}

	void Update()
	{
		if (waited < delay)
		{
			waited += Time.deltaTime;
			return;
		}
		factor += direction * (duration > 0f ? Time.deltaTime / duration : 1f);
		bool finished = factor >= 1f || factor <= 0f;
		factor = System.Math.Clamp(factor, 0f, 1f);
		Sample(factor, finished);
		if (!finished) return;
		enabled = false;
		foreach (var d in onFinished.ToArray()) d.Execute();
	}

	public void Play(bool forward = true)
	{
		direction = forward ? 1 : -1;
		enabled = true;
	}

	/// <summary>Plays the other way from where the factor stands.</summary>
	public void Toggle()
	{
		Play(factor <= 0f);
	}

	public void ResetToBeginning()
	{
		waited = 0f;
		factor = direction < 0 ? 1f : 0f;
		Sample(factor, false);
	}

	public void Sample(float factor, bool isFinished)
	{
		OnUpdate(factor, isFinished);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	public virtual void SetStartToCurrentValue() { }
	public virtual void SetEndToCurrentValue() { }

	public void SetOnFinished(EventDelegate.Callback del)
	{
		onFinished.Clear();
		onFinished.Add(new EventDelegate(del));
	}
}

/// <summary>Tweens the alpha of the widget on its object.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 0f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		GetComponent<UIWidget>().alpha = Mathf.Lerp(from, to, factor);
	}
}

/// <summary>Tweens the scale of its object.</summary>
public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1f, 1f, 1f);
	public Vector3 to = new Vector3(1f, 1f, 1f);

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localScale = new Vector3(Mathf.Lerp(from.x, to.x, factor), Mathf.Lerp(from.y, to.y, factor), Mathf.Lerp(from.z, to.z, factor));
	}
}
