using UnityEngine;
using Shark;

/// <summary>
/// One season on the left of the armour (戰甲) history panel: the season's tag (FB_ShenWangZhanJiaBase.Tag), whether
/// the player activated its armour (the season data of type 2), and a selected look. A click selects it
/// (Event_ZhanJiaHistroyLeftSelect). The prefab's AttributeList: m_lstLabel[0] the tag, m_lstGameObj[0] the selected
/// background, m_lstGameObj[1] the activated mark.
/// </summary>
public class ZhanJiaSeasonItem : ComponentBase
{
	// season data of this type holds the history's activation
	private const int HistorySeasonDataType = 2;

	public int m_seasonId = -1;

	private UILabel m_TagLabel;
	private GameObject m_SelectBg;
	private GameObject m_ActiveMark;

	public override void Awake()
	{
		base.Awake();
		AttributeList attrList = GetAttrList();
		if (attrList != null)
		{
			if (attrList.m_lstLabel.Count > 0)
			{
				m_TagLabel = attrList.m_lstLabel[0];
			}
			if (attrList.m_lstGameObj.Count > 0)
			{
				m_SelectBg = attrList.m_lstGameObj[0];
			}
			if (attrList.m_lstGameObj.Count > 1)
			{
				m_ActiveMark = attrList.m_lstGameObj[1];
			}
		}
		if (m_TagLabel == null)
		{
			m_TagLabel = GetComponentInChildren<UILabel>();
		}
		UIEventListener.Get(gameObject).onClick = OnClickItem;
	}

	public void Init(int nSeasonId)
	{
		m_seasonId = nSeasonId;
		FB_ShenWangZhanJiaBase season = FB_ShenWangZhanJiaBaseProvider.Instance.GetDataById(nSeasonId);
		if (m_TagLabel != null)
		{
			m_TagLabel.text = season != null ? season.Tag : nSeasonId.ToString();
		}
		UpdateInfo();
	}

	// the activated mark follows the season data
	public void UpdateInfo()
	{
		if (m_ActiveMark == null)
		{
			return;
		}
		SMDSeasonData data = GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetSMDSeasonDataBySeasonId(m_seasonId, HistorySeasonDataType);
		m_ActiveMark.SetActive(data != null && data.IsActivation);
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
		CEventManager.Instance.FireEvent<int>(EEventType.Event_ZhanJiaHistroyLeftSelect, m_seasonId);
	}
}
