// Stand-in for NGUI's UIPanel: a clipping region (base region, offset, softness), depth, sorting and alpha.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
	public delegate void OnClippingMoved(UIPanel panel);
	public delegate void OnGeometryUpdated();

	public enum RenderQueue
	{
		Automatic,
		StartAt,
		Explicit
	}

	public static List<UIPanel> list = new List<UIPanel>();

	[SerializeField] float mAlpha = 1f;
	[SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	[SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
	[SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);
	[SerializeField] int mDepth;
	[SerializeField] int mSortingOrder;
	[SerializeField] string mSortingLayerName;
	[SerializeField] Vector2 mClipOffset = Vector2.zero;

	public OnClippingMoved onClipMove;
	public OnGeometryUpdated onGeometryUpdated;
	public RenderQueue renderQueue = RenderQueue.Automatic;
	public int startingRenderQueue = 3000;
	public bool widgetsAreStatic;
	public bool cullWhileDragging = true;
	public bool alwaysOnScreen;
	public bool anchorOffset;
	public bool softBorderPadding = true;
	public bool generateNormals;

	void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	void OnDisable() { list.Remove(this); }

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public int sortingOrder
	{
		get { return mSortingOrder; }
		set { mSortingOrder = value; }
	}

	public string sortingLayerName
	{
		get { return mSortingLayerName; }
		set { mSortingLayerName = value; }
	}

	public UIDrawCall.Clipping clipping
	{
		get { return mClipping; }
		set { mClipping = value; }
	}

	public bool hasClipping { get { return mClipping == UIDrawCall.Clipping.SoftClip || mClipping == UIDrawCall.Clipping.ConstrainButDontClip || mClipping == UIDrawCall.Clipping.TextureMask; } }
	/// <summary>
	/// Only this panel's own clipping counts here; NGUI's also counts clipping panels above it.
	/// </summary>
	public bool hasCumulativeClipping { get { return hasClipping; } }

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set
		{
			if (mClipOffset == value) return;
			mClipOffset = value;
			if (onClipMove != null) onClipMove(this);
		}
	}

	public Vector4 baseClipRegion
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}

	public Vector4 finalClipRegion
	{
		get
		{
			if (mClipping == UIDrawCall.Clipping.None)
			{
				Vector2 size = GetViewSize();
				return new Vector4(mClipOffset.x, mClipOffset.y, size.x, size.y);
			}
			return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
		}
	}

	public Vector2 clipSoftness
	{
		get { return mClipSoftness; }
		set { mClipSoftness = value; }
	}

	public float width { get { return GetViewSize().x; } }
	public float height { get { return GetViewSize().y; } }

	public UIPanel parentPanel
	{
		get
		{
			Transform t = transform.parent;
			return t != null ? NGUITools.FindInParents<UIPanel>(t.gameObject) : null;
		}
	}

	public Vector2 GetViewSize()
	{
		if (mClipping != UIDrawCall.Clipping.None) return new Vector2(mClipRange.z, mClipRange.w);
		UIRoot r = root;
		float h = r != null ? r.activeHeight : Screen.height;
		return new Vector2(h * Screen.width / Mathf.Max(1, Screen.height), h);
	}

	// bottom-left, top-left, top-right, bottom-right of the visible area, in local space
	public override Vector3[] localCorners
	{
		get
		{
			Vector4 cr = finalClipRegion;
			float x0 = cr.x - cr.z * 0.5f, y0 = cr.y - cr.w * 0.5f, x1 = x0 + cr.z, y1 = y0 + cr.w;
			return new[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
		}
	}

	// how far the rectangle [min, max] (panel space) must move to sit inside the visible area
	public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
	{
		Vector4 cr = finalClipRegion;
		float sx = mClipping == UIDrawCall.Clipping.SoftClip ? mClipSoftness.x : 0f;
		float sy = mClipping == UIDrawCall.Clipping.SoftClip ? mClipSoftness.y : 0f;
		Vector2 areaMin = new Vector2(cr.x - cr.z * 0.5f + sx, cr.y - cr.w * 0.5f + sy);
		Vector2 areaMax = new Vector2(cr.x + cr.z * 0.5f - sx, cr.y + cr.w * 0.5f - sy);
		return NGUIMath.ConstrainRect(min, max, areaMin, areaMax);
	}

	public bool ConstrainTargetToBounds(Transform target, bool immediate)
	{
		Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform, target);
		Vector3 offset = CalculateConstrainOffset(b.min, b.max);
		if (offset.sqrMagnitude <= 0f) return false;
		// The immediate flag is ignored and the target always jumps; NGUI with immediate false
		// animates it there with SpringPosition.
		target.localPosition += offset;
		return true;
	}

	public bool IsVisible(Vector3 worldPos)
	{
		if (mAlpha < 0.001f) return false;
		if (mClipping == UIDrawCall.Clipping.None || mClipping == UIDrawCall.Clipping.ConstrainButDontClip) return true;
		Vector3 p = transform.InverseTransformPoint(worldPos);
		Vector4 cr = finalClipRegion;
		return Mathf.Abs(p.x - cr.x) <= cr.z * 0.5f && Mathf.Abs(p.y - cr.y) <= cr.w * 0.5f;
	}

	public bool IsVisible(UIWidget w)
	{
		if (w == null || !w.enabled || !w.gameObject.activeInHierarchy || w.alpha < 0.001f) return false;
		if (mClipping == UIDrawCall.Clipping.None || mClipping == UIDrawCall.Clipping.ConstrainButDontClip) return true;
		Vector3[] c = w.worldCorners;
		Vector3[] mine = worldCorners;
		return !(c[2].x < mine[0].x || c[0].x > mine[2].x || c[2].y < mine[0].y || c[0].y > mine[2].y);
	}

	/// <summary>
	/// These are empty here, as nothing is drawn; NGUI's versions rebuild draw calls or re-sort
	/// widgets.
	/// </summary>
	public void Refresh() { }
	public override void SetRect(float x, float y, float width, float height) { mClipRange = new Vector4(x + width * 0.5f, y + height * 0.5f, width, height); }
	public void SetDirty() { }
	public void RebuildAllDrawCalls() { }
	public void SortWidgets() { }

	/// <summary>
	/// Panels of equal depth compare as equal here; NGUI breaks such ties by instance ID, so its
	/// order is never a tie.
	/// </summary>
	public static int CompareFunc(UIPanel a, UIPanel b) { return a.depth.CompareTo(b.depth); }
}
