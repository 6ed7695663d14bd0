/*
 * Shows a full charm ranking. RefreshRank hides the rows already in the grid and obtains one row
 * per entry through NGUITools.GetChild. Each row gets a MarryRankItem, initialised with its unit
 * and zero-based position. The grid is then repositioned and the player's own rank and charm
 * labels are filled in.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

/// <summary>
/// 魅力榜的完整排行弹窗（MarryCharmRank 点"查看排行"打开）：按榜的类型（男 / 女魅力榜）列出每一名（MarryRankItem），
/// 底部显示自己的名次（未上榜显示"未上榜"）与魅力值；点关闭收起。
/// 预制体 AttributeList：m_lstGameObj 0 列表格子（UIGrid） 1 排行项模板 2 关闭按钮；
/// m_lstLabel 0 我的名次 1 我的魅力值。
/// </summary>
public class MarryRankPanel : ComponentBase
{
	private UIGrid m_Grid;
	private GameObject m_ItemPrefab;
	private UILabel m_MyRankLabel;
	private UILabel m_MyCharmLabel;
	private GameObject m_ItemRoot;

	/// <summary>当前显示的榜（ERankType）</summary>
	public int RankType { get; private set; } = -1;

	public override void Awake()
	{
		// The AttributeList slots are indexed directly, so the prefab must provide the three
		// objects and two labels.
		AttributeList attrList = GetAttrList();
		m_Grid = attrList.m_lstGameObj[0].GetComponent<UIGrid>();
		m_ItemPrefab = attrList.m_lstGameObj[1];
		m_ItemPrefab.SetActive(false);
		UIEventListener.Get(attrList.m_lstGameObj[2]).onClick = OnCloseClick;
		m_MyRankLabel = attrList.m_lstLabel[0];
		m_MyCharmLabel = attrList.m_lstLabel[1];
		m_ItemRoot = UIManager.CreateEmptyNode(gameObject);
	}

	/// <summary>显示 nType 榜：vList 为榜上的名次（第一名在前），myUnit 为自己（RankId 为 -1 表示未上榜）</summary>
	public void RefreshRank(int nType, List<SMDRankUnit> vList, SMDRankUnit myUnit)
	{
		RankType = nType;
		NGUITools.HideChildren(m_Grid, m_ItemRoot);
		// A null list is treated as empty, which leaves the grid with no visible rows.
		int count = vList != null ? vList.Count : 0;
		for (int i = 0; i < count; i++)
		{
			GameObject go = NGUITools.GetChild(m_Grid.gameObject, m_ItemRoot, m_ItemPrefab);
			go.SetActive(true);
			// The position passed is zero-based: the first place gets 0.
			CheckAndAddComp<MarryRankItem>(go).InitRankItem(vList[i], i);
		}
		m_Grid.Reposition();
		if (myUnit != null && myUnit.RankId != -1)
		{
			UIManager.SetLabel(m_MyRankLabel, myUnit.RankId.ToString());
		}
		else
		{
			UIManager.SetLabel(m_MyRankLabel, StrDictionary.GetClientDictionaryString(172025));
		}
		// With no unit the charm label shows 0; an unranked unit still shows its IntParam1.
		UIManager.SetLabel(m_MyCharmLabel, myUnit != null ? myUnit.IntParam1.ToString() : "0");
	}

	private void OnCloseClick(GameObject go)
	{
		gameObject.SetActive(false);
	}
}
