/*
 * Hosts the marry activity window and its four tabs: charm rank, mission, shop and gift, each a
 * sub-panel loaded on first use. InitPanel hides every loaded tab, then either reactivates the
 * chosen one or loads its prefab asynchronously. OnLoadUIPanelOver then parents the loaded tab
 * under MainPanel, aligns its panel depths and attaches the tab component in InitPage. A tab is
 * chosen by clicking a tab button or through Event_OnDiamondTabSelect, which the charm rank tab
 * fires. Update recomputes a countdown to the activity end and writes it into the time label
 * exposed by the current tab.
 */
using UnityEngine;
using System;
using Shark;

public class MarryLoverActivityPanel : ComponentBase
{
    /// <summary>
    /// Sub-panel prefab ids are this value plus the tab value, e.g. Mission (2) loads 2402.
    /// </summary>
    protected int SubPanelBaseId { get { return 2400; } }

    MarryCharmRank m_CharmRankPanel;
    MarryMission m_MissionPanel;
    MarryShop m_ShopPanel;
    MarryLoveGift m_LoveGiftPanel;
    UILabel m_TimeLabel;
    /// <summary>
    /// Stays -1 until a tab is chosen; Update writes the countdown only while this is positive.
    /// </summary>
    int m_CurTabIndex = -1;
    Transform m_TabList;

    int m_HelpTitleId;
    int m_HelpDescId;
    GameObject MainPanel;

    GameObject m_MissionRedPoint;

    /// <summary>
    /// Seconds component of the last computed remaining time. The text is rebuilt only when it
    /// changes, so at most once per seconds value.
    /// </summary>
    int m_lastSecond = -1;

    /// <summary>
    /// Set once the end time has passed, so the ended text is fetched only one time.
    /// </summary>
    bool bEnd = false;
    string m_TimeStr;

    /// <summary>
    /// Values start at 1. They must match the tab item names parsed in SelectPanelOnClick and the
    /// ids sent with Event_OnDiamondTabSelect.
    /// </summary>
    public enum MarryActivityType
    {
        CharmRank = 1,
        Mission,
        Shop,
        Gift,
    }

    protected void InitAttr()
    {
        AttributeList comp = GetAttrList();
        m_TabList = comp.m_lstGameObj[0].transform;
        MainPanel = comp.m_lstGameObj[3];

        comp.m_lstUIButton[0].onClick.Add(new EventDelegate(ClosePanelOnClick));
        // The sub-panels here pass their tab type to UIManager.AddCacheUIInfo when enabled. A
        // positive cached value reopens that tab at once, while 0 or less leaves every tab closed.
        int nTabId = UIManager.GetCacheUIInfo();
        if (nTabId > 0)
        {
            InitPanel(nTabId);
        }

        Transform missionItem = null;
        Transform giftItem = null;
        // Child 1 is taken as the mission tab and child 2 as the gift tab; each clickable button
        // sits at sp1/btn under its tab item.
        for (int i = 0; i < m_TabList.childCount; i++)
        {
            Transform item = m_TabList.GetChild(i);
            Transform btn = item.Find("sp1/btn");
            if (i == 1)
            {
                missionItem = item;
                m_MissionRedPoint = item.Find("RedPoint").gameObject;
            }
            else if (i == 2)
            {
                giftItem = item;
            }
            if (btn != null)
            {
                UIEventListener.Get(btn.gameObject).onClick = SelectPanelOnClick;
            }
        }

        // Without a daily mission the mission tab is hidden and the gift tab moves left to x 424
        // to close the gap; otherwise the gift tab sits at 564.
        if (GameManager.gameManager.PlayerDataPool.MarryBaseData.MarryDailyMission == null)
        {
            missionItem.gameObject.SetActive(false);
            giftItem.localPosition = new Vector3(424f, 0f, 0f);
        }
        else
        {
            missionItem.gameObject.SetActive(true);
            giftItem.localPosition = new Vector3(564f, 0f, 0f);
        }
    }

