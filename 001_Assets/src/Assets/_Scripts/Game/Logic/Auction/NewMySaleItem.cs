/*
 * One slot in the player's auction sale list, showing an item put up for sale with its icon, name,
 * price, sold-out mark and password mark. InitMySaleItem works out which kind of item the record
 * holds: a common or equipment item wrapped as CItem, a BenYuan unit or a JieYuan unit. It then
 * shows only the matching icon control and fills the labels, while Reset turns the slot into an
 * empty placeholder. A click caches the record in the auction manager, moves the selection
 * highlight through a static reference shared by all slots, and opens the tip for whichever kind
 * is held.
 */
using Games.Item;
using Shark;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
///出售背包的Item
public class NewMySaleItem : ComponentBase
{
    private JieYuanItemCtrl m_ItemCtrl_JieYuan;
    private GameObject m_ItemCtrl_JieYuanGo;
    private BenYuanItemCtrl m_ItemCtrl_BenYuan;
    private GameObject m_ItemCtrl_BenYuanGo;
    private UIItemCtrl m_ItemCtrl;
    private GameObject m_ItemCtrlObject;
    private GameObject m_SoldOutTitle;
    private UILabel m_Prices;
    private UILabel m_ItemName;
    private GameObject m_PasswordTitle;
    private GameObject m_HaveRoot;
    private GameObject m_NotHaveRoot;

    private UIButton m_NewMySaleItemBtn;

    private GameObject selectSprite;

    private CItem m_Item;
    private SMDBenYuanItemUnit m_Item_BenYuan;
    private SMDJieYuanItemUnit m_Item_JieYuan;

    private SMDAuctionItem m_DataItem;

    /// <summary>
    /// Shared across all slots, so selecting one slot turns off the highlight of the slot selected
    /// before it.
    /// </summary>
    private static NewMySaleItem m_SelectItem;

    private void InitInspector()
    {
        AttributeList attributeList = GetAttrList();
        List<GameObject> objList = attributeList.m_lstGameObj;
        // The attribute list slots are fixed: 0 JieYuan icon, 1 BenYuan icon, 2 common icon, 3
        // sold-out title, 4 price, 5 name, 6 password title, 7 filled root, 8 empty root, 9
        // selection sprite.
        m_ItemCtrl_JieYuanGo = objList[0];
        m_ItemCtrl_JieYuan = CheckAndAddComp<JieYuanItemCtrl>(m_ItemCtrl_JieYuanGo, true) as JieYuanItemCtrl;

        m_ItemCtrl_BenYuanGo = objList[1];
        m_ItemCtrl_BenYuan = CheckAndAddComp<BenYuanItemCtrl>(m_ItemCtrl_BenYuanGo, true) as BenYuanItemCtrl;

        m_ItemCtrlObject = objList[2];
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(m_ItemCtrlObject, true) as UIItemCtrl;
        m_SoldOutTitle = objList[3];
        m_Prices = objList[4].GetComponent<UILabel>();
        m_ItemName = objList[5].GetComponent<UILabel>();
        m_PasswordTitle = objList[6];
        m_HaveRoot = objList[7];
        m_NotHaveRoot = objList[8];
        selectSprite = objList[9];
        m_NewMySaleItemBtn = attributeList.m_lstUIButton[0];
        // Assigning instead of adding replaces any earlier handler. Calling InitInspector again
        // from Reset or InitMySaleItem therefore does not double the click.
        UIEventListener.Get(gameObject).onClick = ItemBtnOnClick;
    }

