using UnityEngine;

/// <summary>
/// One entry of the guild warehouse's drop-down filters (quality, step, star): it shows its name, and a click tells
/// the warehouse panel which filter was picked (Event_GuildWarehouseCleanUp with the tag id: hundreds pick the list,
/// the rest the value, e.g. 203 = step list, value 3).
/// </summary>
public class GuildWarehouseSelectTag : ComponentBase
{
	public int m_TagId = -1;
	public string m_TagName = string.Empty;

	private UILabel m_NameLabel;

	public override void Awake()
	{
		base.Awake();
		AttributeList attrList = GetAttrList();
		if (attrList != null && attrList.m_lstLabel.Count > 0)
		{
			m_NameLabel = attrList.m_lstLabel[0];
		}
		else
		{
			m_NameLabel = GetComponentInChildren<UILabel>();
		}
		UIEventListener.Get(gameObject).onClick = OnClickTag;
	}

	public void Init(string strName, int nTagId)
	{
		m_TagName = strName;
		m_TagId = nTagId;
		if (m_NameLabel != null)
		{
			m_NameLabel.text = strName;
		}
	}

	private void OnClickTag(GameObject go)
	{
		CEventManager.Instance.FireEvent<int, string>(EEventType.Event_GuildWarehouseCleanUp, m_TagId, m_TagName);
	}
}
