/*
 * Builds the friend page. Awake wires up the private-chat and add-friend children, the delete
 * button and five events, then fills the list once. The list is rebuilt from FriendManager
 * whenever Event_UpdateFriend fires, and each row is named by its friend's Guid. Sending a row to
 * the chat panel records its Guid in m_SelectGuid, which the delete button later looks up in
 * FriendDict. The selection highlight is re-read from FriendDict on Event_SetNotSelectFriend.
 * Events are registered in Awake and removed in OnDestroy, so they keep arriving while the page is
 * hidden.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 好友界面（FriendPanel）的好友页：页里带一个私聊面板（子物体 SendMessagePanel，逻辑 SendMessagePanelLogic），
/// FriendPanel 把表情面板交给它（m_SendMessageLogic.EmotionPanel），切页时让本页收起私聊面板（HideSendMessageObj）。
/// 好友列表（FriendManager 的好友，在线的在前）一行一个 FriendItem；FriendItem 点选后要本页打开私聊面板
/// （Event_ShowSendMessageUI）并把它交给私聊面板（Event_SetInfoToSendMessagePanel）；好友有变（Event_UpdateFriend）时重排。
/// m_lstGameObj：[0] 好友列表的 UIGrid、[1] 好友一行的模板；m_lstUIButton：[0] 删除所选好友。
/// 加好友按钮（子物体 AddBtn）打开本页的加好友面板（子物体 AddFriendPanel，逻辑 AddFriendPanelLogic：搜索、推荐），它的返回钮收起它。
/// </summary>
public class FriendPanelLogic : ComponentBase
{
	/// <summary>
	/// Stays null when no SendMessagePanel child exists, and every use below checks for that.
	/// </summary>
	public SendMessagePanelLogic m_SendMessageLogic;

	private GameObject m_SendMessageObj;
	private UIGrid m_FriendGrid;
	private GameObject m_FriendItemObj;
	/// <summary>
	/// Holds -1 until a friend is chosen. The delete handler does nothing while FriendDict has no
	/// entry for this value.
	/// </summary>
	private long m_SelectGuid = -1;
	private AddFriendPanelLogic m_AddFriendLogic;

	public override void Awake()
	{
		Transform send = transform.Find("SendMessagePanel");
		if (send != null)
		{
			m_SendMessageObj = send.gameObject;
			m_SendMessageLogic = CheckAndAddComp<SendMessagePanelLogic>(m_SendMessageObj, false);
		}
		Transform add = transform.Find("AddFriendPanel");
		if (add != null)
		{
			m_AddFriendLogic = CheckAndAddComp<AddFriendPanelLogic>(add.gameObject, false);
			UIEventListener.Get(transform.Find("AddBtn").gameObject).onClick = AddBtnOnClick;
		}
		AttributeList attr = GetAttrList();
		// These indices are read without checks, so the attribute list must hold at least two
		// objects and one button.
		m_FriendGrid = attr.m_lstGameObj[0].GetComponent<UIGrid>();
		m_FriendItemObj = attr.m_lstGameObj[1];
		attr.m_lstUIButton[0].onClick.Add(new EventDelegate(DelFriendBtnOnClick));
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateFriend, UpdateFriendList);
		CEventManager.Instance.RegisterEvent(EEventType.Event_ShowSendMessageUI, ShowSendMessageObj);
		CEventManager.Instance.RegisterEvent(EEventType.Event_CloseSendMessagePanel, HideSendMessageObj);
		CEventManager.Instance.RegisterEvent<FriendItem>(EEventType.Event_SetInfoToSendMessagePanel, SetInfoToSendMessagePanel);
		CEventManager.Instance.RegisterEvent(EEventType.Event_SetNotSelectFriend, UpdateSelect);
		UpdateFriendList();
	}

	/// <summary>加好友面板：第一次显示时初始化（它随即要推荐的玩家），之后再显示</summary>
	private void AddBtnOnClick(GameObject go)
	{
		if (m_AddFriendLogic.IsInited)
		{
			m_AddFriendLogic.SetRootObjActive(true);
		}
		else
		{
			m_AddFriendLogic.ProcessInit();
		}
	}

	public override void OnDestroy()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateFriend, UpdateFriendList);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowSendMessageUI, ShowSendMessageObj);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseSendMessagePanel, HideSendMessageObj);
		CEventManager.Instance.UnRegisterEvent<FriendItem>(EEventType.Event_SetInfoToSendMessagePanel, SetInfoToSendMessagePanel);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetNotSelectFriend, UpdateSelect);
	}

	/// <summary>好友列表：服务器给的好友（在线的在前），一行以好友的 Guid 为名</summary>
	public void UpdateFriendList()
	{
		Transform grid = m_FriendGrid.transform;
		// Each child is detached before Destroy because Unity defers Destroy to the end of the
		// frame; detaching stops Reposition below from counting it. Walking backwards keeps the
		// indices valid while childCount shrinks.
		for (int i = grid.childCount - 1; i >= 0; i--)
		{
			Transform child = grid.GetChild(i);
			child.parent = null;
			GameObject.Destroy(child.gameObject);
		}
		List<FriendUnit> friends = GameManager.gameManager.FriendManager.GetSortFriendList(Shark.EFriendGroup.t1);
		for (int i = 0; i < friends.Count; i++)
		{
			GameObject friendObj = NGUITools.AddChild(m_FriendGrid.gameObject, m_FriendItemObj);
			friendObj.name = friends[i].Guid.ToString();
			CheckAndAddComp<FriendItem>(friendObj).SetFriendItem(friends[i]);
		}
		// The list goes back to the pool here, so it must not be used after this line.
		MyListPool<FriendUnit>.Recycle(friends);
		m_FriendGrid.Reposition();
	}

	private void UpdateSelect()
	{
		Transform grid = m_FriendGrid.transform;
		for (int i = 0; i < grid.childCount; i++)
		{
			FriendItem item = grid.GetChild(i).GetComponent<FriendItem>();
			if (item != null)
			{
				// A row whose friend is no longer in FriendDict is shown unselected.
				item.IsSelect = GameManager.gameManager.FriendManager.FriendDict.ContainsKey(item.Guid)
					&& GameManager.gameManager.FriendManager.FriendDict[item.Guid].IsSelect;
				item.UpdateIsSelectStatus();
			}
		}
	}

	private void ShowSendMessageObj()
	{
		if (m_SendMessageLogic != null)
		{
			m_SendMessageLogic.IsPanelActive = true;
		}
	}

	// 私聊面板的关系：陌生人；好友（好友度不到 1000）、挚友
	private void SetInfoToSendMessagePanel(FriendItem item)
	{
		// Remembered for the delete button, which acts on the friend most recently shown in the
		// chat panel.
		m_SelectGuid = item.Guid;
		CEventManager.Instance.FireEvent(EEventType.Event_SetBaseInfoToSendMessagePanel, item,
			StrDictionary.GetClientDictionaryString(2010308), StrDictionary.GetClientDictionaryString(2010305), StrDictionary.GetClientDictionaryString(2010309));
	}

	/// <summary>删除所选好友（好友列表随消息重排，按 Guid 取）：确认框（等级不够时其提示）</summary>
	private void DelFriendBtnOnClick()
	{
		FriendUnit unit;
		// Nothing happens when no friend was chosen or the chosen friend is gone from FriendDict.
		if (!GameManager.gameManager.FriendManager.FriendDict.TryGetValue(m_SelectGuid, out unit))
		{
			return;
		}
		GameManager.gameManager.FriendManager.PreAddOrDelFriend(unit.Name, unit.Menpai, unit.Level, unit.Guid, false, unit.Sex);
	}

	/// <summary>收起私聊面板（物体留着：SendMessagePanelLogic 的事件只在 Awake 登记、OnDisable 就注销）</summary>
	public void HideSendMessageObj()
	{
		if (m_SendMessageLogic != null)
		{
			m_SendMessageLogic.IsPanelActive = false;
		}
	}
}
