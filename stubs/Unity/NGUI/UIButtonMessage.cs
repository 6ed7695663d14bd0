// Stand-in for NGUI's UIButtonMessage: a button wired in the prefab, on its trigger (a click), sends the message
// functionName to the target (by default its own GameObject), as the prefab's button calls a window's public method.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnDoubleClick
	}

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren;

	void OnClick()
	{
		if (enabled && trigger == Trigger.OnClick) Send();
	}

	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		GameObject go = target != null ? target : gameObject;
		if (includeChildren) go.BroadcastMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
