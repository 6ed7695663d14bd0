/*
 * Shows one auction sale slot by switching among three item views: one for common items, one for
 * BenYuan units and one for JieYuan units. Each ChangeItem overload binds the views if needed,
 * hides the other two, fills the matching view and sets its auction click handler.
 */
using Com.Game.Data;
using Shark;
using System.Collections.Generic;
using Games.Item;
using UnityEngine;

public class AuctionSaleItem : ComponentBase
{
    #region InspectorAttribute

    private UIItemCtrl m_Item;
    private BenYuanItemCtrl m_Item_BenYuan;
    private JieYuanItemCtrl m_Item_JieYuan;
    #endregion

    #region Event
    /// <summary>
    /// Binds the views from the first three attribute-list objects, adding the control component if
    /// it is missing; the null checks mean later calls reuse the cached controls.
    /// </summary>
    private void InitInspector()
    {
        List<GameObject> attrList = this.GetAttrList().m_lstGameObj;

        if (m_Item == null)
        {
            m_Item = this.CheckAndAddComp<UIItemCtrl>(attrList[0]);
        }
        if (m_Item_BenYuan == null)
        {
            m_Item_BenYuan = this.CheckAndAddComp<BenYuanItemCtrl>(attrList[1]);
        }
        if(m_Item_JieYuan ==null)
        {
            m_Item_JieYuan = this.CheckAndAddComp<JieYuanItemCtrl>(attrList[2]);
        }
    }

    #endregion

    #region Methods
    public void ChangeItem(Games.Item.CItem vItem)
    {

        this.InitInspector();
        m_Item_JieYuan.gameObject.SetActive(false);
        m_Item_BenYuan.gameObject.SetActive(false);
        m_Item.gameObject.SetActive(true);
        // The StaticBtn show type is turned into a bit mask before being passed as the view's
        // display options.
        m_Item.ChangeItem(vItem, Utils.GetBitNumOfItemShowTypeList((int)EItemDlgShowType.StaticBtn));
        m_Item.SetAuctionItemBtnOnClick();
    }

    public void ChangeItem(SMDBenYuanItemUnit vItem)
    {
        this.InitInspector();
        m_Item_JieYuan.gameObject.SetActive(false);
        m_Item.gameObject.SetActive(false);
        m_Item_BenYuan.gameObject.SetActive(true);
        this.m_Item_BenYuan.ChangeItem(vItem);
        this.m_Item_BenYuan.SetButtonAuctionBtnOnClick();
    }

    public void ChangeItem(SMDJieYuanItemUnit vItem)
    {
        this.InitInspector();
        m_Item.gameObject.SetActive(false);
        m_Item_BenYuan.gameObject.SetActive(false);
        m_Item_JieYuan.gameObject.SetActive(true);
        this.m_Item_JieYuan.ChangeItem(vItem);
        m_Item_JieYuan.SetSmallQualityEffect();
        this.m_Item_JieYuan.SetAuctionItemBtnOnClick();

    }

    #endregion

}
