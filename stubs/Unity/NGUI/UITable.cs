// Stand-in for NGUI's UITable: lays its children out in columns, each cell as large as its widgets' bounds plus padding.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UITable : UIWidgetContainer
{
	public enum Direction
	{
		Down,
		Up
	}

	public enum Sorting
	{
		None,
		Alphabetic,
		Horizontal,
		Vertical,
		Custom
	}

	public delegate void OnReposition();

	public int columns;
	public Direction direction = Direction.Down;
	public Sorting sorting = Sorting.None;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public UIWidget.Pivot cellAlignment = UIWidget.Pivot.TopLeft;
	public bool hideInactive = true;
	public bool keepWithinPanel;
	public Vector2 padding = Vector2.zero;
	public OnReposition onReposition;
	public Comparison<Transform> onCustomSort;

	[NonSerialized] protected bool mReposition;

	public bool repositionNow
	{
		get { return mReposition; }
		set
		{
			if (!value) return;
			mReposition = true;
			enabled = true;
		}
	}

	protected virtual void Start()
	{
		Reposition();
		enabled = false;
	}

	protected virtual void LateUpdate()
	{
		if (mReposition) Reposition();
		enabled = false;
	}

	public List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		Transform myTrans = transform;
		for (int i = 0; i < myTrans.childCount; i++)
		{
			Transform t = myTrans.GetChild(i);
			if (!hideInactive || (t != null && t.gameObject.activeSelf)) list.Add(t);
		}
		if (sorting == Sorting.Alphabetic) list.Sort(UIGrid.SortByName);
		else if (sorting == Sorting.Horizontal) list.Sort(UIGrid.SortHorizontal);
		else if (sorting == Sorting.Vertical) list.Sort(UIGrid.SortVertical);
		else if (sorting == Sorting.Custom && onCustomSort != null) list.Sort(onCustomSort);
		return list;
	}

	[ContextMenu("Execute")]
	public virtual void Reposition()
	{
		mReposition = false;
		List<Transform> children = GetChildList();
		if (children.Count > 0) RepositionVariableSize(children);
		if (keepWithinPanel)
		{
			UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
			// NGUI also refreshes the scroll bars of the panel's UIScrollView after constraining;
			// nothing does that here.
			if (panel != null) panel.ConstrainTargetToBounds(transform, true);
		}
		if (onReposition != null) onReposition();
	}

	protected void RepositionVariableSize(List<Transform> children)
	{
		int cols = columns > 0 ? columns : children.Count;
		int rows = (children.Count + cols - 1) / cols;
		Bounds[,] bounds = new Bounds[rows, cols];
		float[] colWidth = new float[cols];
		float[] rowHeight = new float[rows];
		for (int i = 0; i < children.Count; i++)
		{
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(children[i], !hideInactive);
			Vector3 scale = children[i].localScale;
			b.min = Vector3.Scale(b.min, scale);
			b.max = Vector3.Scale(b.max, scale);
			int r = i / cols, c = i % cols;
			bounds[r, c] = b;
			colWidth[c] = Mathf.Max(colWidth[c], b.size.x);
			rowHeight[r] = Mathf.Max(rowHeight[r], b.size.y);
		}
		Vector2 po = NGUIMath.GetPivotOffset(cellAlignment);
		float y = 0f;
		for (int r = 0; r < rows; r++)
		{
			float x = 0f;
			for (int c = 0; c < cols; c++)
			{
				int i = r * cols + c;
				if (i >= children.Count) break;
				Bounds b = bounds[r, c];
				Transform t = children[i];
				Vector3 pos = t.localPosition;
				pos.x = padding.x + x - b.min.x + Mathf.Lerp(0f, colWidth[c] - b.size.x, po.x);
				if (direction == Direction.Down) pos.y = -padding.y - y - b.max.y + Mathf.Lerp(rowHeight[r] - b.size.y, 0f, po.y) * -1f;
				else pos.y = padding.y + y - b.min.y + Mathf.Lerp(0f, rowHeight[r] - b.size.y, po.y);
				t.localPosition = pos;
				x += colWidth[c] + padding.x * 2f;
			}
			y += rowHeight[r] + padding.y * 2f;
		}
		if (pivot == UIWidget.Pivot.TopLeft) return;
		Vector2 tp = NGUIMath.GetPivotOffset(pivot);
		Bounds all = NGUIMath.CalculateRelativeWidgetBounds(transform);
		float fx = Mathf.Lerp(0f, all.size.x, tp.x);
		float fy = Mathf.Lerp(-all.size.y, 0f, tp.y);
		foreach (Transform t in children)
		{
			Vector3 pos = t.localPosition;
			pos.x -= fx;
			pos.y -= fy;
			t.localPosition = pos;
		}
	}
}
