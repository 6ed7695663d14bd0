/*
 * Each helper first checks its target. Where the current value can be read, it compares before
 * writing. Both AddBtnAndClick overloads make sure go has a UIButton before wiring the click.
 */
using UnityEngine;

/// <summary>
/// 界面控件的检查式操作：目标为空时什么也不做，状态已是目标状态时不重复设置（避免重复触发 OnEnable / OnDisable 与重排）。
/// </summary>
public static class UIChecker
{
	public static void SetActive(GameObject go, bool active)
	{
		if (go != null && go.activeSelf != active)
		{
			go.SetActive(active);
		}
	}

	/// <summary>go 上没有按钮就加一个，再挂上点击回调；返回该按钮</summary>
	public static UIButton AddBtnAndClick(GameObject go, EventDelegate.Callback onClick)
	{
		if (go == null)
		{
			return null;
		}
		UIButton btn = go.GetComponent<UIButton>();
		if (btn == null)
		{
			btn = go.AddComponent<UIButton>();
		}
		AddClick(btn, onClick);
		return btn;
	}

	/// <summary>go 上没有按钮就加一个，点击时以 go 回调 onClick；返回该按钮</summary>
	public static UIButton AddBtnAndClick(GameObject go, UIEventListener.VoidDelegate onClick)
	{
		if (go == null)
		{
			return null;
		}
		UIButton btn = go.GetComponent<UIButton>();
		if (btn == null)
		{
			btn = go.AddComponent<UIButton>();
		}
		if (onClick != null)
		{
			// This assignment replaces any earlier UIEventListener click delegate on go rather
			// than adding to it. A null onClick keeps the old one.
			UIEventListener.Get(go).onClick = onClick;
		}
		return btn;
	}

	public static void AddClick(UIButton btn, EventDelegate.Callback onClick)
	{
		if (btn == null || onClick == null)
		{
			return;
		}
		// The callback is added to the button's onClick list next to any handlers already there.
		EventDelegate.Add(btn.onClick, onClick);
	}

	public static void SetSprite(UISprite sprite, string spriteName)
	{
		if (sprite != null && sprite.spriteName != spriteName)
		{
			sprite.spriteName = spriteName;
		}
	}

	public static void SetParent(GameObject child, GameObject parent)
	{
		if (child == null)
		{
			return;
		}
		// A null parent detaches the child to the scene root. The comparison avoids reparenting a
		// child that is already under the target.
		Transform parentTrans = parent != null ? parent.transform : null;
		if (child.transform.parent != parentTrans)
		{
			child.transform.parent = parentTrans;
		}
	}

	public static void UpdateAnchors(UIRect rect)
	{
		if (rect != null)
		{
			rect.UpdateAnchors();
		}
	}
}
