using UnityEngine;
using Shark;

/// <summary>
/// One chapter button on the left of the god-king road (神王之路) panel: the chapter's name (FB_StrengthenSubClass),
/// a selected look and a red point. A click deselects the others (Event_SetCombatUpAllFalse), selects this one and
/// switches the panel to the chapter (Event_SwitctCombatUpPanel). The prefab's AttributeList: m_lstLabel[0] the
/// name, m_lstGameObj[0] the selected background, m_lstGameObj[1] the red point.
/// </summary>
public class GodKingItem : ComponentBase
{
	public int m_SectionId = -1;

	private UILabel m_NameLabel;
	private GameObject m_SelectBg;
	private GameObject m_RedPoint;

	public override void Awake()
	{
		base.Awake();
		AttributeList attrList = GetAttrList();
		if (attrList != null)
		{
			if (attrList.m_lstLabel.Count > 0)
			{
				m_NameLabel = attrList.m_lstLabel[0];
			}
			if (attrList.m_lstGameObj.Count > 0)
			{
				m_SelectBg = attrList.m_lstGameObj[0];
			}
			if (attrList.m_lstGameObj.Count > 1)
			{
				m_RedPoint = attrList.m_lstGameObj[1];
			}
		}
		if (m_NameLabel == null)
		{
			m_NameLabel = GetComponentInChildren<UILabel>();
		}
		UIEventListener.Get(gameObject).onClick = OnClickItem;
	}

	// nShowNum: how many chapters the list shows; bInit: the list is built anew, so nothing is selected yet
	public void InitItem(int nSectionId, int nShowNum, bool bInit)
	{
		m_SectionId = nSectionId;
		FB_StrengthenSubClass section = FB_StrengthenSubClassProvider.Instance.GetDataById(nSectionId);
		if (m_NameLabel != null)
		{
			m_NameLabel.text = section != null ? section.Name : nSectionId.ToString();
		}
		gameObject.SetActive(nSectionId <= nShowNum);
		if (bInit)
		{
			SetSelectFalse();
		}
	}

	public void ShowRedPoint(bool bShow)
	{
		if (m_RedPoint != null)
		{
			m_RedPoint.SetActive(bShow);
		}
	}

	public void SetSelectTrue()
	{
		if (m_SelectBg != null)
		{
			m_SelectBg.SetActive(true);
		}
	}

	public void SetSelectFalse()
	{
		if (m_SelectBg != null)
		{
			m_SelectBg.SetActive(false);
		}
	}

	private void OnClickItem(GameObject go)
	{
		CEventManager.Instance.FireEvent(EEventType.Event_SetCombatUpAllFalse);
		SetSelectTrue();
		CEventManager.Instance.FireEvent<int>(EEventType.Event_SwitctCombatUpPanel, m_SectionId);
	}
}
