/*
 * Runs the card-flip reward panel shown after a XingYu sweep. Awake caches the four prefab parts
 * and builds one face-down card per random reward of the FB_XingYuPingFen row chosen by
 * PlayerDataPool.XingYuAskRewardID, passing each card this panel and its index. Update counts
 * nTime down and flips card 0 when it runs out. While the panel is enabled, the server's flip
 * result (Event_XingYuFanPaiAfterClick) goes to the selected card. SetItemsShow and DelayShowOther
 * then fill in the other cards, turn them over and close the panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shark;
using UnityEngine;

/// <summary>
/// 星域扫荡后的翻牌领奖（与副本内的 XingYuSceneSelect 同形，只是不在副本里）：按评分表（XingYuPingFen）的随机奖励数摆出背面朝上的牌，
/// 倒计时内玩家翻一张（到时自动翻第一张），服务器回了翻牌结果（Event_XingYuFanPaiAfterClick）后被选的牌显示第 0 个奖励、
/// 其余依次显示后面的奖励并翻开，3 秒后收起面板。
/// 预制体 AttributeList.m_lstGameObj：0 牌的格子（UIGrid） 1 倒计时（其下 Label） 2 牌模板 3 标题（其下 Label）。
/// </summary>
public class XingYuMopUpUILogic : ComponentBase
{
	/// <summary>自动翻牌前剩下的秒数</summary>
	public float nTime = 10f;
	/// <summary>已经翻了一张</summary>
	public bool bHasSelectOne;

	private UIGrid m_Grid;
	private GameObject m_Label;
	private UILabel m_Label_2;
	private GameObject m_RewardItem;
	private UILabel m_Label_1;
	private GameObject itemRoot01;
	/// <summary>
	/// The cards in creation order; the card at position j was given index j through InitItem.
	/// </summary>
	private List<XingYuSceneSelectCard> m_RewardList = new List<XingYuSceneSelectCard>();

	public override void Awake()
	{
		AttributeList attrList = GetAttrList();
		// Entries 0 to 3 of m_lstGameObj must exist, and entries 1 and 3 must each have a child
		// named "Label", or Awake throws.
		m_Grid = attrList.m_lstGameObj[0].GetComponent<UIGrid>();
		m_Label = attrList.m_lstGameObj[1];
		m_Label_2 = m_Label.transform.Find("Label").GetComponent<UILabel>();
		m_RewardItem = attrList.m_lstGameObj[2];
		m_Label_1 = attrList.m_lstGameObj[3].transform.Find("Label").GetComponent<UILabel>();
		// Cards are built only here, so re-enabling the panel keeps the cards it already has.
		InitGridItem();
		CreateUpdateTimer(UpdateTimerType.FRAME);
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_XingYuFanPaiAfterClick, new Action(UpdatePanel));
	}

	public override void OnDisable()
	{
		// A new Action over the same method compares equal to the one registered in OnEnable, so
		// it refers to the same handler.
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_XingYuFanPaiAfterClick, new Action(UpdatePanel));
	}

	private void UpdatePanel()
	{
		// Only the first selected card receives the result; if no card is selected, the event does
		// nothing.
		for (int i = 0; i < m_RewardList.Count; i++)
		{
			if (m_RewardList[i].IsSelect)
			{
				m_RewardList[i].UpdatePanel();
				break;
			}
		}
	}

	private void InitGridItem()
	{
		if (itemRoot01 == null)
		{
			itemRoot01 = UIManager.CreateEmptyNode(gameObject);
		}
		m_RewardList.Clear();
		bHasSelectOne = false;
		// The title is set before the table lookup, so it shows even when no row is found and no
		// cards are built.
		m_Label_1.text = StrDictionary.GetClientDictionaryString(30006010);
		FB_XingYuPingFen data = FB_XingYuPingFenProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.XingYuAskRewardID);
		if (data == null)
		{
			// With no row the list stays empty: the countdown still runs, but Update's Count check
			// prevents an auto-flip.
			return;
		}
		List<GameObject> list = new List<GameObject>();
		for (int i = 0; i < data.RandomItemIdListLength; i++)
		{
			list.Add(NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_RewardItem));
		}
		// Reposition runs once, after every child exists, so the grid lays out all the cards
		// together.
		m_Grid.Reposition();
		for (int j = 0; j < list.Count; j++)
		{
			XingYuSceneSelectCard card = CheckAndAddComp<XingYuSceneSelectCard>(list[j], true, null);
			// The fade-in is staggered by position: card 0 starts at 0.4 s, card 1 at 0.6 s, card
			// 2 at 0.8 s.
			card.m_ScaleAlpha.delay = 0.4f + 0.2f * j;
			card.m_ScaleAlpha.enabled = true;
			card.m_ScaleAlpha.PlayForward();
			card.InitItem(this, j);
			card.bCanClick = true;
			card.m_Back.SetActive(true);
			m_RewardList.Add(card);
		}
	}

	public override void Update()
	{
		// Once time is out or a card is chosen, the countdown stops and the label keeps its last
		// text.
		if (nTime <= 0f || bHasSelectOne)
		{
			return;
		}
		nTime -= Time.deltaTime;
		if (!m_Label.activeSelf)
		{
			m_Label.SetActive(true);
		}
		// The cast truncates, so 9.7 seconds shows as 9 and the last second shows as 0.
		m_Label_2.text = StrDictionary.GetClientDictionaryString(30006011, (int)nTime);
		if (nTime <= 0f && m_RewardList.Count > 0)
		{
			// From the next frame on nTime is at or below zero and Update returns at once, so this
			// auto-flip happens a single time.
			m_RewardList[0].OnSelectCard();
		}
	}

	/// <summary>被选的牌（下标 alreayShowIndex）之外的牌依次显示第 1、2……个奖励</summary>
	public void SetItemsShow(int alreayShowIndex)
	{
		// id counts only the cards that are not selected. With 4 cards and index 2 selected, cards
		// 0, 1 and 3 get rewards 1, 2 and 3.
		int id = 0;
		for (int i = 0; i < m_RewardList.Count; i++)
		{
			if (m_RewardList[i].m_index != alreayShowIndex)
			{
				id++;
				m_RewardList[i].SetItemShow(id);
			}
		}
	}

	/// <summary>稍后翻开其余的牌，再过 3 秒收起</summary>
	public IEnumerator DelayShowOther()
	{
		// It must be run as a coroutine. From start to close it takes 3.8 s.
		yield return new WaitForSeconds(0.8f);
		for (int i = 0; i < m_RewardList.Count; i++)
		{
			if (!m_RewardList[i].IsSelect)
			{
				m_RewardList[i].BackTurnFront();
			}
		}
		yield return new WaitForSeconds(3f);
		// Tips opened from the cards are closed before the panel hides.
		UIManager.CloseAllTipUI();
		gameObject.SetActive(false);
	}
}
