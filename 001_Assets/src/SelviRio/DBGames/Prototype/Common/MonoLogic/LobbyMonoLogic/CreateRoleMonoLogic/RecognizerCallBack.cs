using UnityEngine;

/// <summary>
/// Receives the gesture messages that FingerGestures' recognizers send to their target object ("OnMyDrag",
/// "OnPinch", "OnTap" ...) and hands each gesture to the delegate set for it. Logic that is not a component of the
/// object (it cannot receive messages) listens this way. A handler that is itself a component of this object gets
/// the message from the recognizer directly, so it is not called a second time here.
/// </summary>
public class RecognizerCallBack : MonoBehaviour
{
	public delegate void GestureDelegate(object gesture);

	public GestureDelegate DragDel;
	public GestureDelegate PinchDel;
	public GestureDelegate TapDel;
	public GestureDelegate SwipeDel;

	private void Forward(GestureDelegate del, object gesture)
	{
		if (del == null)
		{
			return;
		}
		Component target = del.Target as Component;
		if (target != null && target != this && target.gameObject == gameObject)
		{
			return;
		}
		del(gesture);
	}

	public void OnMyDrag(object gesture)
	{
		Forward(DragDel, gesture);
	}

	public void OnDrag(object gesture)
	{
		Forward(DragDel, gesture);
	}

	public void OnPinch(object gesture)
	{
		Forward(PinchDel, gesture);
	}

	public void OnTap(object gesture)
	{
		Forward(TapDel, gesture);
	}

	public void OnSwipe(object gesture)
	{
		Forward(SwipeDel, gesture);
	}
}
