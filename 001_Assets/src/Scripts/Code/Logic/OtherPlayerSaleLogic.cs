/*
 * Shows the auction's price item list in a grid whose children form a fixed pool of slots: slot i
 * shows PriceItems[i], and slots past the end of the list are hidden. Three views share that
 * mapping: all items, only items with State 1 (notice) and only items with State 2 (on sale). Two
 * events drive the all-items and on-sale views, and the tab handlers switch the tab markers before
 * refreshing. An empty list hides the grid and shows the empty-list title instead.
 */
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

public class OtherPlayerSalePanelLogic : ComponentBase
{
    private UIScrollView m_ItemScrollView;
    private UIGrid m_ItemGuid;
    private Transform m_ItemGuidTr;
    private GameObject m_OtherPlayerSaleItemObj;
    private GameObject m_OnSellBtnSelect;
    private GameObject m_OnNoticeSelect;
    private GameObject m_NoTitle;
    /// <summary>
    /// Takes widgets by position in the attribute list: 0 is the scroll view, 1 the grid, 2 the
    /// item object, 3 and 4 the on-sale and notice tab markers, and 5 the empty-list title.
    /// </summary>
    private void InitInspector()
    {
        List<GameObject> m_lstGameObj = this.GetAttrList().m_lstGameObj;
        this.m_ItemScrollView = m_lstGameObj[0].GetComponent<UIScrollView>();
        this.m_ItemGuid = m_lstGameObj[1].GetComponent<UIGrid>();
        this.m_ItemGuidTr = this.m_ItemGuid.transform;
        this.m_OtherPlayerSaleItemObj = m_lstGameObj[2];
        this.m_OnSellBtnSelect = m_lstGameObj[3];
        this.m_OnNoticeSelect = m_lstGameObj[4];
        this.m_NoTitle = m_lstGameObj[5];
    }
    public override void Awake()
    {
        this.InitInspector();
        this.OnEnable();
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateOtherPlayerSaleItem, new Action(this.UpdateOtherPlayerSaleItem));
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateOtherPlayerSellItem, new Action(this.UpdateSellItem));
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateOtherPlayerSaleItem, new Action(this.UpdateOtherPlayerSaleItem));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateOtherPlayerSellItem, new Action(this.UpdateSellItem));
    }
    /// <summary>
    /// Lists every price item regardless of State. InitInspector runs again first, so the
    /// references are fetched anew from the attribute list on each refresh. The grid is
    /// repositioned and the scroll reset only when there are items.
    /// </summary>
    public void UpdateOtherPlayerSaleItem()
    {
        this.InitInspector();
        List<SMDAuctionItem> priceItems = GameManager.gameManager.AuctionManager.AuctionData.PriceItems;
        if (priceItems.Count > 0)
        {
            this.m_ItemGuid.gameObject.SetActive(true);
            this.m_NoTitle.SetActive(false);
            for (int i = 0; i < this.m_ItemGuidTr.childCount; i++)
            {
                if (!this.CheckListByIndexIsNull(priceItems, i))
                {
                    SMDAuctionItem dataInfo = priceItems[i];
                    this.m_ItemGuidTr.GetChild(i).gameObject.SetActive(true);
                    GameObject itemObj = this.m_ItemGuidTr.GetChild(i).gameObject;
                    this.CheckAndAddComp<OtherSaleItem>(itemObj, true, null).SetOtherSaleItemInfo(dataInfo);
                }
                else
                {
                    this.m_ItemGuidTr.GetChild(i).gameObject.SetActive(false);
                }
            }
            this.m_ItemGuid.Reposition();
            this.m_ItemScrollView.ResetPosition();
            return;
        }
        this.m_ItemGuid.gameObject.SetActive(false);
        this.m_NoTitle.SetActive(true);
    }
    /// <summary>
    /// Notice view: a slot is shown only when its item has State 1. Other slots stay hidden but
    /// keep their index, so slot i still matches PriceItems[i].
    /// </summary>
    public void UpdateNoticeItem()
    {
        List<SMDAuctionItem> priceItems = GameManager.gameManager.AuctionManager.AuctionData.PriceItems;
        if (priceItems.Count > 0)
        {
            this.m_ItemGuid.gameObject.SetActive(true);
            this.m_NoTitle.SetActive(false);
            for (int i = 0; i < this.m_ItemGuidTr.childCount; i++)
            {
                if (!this.CheckListByIndexIsNull(priceItems, i))
                {
                    SMDAuctionItem sMDAuctionItem = priceItems[i];
                    if (sMDAuctionItem.State == 1)
                    {
                        this.m_ItemGuidTr.GetChild(i).gameObject.SetActive(true);
                        GameObject itemObj = this.m_ItemGuidTr.GetChild(i).gameObject;
                        this.CheckAndAddComp<OtherSaleItem>(itemObj, true, null).SetOtherSaleItemInfo(sMDAuctionItem);
                    }
                    else
                    {
                        this.m_ItemGuidTr.GetChild(i).gameObject.SetActive(false);
                    }
                }
                else
                {
                    this.m_ItemGuidTr.GetChild(i).gameObject.SetActive(false);
                }
                this.m_ItemGuid.Reposition();
                this.m_ItemScrollView.ResetPosition();
            }
        }
        else
        {
            this.m_ItemGuid.gameObject.SetActive(false);
            this.m_NoTitle.SetActive(true);
        }
    }
    /// <summary>
    /// On-sale view: same as the notice view, but for State 2. Unlike the other two views, it sets
    /// RepositionNow so the grid lays out on its next update, and it resets the scroll position
    /// even when the list is empty.
    /// </summary>
    public void UpdateSellItem()
    {
        this.InitInspector();
        List<SMDAuctionItem> priceItems = GameManager.gameManager.AuctionManager.AuctionData.PriceItems;
        if (priceItems.Count > 0)
        {
            this.m_ItemGuid.gameObject.SetActive(true);
            this.m_NoTitle.SetActive(false);
            for (int i = 0; i < this.m_ItemGuidTr.childCount; i++)
            {
                if (!this.CheckListByIndexIsNull(priceItems, i))
                {
                    SMDAuctionItem sMDAuctionItem = priceItems[i];
                    if (sMDAuctionItem.State == 2)
                    {
                        this.m_ItemGuidTr.GetChild(i).gameObject.SetActive(true);
                        GameObject itemObj = this.m_ItemGuidTr.GetChild(i).gameObject;
                        this.CheckAndAddComp<OtherSaleItem>(itemObj, true, null).SetOtherSaleItemInfo(sMDAuctionItem);
                    }
                    else
                    {
                        this.m_ItemGuidTr.GetChild(i).gameObject.SetActive(false);
                    }
                }
                else
                {
                    this.m_ItemGuidTr.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
        else
        {
            this.m_ItemGuid.gameObject.SetActive(false);
            this.m_NoTitle.SetActive(true);
        }
        this.m_ItemGuid.RepositionNow = true;
        this.m_ItemScrollView.ResetPosition();
    }
    /// <summary>
    /// Returns true when vIndex is past the end of the list. With 3 items, index 2 gives false and
    /// index 3 gives true; with an empty list, Count - 1 is -1, so every non-negative index gives
    /// true.
    /// </summary>
    public bool CheckListByIndexIsNull(List<SMDAuctionItem> vCheckList, int vIndex)
    {
        if (vIndex <= vCheckList.Count - 1)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Moves the highlight to the on-sale tab only when the notice tab was the one selected, then
    /// refreshes the on-sale view either way.
    /// </summary>
    public void OnSellBtnOnClick()
    {
        if (this.m_OnNoticeSelect.activeSelf&&!this.m_OnSellBtnSelect.activeSelf)
        {
            this.m_OnSellBtnSelect.SetActive(true);
            this.m_OnNoticeSelect.SetActive(false);
        }
        this.UpdateSellItem();
    }
    /// <summary>
    /// Mirror of OnSellBtnOnClick for the notice tab, refreshing through UpdateNoticeItem.
    /// </summary>
    public void OnNoticeBtnOnclick()
    {
        if (!this.m_OnNoticeSelect.activeSelf && this.m_OnSellBtnSelect.activeSelf)
        {
            this.m_OnSellBtnSelect.SetActive(false);
            this.m_OnNoticeSelect.SetActive(true);
        }
        this.UpdateNoticeItem();
    }
}
