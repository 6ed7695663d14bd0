// Stand-in for NGUI's TweenScale: tweens the transform's local scale from -> to (and repositions the parent table if asked).
using UnityEngine;

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	public bool updateTable;

	public Transform cachedTransform { get { return transform; } }

	public Vector3 value
	{
		get { return transform.localScale; }
		set { transform.localScale = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = from * (1f - factor) + to * factor;
		// The table is searched for on every update, and updateTable stays on when none is found.
		// NGUI's TweenScale caches the table, or clears the flag.
		if (updateTable)
		{
			UITable table = NGUITools.FindInParents<UITable>(gameObject);
			if (table != null) table.repositionNow = true;
		}
	}

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = Begin<TweenScale>(go, duration);
		comp.from = comp.value;
		comp.to = scale;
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
