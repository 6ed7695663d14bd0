/*
 * Replaces UI tweens by jumping straight to each animation's end state and firing its callbacks
 * synchronously, before the call returns. End states include showing or hiding the object, setting
 * its scale, or laying out a grid. The enums only give callers type values to pass. The duration,
 * offset, delay, index, bImmediately and param arguments are accepted but never read, and each
 * method checks its objects for null.
 */
using System;
using UnityEngine;

/// <summary>
/// 界面与面板的弹出、关闭、滑入动画。动画只是表现：这里直接到达动画的终态（弹出的面板显示、缩放为 1、
/// 回到原位；关闭的面板隐藏），然后调用完成回调。动画种类（各界面各自的枚举或数字）不影响终态。
/// </summary>
public static class UIAnimationUtil
{
	public enum AnimationType
	{
		ANIMATION_POP,
	}

	public enum CommonShowUIType
	{
		ChangeX0Y0,
		ChangeY3X0,
	}

	public enum TYPE
	{
		FROM_SIDE,
	}

	public enum UIAnimationStyle
	{
		PopFromCenter,
	}

	public enum EUIAnimationType
	{
		Enlarge,
	}

	public enum POP_UI_TYPE
	{
		ONLY_SCALE_UI,
	}

	public enum PopType
	{
		Type_2,
	}

	public enum UIAnimaType
	{
		ToBigger,
	}

	/// <summary>弹出面板：显示出来、缩放为 1，再回调 onFinish。enableCollider：动画期间面板的碰撞体是否可点；
	/// 动画在这里立即结束，结束时碰撞体总是可点的，所以它不改变终态。</summary>
	public static void AddPopUIAnimation(object animType, GameObject go, bool enableCollider = false, EventDelegate.Callback onFinish = null, object param = null)
	{
		// When go is null this returns before onFinish, so the caller's finish callback never
		// runs. CommonCloseUI, by contrast, still calls its callbacks.
		if (go == null)
		{
			return;
		}
		go.SetActive(true);
		go.transform.localScale = Vector3.one;
		// onFinish runs after the panel is active and at scale 1, so the callback sees the final
		// state.
		if (onFinish != null)
		{
			onFinish();
		}
	}

	/// <summary>关闭面板：隐藏，再回调 onFinish 与 onHide</summary>
	public static void CommonCloseUI(GameObject go, EventDelegate.Callback onFinish = null, object param = null, bool bImmediately = false, EventDelegate.Callback onHide = null)
	{
		if (go != null)
		{
			go.SetActive(false);
		}
		// onFinish always runs before onHide, and both run even when go is null.
		if (onFinish != null)
		{
			onFinish();
		}
		if (onHide != null)
		{
			onHide();
		}
	}

	/// <summary>格子依次飞入：排好格子，滚动区回到起点</summary>
	public static void Animation_4(UIGrid grid, UIScrollView scrollView, int startIndex = 0)
	{
		if (grid != null)
		{
			// The grid is repositioned first so that ResetPosition measures the new layout.
			grid.Reposition();
		}
		if (scrollView != null)
		{
			scrollView.ResetPosition();
		}
	}

	/// <summary>列表项按序号逐个出现：显示出来</summary>
	public static void Animation_5(GameObject go, int index)
	{
		if (go != null)
		{
			go.SetActive(true);
		}
	}

	/// <summary>面板从横向偏移 fOffsetX 处滑回原位：显示出来</summary>
	public static void Animation_6(GameObject go, float fOffsetX, float fDuration)
	{
		if (go != null)
		{
			go.SetActive(true);
		}
	}

	/// <summary>子面板从纵向偏移 fOffsetY 处滑回原位：显示出来</summary>
	public static void Animation_7(GameObject go, float fOffsetY, float fDuration)
	{
		if (go != null)
		{
			go.SetActive(true);
		}
	}

	/// <summary>命运面板从偏移处滑入：显示出来</summary>
	public static void Animation_ShowDestiny(GameObject go, float fOffset, float fDuration)
	{
		if (go != null)
		{
			go.SetActive(true);
		}
	}

	/// <summary>命运面板滑出：隐藏</summary>
	public static void Animation_CloseDestiny(GameObject go, float fOffset, float fDuration, float fDelay)
	{
		if (go != null)
		{
			go.SetActive(false);
		}
	}

	/// <summary>NPC 对话框从底部升起：对话根与锚点显示出来</summary>
	public static void AddNpcChatAnimation(GameObject tweenRoot, GameObject anchors)
	{
		if (tweenRoot != null)
		{
			tweenRoot.SetActive(true);
		}
		if (anchors != null)
		{
			anchors.SetActive(true);
		}
	}
}
