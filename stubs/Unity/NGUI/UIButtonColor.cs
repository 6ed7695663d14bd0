// Stand-in for NGUI's UIButtonColor: a button's state (normal, hover, pressed, disabled) and its state colours,
// applied to the target widget.
using UnityEngine;

/// <summary>
/// There are no OnHover or OnPress handlers here. NGUI's UIButtonColor changes its own state on
/// hover and press.
/// </summary>
public class UIButtonColor : UIWidgetContainer
{
	public enum State
	{
		Normal,
		Hover,
		Pressed,
		Disabled
	}

	public GameObject tweenTarget;
	public Color hover = new Color(0.88f, 0.78f, 0.59f, 1f);
	public Color pressed = new Color(0.72f, 0.64f, 0.47f, 1f);
	public Color disabledColor = Color.grey;
	public float duration = 0.2f;

	[System.NonSerialized] protected State mState = State.Normal;
	[System.NonSerialized] protected bool mInitDone;
	[System.NonSerialized] protected Color mDefaultColor;
	[System.NonSerialized] protected UIWidget mWidget;

	public State state
	{
		get { return mState; }
		set { SetState(value, false); }
	}

	public Color defaultColor
	{
		get
		{
			if (!mInitDone) OnInit();
			return mDefaultColor;
		}
		set
		{
			if (!mInitDone) OnInit();
			mDefaultColor = value;
			if (mState == State.Normal && mWidget != null) mWidget.color = value;
		}
	}

	public virtual bool isEnabled
	{
		get { return enabled; }
		set { enabled = value; }
	}

	protected virtual void OnInit()
	{
		mInitDone = true;
		if (tweenTarget == null) tweenTarget = gameObject;
		mWidget = tweenTarget.GetComponent<UIWidget>();
		mDefaultColor = mWidget != null ? mWidget.color : Color.white;
	}

	protected virtual void Awake()
	{
		if (!mInitDone) OnInit();
	}

	/// <summary>
	/// The colour is set at once, and instant and duration are ignored. NGUI tweens it with
	/// TweenColor unless instant.
	/// </summary>
	public virtual void SetState(State state, bool instant)
	{
		if (!mInitDone) OnInit();
		mState = state;
		if (mWidget == null) return;
		switch (state)
		{
			case State.Hover: mWidget.color = hover; break;
			case State.Pressed: mWidget.color = pressed; break;
			case State.Disabled: mWidget.color = disabledColor; break;
			default: mWidget.color = mDefaultColor; break;
		}
	}

	public void ResetDefaultColor() { defaultColor = mDefaultColor; }
	public void CacheDefaultColor() { if (!mInitDone) OnInit(); }
}
