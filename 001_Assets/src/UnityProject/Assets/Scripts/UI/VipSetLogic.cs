/*
 * Drives the notification settings panel: five fixed toggle buttons plus a generated list of
 * VipSetItem rows, one per activity that has a push index. UpdatePushItem refreshes both parts
 * from GameSettingManager when the panel is enabled and whenever Event_UpdatePushItem fires.
 * Toggle clicks require VipLvl of at least 1 and change the indicator and the stored setting
 * together. OnDisable then calls SendPushSet, so the changes made here go out when the panel hides
 * or is destroyed.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class VipSetLogic : ComponentBase
{
	/// <summary>
	/// The literals passed to IsPush and SetCommonPushSet in this class (4, 9, 10, 17) equal
	/// ID_Friend, ID_WorldBoss, ID_GuaJiStart and ID_GuaJiEnd.
	/// </summary>
	private enum EPushID
	{
		ID_Friend = 4,
		ID_WorldBoss = 9,
		ID_GuaJiStart = 10,
		ID_ShiLiWanYan = 11,
		ID_ZhenLingTa = 12,
		ID_ShiLiFangShouZhan = 13,
		ID_ShiLiZhan = 14,
		ID_YanJiShouKuai = 15,
		ID_ZhenXinHua = 16,
		ID_GuaJiEnd = 17
	}

	private UISprite m_ActivityBgIcon;

	private UIGrid m_ActivityGrid;

	private GameObject m_VipSetItemObj;

	private GameObject m_GuaJiPanel;

	private GameObject m_MianDaRaoBtn;

	private GameObject m_BossBtn;

	private GameObject m_FriendBtn;

	private GameObject m_GuaJiStartBtn;

	private GameObject m_GuaJiNotEnoughBtn;

	/// <summary>
	/// Parent node for the generated activity rows, created once under this object and kept across
	/// refreshes.
	/// </summary>
	private GameObject itemRoot01;

	private void InitInspector()
	{
		List<GameObject> m_lstGameObj = GetAttrList().m_lstGameObj;
		m_ActivityBgIcon = m_lstGameObj[0].GetComponent<UISprite>();
		m_ActivityGrid = m_lstGameObj[1].GetComponent<UIGrid>();
		m_VipSetItemObj = m_lstGameObj[2];
		m_GuaJiPanel = m_lstGameObj[3];
		m_MianDaRaoBtn = m_lstGameObj[4];
		m_BossBtn = m_lstGameObj[5];
		m_FriendBtn = m_lstGameObj[6];
		m_GuaJiStartBtn = m_lstGameObj[7];
		m_GuaJiNotEnoughBtn = m_lstGameObj[8];
		if (itemRoot01 == null)
		{
			itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
		}
		// All five buttons share one handler, which tells them apart by comparing the clicked
		// object.
		UIEventListener.Get(m_MianDaRaoBtn).onClick = GuaJiBtnOnClick;
		UIEventListener.Get(m_BossBtn).onClick = GuaJiBtnOnClick;
		UIEventListener.Get(m_FriendBtn).onClick = GuaJiBtnOnClick;
		UIEventListener.Get(m_GuaJiStartBtn).onClick = GuaJiBtnOnClick;
		UIEventListener.Get(m_GuaJiNotEnoughBtn).onClick = GuaJiBtnOnClick;
	}

	public override void Awake()
	{
		InitInspector();
		// Fills the panel and registers the listener at once, so the first display does not wait
		// for an event.
		OnEnable();
	}

	public override void OnEnable()
	{
		UpdatePushItem();
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdatePushItem, UpdatePushItem);
	}

	public override void OnDisable()
	{
		GameManager.gameManager.GameSettingManager.SendPushSet();
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdatePushItem, UpdatePushItem);
	}

	public override void OnDestroy()
	{
		OnDisable();
	}

	private void InitActivityList()
	{
		List<FB_ActivityBase> pushActivityList = new List<FB_ActivityBase>();
		List<FB_ActivityBase> listData = FB_ActivityBaseProvider.Instance.ListData;
		for (int i = 0; i < listData.Count; i++)
		{
			FB_ActivityBase fB_ActivityBase = listData[i];
			if (fB_ActivityBase.TunSongIndex != -1)
			{
				pushActivityList.Add(fB_ActivityBase);
			}
		}
		// Ascending by SortWeight, so lower weights appear first.
		pushActivityList.Sort((FB_ActivityBase x, FB_ActivityBase y) => Compare(x, y));
		if (pushActivityList.Count > 0)
		{
			// The background grows 47 units per row on top of a fixed 86; three activities give 82
			// + 141 + 4 = 227.
			m_ActivityBgIcon.height = 82 + pushActivityList.Count * 47 + 4;
			// Existing rows are hidden first, then one row per activity is taken from the
			// template, so a shorter list leaves the extra rows hidden.
			NGUITools.HideChildren(m_ActivityGrid, itemRoot01, 0);
			for (int j = 0; j < pushActivityList.Count; j++)
			{
				GameObject go = NGUITools.GetChild(m_ActivityGrid.gameObject, itemRoot01, m_VipSetItemObj);
				this.CheckAndAddComp<VipSetItem>(go).InitActivity(j, pushActivityList[j]);
			}
		}
		// Runs even when no activity qualifies, so the grid layout is refreshed in that case too.
		m_ActivityGrid.Reposition();
	}

	public int Compare(FB_ActivityBase x, FB_ActivityBase y)
	{
		// Negative when x has the lower weight, which List.Sort reads as x first.
		return x.SortWeight - y.SortWeight;
	}

	private void UpdatePushItem()
	{
		InitGuaJi();
		InitActivityList();
	}

	private void InitGuaJi()
	{
		bool bIsOpen = false;
		bIsOpen = GameManager.gameManager.GameSettingManager.IsNoPush();
		UpdateSwitchItem(m_MianDaRaoBtn, bIsOpen);
		bIsOpen = GameManager.gameManager.GameSettingManager.IsPush(9);
		UpdateSwitchItem(m_BossBtn, bIsOpen);
		bIsOpen = GameManager.gameManager.GameSettingManager.IsPush(4);
		UpdateSwitchItem(m_FriendBtn, bIsOpen);
		bIsOpen = GameManager.gameManager.GameSettingManager.IsPush(10);
		UpdateSwitchItem(m_GuaJiStartBtn, bIsOpen);
		bIsOpen = GameManager.gameManager.GameSettingManager.IsPush(17);
		UpdateSwitchItem(m_GuaJiNotEnoughBtn, bIsOpen);
	}

	private void UpdateSwitchItem(GameObject vSwitch, bool bIsOpen)
	{
		// The first child of each switch is its on indicator; that child's active state is the
		// whole visual.
		vSwitch.transform.GetChild(0).gameObject.SetActive(bIsOpen);
	}

	public void GuaJiBtnOnClick(GameObject vObj)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		if (GameManager.gameManager.PlayerDataPool.VipLvl < 1)
		{
			MessageTipManager.ShowTips(1662266);
			return;
		}
		bool isOn = false;
		if (vObj == m_MianDaRaoBtn)
		{
			isOn = GameManager.gameManager.GameSettingManager.IsNoPush();
			UpdateSwitchItem(m_MianDaRaoBtn, !isOn);
			// The do-not-disturb switch uses its own IsNoPush and SetNoPush pair instead of a push
			// index; the 0 and 800 arguments are passed as they stand.
			GameManager.gameManager.GameSettingManager.SetNoPush(!isOn, 0, 800);
		}
		else if (vObj == m_BossBtn)
		{
			isOn = GameManager.gameManager.GameSettingManager.IsPush(9);
			UpdateSwitchItem(m_BossBtn, !isOn);
			GameManager.gameManager.GameSettingManager.SetCommonPushSet(9, !isOn);
		}
		else if (vObj == m_FriendBtn)
		{
			isOn = GameManager.gameManager.GameSettingManager.IsPush(4);
			UpdateSwitchItem(m_FriendBtn, !isOn);
			GameManager.gameManager.GameSettingManager.SetCommonPushSet(4, !isOn);
		}
		else if (vObj == m_GuaJiStartBtn)
		{
			isOn = GameManager.gameManager.GameSettingManager.IsPush(10);
			UpdateSwitchItem(m_GuaJiStartBtn, !isOn);
			GameManager.gameManager.GameSettingManager.SetCommonPushSet(10, !isOn);
		}
		else if (vObj == m_GuaJiNotEnoughBtn)
		{
			isOn = GameManager.gameManager.GameSettingManager.IsPush(17);
			UpdateSwitchItem(m_GuaJiNotEnoughBtn, !isOn);
			GameManager.gameManager.GameSettingManager.SetCommonPushSet(17, !isOn);
		}
	}
}
