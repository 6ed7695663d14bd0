// Stand-in for NGUI's UIScrollBar: a slider whose foreground is a bar of barSize.
using UnityEngine;

public class UIScrollBar : UISlider
{
	[SerializeField] protected float mSize = 1f;

	public float barSize
	{
		get { return mSize; }
		set { mSize = Mathf.Clamp01(value); }
	}

	public float scrollValue
	{
		get { return value; }
		set { this.value = value; }
	}

	public override void ForceUpdate() { }
}
