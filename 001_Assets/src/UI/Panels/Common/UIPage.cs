using UnityEngine;

/// <summary>
/// 一个已打开界面的根物体（UIManager.GetUIByUIInfo 的结果）：界面没打开时为 null，
/// 从 GameObject 隐式得到（null 物体得到 null）。
/// </summary>
public class UIPage
{
	public GameObject Root { get; private set; }

	public UIPage(GameObject root)
	{
		Root = root;
	}

	public static implicit operator UIPage(GameObject root)
	{
		return root == null ? null : new UIPage(root);
	}
}
