/*
 * Holds the server picked on the login screen and shows its name on a child label. The label and
 * the state icon are looked up on first use. A missing child leaves the reference null and is
 * searched for again on the next call. The name setter keeps the value even when no label exists.
 */
using UnityEngine;

/// <summary>
/// 登录界面上当前选中的区服：显示区服名与状态图标，记下区服的地址与表行
/// 子节点：ServerName（UILabel）、StateIcon（UISprite）
/// </summary>
public class SelectedServerInfo : ComponentBase
{
	public int IndexNumber = -1;
	public string ServerIP;
	public Tab_fwqlist m_ServerList;

	private UILabel m_NameLabel;
	private UISprite m_StateIcon;
	private string m_ServerName = string.Empty;

	public string ServerName
	{
		get { return m_ServerName; }
		set
		{
			m_ServerName = value;
			if (NameLabel != null)
			{
				NameLabel.text = value;
			}
		}
	}

	public UISprite m_stateIcon
	{
		get
		{
			if (m_StateIcon == null)
			{
				m_StateIcon = FindChild<UISprite>("StateIcon");
			}
			return m_StateIcon;
		}
	}

	UILabel NameLabel
	{
		get
		{
			if (m_NameLabel == null)
			{
				m_NameLabel = FindChild<UILabel>("ServerName");
			}
			return m_NameLabel;
		}
	}

	/// <summary>
	/// Returns null instead of throwing when the child path is absent.
	/// </summary>
	T FindChild<T>(string name) where T : Component
	{
		Transform child = transform.Find(name);
		return child != null ? child.GetComponent<T>() : null;
	}
}
