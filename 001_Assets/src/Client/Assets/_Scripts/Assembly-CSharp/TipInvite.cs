/*
 * Pop-up listing pending team or guild invites taken from the cached function event. Awake reads
 * the attribute slots, makes an item root, fills the grid and registers three event handlers,
 * which OnDisable and OnDestroy remove. Each refill hides the grid's current children and fetches
 * an item object per invite. Refuse-all refuses and destroys every grid child, then fires events
 * that reposition the grid and start a coroutine that closes the panel once no child is active.
 */
using System.Collections;
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class TipInvite : ComponentBase
{
	private UIScrollView m_InviteScrollView;

	private UIGrid m_InviteGrid;

	private GameObject m_InviteItemObj;

	private GameObject itemRoot01;

	private UICommonTitle m_title;

	public override void Awake()
	{
		InitAttr();
		if (itemRoot01 == null)
		{
			itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
		}
		UpdateInviteList();
		// Registers the handlers straight from Awake so the panel listens for invite events as
		// soon as it is built.
		OnEnable();
	}

	private void InitAttr()
	{
		AttributeList attrList = GetAttrList();
		m_InviteScrollView = attrList.m_lstGameObj[0].GetComponent<UIScrollView>();
		m_InviteItemObj = attrList.m_lstGameObj[1];
		m_title = CheckAndAddComp<UICommonTitle>(attrList.m_lstGameObj[2], true, null);
		m_title.Init(166, true, false, Shark.MONEYTYPE.MT_YongHengBi, Shark.MONEYTYPE.MT_Gold, Shark.MONEYTYPE.MT_BindTicket, (Shark.MONEYTYPE)(-1));
		m_InviteGrid = attrList.m_lstGameObj[3].GetComponent<UIGrid>();
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnAutoRefuseBtnClick));
	}

	private void OnCloseBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		UIManager.CloseUI(166, true, false, null);
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_CheckTipInvite, CheckTipInvite);
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateInviteList, UpdateInviteList);
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTipInviteList, UpdateList);
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckTipInvite, CheckTipInvite);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateInviteList, UpdateInviteList);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTipInviteList, UpdateList);
	}

	public override void OnDestroy()
	{
		// Handlers are also removed on destroy, so a destroyed panel is not called by later
		// events.
		OnDisable();
	}

	private void UpdateList()
	{
		UpdateTipInviteList();
	}

	private void UpdateTipInviteList()
	{
		// The grid is laid out before the scroll view resets, so the reset uses the new item
		// positions.
		m_InviteGrid.Reposition();
		m_InviteScrollView.ResetPosition();
	}

	private void UpdateInviteList()
	{
		EventUnit cacheEventUnitData = GameManager.gameManager.FuncEventManager.CacheEventUnitData;
		if (cacheEventUnitData == null)
		{
			return;
		}
		// Type 3 reads the team list and type 4 the guild list. Any other type leaves the grid
		// untouched but still repositions it.
		switch (cacheEventUnitData.EventType)
		{
		case 3:
		{
			List<GC_TeamInvite> teamDataList = cacheEventUnitData.TeamDataList;
			if (teamDataList == null || teamDataList.Count <= 0)
			{
				// A null or empty list stops before hiding anything, so the items already shown
				// stay visible.
				break;
			}
			// Hides the current children before new items are fetched for this list.
			NGUITools.HideChildren(m_InviteGrid, itemRoot01, 0);
			// Team invites are added from the last index down to 0, unlike guild invites, which go
			// from index 0 up.
			for (int index = teamDataList.Count - 1; index >= 0; index--)
			{
				GameObject child = NGUITools.GetChild(m_InviteGrid, itemRoot01, m_InviteItemObj);
				InviteItem teamItem = CheckAndAddComp<InviteItem>(child, true, null);
				teamItem.InitItem_Team(cacheEventUnitData.EventType, teamDataList[index]);
			}
			break;
		}
		case 4:
		{
			List<GC_InviteGuildToPlayer_Ret> guildDataList = cacheEventUnitData.GuildDataList;
			if (guildDataList == null || guildDataList.Count <= 0)
			{
				break;
			}
			NGUITools.HideChildren(m_InviteGrid, itemRoot01, 0);
			for (int i = 0; i < guildDataList.Count; i++)
			{
				GameObject guildInviteObj = NGUITools.GetChild(m_InviteGrid, itemRoot01, m_InviteItemObj);
				InviteItem guildItem = CheckAndAddComp<InviteItem>(guildInviteObj, true, null);
				guildItem.InitItem_Guild(cacheEventUnitData.EventType, guildDataList[i]);
			}
			break;
		}
		}
		UpdateTipInviteList();
	}

	public void OnAutoRefuseBtnClick()
	{
		Transform inviteGridTr = m_InviteGrid.transform;
		int childCount = inviteGridTr.childCount;
		for (int i = 0; i < childCount; i++)
		{
			Transform child = inviteGridTr.GetChild(i);
			InviteItem inviteItem = CheckAndAddComp<InviteItem>(child.gameObject, true, null);
			if (inviteItem != null)
			{
				inviteItem.RefuseInvite();
			}
			// Unity's Destroy only takes effect after this frame. The count taken above therefore
			// stays valid for the loop, and Close below waits for the grid to report no active
			// child.
			ComponentFactory.Inst.RemoveComponent(inviteItem);
			UnityEngine.Object.Destroy(child.gameObject);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_CheckTipInvite);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTipInviteList);
	}

	private void CheckTipInvite()
	{
		AddAndProcessCoroutine(Close());
	}

	private IEnumerator Close()
	{
		// Polls every 0.1 s. While any child stays active, the panel is never closed.
		while (CheckVisibleChildren() > 0)
		{
			yield return new WaitForSeconds(0.1f);
		}
		UIManager.CloseUI(166, true, false, null);
	}

	private int CheckVisibleChildren()
	{
		int visibleCount = 0;
		List<Transform> childList = m_InviteGrid.GetChildList();
		for (int i = 0; i < childList.Count; i++)
		{
			// Only activeSelf is counted, so children hidden by HideChildren do not keep the panel
			// open.
			if (childList[i].gameObject.activeSelf)
			{
				visibleCount++;
			}
		}
		return visibleCount;
	}
}
