// Stand-in for NGUI's UIWrapContent: lays its children one itemSize apart along the scroll view's direction and asks
// onInitializeItem to fill each for its real index (between minIndex and maxIndex when they differ).
using System.Collections.Generic;
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

	public int itemSize = 100;
	public bool cullContent = true;
	public int minIndex;
	public int maxIndex;
	public bool hideInactive;
	public bool IsChangeScale;
	public OnInitializeItem onInitializeItem;

	[System.NonSerialized] protected List<Transform> mChildren = new List<Transform>();
	[System.NonSerialized] protected bool mHorizontal;

	protected virtual void Start()
	{
		SortBasedOnScrollMovement();
		WrapContent();
	}

	void CacheScrollView()
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		mHorizontal = sv == null || sv.movement == UIScrollView.Movement.Horizontal;
	}

	[ContextMenu("Sort Based on Scroll Movement")]
	public virtual void SortBasedOnScrollMovement()
	{
		CacheScrollView();
		Collect();
		if (mHorizontal) mChildren.Sort(UIGrid.SortHorizontal);
		else mChildren.Sort(UIGrid.SortVertical);
		ResetChildPositions();
	}

	[ContextMenu("Sort Alphabetically")]
	public virtual void SortAlphabetically()
	{
		CacheScrollView();
		Collect();
		mChildren.Sort(UIGrid.SortByName);
		ResetChildPositions();
	}

	void Collect()
	{
		mChildren.Clear();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (hideInactive && !t.gameObject.activeInHierarchy) continue;
			mChildren.Add(t);
		}
	}

	protected virtual void ResetChildPositions()
	{
		for (int i = 0; i < mChildren.Count; i++)
		{
			Transform t = mChildren[i];
			t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
			UpdateItem(t, i);
		}
	}

	/// <summary>
	/// Does nothing here, whereas NGUI moves children that leave the panel's bounds to the other
	/// end and initializes them again.
	/// </summary>
	public virtual void WrapContent() { }

	protected virtual void UpdateItem(Transform item, int index)
	{
		if (onInitializeItem == null) return;
		int realIndex = mHorizontal ? Mathf.RoundToInt(item.localPosition.x / itemSize) : Mathf.RoundToInt(-item.localPosition.y / itemSize);
		if (minIndex == maxIndex || (minIndex <= realIndex && realIndex <= maxIndex))
		{
			item.gameObject.SetActive(true);
			onInitializeItem(item.gameObject, index, realIndex);
		}
		else if (cullContent) item.gameObject.SetActive(false);
	}
}
