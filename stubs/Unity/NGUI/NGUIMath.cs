// Stand-in for NGUI's NGUIMath: widget bounds, pivot offsets, spring interpolation and rectangle constraining.
using UnityEngine;

public static class NGUIMath
{
	public static Vector2 GetPivotOffset(UIWidget.Pivot pv)
	{
		Vector2 v = Vector2.zero;
		if (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom) v.x = 0.5f;
		else if (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight) v.x = 1f;
		if (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right) v.y = 0.5f;
		else if (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight) v.y = 1f;
		return v;
	}

	public static UIWidget.Pivot GetPivot(Vector2 offset)
	{
		// Each axis is split into thirds here, so an x of 0.2 gives a left pivot; NGUI instead
		// checks for exactly 0 and 1 and takes any other value as the middle.
		int x = offset.x < 1f / 3f ? 0 : (offset.x > 2f / 3f ? 2 : 1);
		int y = offset.y < 1f / 3f ? 2 : (offset.y > 2f / 3f ? 0 : 1);
		return (UIWidget.Pivot)(y * 3 + x);
	}

	public static Bounds CalculateAbsoluteWidgetBounds(Transform trans)
	{
		// With no widget under trans this gives empty bounds at the origin, while NGUI's version
		// gives empty bounds at trans.position.
		return CalculateBounds(null, trans, false);
	}

	public static Bounds CalculateRelativeWidgetBounds(Transform trans) { return CalculateBounds(trans, trans, false); }
	public static Bounds CalculateRelativeWidgetBounds(Transform trans, bool considerInactive) { return CalculateBounds(trans, trans, considerInactive); }
	public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content) { return CalculateBounds(relativeTo, content, false); }
	public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, bool considerInactive) { return CalculateBounds(relativeTo, content, considerInactive); }

	// the box around the corners of every widget under content, in relativeTo's space (world space when null)
	static Bounds CalculateBounds(Transform relativeTo, Transform content, bool considerInactive)
	{
		if (content == null) return new Bounds(Vector3.zero, Vector3.zero);
		UIWidget[] widgets = content.GetComponentsInChildren<UIWidget>(considerInactive);
		bool any = false;
		Bounds b = new Bounds(Vector3.zero, Vector3.zero);
		foreach (UIWidget w in widgets)
		{
			if (!considerInactive && !w.enabled) continue;
			foreach (Vector3 c in w.worldCorners)
			{
				Vector3 p = relativeTo != null ? relativeTo.InverseTransformPoint(c) : c;
				if (!any) { b = new Bounds(p, Vector3.zero); any = true; }
				else b.Encapsulate(p);
			}
		}
		return b;
	}

	public static float SpringLerp(float strength, float deltaTime)
	{
		if (deltaTime > 1f) deltaTime = 1f;
		int ms = Mathf.RoundToInt(deltaTime * 1000f);
		float f = 0f;
		for (int i = 0; i < ms; i++) f = Mathf.Lerp(f, 1f, strength * 0.001f);
		return f;
	}

	public static float SpringLerp(float from, float to, float strength, float deltaTime) { return Mathf.Lerp(from, to, SpringLerp(strength, deltaTime)); }
	public static Vector2 SpringLerp(Vector2 from, Vector2 to, float strength, float deltaTime) { return Vector2.Lerp(from, to, SpringLerp(strength, deltaTime)); }
	public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime) { return Vector3.Lerp(from, to, SpringLerp(strength, deltaTime)); }
	public static Quaternion SpringLerp(Quaternion from, Quaternion to, float strength, float deltaTime) { return Quaternion.Slerp(from, to, SpringLerp(strength, deltaTime)); }

	// the offset that moves [minRect, maxRect] inside [minArea, maxArea] (a larger rect is kept covering the area)
	public static Vector2 ConstrainRect(Vector2 minRect, Vector2 maxRect, Vector2 minArea, Vector2 maxArea)
	{
		Vector2 offset = Vector2.zero;
		float contentX = maxRect.x - minRect.x, contentY = maxRect.y - minRect.y;
		float areaX = maxArea.x - minArea.x, areaY = maxArea.y - minArea.y;
		if (contentX > areaX) { float d = contentX - areaX; minArea.x -= d; maxArea.x += d; }
		if (contentY > areaY) { float d = contentY - areaY; minArea.y -= d; maxArea.y += d; }
		if (minRect.x < minArea.x) offset.x += minArea.x - minRect.x;
		if (maxRect.x > maxArea.x) offset.x -= maxRect.x - maxArea.x;
		if (minRect.y < minArea.y) offset.y += minArea.y - minRect.y;
		if (maxRect.y > maxArea.y) offset.y -= maxRect.y - maxArea.y;
		return offset;
	}

	public static int ColorToInt(Color c)
	{
		Color32 c32 = c;
		return (c32.r << 24) | (c32.g << 16) | (c32.b << 8) | c32.a;
	}

	public static Color IntToColor(int val)
	{
		return new Color32((byte)((val >> 24) & 0xFF), (byte)((val >> 16) & 0xFF), (byte)((val >> 8) & 0xFF), (byte)(val & 0xFF));
	}

	public static int ClampIndex(int val, int max) { return val < 0 ? 0 : (val < max ? val : max - 1); }
	public static float Wrap01(float val) { return val - Mathf.FloorToInt(val); }
}
