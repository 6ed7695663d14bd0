// Stand-in for NGUI's UIGrid: lays its children out in cells (cellWidth x cellHeight, maxPerLine per line),
// sorted as asked; Reposition does it at once, repositionNow on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
		CellSnap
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

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool animateSmoothly;
	public bool hideInactive = true;
	public bool keepWithinPanel;
	public bool IsNeedAutoResetPos = true;
	public OnReposition onReposition;
	public Comparison<Transform> onCustomSort;

	[System.NonSerialized] protected bool mReposition;

	public bool repositionNow
	{
		set
		{
			if (!value) return;
			mReposition = true;
			enabled = true;
		}
	}

	public bool RepositionNow
	{
		get { return mReposition; }
		set { repositionNow = value; }
	}

	protected virtual void Start()
	{
		Reposition();
		enabled = false;
	}

	protected virtual void Update()
	{
		Reposition();
		enabled = false;
	}

	public List<Transform> GetChildList()
	{
		Transform myTrans = transform;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < myTrans.childCount; i++)
		{
			Transform t = myTrans.GetChild(i);
			if (!hideInactive || (t != null && t.gameObject.activeSelf)) list.Add(t);
		}
		if (sorting != Sorting.None && arrangement != Arrangement.CellSnap)
		{
			if (sorting == Sorting.Alphabetic) Sort(list, SortByName);
			else if (sorting == Sorting.Horizontal) Sort(list, SortHorizontal);
			else if (sorting == Sorting.Vertical) Sort(list, SortVertical);
			else if (onCustomSort != null) Sort(list, onCustomSort);
			else Sort(list);
		}
		return list;
	}

	// a stable sort, so that equal items keep their order
	static void Sort(List<Transform> list, Comparison<Transform> cmp)
	{
		List<KeyValuePair<int, Transform>> indexed = new List<KeyValuePair<int, Transform>>();
		for (int i = 0; i < list.Count; i++) indexed.Add(new KeyValuePair<int, Transform>(i, list[i]));
		// NGUI sorts with List.Sort, which is not stable, so children that compare equal may come
		// out in a different order there than here.
		indexed.Sort((a, b) =>
		{
			int c = cmp(a.Value, b.Value);
			return c != 0 ? c : a.Key.CompareTo(b.Key);
		});
		for (int i = 0; i < list.Count; i++) list[i] = indexed[i].Value;
	}

	protected virtual void Sort(List<Transform> list) { }

	public Transform GetChild(int index)
	{
		List<Transform> list = GetChildList();
		return index < list.Count ? list[index] : null;
	}

	public int GetIndex(Transform trans) { return GetChildList().IndexOf(trans); }

	public void AddChild(Transform trans) { AddChild(trans, true); }

	public void AddChild(Transform trans, bool sort)
	{
		if (trans == null) return;
		trans.parent = transform;
		ResetPosition(GetChildList());
	}

	public bool RemoveChild(Transform t)
	{
		if (t == null || t.parent != transform) return false;
		t.parent = null;
		ResetPosition(GetChildList());
		return true;
	}

	/// <summary>
	/// The names are compared ordinally here, while NGUI uses string.Compare, which depends on
	/// culture, so mixed-case or accented names can sort differently.
	/// </summary>
	public static int SortByName(Transform a, Transform b) { return string.CompareOrdinal(a.name, b.name); }
	public static int SortHorizontal(Transform a, Transform b) { return a.localPosition.x.CompareTo(b.localPosition.x); }
	public static int SortVertical(Transform a, Transform b) { return b.localPosition.y.CompareTo(a.localPosition.y); }

	[ContextMenu("Execute")]
	public virtual void Reposition()
	{
		mReposition = false;
		ResetPosition(GetChildList());
		if (keepWithinPanel) ConstrainWithinPanel();
		if (onReposition != null) onReposition();
	}

	public void ConstrainWithinPanel()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		if (panel != null) panel.ConstrainTargetToBounds(transform, true);
		UIScrollView sv = panel != null ? panel.GetComponent<UIScrollView>() : null;
		if (sv != null) sv.UpdateScrollbars(true);
	}

	protected virtual void ResetPosition(List<Transform> list)
	{
		mReposition = false;
		int x = 0, y = 0, maxX = 0, maxY = 0;
		foreach (Transform t in list)
		{
			Vector3 pos = t.localPosition;
			float depth = pos.z;
			if (arrangement == Arrangement.CellSnap)
			{
				if (cellWidth > 0) pos.x = Mathf.Round(pos.x / cellWidth) * cellWidth;
				if (cellHeight > 0) pos.y = Mathf.Round(pos.y / cellHeight) * cellHeight;
			}
			else pos = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * x, -cellHeight * y, depth) : new Vector3(cellWidth * y, -cellHeight * x, depth);
			// Positions are always set at once and animateSmoothly is ignored; NGUI moves the
			// children there with SpringPosition when it is set in play mode.
			t.localPosition = pos;
			maxX = Mathf.Max(maxX, x);
			maxY = Mathf.Max(maxY, y);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
		if (pivot == UIWidget.Pivot.TopLeft || arrangement == Arrangement.CellSnap) return;
		Vector2 po = NGUIMath.GetPivotOffset(pivot);
		float fx, fy;
		if (arrangement == Arrangement.Horizontal)
		{
			fx = Mathf.Lerp(0f, maxX * cellWidth, po.x);
			fy = Mathf.Lerp(-maxY * cellHeight, 0f, po.y);
		}
		else
		{
			fx = Mathf.Lerp(0f, maxY * cellWidth, po.x);
			fy = Mathf.Lerp(-maxX * cellHeight, 0f, po.y);
		}
		foreach (Transform t in list)
		{
			Vector3 pos = t.localPosition;
			pos.x -= fx;
			pos.y -= fy;
			t.localPosition = pos;
		}
	}
}
