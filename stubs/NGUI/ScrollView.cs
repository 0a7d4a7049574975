// Stand-in for NGUI's UIPanel, UIScrollView and SpringPanel: clip region, content bounds, and the spring that centres a panel.
using UnityEngine;

public class UIPanel : UIRect
{
	[SerializeField] float mAlpha = 1f;

	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

	// Clip area in the panel's space: x, y = centre, z, w = size (NGUI's default 300 x 200).
	public Vector4 baseClipRegion = new Vector4(0f, 0f, 300f, 200f);
}

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted }

	public Movement movement = Movement.Horizontal;

	bool mHasStart;
	Vector3 mStartPos;

	public bool canMoveHorizontally { get { return movement == Movement.Horizontal || movement == Movement.Unrestricted; } }
	public bool canMoveVertically { get { return movement == Movement.Vertical || movement == Movement.Unrestricted; } }

	protected virtual void Start() { RememberStart(); }

	void RememberStart()
	{
		if (mHasStart) return;
		mHasStart = true;
		mStartPos = transform.localPosition;
	}

	// Scrolls back to the start: the panel returns to where it was when the scroll view started, any spring stops.
	public void ResetPosition()
	{
		RememberStart();
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;
		transform.localPosition = mStartPos;
	}

	// Bounds of the active widgets below (and on) this object, in this object's space.
	// Widgets are centred on their transform; rotations are ignored.
	public Bounds bounds
	{
		get
		{
			Transform root = transform;
			bool any = false;
			Bounds b = new Bounds(Vector3.zero, Vector3.zero);
			foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
			{
				if (w == null || !w.enabled || !w.gameObject.activeInHierarchy) continue;
				float hx = w.width * 0.5f, hy = w.height * 0.5f;
				for (int i = 0; i < 4; ++i)
				{
					Vector3 p = new Vector3((i & 1) == 0 ? -hx : hx, (i & 2) == 0 ? -hy : hy, 0f);
					Transform t = w.transform;
					for (; t != null && t != root; t = t.parent)
					{
						Vector3 s = t.localScale, o = t.localPosition;
						p = new Vector3(p.x * s.x + o.x, p.y * s.y + o.y, p.z * s.z + o.z);
					}
					if (t == null) continue;
					if (!any) { b = new Bounds(p, Vector3.zero); any = true; }
					else b.Encapsulate(p);
				}
			}
			return b;
		}
	}
}

// Moves a panel's localPosition toward a target with NGUI's spring (in real time), then disables itself.
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	float mLastReal;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.mLastReal = Time.realtimeSinceStartup;
		sp.enabled = true;
		return sp;
	}

	protected virtual void Update()
	{
		float now = Time.realtimeSinceStartup;
		float delta = now - mLastReal;
		mLastReal = now;
		if (delta < 0f) delta = 0f;
		if (delta > 1f) delta = 1f;

		// NGUIMath.SpringLerp: one Lerp toward the target per millisecond.
		int ms = Mathf.RoundToInt(delta * 1000f);
		float t = 1f - Mathf.Pow(1f - Mathf.Clamp01(0.001f * strength), ms);

		Vector3 from = transform.localPosition;
		Vector3 after = new Vector3(Mathf.Lerp(from.x, target.x, t), Mathf.Lerp(from.y, target.y, t), Mathf.Lerp(from.z, target.z, t));
		float dx = after.x - target.x, dy = after.y - target.y, dz = after.z - target.z;
		if (dx * dx + dy * dy + dz * dz < 0.01f)
		{
			after = target;
			enabled = false;
		}
		// Only localPosition moves in this stub. NGUI's SpringPanel also shifts the panel's
		// clipOffset by the opposite amount, so the clip area stays put, and calls onFinished once
		// it arrives.
		transform.localPosition = after;
	}
}
