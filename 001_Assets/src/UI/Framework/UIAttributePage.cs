/*
 * Remembers the last tab button clicked by checking NGUI's current click whenever the property is
 * read. It caches that button and falls back to the first child that has a UIButton.
 */
using UnityEngine;

/// <summary>
/// 一组页签按钮（它的子节点）：curActivePage 是最近点中的那个页签（页签的名字即页号）。
/// 在页签的点击回调里读取时，就是正被点击的页签（UIButton 的回调里是 UIButton.current，UIEventListener 的回调里是触点下的物体）；
/// 还没有点过时是第一个页签。
/// </summary>
public class UIAttributePage : MonoBehaviour
{
	private UIButton m_CurActivePage;

	public UIButton curActivePage
	{
		get
		{
			UIButton clicked = UIButton.current;
			if (clicked == null && UICamera.currentTouch != null && UICamera.currentTouch.current != null)
			{
				clicked = UICamera.currentTouch.current.GetComponent<UIButton>();
			}
			// Only direct children count, so a click elsewhere leaves the cached tab unchanged.
			// With no child buttons the result stays null.
			if (clicked != null && clicked.transform.parent == transform)
			{
				m_CurActivePage = clicked;
			}
			if (m_CurActivePage == null)
			{
				for (int i = 0; i < transform.childCount; i++)
				{
					m_CurActivePage = transform.GetChild(i).GetComponent<UIButton>();
					if (m_CurActivePage != null)
					{
						break;
					}
				}
			}
			return m_CurActivePage;
		}
	}
}
