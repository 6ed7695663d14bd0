/*
 * Extends the failure panel. Awake takes three labels and the reward grid and template by index,
 * then creates a per-frame update timer that drives Update. Init with a GC_CopySceneEnd fills in
 * the time, lays out the rewards and starts the experience count. Any other message goes straight
 * to the countdown. In the GC_CopySceneEnd path, the countdown starts from exactly one place:
 * StartShowExpCount when the experience is zero or less, or Update when the count reaches the
 * total.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

/// <summary>
/// 副本胜利面板的共同做法（与 JuHun / TianDaoShengYuan 胜利面板同形）：结算消息为 GC_CopySceneEnd 时显示用时与获得的经验
/// （经验数字逐帧滚动到总数后开始返回倒计时），并把奖励物品排进格子；其他结算消息直接开始倒计时。
/// 倒计时到或点遮罩即离开副本并关掉结算界面。
/// 预制体：m_lstLabel 0 用时 1 经验 2 返回倒计时；m_lstGameObj 0 奖励格子（UIGrid） 1 奖励物品模板（UIItemCtrl）。
/// </summary>
public class CopyEndResultWinPanel : CopyEndResultLosePanel
{
	protected UILabel m_TimeLabel;
	protected UILabel m_ExpLabel;
	protected UIGrid m_RewardGrid;
	protected GameObject m_RewardItem;

	private long m_ExpSum;
	private long m_ExpCounter;
	private bool m_bIsOnShowExpCount;

	public override void Awake()
	{
		// bet is kept for the ChangeItem calls in ShowRewards.
		bet = Utils.GetBitNumOfItemShowTypeList(3701);
		AttributeList attrList = GetAttrList();
		if (attrList != null)
		{
			List<UILabel> lblLst = attrList.m_lstLabel;
			// Every index is bounds-checked, so a short list leaves the missing fields null. The
			// exit label here is index 2, not index 0 as in the base Awake, which this method
			// replaces without calling.
			m_TimeLabel = lblLst.Count > 0 ? lblLst[0] : null;
			m_ExpLabel = lblLst.Count > 1 ? lblLst[1] : null;
			m_ExitLabel = lblLst.Count > 2 ? lblLst[2] : null;
			List<GameObject> goLst = attrList.m_lstGameObj;
			m_RewardGrid = goLst.Count > 0 ? goLst[0].GetComponent<UIGrid>() : null;
			m_RewardItem = goLst.Count > 1 ? goLst[1] : null;
		}
		CreateUpdateTimer(UpdateTimerType.FRAME);
	}

	public override void Init(PveCopyEndUI vParent, object vObjMsg)
	{
		m_parent = vParent;
		GC_CopySceneEnd vMsg = vObjMsg as GC_CopySceneEnd;
		if (vMsg == null)
		{
			if (m_parent != null)
			{
				m_parent.StartCountDown();
			}
			return;
		}
		if (vMsg.CurTimeCostSpecified)
		{
			UIManager.SetLabel(m_TimeLabel, UITool.GetTimeStringBySec(vMsg.CurTimeCost));
		}
		ShowRewards(vMsg);
		StartShowExpCount(vMsg.Exp);
	}

	private void ShowRewards(GC_CopySceneEnd vMsg)
	{
		if (m_RewardGrid == null || m_RewardItem == null)
		{
			return;
		}
		Transform gridTrans = m_RewardGrid.transform;
		// Every existing slot is hidden first, so slots beyond this reward count stay hidden and
		// do not show the last result's items.
		for (int i = 0; i < gridTrans.childCount; i++)
		{
			gridTrans.GetChild(i).gameObject.SetActive(false);
		}
		for (int i = 0; i < vMsg.RewardItemId.Count; i++)
		{
			GameObject go = UITool.GetOrCreateGo(i, gridTrans, m_RewardItem);
			Games.Item.CItem item = new Games.Item.CItem();
			item.ItemId = vMsg.RewardItemId[i];
			// A missing count defaults to 1 and a missing bind flag defaults to false, so the id
			// list alone decides how many slots are shown.
			item.ItemCount = i < vMsg.RewardItemCount.Count ? vMsg.RewardItemCount[i] : 1;
			item.BindFlag = i < vMsg.RewardItemBind.Count && vMsg.RewardItemBind[i];
			CheckAndAddComp<UIItemCtrl>(go).ChangeItem(item, bet);
		}
		m_RewardGrid.Reposition();
	}

	private void StartShowExpCount(long nSum)
	{
		m_ExpSum = nSum;
		m_ExpCounter = 0;
		if (nSum <= 0)
		{
			UIManager.SetLabel(m_ExpLabel, Utils.GetExpString(0));
			m_bIsOnShowExpCount = false;
			if (m_parent != null)
			{
				m_parent.StartCountDown();
			}
			return;
		}
		m_bIsOnShowExpCount = true;
	}

	public override void Update()
	{
		if (!m_bIsOnShowExpCount)
		{
			return;
		}
		// Each frame adds 3% of the total, and at least 1. A total of 1000 adds 30 per frame: 990
		// after 33 frames, and 1020 on frame 34, which ends the count. A total of 20 truncates to
		// 0, so it adds 1 per frame for 20 frames.
		m_ExpCounter += System.Math.Max(1L, (long)(m_ExpSum * 0.03f));
		if (m_ExpCounter < m_ExpSum)
		{
			UIManager.SetLabel(m_ExpLabel, Utils.GetExpString(m_ExpCounter));
			return;
		}
		// The last step can overshoot, so the label is set to the exact total before the countdown
		// starts.
		UIManager.SetLabel(m_ExpLabel, Utils.GetExpString(m_ExpSum));
		m_bIsOnShowExpCount = false;
		if (m_parent != null)
		{
			m_parent.StartCountDown();
		}
	}
}
