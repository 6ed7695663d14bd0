// Stand-in for NGUI's UIToggle: a checkbox / radio button; an "OnClick" message flips it, toggles in the same group
// exclude each other, the active sprite shows the state, onChange runs with UIToggle.current set.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
	public static List<UIToggle> list = new List<UIToggle>();
	public static UIToggle current;

	public int group;
	public UIWidget activeSprite;
	public bool invertSpriteState;
	public Animation activeAnimation;
	public bool startsActive;
	public bool instantTween;
	public bool optionCanBeNone;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[System.NonSerialized] bool mIsActive = true;
	[System.NonSerialized] bool mStarted;

	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set
		{
			if (!mStarted) startsActive = value;
			// the checked radio button of a group is unchecked only by checking another, unless the group may have none
			else if (group == 0 || value || optionCanBeNone) Set(value, true);
		}
	}

	public bool isChecked
	{
		get { return value; }
		set { this.value = value; }
	}

	public bool isColliderEnabled
	{
		get
		{
			Collider c = GetComponent<Collider>();
			return c == null || c.enabled;
		}
	}

	public static UIToggle GetActiveToggle(int group)
	{
		foreach (UIToggle t in list)
			if (t != null && t.group == group && t.mIsActive) return t;
		return null;
	}

	void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	void OnDisable() { list.Remove(this); }

	void Start()
	{
		if (mStarted) return;
		mIsActive = !startsActive;
		mStarted = true;
		Set(startsActive, true);
	}

	void OnClick()
	{
		if (enabled && isColliderEnabled) value = !value;
	}

	public void Set(bool state) { Set(state, true); }

	public void Set(bool state, bool notify)
	{
		if (!mStarted)
		{
			mIsActive = state;
			startsActive = state;
			if (activeSprite != null) activeSprite.alpha = invertSpriteState ? (state ? 0f : 1f) : (state ? 1f : 0f);
			return;
		}
		if (mIsActive == state) return;
		if (group != 0 && state)
		{
			foreach (UIToggle t in list.ToArray())
				if (t != this && t != null && t.group == group) t.Set(false, true);
		}
		mIsActive = state;
		if (activeSprite != null) activeSprite.alpha = invertSpriteState ? (state ? 0f : 1f) : (state ? 1f : 0f);
		if (notify && current == null)
		{
			UIToggle before = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = before; }
		}
	}
}
