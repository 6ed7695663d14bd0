/*
 * Lets the player tick runes in the bag and decompose them. m_SelectGuids holds the ticked guids,
 * and cells are named by guid. Each click toggles membership, updates the tick mark and the spar
 * total, and shows the rune's tip. UpdateList rebuilds the cells from RuneDataBag, reusing
 * children and skipping the template when it is the grid's first child. The selection is cleared
 * on enable, and after a decompose reply it drops the guids the server removed before the list
 * redraws.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

/// <summary>
/// 符文界面（RuneSetAndDecomposePanelCtrl）的分解页：列出背包里的符文（RuneData.RuneDataBag），
/// 点格子勾选 / 取消并显示其提示，显示勾选的符文分解得到的灵力（RuneData.GetRuneDecomposeSpar），“分解”发 CG_DecomposeRune_Ask；
/// 服务器回包（GC_DecomposeRune_Ret）发 Event_RuneDecompose(分解掉的 guid 表, bool)，本页去掉它们并刷新。
/// AttributeList：m_lstGameObj[0] 格子的 UIGrid，[1] 格子模板（子物体 Select 为勾选标记，第一个 UILabel 显示等级）；
/// m_lstLabel[0] 可得灵力；m_lstUIButton[0] 分解。
/// </summary>
public class RuneDecomposeUILogic : ComponentBase
{
	private UIGrid m_Grid;
	private GameObject m_ItemTemplate;
	private UILabel m_SparLabel;
	/// <summary>
	/// Survives redraws, so ticks stay on runes that are still in the bag.
	/// </summary>
	private readonly List<long> m_SelectGuids = new List<long>();

	private RuneData RuneData
	{
		get { return GameManager.gameManager.PlayerDataPool.RuneData; }
	}

	public override void Awake()
	{
		AttributeList attrList = GetAttrList();
		if (attrList == null)
		{
			return;
		}
		if (attrList.m_lstGameObj.Count > 1)
		{
			m_Grid = attrList.m_lstGameObj[0].GetComponent<UIGrid>();
			m_ItemTemplate = attrList.m_lstGameObj[1];
			if (m_ItemTemplate != null)
			{
				// Hidden so it never shows as a cell. Clones made from it start inactive and are
				// switched on in UpdateList.
				m_ItemTemplate.SetActive(false);
			}
		}
		m_SparLabel = attrList.m_lstLabel.Count > 0 ? attrList.m_lstLabel[0] : null;
		if (attrList.m_lstUIButton.Count > 0 && attrList.m_lstUIButton[0] != null)
		{
			attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnDecomposeClick));
		}
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent<List<long>, bool>(EEventType.Event_RuneDecompose, OnRuneDecompose);
		m_SelectGuids.Clear();
		UpdateList();
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<List<long>, bool>(EEventType.Event_RuneDecompose, OnRuneDecompose);
	}

	private void OnRuneDecompose(List<long> removed, bool bDecompose)
	{
		if (removed != null)
		{
			for (int i = 0; i < removed.Count; i++)
			{
				// Removing the decomposed guids keeps the spar total and the next request from
				// counting runes that are gone.
				m_SelectGuids.Remove(removed[i]);
			}
		}
		UpdateList();
	}

	private void UpdateList()
	{
		List<SMDRuneDataUnit> bag = RuneData.RuneDataBag;
		if (m_Grid != null && m_ItemTemplate != null)
		{
			Transform grid = m_Grid.transform;
			int nIndex = 0;
			for (int i = 0; i < bag.Count; i++)
			{
				GameObject go = GetCell(grid, nIndex);
				go.SetActive(true);
				go.name = bag[i].Guid.ToString();
				UILabel label = go.GetComponentInChildren<UILabel>();
				if (label != null)
				{
					label.text = "Lv." + bag[i].Level;
				}
				Transform select = go.transform.Find("Select");
				if (select != null)
				{
					select.gameObject.SetActive(m_SelectGuids.Contains(bag[i].Guid));
				}
				UIEventListener.Get(go).onClick = OnItemClick;
				nIndex++;
			}
			for (int i = 0; i < grid.childCount; i++)
			{
				GameObject go = grid.GetChild(i).gameObject;
				// Cells beyond the bag's count are hidden rather than destroyed, so later
				// refreshes can reuse them. The template itself is never touched.
				if (go != m_ItemTemplate && i >= CellStart(grid) + nIndex)
				{
					go.SetActive(false);
				}
			}
			m_Grid.Reposition();
		}
		UpdateSpar();
	}

	/// <summary>网格里第一个格子（跳过模板）的下标</summary>
	private int CellStart(Transform grid)
	{
		// Returns 1 when the template is the grid's first child, so cell n lives at child n+1.
		return grid.childCount > 0 && grid.GetChild(0).gameObject == m_ItemTemplate ? 1 : 0;
	}

	private GameObject GetCell(Transform grid, int nIndex)
	{
		int childIndex = CellStart(grid) + nIndex;
		if (childIndex < grid.childCount)
		{
			return grid.GetChild(childIndex).gameObject;
		}
		// NGUITools.AddChild clones the template under the grid, and the clone starts inactive
		// like the template.
		return NGUITools.AddChild(m_Grid.gameObject, m_ItemTemplate);
	}

	private void OnItemClick(GameObject go)
	{
		long guid;
		if (go == null || !long.TryParse(go.name, out guid))
		{
			return;
		}
		// Remove returns false when the guid was not ticked, so one click adds it and the next
		// click removes it.
		if (!m_SelectGuids.Remove(guid))
		{
			m_SelectGuids.Add(guid);
		}
		Transform select = go.transform.Find("Select");
		if (select != null)
		{
			select.gameObject.SetActive(m_SelectGuids.Contains(guid));
		}
		UpdateSpar();
		// 格子的提示（神纹按钮表：未装备的神纹有“装备”，发 Event_RuneEquipOnDecompose 装进选中的孔）
		SMDRuneDataUnit unit = RuneData.GetRuneUnitInBagByGuid(guid);
		if (unit != null)
		{
			Games.Item.CItem item = new Games.Item.CItem();
			item.ItemId = unit.Id;
			item.ItemGuid = guid;
			Singleton<TipsManager>.Instance.ShowCommonItemTips(item, true, Vector3.zero, true);
		}
	}

	private void UpdateSpar()
	{
		int spar = 0;
		// Sums each ticked rune's yield; for example, two runes worth 50 each give 100. A guid
		// whose rune is no longer in the bag adds 0.
		for (int i = 0; i < m_SelectGuids.Count; i++)
		{
			SMDRuneDataUnit unit = RuneData.GetRuneUnitInBagByGuid(m_SelectGuids[i]);
			if (unit != null)
			{
				spar += RuneData.GetRuneDecomposeSpar(unit.Id);
			}
		}
		UIManager.SetLabel(m_SparLabel, spar.ToString());
	}

	private void OnDecomposeClick()
	{
		// With nothing ticked, no request is sent.
		if (m_SelectGuids.Count == 0)
		{
			return;
		}
		CG_DecomposeRune_Ask ask = new CG_DecomposeRune_Ask();
		// The guids are copied into the message, so ticks made later do not change a request
		// already built.
		ask.RuneList.AddRange(m_SelectGuids);
		NetworkSystem.Instance.SendMessage(ask);
	}
}
