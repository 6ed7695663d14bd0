/*
 * One entry in the second-level category menu of the auction buy page, bound to an auction type
 * record by ID. A click deselects all second-level entries through an event, highlights this entry
 * and clears the cached item-name search. When the record has an order list, it then fills the
 * auction manager's cached search fields and starts a search with them. The first order-list value
 * decides which filter event is fired and whether the quality, JieLvl and star filters are reset.
 */
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class NewSecondTypeItem : ComponentBase
{
    /// <summary>
    /// Selected and unselected label colours, parsed once per instance from hex strings.
    /// </summary>
    private UnityEngine.Color32 m_SelectCol = Utils.GetColorByString("2D303C");
    private UnityEngine.Color32 m_UnSelectCol = Utils.GetColorByString("B8D7FF");

    private UILabel m_ItemName;//二级菜单名称
    private GameObject m_SelectIcon;//对应二级分类菜单的标记
    private FB_AuctionType m_SecondTypeItem;

    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> objList = attrList.m_lstGameObj;
        m_ItemName = objList[0].GetComponent<UILabel>();
        m_SelectIcon = objList[1];
        UIButton sfitBtn = attrList.m_lstUIButton[0];
        // The button goes through the wrapper that plays the click sound. Calling
        // SecondTypeItemBtnOnClick directly selects the entry without a sound.
        EventDelegate onClick = new EventDelegate(SecondTypeItemBtnOnClickEx);
        sfitBtn.onClick.Clear();
        sfitBtn.onClick.Add(onClick);
    }

    public void InitSeconeeType(int nId)
    {
        InitInspector();
        // If the ID is not in the table, m_SecondTypeItem is null and the label keeps its old
        // text.
        m_SecondTypeItem = FB_AuctionTypeProvider.Instance.GetDataById(nId);
        if (m_SecondTypeItem != null)
        {
            m_ItemName.text = m_SecondTypeItem.Name;
        }
    }

    /// <summary>
    /// 设置未选中状态
    /// </summary>
    public void SetSelectFales()
    {
        m_ItemName.color = m_UnSelectCol;
        m_SelectIcon.SetActive(false);
    }

    /// <summary>
    /// 设置选中状态
    /// </summary>
    public void SetSelectTrue()
    {
        m_ItemName.color = m_SelectCol;
        m_SelectIcon.SetActive(true);
    }

    private void SecondTypeItemBtnOnClickEx()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SecondTypeItemBtnOnClick();
    }

    public void SecondTypeItemBtnOnClick()
    {
        // The event clears the other entries before this one is marked, so this entry's highlight
        // is set last.
        CEventManager.Instance.FireEvent(EEventType.Event_SetSecondTypeSelectAllFalse);//将2级分类菜单设置为未选中状态
        SetSelectTrue();
        GameManager.gameManager.AuctionManager.CacheSearchItemName = string.Empty;
        // With an empty order list, the click only changes the highlight and clears the name
        // search; no search is sent.
        if (m_SecondTypeItem.OrderListLength > 0)
        {
            GameManager.gameManager.AuctionManager.CacheSearchAuctionItemType = AuctionItemOperator.GetSearchAuctionItemType(m_SecondTypeItem.ID);

            // If the first order value is not -1, the search uses item ID 0, and the cache gets
            // this type's ID plus quality, JieLvl and star filters reset to -1. If it is -1, the
            // search uses item ID -1, the type ID is cached as -1, and the existing quality,
            // JieLvl and star filters are kept.
            if (m_SecondTypeItem.GetOrderList(0) != -1)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateItemSfit, m_SecondTypeItem);
                GameManager.gameManager.AuctionManager.CacheSearchId = 0;
                GameManager.gameManager.AuctionManager.CacheSearchMenpai = m_SecondTypeItem.Menpai;
                GameManager.gameManager.AuctionManager.CacheSearchComponent = m_SecondTypeItem.Component;
                GameManager.gameManager.AuctionManager.CacheSearchType = true;
                GameManager.gameManager.AuctionManager.CacheAuctionTypeId = m_SecondTypeItem.ID;
                GameManager.gameManager.AuctionManager.CacheSearchStarCount = -1;
                GameManager.gameManager.AuctionManager.CacheSearchQuality = -1;
                GameManager.gameManager.AuctionManager.CacheSearchJieLvl = -1;
                GameManager.gameManager.AuctionManager.SearchItemByItemId(0, 1, GameManager.gameManager.AuctionManager.CacheSearchChannel, false, GameManager.gameManager.AuctionManager.CacheSearchMenpai, GameManager.gameManager.AuctionManager.CacheSearchComponent, GameManager.gameManager.AuctionManager.CacheSearchQuality, GameManager.gameManager.AuctionManager.CacheSearchJieLvl, GameManager.gameManager.AuctionManager.CacheAuctionTypeId, GameManager.gameManager.AuctionManager.CacheSearchStarCount, GameManager.gameManager.AuctionManager.CacheSearchAuctionItemType);
            }
            else
            {
                // The event is chosen from the ID divided by 100 with integer division. ID 1305
                // gives 13 and fires the BenYuan equipment filter event. ID 1602 gives 16 and
                // fires the item filter event with this type. Any other result fires the equipment
                // filter event.
                if ((m_SecondTypeItem.ID / 100) == 13)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_UpdateEquipSfit_BenYuan);
                }
                else if ((m_SecondTypeItem.ID / 100) == 16)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_UpdateItemSfit, m_SecondTypeItem);
                }
                else
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_UpdateEquipSfit);
                }               
                GameManager.gameManager.AuctionManager.CacheSearchMenpai = m_SecondTypeItem.Menpai;
                GameManager.gameManager.AuctionManager.CacheSearchComponent = m_SecondTypeItem.Component;
                GameManager.gameManager.AuctionManager.CacheSearchType = true;
                GameManager.gameManager.AuctionManager.CacheAuctionTypeId = -1;
                GameManager.gameManager.AuctionManager.SearchItemByItemId(-1, 1, GameManager.gameManager.AuctionManager.CacheSearchChannel, false, GameManager.gameManager.AuctionManager.CacheSearchMenpai, GameManager.gameManager.AuctionManager.CacheSearchComponent, GameManager.gameManager.AuctionManager.CacheSearchQuality, GameManager.gameManager.AuctionManager.CacheSearchJieLvl, GameManager.gameManager.AuctionManager.CacheAuctionTypeId, GameManager.gameManager.AuctionManager.CacheSearchStarCount, GameManager.gameManager.AuctionManager.CacheSearchAuctionItemType);
            }
           
        }
    }
}
