/*
 * Drives the progress bar on the same object from the from value to the to value. The bar is
 * cached on first use, and the tween does nothing if no bar exists.
 */
using UnityEngine;

/// <summary>
/// 进度条补间：把同一物体上进度条（UIProgressBar / UISlider）的值从 from 补到 to。
/// </summary>
public class TweenSlider : UITweener
{
	[Range(0f, 1f)] public float from;
	[Range(0f, 1f)] public float to = 1f;

	private UIProgressBar mBar;

	private UIProgressBar Target()
	{
		if (mBar == null)
		{
			mBar = GetComponent<UIProgressBar>();
		}
		return mBar;
	}

	public float value
	{
		get
		{
			UIProgressBar bar = Target();
			return bar != null ? bar.value : 0f;
		}
		set
		{
			UIProgressBar bar = Target();
			if (bar != null)
			{
				bar.value = value;
			}
		}
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		// Mathf.Lerp clamps factor to the range 0 to 1, so an overshooting curve never pushes the
		// bar outside from and to.
		value = Mathf.Lerp(from, to, factor);
	}

	public override void SetStartToCurrentValue()
	{
		from = value;
	}

	public override void SetEndToCurrentValue()
	{
		to = value;
	}
}