    /// <summary>
    /// 出售背包的刷新items
    /// </summary>
    public void InitMySaleItem(SMDAuctionItem vItem)
    {
        InitInspector();
        m_HaveRoot.SetActive(true);
        m_NotHaveRoot.SetActive(false);
        m_DataItem = vItem;
        // The checks run in order and each later match clears the others. When several fields are
        // set the last one wins: JieYuan over BenYuan over equipment over common.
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
        // All three icon controls are hidden first, so a reused slot never shows the previous
        // kind's icon.
        m_ItemCtrl.gameObject.SetActive(false);
        m_ItemCtrl_BenYuan.gameObject.SetActive(false);
        m_ItemCtrl_JieYuan.gameObject.SetActive(false);
        if (m_Item != null)
        {
            if (m_DataItem.State == (int)AuctionState.Sold)
                m_SoldOutTitle.SetActive(true);
            else
                m_SoldOutTitle.SetActive(false);
            m_ItemCtrl.gameObject.SetActive(true);
            m_ItemCtrl.ChangeItem(m_Item, Utils.GetBitNumOfItemShowTypeList(2703));
            m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            if (m_Item.IsEquipMent())
            {
                // Equipment names are built as name, a middle dot, then the SetJieLvlName text.
                // The pooled StringBuilder is recycled once the string has been taken.
                StringBuilder sb = MyStrBuilder.Get();
                sb.Append(m_Item.GetName()).Append("·").Append(AuctionItemOperator.SetJieLvlName(m_Item.GetEquipAttrTab.JieLvl));
                string content = sb.ToString();
                MyStrBuilder.Recycle(sb);
                m_ItemName.text = content;
            }
            else
                m_ItemName.text = m_Item.GetName();
            m_ItemName.color = Utils.GetColorByString(null, true, m_Item.GetQuality());
        }
        if (m_Item_BenYuan != null)
        {
            if (m_DataItem.State == (int)AuctionState.Sold)
                m_SoldOutTitle.SetActive(true);
            else
                m_SoldOutTitle.SetActive(false);
            // The icon and name are shown only when the unit's ID is found in its configuration
            // table; otherwise the icon stays hidden.
            FB_BenYuanItemBase item_BenYuan = FB_BenYuanItemBaseProvider.Instance.GetDataById(m_Item_BenYuan.Id);
            if (item_BenYuan != null)
            {
                m_ItemCtrl_BenYuan.gameObject.SetActive(true);
                m_ItemCtrl_BenYuan.ChangeItem(m_Item_BenYuan);
                m_ItemCtrl_BenYuan.SetButtonNoneBtnOnClick();
                m_ItemName.text = item_BenYuan.Name;
            }
        }
        if (m_Item_JieYuan != null)
        {
            if (m_DataItem.State == (int)AuctionState.Sold)
                m_SoldOutTitle.SetActive(true);
            else
                m_SoldOutTitle.SetActive(false);
            FB_JieYuanBase item_BenYuan = FB_JieYuanBaseProvider.Instance.GetDataById(m_Item_JieYuan.Id);
            if (item_BenYuan != null)
            {
                m_ItemCtrl_JieYuan.gameObject.SetActive(true);
                m_ItemCtrl_JieYuan.ChangeItem(m_Item_JieYuan);
                m_ItemCtrl_JieYuan.SetBtnOnClick();
                m_ItemName.text = item_BenYuan.Name;
                m_ItemName.color = Utils.GetColorByString(null, true, item_BenYuan.Quality);
            }
        }
        // The price and the password mark are set for every record, whatever kind it holds.
        m_Prices.text = m_DataItem.Price.ToString();
        m_PasswordTitle.SetActive(m_DataItem.PasswordSpecified);//设置是否有购买密码
    }

    /// <summary>
    /// 重置
    /// </summary>
    public void Reset()
    {
        // Reset clears all item references and the record. A later click then caches null and
        // opens no tip.
        InitInspector();
        m_Item = null;
        m_Item_BenYuan = null;
        m_Item_JieYuan = null;
        m_DataItem = null;
        m_HaveRoot.SetActive(false);
        m_NotHaveRoot.SetActive(true);
    }

    public void ItemBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        GameManager.gameManager.AuctionManager.CacheSMDAuctionItem = m_DataItem;
        if (m_SelectItem != null)
        {
            if(m_SelectItem.selectSprite)
            {
                m_SelectItem.selectSprite.SetActive(false);
            }
        }
        selectSprite.SetActive(true);
        m_SelectItem = this;
        if (m_Item != null)
        {
            // After InitMySaleItem at most one of these three references is non-null, so at most
            // one tip opens, typed by the kind held.
            GameManager.gameManager.AuctionManager.ToPopAuctionItemTipBtSate(m_Item, m_DataItem, EAuctionItemType.Com);
        }
        if (m_Item_BenYuan != null)
        {
            GameManager.gameManager.AuctionManager.ToPopAuctionItemTipBtSate(m_Item_BenYuan, m_DataItem, EAuctionItemType.BenYuan);
        }
        if (m_Item_JieYuan!=null)
        {
            GameManager.gameManager.AuctionManager.ToPopAuctionItemTipBtSate(m_Item_JieYuan, m_DataItem, EAuctionItemType.JieYuan);
        }
    }
}
