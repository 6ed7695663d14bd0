/*
 * Builds the cross-server shop list from the shop table row selected by m_CSShopId. Entries not in
 * m_CSShopItems come first, then those already in it. Each entry is bound to a ZhanJiaCSShopItem
 * on a reused or newly added grid child. The list is rebuilt whenever Event_RefreshZhanJiaCSShop
 * fires while the component is enabled, and destroying the component sends the shop close message
 * to the server.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

/// <summary>
/// One shop table entry: m_CcurPrice is the value the buy check compares with the balance, m_Price
/// is only displayed, and MoneyType picks the currency.
/// </summary>
public class ZhanJiaCSShopItemData
{
    public int m_ItemId;
    public int m_Price;
    public int m_CcurPrice;
    public int MoneyType;
}

public class ZhanJiaCSShop : ComponentBase
{
    private UICommonTitle m_ComTitle;
    private UIGrid m_Grid;
    private GameObject m_ItemObj;

    public override void Awake()
    {
        var attr = GetAttrList();
        m_Grid = attr.m_lstGameObj[2].GetComponent<UIGrid>();
        m_ItemObj = attr.m_lstGameObj[3];
        // Init runs before OnEnable registers the refresh event, so the first list is built
        // directly.
        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(ClosePanel));
        Init();
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshZhanJiaCSShop, Init);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshZhanJiaCSShop, Init);
    }

    public override void OnDestroy()
    {
        // Unregisters first so no refresh reaches a destroyed panel, then sends the close message.
        OnDisable();
        CG_CloseZhanJiaJingXiShop msg = new CG_CloseZhanJiaJingXiShop();
        NetworkSystem.Instance.SendMessage(msg);
    }

    private void Init()
    {
        var data = FB_ShenWangZhanJiaCsShopProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.ZhanJiaData.m_CSShopId);
        if (data == null)
        {
            return;
        }

        var list = new List<ZhanJiaCSShopItemData>();
        // Two passes over the same entries give a stable order; for example, entries A, B, C with
        // B in m_CSShopItems are listed as A, C, B. Negative ids are skipped in both passes.
        for (int i = 0; i < data.ItemListLength; i++)
        {
            if (data.GetItemList(i) >= 0 && !GameManager.gameManager.PlayerDataPool.ZhanJiaData.m_CSShopItems.Contains(data.GetItemList(i)))
            {
                ZhanJiaCSShopItemData item = new ZhanJiaCSShopItemData();
                item.m_ItemId = data.GetItemList(i);
                item.m_Price = data.GetPriceList(i);
                item.m_CcurPrice = data.GetCcurPriceList(i);
                item.MoneyType = data.GetMoneyTypeList(i);
                list.Add(item);
            }
        }
        for (int i = 0; i < data.ItemListLength; i++)
        {
            if (data.GetItemList(i) >= 0 && GameManager.gameManager.PlayerDataPool.ZhanJiaData.m_CSShopItems.Contains(data.GetItemList(i)))
            {
                ZhanJiaCSShopItemData item = new ZhanJiaCSShopItemData();
                item.m_ItemId = data.GetItemList(i);
                item.m_Price = data.GetPriceList(i);
                item.m_CcurPrice = data.GetCcurPriceList(i);
                item.MoneyType = data.GetMoneyTypeList(i);
                list.Add(item);
            }
        }

        // Every child is hidden first; the loop below shows one child per list entry and adds
        // children only when the grid has too few.
        for (var i = 0; i < m_Grid.transform.childCount; i++)
        {
            m_Grid.transform.GetChild(i).gameObject.SetActive(false);
        }

        for (var i = 0; i < list.Count; i++)
        {
            UnityEngine.GameObject t_item = null;
            if (i < m_Grid.transform.childCount)
            {
                t_item = m_Grid.transform.GetChild(i).gameObject;
            }
            else
            {
                t_item = NGUITools.AddChild(m_Grid.gameObject, m_ItemObj, false);
            }
            t_item.SetActive(true);
            this.CheckAndAddComp<ZhanJiaCSShopItem>(t_item).ChangeItem(list[i]);
        }
    }

    public void ClosePanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI(594);
    }
}
