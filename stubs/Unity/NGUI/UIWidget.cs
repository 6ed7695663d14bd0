// Stand-in for NGUI's UIWidget: a rectangle with size, pivot, depth and colour; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight
	}

	public enum AspectRatioSource
	{
		Free,
		BasedOnWidth,
		BasedOnHeight
	}

	public delegate void OnDimensionsChanged();
	public delegate void OnPostFillCallback(UIWidget widget, int bufferOffset, List<Vector3> verts, List<Vector2> uvs, List<Color> cols);

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth;

	public OnDimensionsChanged onChange;
	public bool autoResizeBoxCollider;
	public bool hideIfOffScreen;
	public AspectRatioSource keepAspectRatio = AspectRatioSource.Free;
	public float aspectRatio = 1f;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set
		{
			if (mPivot == value) return;
			Vector3 before = worldCorners[0];
			mPivot = value;
			Vector3 after = worldCorners[0];
			transform.position += before - after;
		}
	}

	public Pivot rawPivot
	{
		get { return mPivot; }
		set { mPivot = value; }
	}

	public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(mPivot); } }

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	/// <summary>
	/// Only the widget's own depth is returned here, whereas NGUI adds its panel's depth times
	/// 1000.
	/// </summary>
	public int raycastDepth { get { return mDepth; } }

	public virtual int minWidth { get { return 2; } }
	public virtual int minHeight { get { return 2; } }

	public int width
	{
		get { return mWidth; }
		set
		{
			int w = Mathf.Max(value, minWidth);
			if (w == mWidth) return;
			mWidth = w;
			if (keepAspectRatio == AspectRatioSource.BasedOnWidth) mHeight = Mathf.RoundToInt(mWidth / aspectRatio);
			DimensionsChanged();
		}
	}

	public int height
	{
		get { return mHeight; }
		set
		{
			int h = Mathf.Max(value, minHeight);
			if (h == mHeight) return;
			mHeight = h;
			if (keepAspectRatio == AspectRatioSource.BasedOnHeight) mWidth = Mathf.RoundToInt(mHeight * aspectRatio);
			DimensionsChanged();
		}
	}

	public Vector2 localSize
	{
		get { return new Vector2(mWidth, mHeight); }
	}

	public Vector3 localCenter
	{
		get
		{
			Vector3[] c = localCorners;
			return Vector3.Lerp(c[0], c[2], 0.5f);
		}
	}

	public Vector4 drawingDimensions
	{
		get
		{
			Vector2 o = pivotOffset;
			float x0 = -o.x * mWidth, y0 = -o.y * mHeight;
			return new Vector4(x0, y0, x0 + mWidth, y0 + mHeight);
		}
	}

	// bottom-left, top-left, top-right, bottom-right
	public override Vector3[] localCorners
	{
		get
		{
			Vector2 o = pivotOffset;
			float x0 = -o.x * mWidth, y0 = -o.y * mHeight, x1 = x0 + mWidth, y1 = y0 + mHeight;
			return new[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
		}
	}

	/// <summary>
	/// No panel clipping is checked here, unlike NGUI, whose widgets also count as hidden when
	/// culled by their panel.
	/// </summary>
	public bool isVisible { get { return enabled && gameObject.activeInHierarchy && finalAlpha > 0.001f; } }

	public UIPanel panel
	{
		get { return NGUITools.FindInParents<UIPanel>(gameObject); }
		// The assigned panel is dropped and the getter always searches the parents, unlike NGUI,
		// which keeps the assigned panel.
		set { }
	}

	public virtual Texture mainTexture { get; set; }
	public virtual Material material { get; set; }
	public virtual Shader shader { get; set; }

	void DimensionsChanged()
	{
		if (autoResizeBoxCollider) ResizeCollider();
		if (onChange != null) onChange();
	}

	public void ResizeCollider()
	{
		BoxCollider box = GetComponent<BoxCollider>();
		if (box == null) return;
		Vector4 d = drawingDimensions;
		box.center = new Vector3((d.x + d.z) * 0.5f, (d.y + d.w) * 0.5f, box.center.z);
		box.size = new Vector3(d.z - d.x, d.w - d.y, box.size.z);
	}

	public virtual void MakePixelPerfect()
	{
		Vector3 pos = transform.localPosition;
		pos.x = Mathf.Round(pos.x);
		pos.y = Mathf.Round(pos.y);
		transform.localPosition = pos;
	}

	/// <summary>
	/// Both do nothing here, whereas NGUI marks the widget for rebuilding in its panel's geometry.
	/// </summary>
	public virtual void SetDirty() { }
	public virtual void MarkAsChanged() { }

	public override void SetRect(float x, float y, float width, float height)
	{
		Vector2 po = pivotOffset;
		float fx = Mathf.Lerp(x, x + width, po.x);
		float fy = Mathf.Lerp(y, y + height, po.y);
		int w = Mathf.FloorToInt(width + 0.5f), h = Mathf.FloorToInt(height + 0.5f);
		if (po.x == 0.5f) w = (w >> 1) << 1;
		if (po.y == 0.5f) h = (h >> 1) << 1;
		transform.localPosition = new Vector3(Mathf.Floor(fx + 0.5f), Mathf.Floor(fy + 0.5f), transform.localPosition.z);
		this.width = w;
		this.height = h;
	}

	public void SetDimensions(int w, int h)
	{
		mWidth = Mathf.Max(w, minWidth);
		mHeight = Mathf.Max(h, minHeight);
		DimensionsChanged();
	}

	public float CalculateFinalAlpha(int frameID) { return finalAlpha; }
}
