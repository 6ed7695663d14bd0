// Stand-in for NGUI's TweenAlpha: tweens the alpha of the widget or panel on (or under) the GameObject.
using UnityEngine;

public class TweenAlpha : UITweener
{
	[Range(0f, 1f)] public float from = 1f;
	[Range(0f, 1f)] public float to = 1f;

	[System.NonSerialized] UIRect mRect;

	/// <summary>
	/// Only a UIRect on the object or a child is found here. NGUI's TweenAlpha can also drive a
	/// SpriteRenderer or a renderer's material.
	/// </summary>
	UIRect Target()
	{
		if (mRect == null)
		{
			mRect = GetComponent<UIRect>();
			if (mRect == null) mRect = GetComponentInChildren<UIRect>();
		}
		return mRect;
	}

	public float value
	{
		get
		{
			UIRect r = Target();
			return r != null ? r.alpha : 1f;
		}
		set
		{
			UIRect r = Target();
			if (r != null) r.alpha = value;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha) { return Begin(go, duration, alpha, 0f); }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha, float delay)
	{
		TweenAlpha comp = Begin<TweenAlpha>(go, duration, delay);
		comp.from = comp.value;
		comp.to = alpha;
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}

	public override void SetStartToCurrentValue() { from = value; }
	public override void SetEndToCurrentValue() { to = value; }
}
