/*
 * Drives the guild-battle win-streak reward screen and its reward-assignment panel. Awake binds
 * widgets by Find path and AttributeList index, sets up the common title and two child roots, then
 * calls Start and OnEnable and wires the buttons. Start builds one reward row per streak from 2 to
 * 30 and shows the champion win count only to members of the champion guild. OnClickAssignBtn
 * fills up to two rewards from Champion.ItemIdList and a sorted member list, preselecting the
 * first of each. The send button posts the chosen member and item, and the
 * Event_RefreshGuildBattleAssign event runs RefreshAssignPanel.
 */
using UnityEngine;
using Games.Item;
using Shark;
using System;

public class GuildBattleWSUI : ComponentBase
{
	public GameObject m_AssignBtn;
	public GameObject m_NoneBtn;
	public UILabel m_WSLabel;
	public GameObject m_nNoAssign;
	public GameObject m_nAssign;

	public GameObject m_PrefGuildBattleRewardUnit;
	public UIGrid m_GuildBattleRewardGrid;
	/// <summary>
	/// Passed with the reward grid to NGUITools.HideChildren and GetChild. It is created once in
	/// Awake, and itemRoot02 plays the same part for the member grid.
	/// </summary>
	private GameObject itemRoot01;
	/// <summary>
	/// The range is inclusive, so Start builds 29 reward rows (2 through 30).
	/// </summary>
	private int m_MinWSCount = 2;
	private int m_MaxWSCount = 30;

	public GameObject m_AssignPanel;
	public GameObject m_AssignReward1;
	public UIItemCtrl m_AssignItemCtrl1;
	public UILabel m_AssignRewardLabel1;
	public GameObject m_AssignReward2;
	public UIItemCtrl m_AssignItemCtrl2;
	public UILabel m_AssignRewardLabel2;
	public GameObject m_PrefGuildBattleMemberUnit;
	public UIGrid m_GuildBattleMemberGrid;
	private GameObject itemRoot02;

	private int m_AssignItemId1;
	private int m_AssignItemId2;

	/// <summary>
	/// The currently highlighted reward and member. The ids are what OnClickAssignRewardToMemberBtn
	/// sends.
	/// </summary>
	private GameObject m_CurAssignReward = null;
	private int m_CurAssignItemId;
	private GuildBattleMemberUnit m_CurGuildMember = null;
	private long m_CurGuildMemberGuid;

	UICommonTitle m_title;
	private int m_BitNum;

