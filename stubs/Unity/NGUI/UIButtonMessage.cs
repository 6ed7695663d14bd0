// Stand-in for NGUI's UIButtonMessage: a button wired in the prefab sends, on a click, the message functionName to
// the target (by default its own GameObject), as the prefab's button calls a window's public method.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		if (!enabled || string.IsNullOrEmpty(functionName)) return;
		GameObject go = target != null ? target : gameObject;
		go.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
