// Stand-in for NGUI's tweens (TweenPosition, TweenScale, TweenAlpha, TweenColor, TweenWidth, TweenHeight): each applies the UITweener factor to one value
// (positions, scales and sizes unclamped, as NGUI writes them, so bounces overshoot).
using UnityEngine;

/// <summary>
/// Each tween writes one value blended from `from` and `to` by the eased factor that Sample passes:
/// local position or scale, the alpha of a UIRect, or a UIWidget's colour, width or height,
/// rounded; without that component the setters do nothing.
/// </summary>
public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

	protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

	protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }
}

// Alpha of the UIRect (widget or panel) on the object, else of the first one below it.
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIRect rect
	{
		get
		{
			UIRect r = GetComponent<UIRect>();
			return r != null ? r : GetComponentInChildren<UIRect>();
		}
	}

	public float value
	{
		get { UIRect r = rect; return r != null ? r.alpha : 1f; }
		set { UIRect r = rect; if (r != null) r.alpha = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	public Color value
	{
		get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.color : Color.white; }
		set { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.color = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Color.Lerp(from, to, factor); }
}

public class TweenWidth : UITweener
{
	public int from = 100;
	public int to = 100;

	public int value
	{
		get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.width : 0; }
		set { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.width = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.RoundToInt(from * (1f - factor) + to * factor); }
}

public class TweenHeight : UITweener
{
	public int from = 100;
	public int to = 100;

	public int value
	{
		get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.height : 0; }
		set { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.height = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.RoundToInt(from * (1f - factor) + to * factor); }
}
