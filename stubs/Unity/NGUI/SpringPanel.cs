// Stand-in for NGUI's SpringPanel: moves a panel's transform toward a target over frames (shifting its clip offset
// back, as a scroll does), then calls onFinished.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public static SpringPanel current;

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	void Update()
	{
		AdvanceTowardsPosition();
	}

	protected virtual void AdvanceTowardsPosition()
	{
		Vector3 before = transform.localPosition;
		Vector3 after = NGUIMath.SpringLerp(before, target, strength, Time.unscaledDeltaTime);
		bool done = (after - target).sqrMagnitude < 0.01f;
		if (done)
		{
			after = target;
			enabled = false;
		}
		Move(after - before);
		if (done && onFinished != null)
		{
			current = this;
			// Here current is cleared even when onFinished throws, while NGUI sets and clears it
			// around a plain call, so it stays set there.
			try { onFinished(); }
			finally { current = null; }
		}
	}

	void Move(Vector3 offset)
	{
		UIScrollView sv = GetComponent<UIScrollView>();
		if (sv != null)
		{
			sv.MoveRelative(offset);
			return;
		}
		transform.localPosition += offset;
		UIPanel p = GetComponent<UIPanel>();
		if (p != null)
		{
			Vector2 co = p.clipOffset;
			co.x -= offset.x;
			co.y -= offset.y;
			p.clipOffset = co;
		}
	}

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}
