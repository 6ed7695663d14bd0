using UnityEngine;

/// <summary>
/// One stage tag of the TianDaoShengYuan (天道聖源) panel. nStage is the stage's state as the panel works it out:
/// 1 its finish flag is set, 2 its accept flag is set, 3 not reached, 4 the previous stage is finished (it is open),
/// 5 the previous stage is accepted (next in line), 6 further away. The prefab's AttributeList holds the selected
/// background (m_lstGameObj[0]), one marker per state (m_lstGameObj[1..6]) and the stage's number (m_lstLabel[0]).
/// A click makes the panel show the stage (Event_ActiveTianDaoShengYuan).
/// </summary>
public class TianDaoShengYuanTag : ComponentBase
{
	public int m_nId = -1;
	public int nStage = 3;
	public GameObject ActiveBg;

	private UILabel m_IdLabel;
	private AttributeList m_AttrList;

	public override void Awake()
	{
		base.Awake();
		m_AttrList = GetAttrList();
		if (m_AttrList != null)
		{
			if (m_AttrList.m_lstGameObj.Count > 0)
			{
				ActiveBg = m_AttrList.m_lstGameObj[0];
			}
			if (m_AttrList.m_lstLabel.Count > 0)
			{
				m_IdLabel = m_AttrList.m_lstLabel[0];
			}
		}
		if (ActiveBg == null)
		{
			// a tag without its background still answers ActiveBg.activeSelf
			ActiveBg = new GameObject("ActiveBg");
			ActiveBg.transform.SetParent(transform, false);
			ActiveBg.SetActive(false);
		}
		UIEventListener.Get(gameObject).onClick = OnClickTag;
	}

	public void Init(int nId, int nTagStage)
	{
		m_nId = nId;
		nStage = nTagStage;
		if (m_IdLabel != null)
		{
			m_IdLabel.text = nId.ToString();
		}
		if (m_AttrList != null)
		{
			for (int i = 1; i < m_AttrList.m_lstGameObj.Count; i++)
			{
				if (m_AttrList.m_lstGameObj[i] != null)
				{
					m_AttrList.m_lstGameObj[i].SetActive(i == nStage);
				}
			}
		}
	}

	public void SetActiveBg(bool bActive)
	{
		if (ActiveBg != null)
		{
			ActiveBg.SetActive(bActive);
		}
	}

	private void OnClickTag(GameObject go)
	{
		if (m_nId > 0)
		{
			CEventManager.Instance.FireEvent<int>(EEventType.Event_ActiveTianDaoShengYuan, m_nId);
		}
	}
}
