/*
 * Counts a label's number from the from value to the to value. The label is cached on first use,
 * and each value passes through Format, which TweenCombatText overrides.
 */
using UnityEngine;

/// <summary>
/// 数字滚动：把同一物体（或其子物体）上文字的数字从 from 滚到 to（战力变化、数值增长的表现）。
/// </summary>
public class TweenText : UITweener
{
	public long from;
	public long to;

	private UILabel mLabel;

	protected UILabel Target()
	{
		if (mLabel == null)
		{
			mLabel = GetComponent<UILabel>();
			if (mLabel == null)
			{
				mLabel = GetComponentInChildren<UILabel>();
			}
		}
		return mLabel;
	}

	/// <summary>当前显示的数值</summary>
	public long value { get; private set; }

	protected virtual string Format(long nValue)
	{
		return nValue.ToString();
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		// On the final frame the exact to value is shown. Otherwise the step is truncated: going
		// from 100 to 200 at factor 0.256 gives 125.
		value = isFinished && factor >= 1f ? to : from + (long)((to - from) * (double)factor);
		UILabel label = Target();
		if (label != null)
		{
			label.text = Format(value);
		}
	}
}
