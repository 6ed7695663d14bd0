/*
 * Drives a timed pick-one-card reward panel. Awake spawns one XingYuSceneSelectCard per random
 * item in the player's current reward row, fades the cards in one after another and makes them
 * clickable. Update counts nTime down on a label and picks the first card automatically when it
 * reaches zero. When Event_XingYuFanPaiAfterClick fires, the selected card reveals its reward. The
 * panel then gives the other cards the remaining rewards, flips them after 0.8 s, and after 3 more
 * seconds sends the end message and closes UI 643.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DataTable;
using Shark;
using Shark.Asset;
using UnityEngine;

public class XingYuSceneSelect : ComponentBase
{
	public override void Awake()
	{
		this.Init();
		this.InitGridItem();
		base.CreateUpdateTimer(UpdateTimerType.FRAME);
	}

	/// <summary>
	/// The handler is attached only while the panel is enabled and removed in OnDisable.
	/// </summary>
	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_XingYuFanPaiAfterClick, new Action(this.UpdatePanel));
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_XingYuFanPaiAfterClick, new Action(this.UpdatePanel));
	}

	/// <summary>
	/// Only the first card with IsSelect set is refreshed. Cards' OnSelectCard lets only one
	/// selection happen per panel.
	/// </summary>
	private void UpdatePanel()
	{
		for (int i = 0; i < this.m_RewardList.Count; i++)
		{
			if (this.m_RewardList[i].IsSelect)
			{
				this.m_RewardList[i].UpdatePanel();
				break;
			}
		}
	}

	private void Init()
	{
		AttributeList attrList = base.GetAttrList();
		this.m_Grid = attrList.m_lstGameObj[0].GetComponent<UIGrid>();
		this.m_Label = attrList.m_lstGameObj[1];
		this.m_Label_2 = this.m_Label.transform.Find("Label").GetComponent<UILabel>();
		this.m_RewardItem_1 = attrList.m_lstGameObj[2];
		this.m_Label_1 = attrList.m_lstGameObj[3].transform.Find("Label").GetComponent<UILabel>();
	}

	/// <summary>
	/// If the reward row is missing, no cards are made and m_RewardList stays empty, so Update's
	/// auto-pick is skipped.
	/// </summary>
	private void InitGridItem()
	{
		float baseDelay = 0.2f;
		if (this.itemRoot01 == null)
		{
			this.itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
		}
		this.m_RewardList = new List<XingYuSceneSelectCard>();
		List<GameObject> cardObjList = new List<GameObject>();
		this.m_Label_1.text = StrDictionary.GetClientDictionaryString(30006010, new object[0]);
		FB_XingYuPingFen dataById = FB_XingYuPingFenProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.XingYuAskRewardID);
		if (dataById != null)
		{
			for (int i = 0; i < dataById.RandomItemIdListLength; i++)
			{
				GameObject child = NGUITools.GetChild(this.m_Grid.gameObject, this.itemRoot01, this.m_RewardItem_1);
				cardObjList.Add(child);
			}
			this.m_Grid.Reposition();
			for (int j = 0; j < cardObjList.Count; j++)
			{
				XingYuSceneSelectCard xingYuSceneSelectCard = base.CheckAndAddComp<XingYuSceneSelectCard>(cardObjList[j], true, null);
				// The fades are staggered: with three cards they start at 0.2 s, 0.4 s and 0.6 s.
				xingYuSceneSelectCard.m_ScaleAlpha.delay = baseDelay + 0.2f * (float)j;
				xingYuSceneSelectCard.m_ScaleAlpha.enabled = true;
				xingYuSceneSelectCard.m_ScaleAlpha.PlayForward();
				xingYuSceneSelectCard.InitItem(this, j);
				this.m_RewardList.Add(xingYuSceneSelectCard);
				xingYuSceneSelectCard.bCanClick = false;
			}
			// The second pass enables clicking and shows each card's back after every card has
			// been bound.
			for (int k = 0; k < this.m_RewardList.Count; k++)
			{
				this.m_RewardList[k].bCanClick = true;
				this.m_RewardList[k].m_Back.SetActive(true);
			}
		}
	}

	public override void Update()
	{
		if (this.nTime > 0f)
		{
			this.nTime -= Time.deltaTime;
			if (!this.m_Label.activeSelf)
			{
				this.m_Label.SetActive(true);
			}
			this.m_Label_2.text = StrDictionary.GetClientDictionaryString(30006011, new object[]
			{
				(int)this.nTime
			});
			// This runs once, because nTime ends at or below zero and the outer check then stays
			// false.
			if (this.nTime <= 0f && this.m_RewardList.Count > 0)
			{
				this.m_RewardList[0].OnSelectCard();
			}
		}
	}

	/// <summary>
	/// Reward slot 0 goes to the chosen card in its own UpdatePanel, and the rest are numbered in
	/// list order from 1. For example, with three cards and index 1 chosen, card 0 gets 1 and card
	/// 2 gets 2.
	/// </summary>
	public void SetItemsShow(int alreayShowIndex)
	{
		int id = 0;
		for (int i = 0; i < this.m_RewardList.Count; i++)
		{
			if (this.m_RewardList[i].m_index != alreayShowIndex)
			{
				id++;
				this.m_RewardList[i].SetItemShow(id);
			}
		}
	}

	/// <summary>
	/// Unselected cards flip only after 0.8 s, then DelayClose is chained.
	/// </summary>
	public IEnumerator DelayShowOther()
	{
		yield return new WaitForSeconds(0.8f);
		for (int i = 0; i < this.m_RewardList.Count; i++)
		{
			if (!this.m_RewardList[i].IsSelect)
			{
				this.m_RewardList[i].BackTurnFront();
			}
		}
		base.AddAndProcessCoroutine(this.DelayClose());
		yield break;
	}

	public IEnumerator DelayClose()
	{
		yield return new WaitForSeconds(3f);
		UIManager.CloseAllTipUI();
		// OptRequest 0 is sent before UI 643 is closed.
		CG_OptOnCSEnd msg = new CG_OptOnCSEnd();
		msg.OptRequest = 0;
		NetworkSystem.Instance.SendMessage(msg);
		UIManager.CloseUI(643, true, false, null, new object[0]);
		yield break;
	}

	public float nTime = 10f;

	private UIGrid m_Grid;

	private GameObject m_Label;

	private GameObject m_RewardItem_1;

	private UILabel m_Label_1;

	private UILabel m_Label_2;

	private GameObject itemRoot01;

	private List<XingYuSceneSelectCard> m_RewardList;

	/// <summary>
	/// Shared with the cards so that only one card can be taken. It is set in
	/// XingYuSceneSelectCard.OnSelectCard.
	/// </summary>
	public bool bHasSelectOne;
}
