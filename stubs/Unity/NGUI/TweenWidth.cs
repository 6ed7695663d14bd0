// Stand-in for NGUI's TweenWidth: tweens the width of the widget on the GameObject.
using UnityEngine;

public class TweenWidth : UITweener
{
	public int from = 100;
	public int to = 100;
	public bool updateTable;

	public int value
	{
		get
		{
			UIWidget w = GetComponent<UIWidget>();
			return w != null ? w.width : 0;
		}
		set
		{
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) w.width = value;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = Mathf.RoundToInt(from * (1f - factor) + to * factor);
		// The search for the table repeats on every update and never clears updateTable, unlike
		// NGUI's TweenWidth.
		if (updateTable)
		{
			UITable table = NGUITools.FindInParents<UITable>(gameObject);
			if (table != null) table.repositionNow = true;
		}
	}

	public static TweenWidth Begin(UIWidget widget, float duration, int width)
	{
		TweenWidth comp = Begin<TweenWidth>(widget.gameObject, duration);
		comp.from = widget.width;
		comp.to = width;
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
