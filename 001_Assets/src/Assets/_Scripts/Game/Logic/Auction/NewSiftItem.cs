/*
 * One option in the auction search filter panel. Depending on the type code passed to
 * InitSiftItem, it shows a third-level item, a quality, a JieLvl, a star count or a dictionary
 * label. A click writes the chosen value into the auction manager's cached search fields and
 * announces the chosen name with its type code. It then runs a search with all the cached fields
 * and asks the filter panel to close.
 */
using UnityEngine;
using Shark;
using System.Collections.Generic;

public class NewSiftItem : ComponentBase
{
    private UILabel m_SiftName;
    private GameObject selectSprite;

    private FB_AuctionItem m_ThirdItem;
    private int m_nType;//0:3级菜单  1:品阶  2:阶位 ,3:星数  10:新品
    private int m_nQuality;
    private int m_nJieLvl;
    private int m_nStarCount;
    private FB_AuctionType m_AuctionType;

    public void InitInspactor()
    {
        List<GameObject> objList = GetAttrList().m_lstGameObj;
        GameObject go = objList[0];
        m_SiftName = go.GetComponent<UILabel>();
        this.selectSprite = objList[1];
        // Assigning instead of adding leaves a single click handler, even though Awake and
        // InitSiftItem both call this.
        UIEventListener.Get(gameObject).onClick = SiftItemBtnOnClick;
    }

    public override void Awake()
    {
        InitInspactor();
        OnEnable();
    }

    public void InitSiftItem(int nId, FB_AuctionType vAuctionType, int nType)
    {
        InitInspactor();
        m_nType = nType;
        m_AuctionType = vAuctionType;
        // Only the field matching the type is set. Type codes other than 0, 1, 2, 3 and 10 leave
        // the label unchanged.
        switch (m_nType)
        {
            case 0:
                // An unknown item ID leaves m_ThirdItem null and the label text unchanged.
                m_ThirdItem = FB_AuctionItemProvider.Instance.GetDataById(nId);
                if (m_ThirdItem != null)
                {
                    m_SiftName.text = m_ThirdItem.Name;
                }
                break;
            case 1:
                m_nQuality = nId;
                m_SiftName.text = AuctionItemOperator.SetQualityName(m_nQuality);
                break;
            case 2:
                m_nJieLvl = nId;
                m_SiftName.text = AuctionItemOperator.SetJieLvlName(m_nJieLvl);
                break;
            case 3:
                m_nStarCount = nId;
                m_SiftName.text = AuctionItemOperator.SetStarCountName(m_nStarCount);
                break;
            case 10:
                m_SiftName.text = StrDictionary.GetClientDictionaryString(1662112);
                break;
        }
    }

    //菜单二的点击
    public void SiftItemBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        GameManager.gameManager.AuctionManager.CacheSearchItemName = string.Empty;
        // Type 0 searches by the item's own ID. Types 1 to 3 each set their one filter and search
        // with ID -1, and type 10 searches with ID 0. The other cached filters are left as they
        // are, so quality, JieLvl and star choices combine across clicks.
        switch (m_nType)
        {
            case 0:
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateSelectName, 0, m_ThirdItem.Name);
                GameManager.gameManager.AuctionManager.CacheSearchId = m_ThirdItem.ID;
                break;
            case 1:
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateSelectName, 1, AuctionItemOperator.SetQualityName(m_nQuality));
                GameManager.gameManager.AuctionManager.CacheSearchId = -1;
                GameManager.gameManager.AuctionManager.CacheSearchQuality = m_nQuality;
                break;
            case 2:
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateSelectName, 2, AuctionItemOperator.SetJieLvlName(m_nJieLvl));
                GameManager.gameManager.AuctionManager.CacheSearchId = -1;
                GameManager.gameManager.AuctionManager.CacheSearchJieLvl = m_nJieLvl;
                break;
            case 3:
                GameManager.gameManager.AuctionManager.CacheSearchId = -1;
                GameManager.gameManager.AuctionManager.CacheSearchStarCount = m_nStarCount;
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateSelectName, 3, AuctionItemOperator.SetStarCountName(m_nStarCount));
                break;
            case 10:
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateSelectName, 10, StrDictionary.GetClientDictionaryString(1662112));
                GameManager.gameManager.AuctionManager.CacheSearchId = 0;
                break;
        }
        // The type ID comes from the auction type given at init, or is -1 when none was given. It
        // is cached either way.
        int nTypeId = -1;
        if (m_AuctionType != null)
        {
            nTypeId = m_AuctionType.ID;
            GameManager.gameManager.AuctionManager.CacheAuctionTypeId = nTypeId;
        }
        else
        {
            GameManager.gameManager.AuctionManager.CacheAuctionTypeId = -1;
        }

        // Every search argument is read back from the cache, so the search also carries the
        // channel, menpai, component and type flag set earlier by the category menus.
        GameManager.gameManager.AuctionManager.SearchItemByItemId(GameManager.gameManager.AuctionManager.CacheSearchId, 1, GameManager.gameManager.AuctionManager.CacheSearchChannel, GameManager.gameManager.AuctionManager.CacheSearchType, GameManager.gameManager.AuctionManager.CacheSearchMenpai, GameManager.gameManager.AuctionManager.CacheSearchComponent, GameManager.gameManager.AuctionManager.CacheSearchQuality, GameManager.gameManager.AuctionManager.CacheSearchJieLvl, GameManager.gameManager.AuctionManager.CacheAuctionTypeId, GameManager.gameManager.AuctionManager.CacheSearchStarCount, GameManager.gameManager.AuctionManager.CacheSearchAuctionItemType);
        // The panel is closed only after the search request has been sent.
        CEventManager.Instance.FireEvent(EEventType.Event_CloseSiftPanel);
    }
}
