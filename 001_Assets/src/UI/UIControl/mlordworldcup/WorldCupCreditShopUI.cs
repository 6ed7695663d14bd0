/*
 * Shows the world-cup point shop, with two sub-tabs that list shop entries of type 1 or 2 and a
 * label with the player's world-cup gift points. Clicking a sub-tab records the type and sends a
 * data request of type 2. The list is rebuilt only when Event_WorldCupShopRefresh later fires, and
 * RefreshShopContent keeps just the entries whose Type matches m_shopType. The point label is
 * refreshed at start, after each rebuild and after a purchase succeeds.
 */
using GameCmd;
using Games.GlobeDefine;
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class WorldCupCreditShopUI : ComponentBase
{
    public UIGrid m_Grid;
    public GameObject m_ItemPref;
    public GameObject m_Label1;
    public GameObject m_Label2;
    public GameObject m_Tab1;
    public GameObject m_Tab2;
    public UILabel m_MyPointLabel;

    /// <summary>
    /// Node created once in Awake and passed with the grid to the NGUITools helpers that hide and
    /// fetch row objects.
    /// </summary>
    GameObject itemRoot01;

    /// <summary>
    /// Shop type of the selected sub-tab (1 or 2). Before any click it is 0, so only entries with
    /// Type 0 would be listed.
    /// </summary>
    private int m_shopType;

    /// <summary>
    /// Calls OnEnable and Start itself, so the event handlers are registered from Awake and
    /// OnDestroy removes them through OnDisable.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        OnEnable();
        Start();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }

    void Start()
    {
        m_MyPointLabel.text = SetMoneyCount(MONEYTYPE.MONEY_WORLDCUPPOINT_GIFT);
    }

    /// <summary>
    /// Relies on the fixed order of the AttributeList: grid, row prefab, two labels, two tabs, then
    /// the points label at index 6.
    /// </summary>
    void InitInspector()
    {
        List<GameObject> objectList = GetAttrList().m_lstGameObj;

        m_Grid = objectList[0].GetComponent<UIGrid>();
        m_ItemPref = objectList[1];
        m_Label1 = objectList[2];
        m_Label2 = objectList[3];
        m_Tab1 = objectList[4];
        m_Tab2 = objectList[5];

        m_MyPointLabel = objectList[6].GetComponent<UILabel>();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_WorldCupShopRefresh, RefreshShopContent);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_WorldCupTabClick, OnMainTabClick);
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_WorldCupItemBuySuccess, OnChargeSuccess);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_WorldCupShopRefresh, RefreshShopContent);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_WorldCupTabClick, OnMainTabClick);
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_WorldCupItemBuySuccess, OnChargeSuccess);
    }

    /// <summary>
    /// Only the gift-point balance is refreshed; the item id and count are not used.
    /// </summary>
    void OnChargeSuccess(int nId, int nCount)
    {
        m_MyPointLabel.text = SetMoneyCount(MONEYTYPE.MONEY_WORLDCUPPOINT_GIFT);
    }

    /// <summary>
    /// Previous rows are hidden before the list is rebuilt. If the pool holds no list, the grid
    /// stays empty and the point label is not updated.
    /// </summary>
    void RefreshShopContent()
    {
        if (m_Grid.transform.childCount > 0)
        {
            NGUITools.HideChildren(m_Grid, itemRoot01);
        }

        List<GCWorldCupShopData> shopList = GameManager.gameManager.PlayerDataPool.WorldCupShopData;
        if (shopList == null)
            return;

        for (int i = 0; i < shopList.Count; i++)
        {
            GCWorldCupShopData unit = shopList[i];
            if (unit.Type != m_shopType) continue;

            GameObject eftGO = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_ItemPref);
            WorldCupShopItem itemUI = CheckAndAddComp<WorldCupShopItem>(eftGO);
            itemUI.SetWorldCupItem(unit);
        }
        // Repositioning and the scroll reset run after all rows exist, so the new list starts at
        // the top.
        m_Grid.Reposition();
        m_Grid.GetComponentInParent<UIScrollView>().ResetPosition();

        m_MyPointLabel.text = SetMoneyCount(MONEYTYPE.MONEY_WORLDCUPPOINT_GIFT);
    }

    /// <summary>
    /// Both sub-tabs send the same request type 2. They differ only in the m_shopType used to
    /// filter the reply.
    /// </summary>
    public void OnTab1Click()
    {
        SetTabState(1);
        m_shopType = 1;
        Shark.CG_RequestWorldCupData msg = new CG_RequestWorldCupData();
        msg.Type = 2;
        NetworkSystem.Instance.SendMessage(msg);
    }

    public void OnTab2Click()
    {
        SetTabState(2);
        m_shopType = 2;
        Shark.CG_RequestWorldCupData msg = new CG_RequestWorldCupData();
        msg.Type = 2;
        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Main tab 2 is this shop; opening it always selects the first sub-tab and requests fresh
    /// data.
    /// </summary>
    public void OnMainTabClick(int tabIndex)
    {
        if (tabIndex == 2)
            OnTab1Click();
    }

    /// <summary>
    /// Shows the active button and its label for the chosen tab and the inactive button for the
    /// other. Other values leave the tabs unchanged.
    /// </summary>
    void SetTabState(int tabType)
    {
        switch (tabType)
        {
            case 1:
                m_Tab1.transform.Find("ActivityBtn").gameObject.SetActive(true);
                m_Tab1.transform.Find("InactivityBtn").gameObject.SetActive(false);
                m_Tab2.transform.Find("ActivityBtn").gameObject.SetActive(false);
                m_Tab2.transform.Find("InactivityBtn").gameObject.SetActive(true);

                m_Label1.SetActive(true);
                m_Label2.SetActive(false);
                break;
            case 2:
                m_Tab1.transform.Find("ActivityBtn").gameObject.SetActive(false);
                m_Tab1.transform.Find("InactivityBtn").gameObject.SetActive(true);
                m_Tab2.transform.Find("ActivityBtn").gameObject.SetActive(true);
                m_Tab2.transform.Find("InactivityBtn").gameObject.SetActive(false);

                m_Label1.SetActive(false);
                m_Label2.SetActive(true);
                break;
        }
    }

    public void OnRewardBtnClick()
    {
        UIManager.ShowUI(364);
    }

    public void OnHelpBtnClick()
    {
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(13507).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(13506));
    }

    /// <summary>
    /// Shortens large balances with dictionary unit suffixes using integer division: at or above
    /// 10^16 it divides by 10^16, at or above 10^12 by 10^12, at or above 10^8 by 10^8, and at or
    /// above 1,000,000 by 10,000. For example, 2,500,000 becomes 250 plus the text of 1663033,
    /// while 999,999 is shown in full.
    /// </summary>
    private string SetMoneyCount(Shark.MONEYTYPE eMoney)
    {
        string strCount = "";
        long lCount = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)eMoney);
        // 10000^4 is 10^16, which still fits in a long.
        if (lCount / (10000L * 10000L * 10000L * 10000L) > 0)
        {
            lCount /= 10000L * 10000L * 10000L * 10000L;
            strCount = lCount.ToString() + StrDictionary.GetClientDictionaryString(1663030);
        }
        else if (lCount / (10000L * 10000L * 10000L) > 0)
        {
            lCount /= 10000L * 10000L * 10000L;
            strCount = lCount.ToString() + StrDictionary.GetClientDictionaryString(1663031);
        }
        else if (lCount / (10000L * 10000L) > 0)
        {
            lCount /= 10000L * 10000L;
            strCount = lCount.ToString() + StrDictionary.GetClientDictionaryString(1663032);
        }
        else if (lCount / (1000000L) > 0)
        {
            lCount /= 10000L;
            strCount = lCount.ToString() + StrDictionary.GetClientDictionaryString(1663033);
        }
        else
        {
            strCount = lCount.ToString();
        }
        return strCount;
    }
}
