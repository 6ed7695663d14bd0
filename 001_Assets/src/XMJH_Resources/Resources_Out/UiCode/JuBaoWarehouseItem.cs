/*
 * Shows one slot of a scrollable prize list through a UIItemCtrl that is found or added on the
 * first attribute object. Awake reads a display bit setting and empties the slot. Either Init
 * overload fills the slot with an item, stores its list position in Index and hooks the click
 * handler. Reset empties the slot and removes the handler.
 */
using System;
using System.Collections.Generic;
using Games.Item;
using Shark;
using UnityEngine;

public class JuBaoWarehouseItem : ComponentBase
{
    public UIItemCtrl m_ItemCtrl;

    public GameObject MySelf;

    public int Index;

    private int m_BitNum;

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(6303);
        List<GameObject> m_lstGameObj = GetAttrList().m_lstGameObj;
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(m_lstGameObj[0]);
        m_ItemCtrl.ChangeItem(null, m_BitNum);
    }

    public void Init(SMDLotteryPrizeItem smdItem, int nIndex, UIEventListener.VoidDelegate del)
    {
        CItem item = new CItem { ItemId = smdItem.ItemId, ItemCount = smdItem.ItemNum, BindFlag = smdItem.Bind };
        m_ItemCtrl.ChangeItem(item, m_BitNum);
        Index = nIndex;
        m_ItemCtrl.SetButtonClick(del);
    }

    public void Init(int smdItem, int nIndex, UIEventListener.VoidDelegate del)
    {
        // Only an id is known here, so the count is fixed at 1 and no bind flag is set.
        CItem item = new CItem { ItemId = smdItem, ItemCount = 1 };
        m_ItemCtrl.ChangeItem(item, m_BitNum);
        Index = nIndex;
        m_ItemCtrl.SetButtonClick(del);
    }

    public void Reset()
    {
        m_ItemCtrl.ChangeItem(null, m_BitNum);
        m_ItemCtrl.SetButtonClick((UIEventListener.VoidDelegate)null);
    }
}
