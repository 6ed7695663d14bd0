using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Utils for the UI: a button's click handler set or taken away, the screen size watched, components under an object.
/// </summary>
public partial class Utils
{
	// the screen size changed since the sizes kept by the caller: they are brought up to date
	public static bool CheckScreenChange(ref int nScreenHeight, ref int nScreenWidth)
	{
		if (nScreenHeight == Screen.height && nScreenWidth == Screen.width)
		{
			return false;
		}
		nScreenHeight = Screen.height;
		nScreenWidth = Screen.width;
		return true;
	}

	// adds the T of every object under root (root itself left out)
	public static void GetComponentInChilds<T>(Transform root, List<T> list) where T : Component
	{
		if (root == null || list == null)
		{
			return;
		}
		for (int i = 0; i < root.childCount; i++)
		{
			Transform child = root.GetChild(i);
			T comp = child.GetComponent<T>();
			if (comp != null)
			{
				list.Add(comp);
			}
			GetComponentInChilds(child, list);
		}
	}

	// the button runs only this handler when clicked
	public static void RegistButtonOnClickEnvent(UIButton button, EventDelegate.Callback callback)
	{
		if (button == null)
		{
			return;
		}
		button.onClick.Clear();
		button.onClick.Add(new EventDelegate(callback));
	}

	public static void RemoveButtonOnClickEnvent(UIButton button)
	{
		if (button == null)
		{
			return;
		}
		button.onClick.Clear();
	}
}
