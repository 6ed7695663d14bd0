// Stand-in for NGUI's UIAnchor: places its transform at a side of the container widget (or of the screen);
// ExcuteUpdate does it at once.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public enum Side
	{
		BottomLeft,
		Left,
		TopLeft,
		Top,
		TopRight,
		Right,
		BottomRight,
		Bottom,
		Center
	}

	public Camera uiCamera;
	public GameObject container;
	public Side side = Side.Center;
	public bool runOnlyOnce = true;
	public Vector2 relativeOffset = Vector2.zero;
	public Vector2 pixelOffset = Vector2.zero;

	void Start() { ExcuteUpdate(); }

	void Update() { ExcuteUpdate(); }

	public void ExcuteUpdate()
	{
		// With no widget or panel as container, the transform is left where it is. NGUI's UIAnchor
		// instead anchors to the camera's screen rectangle.
		UIWidget w = container != null ? container.GetComponent<UIWidget>() : null;
		UIPanel p = w == null && container != null ? container.GetComponent<UIPanel>() : null;
		if (w != null || p != null)
		{
			Vector3[] c = w != null ? w.worldCorners : p.worldCorners;
			float fx = side == Side.BottomLeft || side == Side.Left || side == Side.TopLeft ? 0f : (side == Side.TopRight || side == Side.Right || side == Side.BottomRight ? 1f : 0.5f);
			float fy = side == Side.BottomLeft || side == Side.Bottom || side == Side.BottomRight ? 0f : (side == Side.TopLeft || side == Side.Top || side == Side.TopRight ? 1f : 0.5f);
			Vector3 pos = new Vector3(Mathf.Lerp(c[0].x, c[2].x, fx + relativeOffset.x), Mathf.Lerp(c[0].y, c[2].y, fy + relativeOffset.y), transform.position.z);
			transform.position = pos;
			if (pixelOffset != Vector2.zero) transform.localPosition += new Vector3(pixelOffset.x, pixelOffset.y, 0f);
		}
		if (runOnlyOnce && Application.isPlaying) enabled = false;
	}
}
