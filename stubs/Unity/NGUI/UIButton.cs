// Stand-in for NGUI's UIButton: on an "OnClick" message, if enabled, runs its onClick EventDelegate list with
// UIButton.current set; its state picks the sprite (normal/hover/pressed/disabled) of the target UISprite.
// ClickTime is the least time (unscaled seconds) between two clicks of buttons that set it; lastClickTime the time of the last click.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
	public static UIButton current;
	public static float lastClickTime;

	public bool dragHighlight;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;
	public bool pixelSnap;
	public float ClickTime;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	[SerializeField] string mNormalSprite;
	[System.NonSerialized] UISprite mSprite;

	public override bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider col = GetComponent<Collider>();
			return col == null || col.enabled;
		}
		set
		{
			if (isEnabled == value) return;
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
			else enabled = value;
			SetState(value ? State.Normal : State.Disabled, false);
		}
	}

	public string normalSprite
	{
		get
		{
			if (!mInitDone) OnInit();
			return mNormalSprite;
		}
		set
		{
			if (!mInitDone) OnInit();
			mNormalSprite = value;
			if (mSprite != null && mState == State.Normal) mSprite.spriteName = value;
		}
	}

	protected override void OnInit()
	{
		base.OnInit();
		mSprite = mWidget as UISprite;
		if (mSprite != null && string.IsNullOrEmpty(mNormalSprite)) mNormalSprite = mSprite.spriteName;
	}

	void OnEnable()
	{
		if (!mInitDone) OnInit();
		SetState(isEnabled ? State.Normal : State.Disabled, true);
	}

	void OnClick()
	{
		if (current != null || !isEnabled) return;
		float now = Time.realtimeSinceStartup;
		if (ClickTime > 0f && now - lastClickTime < ClickTime) return;
		lastClickTime = now;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = null; }
	}

	void OnPress(bool isPressed)
	{
		if (isEnabled) SetState(isPressed ? State.Pressed : State.Normal, false);
	}

	public override void SetState(State state, bool immediate)
	{
		base.SetState(state, immediate);
		if (mSprite == null) return;
		string sp;
		switch (state)
		{
			case State.Hover: sp = string.IsNullOrEmpty(hoverSprite) ? mNormalSprite : hoverSprite; break;
			case State.Pressed: sp = string.IsNullOrEmpty(pressedSprite) ? mNormalSprite : pressedSprite; break;
			case State.Disabled: sp = string.IsNullOrEmpty(disabledSprite) ? mNormalSprite : disabledSprite; break;
			default: sp = mNormalSprite; break;
		}
		if (!string.IsNullOrEmpty(sp)) mSprite.spriteName = sp;
	}
}
