// Stand-in for NGUI's UIButtonColor, UIButton and UIToggle: colour, sprite and checkbox state of buttons.
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	// The object whose widget changes colour; this object when left null.
	// A property, so that the host's filling of null Object fields with placeholders leaves it null.
	public GameObject tweenTarget { get; set; }
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);

	bool mInitDone;
	bool mPressed;
	Color mDefaultColor = Color.white;

	protected GameObject target { get { return tweenTarget != null ? tweenTarget : gameObject; } }

	// The widget's colour when not pressed; setting it recolours the widget (as NGUI).
	public Color defaultColor
	{
		get { Init(); return mDefaultColor; }
		set { Init(); mDefaultColor = value; if (!mPressed) SetColor(value); }
	}

	void Init()
	{
		if (mInitDone) return;
		mInitDone = true;
		UIWidget w = target.GetComponent<UIWidget>();
		if (w != null) mDefaultColor = w.color;
	}

	protected virtual void Start() { Init(); }

	protected virtual void OnPress(bool isPressed)
	{
		if (!enabled) return;
		Init();
		mPressed = isPressed;
		SetColor(isPressed ? pressed : mDefaultColor);
	}

	protected virtual void OnDisable()
	{
		if (mInitDone && mPressed) SetColor(mDefaultColor);
		mPressed = false;
	}

	void SetColor(Color c)
	{
		UIWidget w = target.GetComponent<UIWidget>();
		if (w != null) w.color = c;
	}
}

public class UIButton : UIButtonColor
{
	// What the inspector wired to the button's click, run as NGUI does.
	public List<EventDelegate> onClick = new List<EventDelegate>();

	string mNormalSprite;
	bool mSpriteRead;

	protected virtual void OnClick() { if (enabled) EventDelegate.Execute(onClick); }

	// The sprite shown when idle; setting it sets the target UISprite's spriteName.
	public string normalSprite
	{
		get
		{
			if (!mSpriteRead)
			{
				mSpriteRead = true;
				UISprite s = target.GetComponent<UISprite>();
				if (s != null) mNormalSprite = s.spriteName;
			}
			return mNormalSprite;
		}
		set
		{
			mSpriteRead = true;
			mNormalSprite = value;
			UISprite s = target.GetComponent<UISprite>();
			if (s != null) s.spriteName = value;
		}
	}
}

public class UIToggle : MonoBehaviour
{
	// Shown (alpha 1) when checked, hidden (alpha 0) when not (a property: see UIButtonColor.tweenTarget).
	public UIWidget activeSprite { get; set; }

	[SerializeField] bool mValue;

	public bool value
	{
		get { return mValue; }
		set
		{
			mValue = value;
			if (activeSprite != null) activeSprite.alpha = value ? 1f : 0f;
		}
	}

	// A click flips the checkbox, as NGUI's.
	protected virtual void OnClick() { if (enabled) value = !value; }
}

// NGUI's UIButtonMessage: a click sends functionName to the target object, as a scene or prefab wires a button.
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		if (enabled) target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
