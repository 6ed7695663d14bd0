/*
 * Shows the player's auction deal history as two scrolling lists, purchases and sales. Both come
 * from the shared DealRecords list. Awake binds widgets, builds a wrap-content helper per list
 * with a row render callback, and subscribes to the record-update event. Each event starts two
 * coroutines that wait briefly, rebuild one filtered list sorted newest first, and refresh its
 * helper with the new count. The helpers then call the render callbacks per visible row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class RealRecordPanelLogic : ComponentBase
{
    /// <summary>
    /// Start positions the wrap contents are reset to before each refresh: m_OrgPos for the sale
    /// list, m_BuyPos for the buy list.
    /// </summary>
    Vector3 m_OrgPos = new Vector3(-25.0f, 108.0f, 0.0f);
    Vector3 m_BuyPos = new Vector3(30.0f, 108.0f, 0.0f);

    UIScrollView m_BuyScrollView = null;
    UICustomWrapContent m_BuyWrapContent = null;
    UIWrapContentHelper m_BuyWrapContentHelper = null;
    List<SMDAuctionDealRecord> m_BuyRecordList = null;

    UIScrollView m_SaleScrollView = null;
    UICustomWrapContent m_SaleWrapContent = null;
    UIWrapContentHelper m_SaleWrapContentHelper = null;
    List<SMDAuctionDealRecord> m_SaleRecordList = null;

    UILabel m_HelpTitle = null;

    void InitInspector()
    {
        // Widgets live under the "MainPanel" child, not on this object's own attribute list.
        AttributeList attrList = transform.Find("MainPanel").GetComponent<AttributeList>();
        List<GameObject> rGameObject = attrList.m_lstGameObj;
        List<UIButton> _uiButton = attrList.m_lstUIButton;

        m_BuyScrollView = rGameObject[0].GetComponent<UIScrollView>();
        m_BuyWrapContent = rGameObject[1].GetComponent<UICustomWrapContent>();
        m_SaleScrollView = rGameObject[2].GetComponent<UIScrollView>();
        m_SaleWrapContent = rGameObject[3].GetComponent<UICustomWrapContent>();
        m_HelpTitle = rGameObject[4].GetComponent<UILabel>();

        EventDelegate _Delegate = new EventDelegate(OnCloseClick);
        _uiButton[0].onClick.Add(_Delegate);
    }

    void OnCloseClick()
    {
        UIManager.CloseUI(124);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
    }

    public override void Awake()
    {
        InitInspector();
        // Each helper calls its render callback with a row object and an index into the matching
        // list field.
        m_BuyWrapContentHelper = UIWrapContentHelper.Create(m_BuyWrapContent);
        m_BuyWrapContentHelper.OnRenderEvent = OnRenderBuyWrapContent;

        m_SaleWrapContentHelper = UIWrapContentHelper.Create(m_SaleWrapContent);
        m_SaleWrapContentHelper.OnRenderEvent = OnRenderSaleWrapContent;

        m_HelpTitle.text = StrDictionary.GetClientDictionaryString(3340);

        // Subscribes here so the listener exists as soon as the panel is built.
        OnEnable();
    }

    //当该功能开启的时候;
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateRecordList, UpdateRecordList);
    }

    //当UI关闭的时候我们移除监听函数;
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateRecordList, UpdateRecordList);
    }

    void UpdateRecordList()
    {
        // The two lists refresh in separate coroutines; each waits 0.1 s before reading
        // DealRecords.
        AddAndProcessCoroutine(StartRefreshBuyList());
        AddAndProcessCoroutine(StartRefreshSaleList());
    }

    IEnumerator StartRefreshBuyList()
    {
        yield return new WaitForSeconds(0.1f);
        RefreshBuyRecordList();
    }

    IEnumerator StartRefreshSaleList()
    {
        yield return new WaitForSeconds(0.1f);
        RefreshSaleRecordList();
    }

    void RefreshSaleRecordList()
    {
        // Position is reset, the list rebuilt, then the scroll reset, so the helper re-lays rows
        // from the top for the new count.
        m_SaleWrapContent.transform.localPosition = m_OrgPos;
        m_SaleRecordList = GetSaleRecordList();
        m_SaleWrapContentHelper.ResetScroll();
        m_SaleWrapContentHelper.Refresh(m_SaleRecordList.Count);
    }

    void OnRenderSaleWrapContent(GameObject nObj, int nIndex)
    {
        // The guard covers a render before the first refresh; nIndex is taken to be below the
        // Count passed to Refresh.
        if (m_SaleRecordList != null && m_SaleRecordList.Count > 0)
        {
            SMDAuctionDealRecord _Record = m_SaleRecordList[nIndex];
            // Rows are reused by the wrap content, so the DealItem component is added only once
            // per row object and rewritten each time.
            DealItem _Item = CheckAndAddComp<DealItem>(nObj);
            _Item.SetDealItemInfo(_Record);
        }
    }

    List<SMDAuctionDealRecord> GetSaleRecordList()
    {
        List<SMDAuctionDealRecord> recordList = new List<SMDAuctionDealRecord>();
        List<SMDAuctionDealRecord> tmpRecords = GameManager.gameManager.AuctionManager.AuctionData.DealRecords;
        for (int i = 0; i < tmpRecords.Count; i++)
        {
            //出售记录类型;
            if (tmpRecords[i].State == 0 || tmpRecords[i].State == 2)
            {
                if (tmpRecords[i].ItemId != -1)
                {
                    recordList.Add(tmpRecords[i]);
                }
            }
        }
        // Sorts by BeginTime descending: with left 100 and right 200 the comparer returns 100, so
        // the 200 record comes first.
        recordList.Sort(delegate (SMDAuctionDealRecord left, SMDAuctionDealRecord right) { return (int)(right.BeginTime - left.BeginTime); });
        return recordList;
    }

    void RefreshBuyRecordList()
    {
        // Same refresh order as the sale list, but uses the buy start position.
        m_BuyWrapContent.transform.localPosition = m_BuyPos;
        m_BuyRecordList = GetBuyRecordList();
        m_BuyWrapContentHelper.ResetScroll();
        m_BuyWrapContentHelper.Refresh(m_BuyRecordList.Count);
    }

    void OnRenderBuyWrapContent(GameObject nObj, int nIndex)
    {
        if (m_BuyRecordList != null && m_BuyRecordList.Count > 0)
        {
            SMDAuctionDealRecord _Record = m_BuyRecordList[nIndex];
            DealItem _Item = CheckAndAddComp<DealItem>(nObj);
            _Item.SetDealItemInfo(_Record);
        }
    }

    List<SMDAuctionDealRecord> GetBuyRecordList()
    {
        List<SMDAuctionDealRecord> recordList = new List<SMDAuctionDealRecord>();
        List<SMDAuctionDealRecord> tmpRecords = GameManager.gameManager.AuctionManager.AuctionData.DealRecords;
        for (int i = 0; i < tmpRecords.Count; i++)
        {
            if (tmpRecords[i].State == 1 && tmpRecords[i].ItemId != -1)
            {
                recordList.Add(tmpRecords[i]);
            }
        }
        // Same newest-first ordering as the sale list.
        recordList.Sort(delegate (SMDAuctionDealRecord left, SMDAuctionDealRecord right) { return (int)(right.BeginTime - left.BeginTime); });
        return recordList;
    }
}
