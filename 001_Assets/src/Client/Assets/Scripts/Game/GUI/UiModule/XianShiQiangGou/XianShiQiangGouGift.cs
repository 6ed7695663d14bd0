/*
 * Drives one purchasable gift slot of the limited-time sale window; nIndex, read from the
 * AttributeList, says which slot this is. On enable it asks the server for the slot's items and
 * shows the price of the slot's RMB entry. The reply arrives through Event_XianShiQiangGouItem in
 * UpdateItem, which ignores replies for other slots. Event_UpdateRechargeFirstBuyFlag raises a
 * per-item counter in mission data. UpdateLimitNum, called by XianShiQiangGouUI every frame, turns
 * that counter into the remaining quantity and shows either the buy or the no-buy button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.Item;

/// <summary>
/// 限时抢购
/// </summary>
class XianShiQiangGouGift : ComponentBase
{
    //Attr 一定要用getcomponent
    private UIGrid m_ItemGrid;
    private GameObject m_BigItem;
    private UILabel m_BtnLabel;
    private UILabel m_LimitLabel;
    private UIButton m_BtnBuy;
    private UIButton m_BtnNoBuy;

    /// <summary>
    /// Slot index from the AttributeList; it selects the RMB entry and limit in vTab and filters
    /// server replies in UpdateItem.
    /// </summary>
    private int nIndex;

    /// <summary>
    /// Table row chosen by the EMDID_XianShiQiangGouItem mission value; it is null when no row
    /// matches, which UpdateBtn and UpdateLimitNum check.
    /// </summary>
    private Shark.FB_SYHXianShiQiangGou vTab;

    private int m_BitNum;

    private void InitAttr()
    {
        AttributeList attlist = gameObject.GetComponent<AttributeList>();
        m_ItemGrid = attlist.m_lstGameObj[0].GetComponent<UIGrid>();
        m_BigItem = attlist.m_lstGameObj[1];
        m_BtnLabel = attlist.m_lstLabel[0];
        m_LimitLabel = attlist.m_lstLabel[1];
        nIndex = attlist.m_lstIntValue[0];
        m_BtnBuy = attlist.m_lstUIButton[0];
        m_BtnNoBuy = attlist.m_lstUIButton[1];
        // Only the buy button gets a click handler; the no-buy button has none.
        m_BtnBuy.onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickBuy)));
    }

    public override void Awake ()
	{
        // InitAttr runs before OnEnable because OnEnable reads nIndex and writes m_BtnLabel.
        InitAttr();
        HandlerOnEnable();
        OnEnable();
		m_BitNum = Utils.GetBitNumOfItemShowTypeList(9001);
        // itemRoot is created here, after the request has been sent; UpdateItem needs it to hide
        // and fetch grid cells.
        if (itemRoot == null)
        {
            itemRoot = UIManager.CreateEmptyNode(gameObject);
        }
    }
    
    
    
    private GameObject itemRoot;

    private void OnClickBuy()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        PlayerData pData = GameManager.gameManager.PlayerDataPool;
        LoginData lData = GameManager.gameManager.LoginInfo;
        // Precondition: vTab is set. It stays null if OnEnable found no table row.
        Shark.FB_RMB vRmb = FB_RMBProvider.Instance.GetDataById(vTab.GetRMBList(nIndex));
        // sdkfee is 1 for shop-backed entries and Price / 10 otherwise; Price 600 gives 60, and
        // the amount argument Price / 100 gives 6.
        int sdkfee = vRmb.ShopId > 0 ? 1 : vRmb.Price / 10;

        Utils.Pay(vRmb.Name, vRmb.ID, 1, vRmb.Price / 100, vRmb.Name, pData.Money.GetMoney_YuanBao(),
            Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString(), pData.MainPlayerBaseAttr.Level,
            pData.MainPlayerBaseAttr.RoleName, lData.AccData.m_nServerId.ToString(), lData.AccData.m_strServerName,
            pData.VipLvl.ToString(), vRmb.PlatformProductId, vRmb.ShopId, sdkfee.ToString());
    }

    private void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, List<int>, List<int>>(EEventType.Event_XianShiQiangGouItem, UpdateItem);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateRechargeFirstBuyFlag, UpdateBtn);
    }

    public override void OnEnable()
    {
        CG_XianShiQiangGou_Ask vMsg = new CG_XianShiQiangGou_Ask();
        vMsg.Index = nIndex;
        NetworkSystem.Instance.SendMessage(vMsg);
        // The table row is read after the request is sent; if none is found, the button label
        // keeps its old text.
        vTab = FB_SYHXianShiQiangGouProvider.Instance.GetDataById(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDID_XianShiQiangGouItem));

        if (vTab == null)
        {
            return;
        }
        m_BtnLabel.text = string.Format("{0}元", FB_RMBProvider.Instance.GetDataById(vTab.GetRMBList(nIndex)).Price);
    }


    public override void OnDestroy()
    {
        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent<int, List<int>, List<int>>(EEventType.Event_XianShiQiangGouItem, UpdateItem);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateRechargeFirstBuyFlag, UpdateBtn);

    }

    public void UpdateItem(int index, List<int> vItemId, List<int> vItemNum)
    {
        // Both gift slots receive every reply, so each slot keeps only its own index.
        if (index != this.nIndex)
        {
            return;
        }
        CItem tmpItem = new CItem();
        // Entry 0 always fills the large item, so both lists must hold at least one entry.
        tmpItem.ItemId = vItemId[0];
        tmpItem.ItemCount = vItemNum[0];
        UIItemCtrl bigCtrl = CheckAndAddComp<UIItemCtrl>(m_BigItem);
        bigCtrl.ChangeItem(tmpItem, m_BitNum);
        bigCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        bigCtrl.gameObject.SetActive(true);
        NGUITools.HideChildren(m_ItemGrid, itemRoot);
        // Entries 1 to 3 go into the grid: with 6 entries, indices 1, 2 and 3 are shown and the
        // rest are dropped; vItemNum must be at least as long as the part of vItemId that is used.
        for (int i = 1; i < Math.Min(vItemId.Count, 4); i++)
        {
            tmpItem = new CItem();
            tmpItem.ItemId = vItemId[i];
            tmpItem.ItemCount = vItemNum[i];
            GameObject obj = NGUITools.GetChild(m_ItemGrid.gameObject, itemRoot, m_BigItem);
            UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(obj);
            itemCtrl.ChangeItem(tmpItem, m_BitNum);
            itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            itemCtrl.gameObject.SetActive(true);
            // Grid cells are drawn at 90% of the large item's scale.
            obj.transform.localScale = new Vector3(0.9f, 0.9f, 1.0f);
        }
        m_ItemGrid.Reposition();
    }

    private void UpdateBtn(int nItemId)
    {
        if (vTab == null)
            return;
        // Only the first matching item id is counted; the counter slot is
        // EMDID_XianShiQiangGouNum1 plus the item's position in ItemIdList.
        for (int i = 0; i < vTab.ItemIdListLength; i++)
        {
            if (nItemId == vTab.GetItemIdList(i))
            {
                GameManager.gameManager.MissionManager.Missions.SetMissionDataById((EMissionDataId)((int)EMissionDataId.EMDID_XianShiQiangGouNum1 + i), GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)((int)EMissionDataId.EMDID_XianShiQiangGouNum1 + i)) + 1);
                break;
            }
        }
    }

    public void UpdateLimitNum()
    {
        if (vTab == null)
            return;
        // Remaining equals the slot limit minus the purchases counted so far: with limit 3, a
        // counter of 1 leaves 2 and shows the buy button, while a counter of 3 or more shows the
        // no-buy button with 0.
        int nLimit = vTab.GetLimitNumList(nIndex) - GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)((int)EMissionDataId.EMDID_XianShiQiangGouNum1 + nIndex));
        if (nLimit <= 0)
        {
            nLimit = 0;
            m_BtnBuy.gameObject.SetActive(false);
            m_BtnNoBuy.gameObject.SetActive(true);
            m_LimitLabel.text = StrDictionary.GetClientDictionaryString(2003164)+ nLimit.ToString();
        }
        else
        {
            m_BtnBuy.gameObject.SetActive(true);
            m_BtnNoBuy.gameObject.SetActive(false);
            m_LimitLabel.text = StrDictionary.GetClientDictionaryString(2003165)+ nLimit.ToString();
        }
    }
}
