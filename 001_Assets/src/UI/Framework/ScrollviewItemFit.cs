/*
 * Scrolls the nearest parent UIScrollView so this item lands on the centre of the panel's clip
 * region. The item's position is taken in the scroll view's local space. Nothing happens if there
 * is no scroll view or panel.
 */
using UnityEngine;

/// <summary>
/// 挂在滚动列表的某一项上：MoveToCenter 把所在的滚动区移到让这一项处在可见区中间（再偏 offset），
/// 用于打开界面时自动滚到选中的那一项。竖向滚动区按 y，横向按 x。
/// </summary>
public class ScrollviewItemFit : MonoBehaviour
{
	public void MoveToCenter(float offset = 0f)
	{
		UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (scrollView == null)
		{
			return;
		}
		UIPanel panel = scrollView.panel;
		if (panel == null)
		{
			return;
		}
		Transform svTrans = scrollView.transform;
		Vector3 itemPos = svTrans.InverseTransformPoint(transform.position);
		Vector4 clip = panel.baseClipRegion;
		Vector2 clipOffset = panel.clipOffset;
		Vector3 move;
		if (scrollView.movement == UIScrollView.Movement.Vertical)
		{
			float center = clip.y + clipOffset.y;
			// Example: clip y 0 plus clipOffset y -200 gives a centre of -200. An item at local y
			// -350 gives a move of +150 plus offset. RestrictWithinBounds then pulls the content
			// back if that overshoots its bounds.
			move = new Vector3(0f, center - itemPos.y + offset, 0f);
		}
		else
		{
			float center = clip.x + clipOffset.x;
			move = new Vector3(center - itemPos.x + offset, 0f, 0f);
		}
		scrollView.MoveRelative(move);
		scrollView.RestrictWithinBounds(true);
	}
}
