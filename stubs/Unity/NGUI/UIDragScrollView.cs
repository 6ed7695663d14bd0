// Stand-in for NGUI's UIDragScrollView: passes the press/drag/scroll messages a widget receives to its scroll view,
// and to the callbacks set on it.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
	public delegate void Callback<T>(T arg);

	public UIScrollView scrollView;
	public Callback<bool> OnPressCall;
	public Callback<Vector2> OnDragCall;
	public Callback<float> OnScrollCall;

	UIScrollView Find()
	{
		if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
		return scrollView;
	}

	void OnPress(bool pressed)
	{
		UIScrollView sv = Find();
		if (sv != null && enabled && NGUITools.GetActive(gameObject)) sv.Press(pressed);
		if (OnPressCall != null) OnPressCall(pressed);
	}

	void OnDrag(Vector2 delta)
	{
		UIScrollView sv = Find();
		if (sv != null && NGUITools.GetActive(this)) sv.Drag();
		if (OnDragCall != null) OnDragCall(delta);
	}

	void OnScroll(float delta)
	{
		UIScrollView sv = Find();
		if (sv != null && NGUITools.GetActive(this)) sv.Scroll(delta);
		if (OnScrollCall != null) OnScrollCall(delta);
	}
}
