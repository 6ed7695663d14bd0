// Stand-in for NGUI's UIProgressBar: a value in [0, 1] (snapped to numberOfSteps) shown by the foreground widget
// (fill amount of a filled sprite, otherwise its width over the background's); onChange runs with current set.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
	public enum FillDirection
	{
		LeftToRight,
		RightToLeft,
		BottomToTop,
		TopToBottom
	}

	public delegate void OnDragFinished();

	public static UIProgressBar current;

	public OnDragFinished onDragFinished;
	public Transform thumb;
	public int numberOfSteps;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected UIWidget mBG;
	[SerializeField] protected UIWidget mFG;
	[SerializeField] protected float mValue = 1f;
	[SerializeField] protected FillDirection mFill = FillDirection.LeftToRight;

	[System.NonSerialized] int mFullWidth = -1;

	public UIWidget foregroundWidget
	{
		get { return mFG; }
		set { mFG = value; mFullWidth = -1; }
	}

	public UIWidget backgroundWidget
	{
		get { return mBG; }
		set { mBG = value; }
	}

	public FillDirection fillDirection
	{
		get { return mFill; }
		set { mFill = value; }
	}

	public float value
	{
		get
		{
			if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
			return mValue;
		}
		set { Set(value, true); }
	}

	public float alpha
	{
		get
		{
			if (mFG != null) return mFG.alpha;
			if (mBG != null) return mBG.alpha;
			return 1f;
		}
		set
		{
			if (mFG != null) mFG.alpha = value;
			if (mBG != null) mBG.alpha = value;
		}
	}

	protected void Start() { ForceUpdate(); }

	public void Set(float val, bool notify = true)
	{
		val = Mathf.Clamp01(val);
		if (mValue == val) return;
		float before = value;
		mValue = val;
		if (notify && before != value && current == null)
		{
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = null; }
		}
		ForceUpdate();
	}

	public virtual void ForceUpdate()
	{
		if (mFG == null) return;
		UIBasicSprite sp = mFG as UIBasicSprite;
		if (sp != null && sp.type == UIBasicSprite.Type.Filled)
		{
			sp.fillAmount = value;
			return;
		}
		// Resizing the foreground's width or height is this stub's own way; NGUI shows the value
		// through the foreground's draw region and also moves the thumb, which nothing here
		// touches.
		if (mFullWidth < 0) mFullWidth = mBG != null ? mBG.width : mFG.width;
		bool horizontal = mFill == FillDirection.LeftToRight || mFill == FillDirection.RightToLeft;
		if (horizontal) mFG.width = Mathf.RoundToInt(mFullWidth * value);
		else mFG.height = Mathf.RoundToInt((mBG != null ? mBG.height : mFG.height) * value);
	}
}
