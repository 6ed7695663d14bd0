/*
 * Shows the player's PK value and the stack count of impact 9998, together with items 103000078
 * and 103000079, their bag counts and the daily uses left for the first item. The two action
 * buttons use one item from the bag when the player owns any, and otherwise open window 18 on a
 * shop tab. The item icons always open the shop. Opening the shop moves this window, UI 167, off
 * screen. InitPkState fills everything once on Awake, and UpdatePkState repeats the refresh each
 * time Event_UpdatePkState fires while the window is enabled.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class TipPkState : ComponentBase
{
	private UILabel m_ShaYiValue;

	private UILabel m_ShaYiInfo;

	private UISprite m_QXQuailtyIcon;

	private UIItemCtrl m_QXItemIcon;

	private UILabel m_Limit;

	private UILabel m_TianDorveraValue;

	private UILabel m_TianDorveraInfo;

	private UISprite m_TQQuailtyIcon;

	private UIItemCtrl m_TQItemIcon;

	private FB_CommonItem m_QingXinDan;

	private FB_CommonItem m_ManTianWan;

	private UICommonTitle m_title;

	/// <summary>
	/// Passed to UIItemCtrl.ChangeItem with the matching item. It comes from
	/// Utils.GetBitNumOfItemShowTypeList(5201), and the second one from 5202.
	/// </summary>
	private int m_BitNum1;

	private int m_BitNum2;

	public override void Awake()
	{
		// InitPkState must run first, because InitAttr inside it assigns the labels that the next
		// two lines write to. The "#r" markers in the dictionary text become line breaks.
		InitPkState();
		m_ShaYiInfo.text = StrDictionary.GetClientDictionaryString(3338).Replace("#r", "\n");
		m_TianDorveraInfo.text = StrDictionary.GetClientDictionaryString(3337).Replace("#r", "\n");
		OnEnable();
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdatePkState, UpdatePkState);
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdatePkState, UpdatePkState);
	}

	public override void OnDestroy()
	{
		OnDisable();
	}

	public void InitPkState()
	{
		InitAttr();
		m_QingXinDan = FB_CommonItemProvider.Instance.GetDataById(103000078);
		m_ManTianWan = FB_CommonItemProvider.Instance.GetDataById(103000079);
		m_ShaYiValue.text = string.Empty + GameManager.gameManager.PlayerDataPool.PkValue;
		Games.Item.CItem cItem = new Games.Item.CItem();
		cItem.ItemId = 103000078;
		cItem.ItemCount = GetItemCount(103000078);
		m_QXItemIcon.ShowAddSprite(true, false);
		m_QXItemIcon.ChangeItem(cItem, m_BitNum1);
		m_QXItemIcon.SetButtonClick(new EventDelegate(QXGoShop));
		SetDayLimit();
		Games.Item.CItem cItem2 = new Games.Item.CItem();
		cItem2.ItemId = 103000079;
		cItem2.ItemCount = GetItemCount(103000079);
		m_TQItemIcon.ShowAddSprite(true, false);
		m_TQItemIcon.ChangeItem(cItem2, m_BitNum2);
		m_TQItemIcon.SetButtonClick(new EventDelegate(TQGoShop));
		// When impact 9998 is present, its OverLayCount is shown; if several entries carry that
		// id, the loop leaves the last one's count on the label. Without the impact, the label
		// reads 0.
		if (IsHaveTianDorveraBuff())
		{
			List<Games.ImpactModle.ClientImpactInfo> clientImpactInfo = GameManager.gameManager.PlayerDataPool.ClientImpactInfo;
			if (clientImpactInfo.Count <= 0)
			{
				return;
			}
			for (int i = 0; i < clientImpactInfo.Count; i++)
			{
				Games.ImpactModle.ClientImpactInfo clientImpactInfo2 = clientImpactInfo[i];
				if (clientImpactInfo2.ImpactId == 9998)
				{
					m_TianDorveraValue.text = string.Empty + clientImpactInfo2.OverLayCount;
				}
			}
		}
		else
		{
			m_TianDorveraValue.text = "0";
		}
	}

	private void InitAttr()
	{
		m_BitNum1 = Utils.GetBitNumOfItemShowTypeList(5201);
		m_BitNum2 = Utils.GetBitNumOfItemShowTypeList(5202);
		AttributeList attrList = GetAttrList();
		List<GameObject> lstGameObj = attrList.m_lstGameObj;
		// Read by position. Game objects 0..2 hold the title bar and the two item slots. Labels
		// 0..4 are PK value, PK text, day limit, impact count and impact text. Only buttons 1 and
		// 4 get handlers.
		m_title = CheckAndAddComp<UICommonTitle>(lstGameObj[0], true, null);
		// 167 is this window's own UI id, the same one CloseUIBtnOnClick closes and the shop
		// callbacks move.
		m_title.Init(167, true, false, Shark.MONEYTYPE.MT_YongHengBi, Shark.MONEYTYPE.MT_Gold, Shark.MONEYTYPE.MT_BindTicket, (Shark.MONEYTYPE)(-1));
		m_QXItemIcon = CheckAndAddComp<UIItemCtrl>(lstGameObj[1], true, null);
		m_TQItemIcon = CheckAndAddComp<UIItemCtrl>(lstGameObj[2], true, null);
		List<UILabel> lstLabel = attrList.m_lstLabel;
		m_ShaYiValue = lstLabel[0];
		m_ShaYiInfo = lstLabel[1];
		m_Limit = lstLabel[2];
		m_TianDorveraValue = lstLabel[3];
		m_TianDorveraInfo = lstLabel[4];
		List<UIButton> lstUIButton = attrList.m_lstUIButton;
		lstUIButton[1].onClick.Add(new EventDelegate(QXBtnOnClick));
		lstUIButton[4].onClick.Add(new EventDelegate(TQBtnOnClick));
	}

	private void SetDayLimit()
	{
		// The mission data packs a day and a use count as day * 100 + count; for 1203, limitDay is
		// 12 and 3 uses are spent. If TimeCheckHelp returns a different day, the stored day has
		// passed and the full 10 is shown. Otherwise 10 - 3 = 7 is shown.
		int limitDay = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_QingXinDan.LimitMDId) / 100;
		int refreshDay = TimeCheckHelp.CheckRefreshTime(limitDay, ERefreshType.PER_DAY);
		if (refreshDay != limitDay)
		{
			m_Limit.text = string.Empty + 10;
		}
		else
		{
			m_Limit.text = string.Empty + (10 - GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_QingXinDan.LimitMDId) % 100);
		}
	}

	private bool IsHaveTianDorveraBuff()
	{
		List<Games.ImpactModle.ClientImpactInfo> clientImpactInfo = GameManager.gameManager.PlayerDataPool.ClientImpactInfo;
		if (clientImpactInfo.Count > 0)
		{
			for (int i = 0; i < clientImpactInfo.Count; i++)
			{
				if (clientImpactInfo[i].ImpactId == 9998)
				{
					return true;
				}
			}
		}
		return false;
	}

	public void UpdatePkState()
	{
		m_ShaYiValue.text = string.Empty + GameManager.gameManager.PlayerDataPool.PkValue;
		Games.Item.CItem cItem = new Games.Item.CItem();
		cItem.ItemId = 103000078;
		cItem.ItemCount = GetItemCount(103000078);
		m_QXItemIcon.ShowAddSprite(true, false);
		m_QXItemIcon.ChangeItem(cItem, m_BitNum1);
		m_QXItemIcon.SetButtonClick(new EventDelegate(QXGoShop));
		SetDayLimit();
		// Stays 0 without the impact, so when the PK value is also 0, Event_FindEventUnit fires
		// with 2.
		int tianDorveraCount = 0;
		if (IsHaveTianDorveraBuff())
		{
			List<Games.ImpactModle.ClientImpactInfo> clientImpactInfo = GameManager.gameManager.PlayerDataPool.ClientImpactInfo;
			if (clientImpactInfo.Count > 0)
			{
				for (int i = 0; i < clientImpactInfo.Count; i++)
				{
					Games.ImpactModle.ClientImpactInfo clientImpactInfo2 = clientImpactInfo[i];
					if (clientImpactInfo2.ImpactId == 9998)
					{
						m_TianDorveraValue.text = string.Empty + clientImpactInfo2.OverLayCount;
						tianDorveraCount = clientImpactInfo2.OverLayCount;
					}
				}
			}
		}
		else
		{
			m_TianDorveraValue.text = "0";
		}
		if (GameManager.gameManager.PlayerDataPool.PkValue == 0 && tianDorveraCount == 0)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_FindEventUnit, 2);
		}
		cItem = new Games.Item.CItem();
		cItem.ItemId = 103000079;
		cItem.ItemCount = GetItemCount(103000079);
		m_TQItemIcon.ShowAddSprite(true, false);
		m_TQItemIcon.ChangeItem(cItem, m_BitNum2);
		m_TQItemIcon.SetButtonClick(new EventDelegate(TQGoShop));
	}

	private int GetItemCount(int nItemId)
	{
		int totalCount = 0;
		// Sums ItemCount over every bag entry with the id, so stacks of 5 and 3 give 8. An item
		// not in the bag gives 0.
		List<Games.Item.CItem> bagItemList = GameManager.gameManager.PlayerDataPool.BackPack.GetList();
		for (int i = 0; i < bagItemList.Count; i++)
		{
			Games.Item.CItem cItem = bagItemList[i];
			if (cItem.ItemId == nItemId)
			{
				totalCount += cItem.ItemCount;
			}
		}
		return totalCount;
	}

	public void QXBtnOnClick()
	{
		// Uses one item from the entry that BackPack.GetItemByItemId returns when the bag holds
		// any. With none, it falls back to opening the shop, as the slot icon does.
		if (GetItemCount(103000078) > 0)
		{
			Games.Item.CItem itemByItemId = GameManager.gameManager.PlayerDataPool.BackPack.GetItemByItemId(103000078);
			Singleton<ObjManager>.Instance.MainPlayer.UseItem(itemByItemId, 1, false);
		}
		else
		{
			QXGoShop();
		}
	}

	public void QXGoShop()
	{
		UIManager.ShowUI(18, OpenOnCall_QX, null);
	}

	private void OpenOnCall_QX(bool bSync, object[] vParams)
	{
		// Selects the shop tab for the first item. It then parks window 167 at (5000, 5000), out
		// of view but still open; only CloseUIBtnOnClick here closes it.
		CEventManager.Instance.FireEvent(EEventType.Event_ExShopBuyTab, 1030000780);
		UIManager.GetUIByUIInfo(167).transform.localPosition = new Vector3(5000f, 5000f, 0f);
	}

	public void TQBtnOnClick()
	{
		if (GetItemCount(103000079) > 0)
		{
			Games.Item.CItem itemByItemId = GameManager.gameManager.PlayerDataPool.BackPack.GetItemByItemId(103000079);
			Singleton<ObjManager>.Instance.MainPlayer.UseItem(itemByItemId, 1, false);
		}
		else
		{
			TQGoShop();
		}
	}

	public void TQGoShop()
	{
		UIManager.ShowUI(18, OpenOnCall_TQ, null);
	}

	private void OpenOnCall_TQ(bool bSync, object[] vParams)
	{
		CEventManager.Instance.FireEvent(EEventType.Event_ExShopBuyTab, 1030000790);
		UIManager.GetUIByUIInfo(167).transform.localPosition = new Vector3(5000f, 5000f, 0f);
	}

	public void CloseUIBtnOnClick()
	{
		UIManager.CloseUI(167, true, false, null);
	}
}