    public override void Awake()
    {
        InitAttr();
        OnEnable();
        // Needs m_MissionRedPoint, which InitAttr sets, so the order of these calls matters.
        m_MissionRedPoint.SetActive(GameManager.gameManager.PlayerDataPool.MarryBaseData.CanShowMarryMissionRedPoint());
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, InitPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMarryTabRedPoint, UpdateRedPoint);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, InitPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMarryTabRedPoint, UpdateRedPoint);
    }
    /// <summary>
    /// Runs once a tab's prefab has loaded. It attaches that tab's component to the loaded object
    /// and takes the tab's time label for Update.
    /// </summary>
    void InitPage(int nIndex, GameObject go)
    {
        switch ((MarryActivityType)nIndex)
        {
            case MarryActivityType.CharmRank:
                {
                    m_CharmRankPanel = CheckAndAddComp<MarryCharmRank>(go);
                    m_TimeLabel = m_CharmRankPanel.m_TimeLabel;
                    break;
                }
            case MarryActivityType.Mission:
                {
                    m_MissionPanel = CheckAndAddComp<MarryMission>(go);
                    m_TimeLabel = m_MissionPanel.m_TimeLabel;
                    break;
                }
            case MarryActivityType.Shop:
                {
                    m_ShopPanel = CheckAndAddComp<MarryShop>(go);
                    m_TimeLabel = m_ShopPanel.m_TimeLabel;
                    break;
                }
            case MarryActivityType.Gift:
                {
                    m_LoveGiftPanel = CheckAndAddComp<MarryLoveGift>(go);
                    m_TimeLabel = m_LoveGiftPanel.m_TimeLabel;
                    break;
                }
        }
    }

    void InitPanel(int nTabId)
    {
        m_CurTabIndex = nTabId;
        // Cleared so Update writes nothing while a newly requested tab is still loading; InitPage
        // sets it again when loading ends.
        m_TimeLabel = null;
        MarryActivityType vType = (MarryActivityType)nTabId;
        SetAllPanelFalse();
        switch (vType)
        {
            case MarryActivityType.CharmRank:
                {
                    if (m_CharmRankPanel == null)
                    {
                        // Asynchronous load; the tab type goes along as the callback parameter so
                        // OnLoadUIPanelOver knows which component to add.
                        UIManager.LoadUISubPanel(SubPanelBaseId + (int)vType, OnLoadUIPanelOver, (int)vType);
                    }
                    else
                    {
                        m_CharmRankPanel.SetRootObjActive(true);
                        m_TimeLabel = m_CharmRankPanel.m_TimeLabel;
                    }
                    break;
                }
            case MarryActivityType.Mission:
                {
                    if (m_MissionPanel == null)
                    {
                        UIManager.LoadUISubPanel(SubPanelBaseId + (int)vType, OnLoadUIPanelOver, (int)vType);
                    }
                    else
                    {
                        m_MissionPanel.SetRootObjActive(true);
                        m_TimeLabel = m_MissionPanel.m_TimeLabel;
                    }
                    break;
                }
            case MarryActivityType.Shop:
                {
                    if (m_ShopPanel == null)
                    {
                        UIManager.LoadUISubPanel(SubPanelBaseId + (int)vType, OnLoadUIPanelOver, (int)vType);
                    }
                    else
                    {
                        m_ShopPanel.SetRootObjActive(true);
                        m_TimeLabel = m_ShopPanel.m_TimeLabel;
                    }
                    break;
                }
            case MarryActivityType.Gift:
                {
                    if (m_LoveGiftPanel == null)
                    {
                        UIManager.LoadUISubPanel(SubPanelBaseId + (int)vType, OnLoadUIPanelOver, (int)vType);
                    }
                    else
                    {
                        m_LoveGiftPanel.SetRootObjActive(true);
                        m_TimeLabel = m_LoveGiftPanel.m_TimeLabel;
                    }
                    break;
                }
        }
    }

    void SetAllPanelFalse()
    {
        if (m_CharmRankPanel != null)
        {
            m_CharmRankPanel.SetRootObjActive(false);
        }
        if (m_MissionPanel != null)
        {
            m_MissionPanel.SetRootObjActive(false);
        }
        if (m_ShopPanel != null)
        {
            m_ShopPanel.SetRootObjActive(false);
        }
        if (m_LoveGiftPanel != null)
        {
            m_LoveGiftPanel.SetRootObjActive(false);
        }
    }

    void OnLoadUIPanelOver(GameObject resItem, object param1)
    {
        Transform parent = resItem.transform;
        // After reparenting, the local transform is reset so the loaded tab lines up with
        // MainPanel.
        parent.parent = MainPanel.transform;
        parent.localPosition = Vector3.zero;
        parent.localScale = Vector3.one;
        parent.localRotation = Quaternion.identity;
        ResetUIPanelDepth(resItem);
        InitPage((int)param1, resItem);
    }

    public override void Update()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        // Holds the activity end time, rebuilt from MarryPerfectLoverEnd down to whole seconds.
        DateTime beginTime = new DateTime(serverCfg.MarryPerfectLoverEnd.Year, serverCfg.MarryPerfectLoverEnd.Month, serverCfg.MarryPerfectLoverEnd.Day, serverCfg.MarryPerfectLoverEnd.Hour, serverCfg.MarryPerfectLoverEnd.Minute, serverCfg.MarryPerfectLoverEnd.Second);
        // Treats CurServerTime as milliseconds: one DateTime tick is 100 ns, so each millisecond
        // is 10000 ticks.
        DateTime serverTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        if (beginTime > serverTime)
        {
            TimeSpan timeSpan = beginTime - serverTime;
            if (m_lastSecond != timeSpan.Seconds)
            {
                // Shows the two largest units. For example, 1 day 3 hours gives days and hours, 0
                // days 2 hours 15 minutes gives hours and minutes, and anything under an hour
                // gives minutes only.
                if (timeSpan.Days != 0)
                {
                    m_TimeStr = timeSpan.Days + Utils.Day + timeSpan.Hours + Utils.Hour;
                }
                else if (timeSpan.Hours != 0)
                {
                    m_TimeStr = timeSpan.Hours + Utils.Hour + timeSpan.Minutes + Utils.Minute;
                }
                else
                {
                    m_TimeStr = timeSpan.Minutes + Utils.Minute;
                }
                m_lastSecond = timeSpan.Seconds;
            }
        }
        else
        {
            // Past the end time the text switches, once, to dictionary string 1667049.
            if (!bEnd)
            {
                m_TimeStr = StrDictionary.GetClientDictionaryString(1667049);
                bEnd = true;
            }
        }
        if (m_CurTabIndex > 0)
        {
            if (m_TimeLabel != null)
            {
                m_TimeLabel.text = m_TimeStr;
            }
        }
    }
    private void ClosePanelOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)Audio.UISoundEnum.BTN_CLOSE, 1f);
        UIManager.CloseUI(524);
    }

    private void SelectPanelOnClick(GameObject go)
    {
        int nIndex = -1;
        // The button sits at sp1/btn, so its grandparent is the tab item whose name holds the tab
        // value. A name that does not parse is ignored with no sound.
        if (!int.TryParse(go.transform.parent.parent.name, out nIndex))
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)Audio.UISoundEnum.BTN_OTHER, 1f);
        InitPanel(nIndex);
    }

    void UpdateRedPoint()
    {
        m_MissionRedPoint.SetActive(GameManager.gameManager.PlayerDataPool.MarryBaseData.CanShowMarryMissionRedPoint());
    }

    /// <summary>
    /// Puts panels inside a loaded tab on this window's sorting layer and offsets their depth by
    /// this window's depth; e.g. window depth 10 and child depth 2 give 12. Children already on a
    /// named layer other than Default keep their own settings.
    /// </summary>
    void ResetUIPanelDepth(GameObject go)
    {
        // If this window is already destroyed, the loaded object is destroyed instead.
        if (gameObject == null)
        {
            GameObject.Destroy(go);
            return;
        }

        UIPanel tPanel = gameObject.GetComponent<UIPanel>();
        if (tPanel == null)
        {
            return;
        }

        UIPanel[] uiPanels = go.GetComponentsInChildren<UIPanel>(true);
        foreach (UIPanel it in uiPanels)
        {
            if (it)
            {
                if (string.IsNullOrEmpty(it.sortingLayerName) || "Default".Equals(it.sortingLayerName))
                {
                    it.sortingLayerName = tPanel.sortingLayerName;
                    it.depth = tPanel.depth + it.depth;
                }
            }
        }
    }
}
