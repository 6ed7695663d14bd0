// Stand-in for NGUI's UIPlayTween: plays the tweens of a target (and its children) of a tween group, and runs
// onFinished once they have all finished.
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
	public static UIPlayTween current;

	public GameObject tweenTarget;
	public int tweenGroup;
	public Trigger trigger = Trigger.OnClick;
	public Direction playDirection = Direction.Forward;
	public bool resetOnPlay;
	public bool resetIfDisabled;
	public bool includeChildren;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	[System.NonSerialized] int mActive;

	/// <summary>
	/// Only clicks start it here; NGUI's UIPlayTween also reacts to hover, press, select, toggle
	/// and other triggers.
	/// </summary>
	void OnClick()
	{
		if (enabled && trigger == Trigger.OnClick) Play(true);
	}

	public void Play(bool forward)
	{
		GameObject go = tweenTarget == null ? gameObject : tweenTarget;
		UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>(true) : go.GetComponents<UITweener>();
		bool forwardDir = playDirection == Direction.Reverse ? !forward : forward;
		mActive = 0;
		foreach (UITweener tw in tweens)
		{
			if (tw.tweenGroup != tweenGroup) continue;
			if (!NGUITools.GetActive(go)) go.SetActive(true);
			++mActive;
			if (playDirection == Direction.Toggle) tw.Toggle();
			else
			{
				if (resetOnPlay || (resetIfDisabled && !tw.enabled)) tw.ResetToBeginning();
				tw.Play(forwardDir);
			}
			EventDelegate.Add(tw.onFinished, OnFinished, true);
		}
	}

	void OnFinished()
	{
		if (--mActive != 0 || current != null) return;
		current = this;
		try { EventDelegate.Execute(onFinished); }
		finally { current = null; }
	}
}
