/*
 * Treats a hit as visible unless the object is inactive in the hierarchy or carries a disabled or
 * fully transparent UIWidget.
 */
using UnityEngine;

/// <summary>
/// 拾取辅助：射线打到的物体在那一点上是否看得见（物体在场景里激活着，身上的界面控件没有透明到看不见）。
/// </summary>
public static class GfxUtils
{
	public static bool IsHitVisibal(Vector3 hitPoint, GameObject hitObj)
	{
		if (hitObj == null || !hitObj.activeInHierarchy)
		{
			return false;
		}
		UIWidget widget = hitObj.GetComponent<UIWidget>();
		if (widget != null && (!widget.enabled || widget.alpha <= 0f))
		{
			return false;
		}
		return true;
	}
}
