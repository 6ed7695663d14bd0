using UnityEngine;
using Shark;

/// <summary>
/// The tip beside a server of the other-world (cross-server) map: the server's name, its top guild and top player,
/// its prosperity and rank, placed next to the server icon (vPos, in UI root space; bIsRight: the tip goes to the
/// icon's right). A click anywhere closes it. The prefab's AttributeList: m_lstGameObj[0] the tip's root,
/// m_lstLabel[0..4] name, top guild, top player, prosperity, rank.
/// </summary>
public class TipWorldServer : ComponentBase
{
	private GameObject m_Root;
	private UILabel[] m_Labels = new UILabel[5];

	public WorldServerInfo m_Data;

	public override void Awake()
	{
		base.Awake();
		AttributeList attrList = GetAttrList();
		if (attrList != null)
		{
			if (attrList.m_lstGameObj.Count > 0)
			{
				m_Root = attrList.m_lstGameObj[0];
			}
			for (int i = 0; i < m_Labels.Length && i < attrList.m_lstLabel.Count; i++)
			{
				m_Labels[i] = attrList.m_lstLabel[i];
			}
		}
		if (m_Root == null)
		{
			m_Root = gameObject;
		}
		UIEventListener.Get(gameObject).onClick = OnClickClose;
	}

	public void InitPanel(Vector3 vPos, bool bIsRight, WorldServerInfo info)
	{
		m_Data = info;
		if (info == null)
		{
			UIManager.CloseUI(UIInfo.TipWorldServer);
			return;
		}
		SetLabel(0, info.ServerName);
		SetLabel(1, info.TopGuildName);
		SetLabel(2, info.TopPlayerName);
		SetLabel(3, info.FanRongPoint.ToString());
		SetLabel(4, (info.RankNum + 1).ToString());

		// the tip hangs from the icon's edge: its pivot side follows the side it opens to
		Transform root = m_Root.transform;
		root.localPosition = new Vector3(vPos.x, vPos.y, root.localPosition.z);
		UIWidget widget = m_Root.GetComponent<UIWidget>();
		if (widget != null)
		{
			widget.pivot = bIsRight ? UIWidget.Pivot.TopLeft : UIWidget.Pivot.TopRight;
		}
	}

	private void SetLabel(int nIndex, string strText)
	{
		if (m_Labels[nIndex] != null)
		{
			m_Labels[nIndex].text = strText ?? string.Empty;
		}
	}

	private void OnClickClose(GameObject go)
	{
		UIManager.CloseUI(UIInfo.TipWorldServer);
	}
}
