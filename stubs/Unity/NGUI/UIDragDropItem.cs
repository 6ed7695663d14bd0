// Stand-in for NGUI's UIDragDropItem: an item that can be dragged (there is no dragging in the console player).
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
	public enum Restriction
	{
		None,
		Horizontal,
		Vertical,
		PressAndHold
	}

	public Restriction restriction = Restriction.None;
	public bool cloneOnDrag;
	public float pressAndHoldDelay = 1f;
	public bool interactable = true;
}