	public override void Awake()
	{
		m_BitNum = Utils.GetBitNumOfItemShowTypeList(4708);
		m_AssignBtn = transform.Find("RewardOp/AssignBtn").gameObject;
		m_NoneBtn = transform.Find("RewardOp/NoneBtn").gameObject;
		m_nNoAssign = transform.Find("RewardAssign/NoAssignbyn").gameObject;
		m_nAssign = transform.Find("RewardAssign/AssignBtn").gameObject;

		m_AssignPanel = transform.Find("RewardAssign").gameObject;
		m_AssignReward1 = transform.Find("RewardAssign/Reward1").gameObject;
		m_AssignReward2 = transform.Find("RewardAssign/Reward2").gameObject;

		AttributeList list = transform.GetComponent<AttributeList>();
		m_PrefGuildBattleRewardUnit = list.m_lstGameObj[0];
		m_PrefGuildBattleMemberUnit = list.m_lstGameObj[1];
		m_WSLabel = list.m_lstGameObj[2].GetComponent<UILabel>();
		m_GuildBattleRewardGrid = list.m_lstGameObj[3].GetComponent<UIGrid>();

		m_AssignItemCtrl1 = CheckAndAddComp<UIItemCtrl>(list.m_lstGameObj[4]);
		m_AssignRewardLabel1 = list.m_lstGameObj[5].GetComponent<UILabel>();
		m_AssignItemCtrl2 = CheckAndAddComp<UIItemCtrl>(list.m_lstGameObj[6]);
		m_AssignRewardLabel2 = list.m_lstGameObj[7].GetComponent<UILabel>();
		m_GuildBattleMemberGrid = list.m_lstGameObj[8].GetComponent<UIGrid>();

		m_title = CheckAndAddComp<UICommonTitle>(list.m_lstGameObj[9]);
		// Uses the same UI id 303 that OnClickCloseBtn passes to UIManager.CloseUI.
		m_title.Init(303, true, false, MONEYTYPE.MONEYTYPE_GOD, MONEYTYPE.MONEYTYPE_GUILD, MONEYTYPE.MONEYTYPE_COPPER, MONEYTYPE.MONEYTYPE_NULL);

		if (itemRoot01 == null)
		{
			itemRoot01 = UIManager.CreateEmptyNode(gameObject);
		}
		if (itemRoot02 == null)
		{
			itemRoot02 = UIManager.CreateEmptyNode(gameObject);
		}

		// Builds the reward list and sets the assign buttons before the click handlers below are
		// attached.
		Start();
		OnEnable();
		UIEventListener.Get(m_AssignBtn).onClick = OnClickAssignBtn;
		list.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickCloseAssignBtn));
		list.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickAssignRewardToMemberBtn));
	}

	private void Start()
	{
		NGUITools.HideChildren(m_GuildBattleRewardGrid, itemRoot01, 0);
		m_GuildBattleRewardGrid.gameObject.SetActive(true);

		for (int i = m_MinWSCount; i <= m_MaxWSCount; ++i)
		{
			GameObject go = NGUITools.GetChild(m_GuildBattleRewardGrid.gameObject, itemRoot01, m_PrefGuildBattleRewardUnit);
			CheckAndAddComp<GuildBattleRewardUnit>(go).SetGuildBattleReward(i);
		}

		m_GuildBattleRewardGrid.transform.GetComponent<UIGrid>().Reposition();
		m_GuildBattleRewardGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();

		// Players outside the champion guild always see a streak of 0.
		if (GameManager.gameManager.GuildManager.GuildBattle.Champion.GuildGuid != GameManager.gameManager.PlayerDataPool.GuildId)
		{
			m_WSLabel.text = StrDictionary.GetClientDictionaryString(1663073) + 0 + StrDictionary.GetClientDictionaryString(1663074);
		}
		else
		{
			m_WSLabel.text = StrDictionary.GetClientDictionaryString(1663073) + GameManager.gameManager.GuildManager.GuildBattle.Champion.WinCount + StrDictionary.GetClientDictionaryString(1663074);
		}

		CheckAssignBtn();
		m_AssignPanel.SetActive(false);
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshGuildBattleAssign, RefreshAssignPanel);
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshGuildBattleAssign, RefreshAssignPanel);
	}

	public override void OnDestroy()
	{
		// Unregisters here as well, so the event handler is removed even if destruction follows
		// without a disable.
		OnDisable();
	}

	public void CheckAssignBtn()
	{
		bool isAssign = CheckAssign();
		m_AssignBtn.SetActive(isAssign);
		m_NoneBtn.SetActive(!isAssign);
	}

	/// <summary>
	/// True only when all four hold: the player's GuildPosition is 0 or 1, the guild is the
	/// champion, items remain, and WinCount is at least 2. A WinCount of 1 returns false.
	/// </summary>
	public static bool CheckAssign()
	{
		if (GameManager.gameManager.PlayerDataPool.GuildPosition > 1
				|| GameManager.gameManager.GuildManager.GuildBattle.Champion.GuildGuid != GameManager.gameManager.PlayerDataPool.GuildId
				|| GameManager.gameManager.GuildManager.GuildBattle.Champion.ItemIdList.Count == 0
				|| GameManager.gameManager.GuildManager.GuildBattle.Champion.WinCount <= 1)
		{
			return false;
		}

		return true;
	}

	public void OnClickCloseBtn()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		UIManager.CloseUI(303);
	}

	public void OnClickCloseAssignBtn()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		m_GuildBattleRewardGrid.gameObject.SetActive(true);
		m_AssignPanel.SetActive(false);
		CheckAssignBtn();
		m_nNoAssign.SetActive(true);
		m_nAssign.SetActive(false);
	}

	public void OnClickAssignBtn(GameObject go)
	{
		// The state of m_NoneBtn, set by CheckAssignBtn, guards against opening the panel without
		// assignment rights.
		if (m_NoneBtn.activeSelf) //意外情况弹不出来界面
		{
			return;
		}
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		m_GuildBattleRewardGrid.gameObject.SetActive(false);
		m_AssignPanel.SetActive(true);

		// On a null or empty list it returns with the panel already shown and the reward slots
		// unchanged.
		if (GameManager.gameManager.GuildManager.GuildBattle.Champion.ItemIdList == null)
		{
			return;
		}

		var idList = GameManager.gameManager.GuildManager.GuildBattle.Champion.ItemIdList;
		if (idList.Count == 0)
		{
			return;
		}

		//可分配的奖励
		m_AssignReward1.SetActive(true);
		UIEventListener.Get(m_AssignReward1).onClick = OnClickAssignReward;
		CItem item = new CItem();
		item.ItemId = idList[0];
		item.ItemCount = 1;
		m_AssignItemCtrl1.ChangeItem(item, m_BitNum);
		m_AssignItemCtrl1.SetBtnOnClickNoneBtnAndNoneGetPath();
		FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(item.ItemId);
		if (commonItem != null)
		{
			m_AssignRewardLabel1.text = commonItem.Name;
			m_AssignItemId1 = item.ItemId;
		}

		//可分配的奖励2
		if (idList.Count > 1)
		{
			m_AssignReward2.SetActive(true);
			UIEventListener.Get(m_AssignReward2).onClick = OnClickAssignReward;
			CItem item2 = new CItem();
			item2.ItemId = idList[1];
			item2.ItemCount = 1;
			m_AssignItemCtrl2.ChangeItem(item2, m_BitNum);
			m_AssignItemCtrl2.SetBtnOnClickNoneBtnAndNoneGetPath();
			FB_CommonItem commonItem2 = FB_CommonItemProvider.Instance.GetDataById(item2.ItemId);
			if (commonItem2 != null)
			{
				m_AssignRewardLabel2.text = commonItem2.Name;
				m_AssignItemId2 = item2.ItemId;
			}
		}

		// Preselects the first reward. With nothing selected yet, OnClickAssignReward sets the id
		// to m_AssignItemId2 and then flips it to m_AssignItemId1.
		OnClickAssignReward(m_AssignReward1);

		//显示公会成员
		NGUITools.HideChildren(m_GuildBattleMemberGrid, itemRoot02, 0);
		m_GuildBattleMemberGrid.gameObject.SetActive(true);

		var memberList = GameManager.gameManager.GuildManager.GetGuildMemList();
		// Sorts by ascending GuildPosition, then by higher CharLevel first. Ties never return 0.
		memberList.Sort(Compare);

		if (memberList != null)
		{
			for (int i = 0; i < memberList.Count; ++i)
			{
				SMDGuildMember item1 = memberList[i];
				GameObject go1 = NGUITools.GetChild(m_GuildBattleMemberGrid.gameObject, itemRoot02, m_PrefGuildBattleMemberUnit);
				CheckAndAddComp<GuildBattleMemberUnit>(go1).SetGuildBattleMember(item1.CharName, item1.GuildPosition, item1.CharGuid);
				UIEventListener.Get(go1).onClick = OnClickGuildMember;
				// The first member in sorted order is selected automatically.
				if (i == 0)
				{
					OnClickGuildMember(go1);
				}
			}

			m_GuildBattleMemberGrid.transform.GetComponent<UIGrid>().Reposition();
			m_GuildBattleMemberGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
		}

		// Returns the list to MyListPool, so it must not be kept after this method.
		MyListPool<SMDGuildMember>.Recycle(memberList);
	}
	/// <summary>
	/// Comparer for the member sort. It reads only GuildPosition and CharLevel.
	/// </summary>
	public int Compare(SMDGuildMember a, SMDGuildMember b)
	{
		if (a.GuildPosition < b.GuildPosition) // 公会成员职位
			return -1;
		else if (a.GuildPosition > b.GuildPosition)
			return 1;
		else if (a.CharLevel > b.CharLevel) // 公会成员等级
			return -1;
		else
			return 1;
	}

	/// <summary>
	/// Doesn't read the clicked object to pick the id. It flips m_CurAssignItemId between the two
	/// stored ids on each new selection, so it relies on there being exactly two slots. Reselecting
	/// the current slot is a no-op.
	/// </summary>
	public void OnClickAssignReward(GameObject go)
	{
		if (go == m_CurAssignReward)
		{
			return;
		}

		if (m_CurAssignReward != null)
		{
			m_CurAssignReward.transform.Find("ChooseSprite").gameObject.SetActive(false);
			m_CurAssignReward.transform.Find("UnChooseSprite").gameObject.SetActive(true);
			m_CurAssignReward.transform.Find("Label").GetComponent<UILabel>().color = Utils.GetColorByString("B8D7FF");
		}
		else
		{
			m_CurAssignItemId = m_AssignItemId2;
		}

		go.transform.Find("ChooseSprite").gameObject.SetActive(true);
		go.transform.Find("UnChooseSprite").gameObject.SetActive(false);
		go.transform.Find("Label").GetComponent<UILabel>().color = Utils.GetColorByString("2D303C");

		m_CurAssignReward = go;
		m_CurAssignItemId = m_CurAssignItemId == m_AssignItemId1 ? m_AssignItemId2 : m_AssignItemId1;
	}

	public void OnClickGuildMember(GameObject go)
	{
		// A second click on the selected member is ignored. The comparison uses the component that
		// CheckAndAddComp returns.
		if (CheckAndAddComp<GuildBattleMemberUnit>(go) == m_CurGuildMember)
		{
			return;
		}
		// Selecting a member swaps the no-assign object for the assign button.
		if (m_nNoAssign.activeSelf)
		{
			m_nNoAssign.SetActive(false);
		}

		m_nAssign.SetActive(true);
		go.transform.Find("ChooseSprite").gameObject.SetActive(true);
		if (m_CurGuildMember != null)
		{
			m_CurGuildMember.transform.Find("ChooseSprite").gameObject.SetActive(false);
		}
		m_CurGuildMember = CheckAndAddComp<GuildBattleMemberUnit>(go);
		m_CurGuildMemberGuid = m_CurGuildMember.GetMemberGuid();
	}

	public void OnClickAssignRewardToMemberBtn()
	{
		// Sends the current selections without changing any local state. The panel only updates
		// when the refresh event arrives.
		CG_AssignGuildBattleReward req = new CG_AssignGuildBattleReward();
		req.CharGuid = m_CurGuildMemberGuid;
		req.ItemId = m_CurAssignItemId;
		NetworkSystem.Instance.SendMessage(req);
	}

	/// <summary>
	/// After an assignment the second slot is hidden and the selection is set straight to the first
	/// remaining item. If nothing remains, the panel closes.
	/// </summary>
	public void RefreshAssignPanel()
	{
		var idList = GameManager.gameManager.GuildManager.GuildBattle.Champion.ItemIdList;
		if (idList.Count == 0)
		{
			OnClickCloseAssignBtn();
			return;
		}

		m_AssignReward2.SetActive(false);
		UIEventListener.Get(m_AssignReward1).onClick = OnClickAssignReward;

		CItem item = new CItem();
		item.ItemId = idList[0];
		item.ItemCount = 1;
		m_AssignItemCtrl1.ChangeItem(item, m_BitNum);
		FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(item.ItemId);
		if (commonItem != null)
		{
			m_AssignRewardLabel1.text = commonItem.Name;
			m_AssignItemId1 = item.ItemId;
		}

		m_CurAssignItemId = idList[0];
	}
}
