// Stand-in for NGUI's UIButtonScale: scales the target when hovered or pressed.
using UnityEngine;

public class UIButtonScale : MonoBehaviour
{
	public Transform tweenTarget;
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
	public float duration = 0.2f;

	[System.NonSerialized] Vector3 mScale;
	[System.NonSerialized] bool mStarted;

	void Start()
	{
		if (mStarted) return;
		mStarted = true;
		if (tweenTarget == null) tweenTarget = transform;
		mScale = tweenTarget.localScale;
	}

	/// <summary>
	/// Only a press is handled here. NGUI's UIButtonScale also scales on hover.
	/// </summary>
	void OnPress(bool isPressed)
	{
		if (!enabled) return;
		Start();
		TweenScale.Begin(tweenTarget.gameObject, duration, isPressed ? Vector3.Scale(mScale, pressed) : mScale).method = UITweener.Method.EaseInOut;
	}
}
