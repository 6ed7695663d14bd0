/*
 * Fills one auction list entry for an item on sale. SetOtherSaleItemInfo wires the child widgets,
 * then decides which of three item kinds the auction record holds. It shows only the matching icon
 * control, sets the name and shows the price. The select and care handlers act on the widgets and
 * record stored by that call, so it must run first.
 */
using System.Collections.Generic;
using Games.Item;
using Shark;
using UnityEngine;

public class OtherSaleItem : ComponentBase
{
    /// <summary>
    /// Icon controls for the three item kinds; only one is active after SetOtherSaleItemInfo, and
    /// none if the matching table lookup fails.
    /// </summary>
    JieYuanItemCtrl m_ItemCtrl_JieYuan;
    BenYuanItemCtrl m_ItemCtrl_BenYuan;
    UIItemCtrl m_ItemCtrl = null;
    UISprite m_CareStarIcon = null;
    UILabel m_ItemName = null;
    UILabel m_RarePriceLabel = null;
    UILabel m_CommonPriveLabel = null;
    GameObject m_RareTitle = null;
    GameObject m_IsSelect = null;
    GameObject m_RareObj = null;
    GameObject m_CommonObj = null;

    /// <summary>
    /// At most one of these three item references is non-null after a call that finds any item
    /// field set.
    /// </summary>
    CItem m_Item = null;
    SMDBenYuanItemUnit m_Item_BenYuan = null;
    SMDAuctionItem m_DataItem = null;
    SMDJieYuanItemUnit m_Item_JieYuan = null;

    /// <summary>
    /// Takes widgets by fixed position in the attribute list (index 4 is not used here), so the
    /// prefab's list order must match these indices.
    /// </summary>
    void InitInspector()
    {
        List<GameObject> rGameObject = GetAttrList().m_lstGameObj;

        m_ItemCtrl_JieYuan = CheckAndAddComp<JieYuanItemCtrl>(rGameObject[0]);
        m_ItemCtrl_BenYuan = CheckAndAddComp<BenYuanItemCtrl>(rGameObject[1]);
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(rGameObject[2]);
        m_CareStarIcon = rGameObject[3].GetComponent<UISprite>();
        m_ItemName = rGameObject[5].GetComponent<UILabel>();
        m_RarePriceLabel = rGameObject[6].GetComponent<UILabel>();
        m_CommonPriveLabel = rGameObject[7].GetComponent<UILabel>();
        m_RareTitle = rGameObject[8];
        m_IsSelect = rGameObject[9];
        m_RareObj = rGameObject[10];
        m_CommonObj = rGameObject[11];
    }

    public void SetOtherSaleItemInfo(SMDAuctionItem vItem)
    {
        // Runs on every call, so the widget references are bound even if no lifecycle callback ran
        // first.
        InitInspector();
        m_DataItem = vItem;

        // The checks run in order and each clears the others, so the last non-null field wins: a
        // record with both EquipItem and JieYuanItem is shown as the JieYuan kind.
        if (m_DataItem.ComItem != null)
        {
            m_Item_BenYuan = null;
            m_Item_JieYuan = null;
            m_Item = new CItem(vItem.ComItem);
        }
        if (m_DataItem.EquipItem != null)
        {
            m_Item_BenYuan = null;
            m_Item_JieYuan = null;
            m_Item = new CItem(vItem.EquipItem);
        }
        if (m_DataItem.BenYuanItem != null)
        {
            m_Item = null;
            m_Item_JieYuan = null;
            m_Item_BenYuan = m_DataItem.BenYuanItem;
        }
        if (m_DataItem.JieYuanItem != null)
        {
            m_Item = null;
            m_Item_BenYuan = null;
            m_Item_JieYuan = m_DataItem.JieYuanItem;
        }

        // Hide all three first so an icon from an earlier record never stays visible beside the
        // new one.
        m_ItemCtrl.gameObject.SetActive(false);
        m_ItemCtrl_BenYuan.gameObject.SetActive(false);
        m_ItemCtrl_JieYuan.gameObject.SetActive(false);

        if (m_Item != null)
        {
            m_ItemCtrl.gameObject.SetActive(true);
            m_ItemCtrl.ChangeItem(m_Item, Utils.GetBitNumOfItemShowTypeList(2705));
            m_ItemName.text = m_Item.GetName();
        }
        if (m_Item_BenYuan != null)
        {
            FB_BenYuanItemBase tmpBenYuan = FB_BenYuanItemBaseProvider.Instance.GetDataById(m_Item_BenYuan.Id);
            // When the table has no row for this Id, no icon is shown and the name label keeps its
            // previous text.
            if (tmpBenYuan != null)
            {
                m_ItemCtrl_BenYuan.gameObject.SetActive(true);
                m_ItemCtrl_BenYuan.ChangeItem(m_Item_BenYuan);
                m_ItemName.text = tmpBenYuan.Name;
            }
        }
        if (m_Item_JieYuan != null)
        {
            FB_JieYuanBase jieYuanBase = FB_JieYuanBaseProvider.Instance.GetDataById(m_Item_JieYuan.Id);
            if (jieYuanBase != null)
            {
                m_ItemCtrl_JieYuan.gameObject.SetActive(true);
                m_ItemCtrl_JieYuan.ChangeItem(m_Item_JieYuan, true, false);
                m_ItemName.text = jieYuanBase.Name;
            }
        }

        // This view always uses the common price layout and hides the rare one.
        m_CommonObj.SetActive(true);
        m_CommonPriveLabel.text = m_DataItem.Price.ToString();
        m_RareObj.SetActive(false);
    }

    public void CareBtnOnClick()
    {
        // Reads m_DataItem, so SetOtherSaleItemInfo must have been called before this button is
        // used.
        MessageTipManager.ShowTips(3318, m_DataItem.CaredCount);
    }

    public void SetSelectFalse()
    {
        // The activeSelf check skips SetActive when the marker is already in the wanted state.
        if (m_IsSelect.activeSelf)
        {
            m_IsSelect.SetActive(false);
        }
    }

    public void SetSelectTrue()
    {
        if (!m_IsSelect.activeSelf)
        {
            m_IsSelect.SetActive(true);
        }
    }
}
