using System.Collections.Generic;
using UnityEngine;
using Shark;

/// <summary>
/// A tab that lists the world bosses of one class (FB_WorldBoss rows whose Class / 100 is the panel's class): one row
/// per boss with its level and VIP limit; a row picks the boss, the go button asks the server to go to it
/// (CG_RequestGoToWorldBoss). The prefab's AttributeList: m_lstGameObj[0] the rows' grid, [1] the row template;
/// m_lstLabel[0] the picked boss's level limit, [1] its VIP limit; m_lstUIButton[0] the go button.
/// Each row's first label shows the boss's level, its name is its object name (the boss id).
/// </summary>
public abstract class WorldBossClassPanel : ComponentBase
{
	private const int WorldBossClassDivisor = 100;

	protected abstract WorldBossClass BossClass { get; }

	private UIGrid m_Grid;
	private GameObject m_RowTemplate;
	private UILabel m_LevelLabel;
	private UILabel m_VipLabel;

	public List<FB_WorldBoss> m_BossList = new List<FB_WorldBoss>();
	public int m_SelectBossId = -1;

	public override void Awake()
	{
		base.Awake();
		AttributeList attrList = GetAttrList();
		if (attrList == null)
		{
			return;
		}
		if (attrList.m_lstGameObj.Count > 0 && attrList.m_lstGameObj[0] != null)
		{
			m_Grid = attrList.m_lstGameObj[0].GetComponent<UIGrid>();
		}
		if (attrList.m_lstGameObj.Count > 1)
		{
			m_RowTemplate = attrList.m_lstGameObj[1];
			if (m_RowTemplate != null)
			{
				m_RowTemplate.SetActive(false);
			}
		}
		if (attrList.m_lstLabel.Count > 0)
		{
			m_LevelLabel = attrList.m_lstLabel[0];
		}
		if (attrList.m_lstLabel.Count > 1)
		{
			m_VipLabel = attrList.m_lstLabel[1];
		}
		if (attrList.m_lstUIButton.Count > 0 && attrList.m_lstUIButton[0] != null)
		{
			attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickGo));
		}
	}

	public override void OnEnable()
	{
		base.OnEnable();
		UpdateBossList();
	}

	public void UpdateBossList()
	{
		m_BossList.Clear();
		List<FB_WorldBoss> all = FB_WorldBossProvider.Instance.ListData;
		for (int i = 0; i < all.Count; i++)
		{
			if (all[i].Class / WorldBossClassDivisor == (int)BossClass)
			{
				m_BossList.Add(all[i]);
			}
		}
		if (m_Grid != null && m_RowTemplate != null)
		{
			Transform gridTrans = m_Grid.transform;
			int nHave = 0;
			for (int i = 0; i < gridTrans.childCount; i++)
			{
				if (gridTrans.GetChild(i).gameObject != m_RowTemplate)
				{
					nHave++;
				}
			}
			for (int i = nHave; i < m_BossList.Count; i++)
			{
				NGUITools.AddChild(m_Grid.gameObject, m_RowTemplate);
			}
			int nIndex = 0;
			for (int i = 0; i < gridTrans.childCount; i++)
			{
				GameObject row = gridTrans.GetChild(i).gameObject;
				if (row == m_RowTemplate)
				{
					continue;
				}
				if (nIndex < m_BossList.Count)
				{
					FB_WorldBoss boss = m_BossList[nIndex];
					row.SetActive(true);
					row.name = boss.Id.ToString();
					UILabel label = row.GetComponentInChildren<UILabel>();
					if (label != null)
					{
						label.text = Utils.GetLvlString(boss.LevelLimit) + Utils.Ji;
					}
					UIEventListener.Get(row).onClick = OnClickRow;
				}
				else
				{
					row.SetActive(false);
				}
				nIndex++;
			}
			m_Grid.Reposition();
		}
		if (m_BossList.Count > 0 && GetBoss(m_SelectBossId) == null)
		{
			SelectBoss(m_BossList[0].Id);
		}
	}

	private FB_WorldBoss GetBoss(int nBossId)
	{
		for (int i = 0; i < m_BossList.Count; i++)
		{
			if (m_BossList[i].Id == nBossId)
			{
				return m_BossList[i];
			}
		}
		return null;
	}

	public void SelectBoss(int nBossId)
	{
		FB_WorldBoss boss = GetBoss(nBossId);
		if (boss == null)
		{
			return;
		}
		m_SelectBossId = nBossId;
		if (m_LevelLabel != null)
		{
			m_LevelLabel.text = Utils.GetLvlString(boss.LevelLimit) + Utils.Ji;
		}
		if (m_VipLabel != null)
		{
			m_VipLabel.text = "VIP" + boss.VIPLimit;
		}
	}

	private void OnClickRow(GameObject row)
	{
		int nBossId;
		if (int.TryParse(row.name, out nBossId))
		{
			SelectBoss(nBossId);
		}
	}

	private void OnClickGo()
	{
		FB_WorldBoss boss = GetBoss(m_SelectBossId);
		if (boss == null)
		{
			return;
		}
		if (GameManager.gameManager.PlayerDataPool.AttrData.Level < boss.LevelLimit)
		{
			MessageTipManager.ShowTips(Utils.GetLvlString(boss.LevelLimit) + Utils.Ji);
			return;
		}
		CG_RequestGoToWorldBoss ask = new CG_RequestGoToWorldBoss();
		ask.BossId = boss.Id;
		NetworkSystem.Instance.SendMessage(ask);
	}
}
