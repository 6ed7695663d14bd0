/*
 * Builds one tab of boss cells from FB_WorldBoss, keeping rows whose Class divided by 100 equals
 * the subclass's BossClass. Each enable rebuilds the cells: grid children are reused by index,
 * UnitPrefab is cloned for extras, and each cell is named by its boss id. The rebuild then
 * reselects the current boss, or the first boss if none was chosen. Clicking a cell selects the
 * boss whose id is the cell's name, and SelectBoss writes that boss's name and level limit into
 * the info label. The go button asks WorldBossData to travel to the selected id.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

/// <summary>
/// 世界首领界面（WorldBossUILogic）里一个页签的首领列表：列出 FB_WorldBoss 中 Class / 100 为本页签类别的首领，
/// 点选一个显示它的名字与等级限制，“前往”请求传送到它（WorldBossData.RequestGotoWorldBoss）。
/// 控件照 PersonBossPanelUILogic：LeftRoot/LeftList/Scroll View/List 下的 UnitPrefab 为格子模板，
/// AttributeList 的 m_lstUIButton[2] 为前往按钮，m_lstLabel[0] 为所选首领的说明。
/// </summary>
public abstract class BossListPanelUILogic : ComponentBase
{
	/// <summary>模型显示用的贴图（WorldBossUILogic 挂上本页签后给它）</summary>
	public UITexture FakeObjTexture;

	protected UIGrid m_UnitList;
	protected GameObject m_UnitPrefab;
	protected UILabel m_InfoLabel;
	/// <summary>
	/// FB_WorldBoss id of the selected boss. It is -1 until the first rebuild selects one.
	/// </summary>
	protected int m_CurSelectId = -1;

	/// <summary>本页签列出的首领类别（FB_WorldBoss.Class / 100）</summary>
	protected abstract int BossClass { get; }

	protected WorldBossData BossData
	{
		get { return GameManager.gameManager.PlayerDataPool.WorldBossData; }
	}

	public override void Awake()
	{
		Transform list = transform.Find("LeftRoot/LeftList/Scroll View/List");
		if (list != null)
		{
			m_UnitList = list.GetComponent<UIGrid>();
			Transform prefab = list.Find("UnitPrefab");
			m_UnitPrefab = prefab != null ? prefab.gameObject : null;
		}
		AttributeList attrList = GetAttrList();
		if (attrList != null)
		{
			if (attrList.m_lstUIButton.Count > 2 && attrList.m_lstUIButton[2] != null)
			{
				EventDelegate.Add(attrList.m_lstUIButton[2].onClick, OnGotoBtnClick);
			}
			if (attrList.m_lstLabel.Count > 0)
			{
				m_InfoLabel = attrList.m_lstLabel[0];
			}
		}
	}

	public override void OnEnable()
	{
		InitUnitList();
	}

	/// <summary>本类别的首领，按表里的顺序</summary>
	protected List<FB_WorldBoss> GetBossList()
	{
		List<FB_WorldBoss> result = new List<FB_WorldBoss>();
		List<FB_WorldBoss> datas = FB_WorldBossProvider.Instance.ListData;
		for (int i = 0; i < datas.Count; i++)
		{
			// Integer division groups rows by hundreds, so Class 305 belongs to tab 3.
			if (datas[i].Class / 100 == BossClass)
			{
				result.Add(datas[i]);
			}
		}
		return result;
	}

	protected void InitUnitList()
	{
		List<FB_WorldBoss> bosses = GetBossList();
		if (m_UnitList != null && m_UnitPrefab != null)
		{
			Transform parent = m_UnitList.transform;
			for (int i = 0; i < bosses.Count; i++)
			{
				GameObject go;
				if (i < parent.childCount)
				{
					go = parent.GetChild(i).gameObject;
				}
				else
				{
					go = Object.Instantiate(m_UnitPrefab) as GameObject;
					go.transform.parent = parent;
					go.transform.localPosition = Vector3.zero;
					go.transform.localScale = Vector3.one;
				}
				go.SetActive(true);
				go.name = bosses[i].Id.ToString();
				UIEventListener.Get(go).onClick = OnBossUnitBtnClick;
				Transform icon = go.transform.Find("Icon");
				if (icon != null)
				{
					UIManager.SetSprite(icon.GetComponent<UISprite>(), bosses[i].Icon);
				}
			}
			for (int i = bosses.Count; i < parent.childCount; i++)
			{
				Transform t = parent.GetChild(i);
				if (t.gameObject != m_UnitPrefab)
				{
					t.gameObject.SetActive(false);
					// Renaming a hidden leftover cell to -1 makes a click on it fail the id check
					// in OnBossUnitBtnClick.
					t.name = "-1";
				}
			}
			m_UnitList.Reposition();
		}
		// The earlier selection is kept across re-enables. The first boss is chosen only when
		// nothing has been selected yet.
		if (m_CurSelectId < 0 && bosses.Count > 0)
		{
			SelectBoss(bosses[0].Id);
		}
		else
		{
			SelectBoss(m_CurSelectId);
		}
	}

	public void OnBossUnitBtnClick(GameObject go)
	{
		int id;
		if (go == null || !int.TryParse(go.name, out id) || id < 0)
		{
			return;
		}
		SelectBoss(id);
	}

	protected void SelectBoss(int id)
	{
		FB_WorldBoss data = FB_WorldBossProvider.Instance.GetDataById(id);
		// An unknown id leaves the previous selection and label untouched.
		if (data == null)
		{
			return;
		}
		m_CurSelectId = id;
		if (m_InfoLabel != null)
		{
			FB_RoleBaseAttr role = FB_RoleBaseAttrProvider.Instance.GetDataById(data.Param);
			// Falls back to the boss id when the boss's Param has no role row.
			string name = role != null ? role.Name : id.ToString();
			UIManager.SetLabel(m_InfoLabel, name + " " + StrDictionary.GetClientDictionaryString(2012000) + data.LevelLimit);
		}
	}

	public void OnGotoBtnClick()
	{
		if (m_CurSelectId < 0)
		{
			return;
		}
		BossData.RequestGotoWorldBoss(m_CurSelectId);
	}
}
