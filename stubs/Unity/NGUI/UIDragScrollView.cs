// Stand-in for NGUI's UIDragScrollView: passes the press/drag/scroll messages a widget receives to its scroll view,
// and to the callbacks set on it. A callback answers whether the scroll view still gets the message (false keeps it
// from the scroll view).
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
	public delegate bool Callback<T>(T arg);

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
		if (OnPressCall != null && !OnPressCall(pressed)) return;
		UIScrollView sv = Find();
		if (sv != null && enabled && NGUITools.GetActive(gameObject)) sv.Press(pressed);
	}

	void OnDrag(Vector2 delta)
	{
		if (OnDragCall != null && !OnDragCall(delta)) return;
		UIScrollView sv = Find();
		if (sv != null && NGUITools.GetActive(this)) sv.Drag();
	}

	void OnScroll(float delta)
	{
		if (OnScrollCall != null && !OnScrollCall(delta)) return;
		UIScrollView sv = Find();
		if (sv != null && NGUITools.GetActive(this)) sv.Scroll(delta);
	}
}
