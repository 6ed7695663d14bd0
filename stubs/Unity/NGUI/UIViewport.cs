// Stand-in for NGUI's UIViewport: a camera viewport bounded by two UI transforms.
using UnityEngine;

public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;
}
