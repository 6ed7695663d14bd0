/*
 * Shows a charge-gift window with one right-side tab per configured tier, keeps one tab selected,
 * and marks tabs with red points taken from mission data. GetTabBtns drives setup: it reads the
 * inspector slots, builds the tabs, picks the starting tab in Start and refreshes red points. The
 * Event_ChongJiGiftBtnUpdate event repeats the red-point refresh. Every selection goes through
 * OnTabItemClick. Once any direct-buy tier is bought, it redirects to that tier. It then stores
 * the 1-based tab id in PlayerDataPool.ChongJiGiftTABID and calls SetPanelActiveOfCommond, and
 * InitPageOfCommond creates the ChongJiGiftLogic for that page.
 */
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class ChongJiMainPanel : PopUIControl
{
    public enum TabType
    {
        First,
        Second,
        Third,
        Fourth
    }

    private UICommonTitle m_Title;

    //右侧tab页
    private UIGrid m_rightTabs;
    //右侧tab预设
    private GameObject m_rightTabItemPre;

    private ChongJiGiftLogic m_FirstPanel;
    private ChongJiGiftLogic m_SecondPanel;
    private ChongJiGiftLogic m_ThirdPanel;
    private ChongJiGiftLogic m_FourthPanel;

    /// <summary>
    /// True until the first OnTabItemClick finishes, so the redirect tip is not shown for the
    /// selection that Start makes.
    /// </summary>
    private bool isInit = true;

    protected override int SubPanelBaseId => 19001;
    protected override bool IsCommonTabs => true;

    private List<ChongJiTabItem> m_tabsList = new List<ChongJiTabItem>();

    /// <summary>
    /// -1 means no tab is selected yet; OnTabItemClick ignores a click on the index already stored
    /// here.
    /// </summary>
    private int m_lastSelectId = -1;
    private ChongJiTabItem m_lastSelectItem;

    private void InitInspector()
    {
        AttributeList vAttrList = GetAttrList();

        m_Title = this.CheckAndAddComp<UICommonTitle>(vAttrList.m_lstGameObj[0], true, null);
        m_rightTabs = vAttrList.m_lstGameObj[1].GetComponent<UIGrid>();

        m_Title.Init(UITipId.CHONGJI, true, true,
            MONEYTYPE.ChongZhiBi, MONEYTYPE.RongYaoBi, MONEYTYPE.JinBi, MONEYTYPE.D_E_L);
        m_Title.SetMoney(MONEYTYPE.ChongZhiBi, MONEYTYPE.RongYaoBi, MONEYTYPE.JinBi, MONEYTYPE.D_E_L, MONEYTYPE.D_E_L);


        // The tab prefab must be read before InitTabs, which clones it once per tab.
        m_rightTabItemPre = vAttrList.m_lstGameObj[3];

        InitTabs(m_Title);
    }

    private void InitTabs(UICommonTitle commonTitle)
    {
        // Tabs are indexed from 0 and named with that index, so OnTabItemClick can parse the name
        // back to a position in m_tabsList; with a DiamondTabCount of 4, the children are named 0
        // to 3.
        m_tabsList.Clear();
        for (int i = 0; i < commonTitle.uiInfo.DiamondTabCount; i++)
        {
            GameObject rightNav = NGUITools.AddChild(m_rightTabs.gameObject, m_rightTabItemPre);
            rightNav.name = i.ToString();

            ChongJiTabItem tabTimeSys = this.CheckAndAddComp<ChongJiTabItem>(rightNav, true, null);
            tabTimeSys.Init(commonTitle.uiInfo.GetDimondTabLabelList(i));
            m_tabsList.Add(tabTimeSys);
            UIEventListener.Get(rightNav).onClick = OnTabItemClick;
        }
        // The grid is laid out once, after all tabs have been added.
        m_rightTabs.Reposition();
    }

    protected override void GetTabBtns()
    {
        // Order matters here: InitInspector fills m_tabsList, which Start indexes and
        // UpdateRedPoint walks.
        MainPanel = this.transform.Find("MainPanel");
        InitInspector();
        Start();
        UpdateRedPoint();
    }

    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_ChongJiGiftBtnUpdate, UpdateRedPoint);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChongJiGiftBtnUpdate, UpdateRedPoint);
    }

    private void Start()
    {
        // C# keeps the sign of the remainder, so a cached value of -1 stays -1 and falls through
        // to the purchase check, while a value such as 12 selects tab 2.
        int cacheId = UIManager.GetCacheUIInfo() % 10;

        if (cacheId >= 0)
        {
            OnTabItemClick(m_tabsList[cacheId].gameObject);
        }
        else
        {
            // Gift Ids are treated as 1-based tab positions, so a bought gift with Id 3 selects
            // tab index 2.
            int defaultId = GetAlreadyBugId();
            if (defaultId < 0)  //如果都没购买
            {
                OnTabItemClick(m_tabsList[0].gameObject);
            }
            else    //购买过
            {
                OnTabItemClick(m_tabsList[defaultId - 1].gameObject);
            }
        }
    }

    /// <summary>
    /// Tab i is paired with the gift row whose Id is i+1, the same mapping that SetRedPoint uses.
    /// </summary>
    private void UpdateRedPoint()
    {
        for (int i = 0; i < m_tabsList.Count; i++)
        {
            m_tabsList[i].SetRedPoint(SetRedPoint(i));
        }
    }

    private bool SetRedPoint(int index)
    {
        FB_ChongJiGift curIdData = FB_ChongJiGiftProvider.Instance.GetDataById(index + 1);   //因为index 从0开始

        if (curIdData == null)
        {
            return false;
        }

        // A tier's claim bit at MDIndex in the EMDI_ChongjiBuy value is 0 while its reward is
        // unclaimed. With MDIndex 2 the mask is 4, so a value of 5 (binary 101) counts as claimed
        // and the tab gets no red point.
        bool t_bIsRed = false;
        GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_ChongjiBuy);

        //当前RMB档次的充值领取情况
        bool curDengJiBuYongYouLingQuQingKuang = (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_ChongjiBuy)
           & (1 << curIdData.MDIndex)) == 0;

        //是否有档次购买信息
        if (curIdData.RmbId > 0)    //直购型
        {
            //curIdData.RmbId 是RMB表的ID

            FB_RMB rmbData = FB_RMBProvider.Instance.GetDataById(curIdData.RmbId);
            // A direct-buy tier is red only when its RMB row's mission value is above 0 and its
            // claim bit is still clear; a missing RMB row leaves it false.
            if (rmbData != null)
            {
                //档次已经被购买,但档次中的奖品还没领取
                t_bIsRed = (GameManager.gameManager.MissionManager.
                    Missions.GetMissionDataById((EMissionDataId)rmbData.MDId) > 0) &&
                    curDengJiBuYongYouLingQuQingKuang;
            }
        }
        else                        //N倍型
        {
            // A tier without an RmbId is red whenever its claim bit is clear.
            t_bIsRed = curDengJiBuYongYouLingQuQingKuang;
        }

        return t_bIsRed;
    }

    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        if(go == null)
        {
            return;
        }

        // nIndex follows TabType order, so page 0 is First; an index outside 0 to 3 skips page
        // setup but is still passed to AddCacheUIInfo.
        switch (nIndex)
        {
            case (int)TabType.First:
                m_FirstPanel = this.CheckAndAddComp<ChongJiGiftLogic>(go, false, null);
                m_FirstPanel.ProcessInit(null);
                AddCompentList(m_FirstPanel);
                break;
            case (int)TabType.Second:
                m_SecondPanel = this.CheckAndAddComp<ChongJiGiftLogic>(go, false, null);
                m_SecondPanel.ProcessInit(null);
                AddCompentList(m_SecondPanel);
                break;
            case (int)TabType.Third:
                m_ThirdPanel = this.CheckAndAddComp<ChongJiGiftLogic>(go, false, null);
                m_ThirdPanel.ProcessInit(null);
                AddCompentList(m_ThirdPanel);
                break;
            case (int)TabType.Fourth:
                m_FourthPanel = this.CheckAndAddComp<ChongJiGiftLogic>(go, false, null);
                m_FourthPanel.ProcessInit(null);
                AddCompentList(m_FourthPanel);
                break;
        }

        UIManager.AddCacheUIInfo(nIndex);
    }

    private void OnTabItemClick(GameObject go)
    {
        int clickId = -1;
        // Tab names come from InitTabs. A non-numeric name, a negative index or a repeat click on
        // the current tab does nothing.
        if (int.TryParse(go.name, out clickId) == false)
        {
            return;
        }

        if (clickId < 0)
        {
            return;
        }

        if (m_lastSelectId == clickId)
        {
            return;
        }

        //当前点击是否合法
        if (CheckCanSwitchCurClick(clickId))
        {
            // In free switching the previous tab is deselected before the new one is selected, so
            // only one tab shows the selected state.
            m_lastSelectId = clickId;

            if (m_lastSelectItem != null)
            {
                m_lastSelectItem.SetSelectState(false);
            }
            m_lastSelectItem = m_tabsList[clickId];
            m_tabsList[clickId].SetSelectState(true);

            // PlayerDataPool keeps the 1-based id, so tab index 0 is stored as 1.
            GameManager.gameManager.PlayerDataPool.ChongJiGiftTABID = 1 + clickId;
            SetPanelActiveOfCommond(clickId);
        }
        else
        {
            //已购买过的项
            int alreadyBuyed = GetAlreadyBugId() - 1;
            // Once a tier is bought, every click lands on that tier. The tip appears only for a
            // click on a different tab after startup, so Start's own call stays silent.
            if (clickId != alreadyBuyed && !isInit)
            {
                MessageTipManager.ShowTips(UITipId.YoullPurchaseHighle);
            }

            m_lastSelectId = alreadyBuyed;

            if (m_lastSelectItem != null)
            {
                m_lastSelectItem.SetSelectState(false);
            }

            m_lastSelectItem = m_tabsList[alreadyBuyed];
            m_tabsList[alreadyBuyed].SetSelectState(true);

            GameManager.gameManager.PlayerDataPool.ChongJiGiftTABID = 1 + alreadyBuyed;
            SetPanelActiveOfCommond(alreadyBuyed);
        }

        if (isInit)
        {
            isInit = false;
        }
    }

    //当前页的点击是否合法
    private bool CheckCanSwitchCurClick(int id)
    {
        // The clicked id is not consulted: switching is allowed exactly when no direct-buy tier
        // has been bought.
        if (GetAlreadyBugId() < 0)
        {
            return true;
        }

        return false;
    }

    //已购买过的档次(返回-1表示从未购买)
    private int GetAlreadyBugId()
    {
        // Scans gift rows in list order and returns the Id of the first direct-buy row whose RMB
        // mission value is above 0, so with several bought tiers the earliest in ListData wins.
        // Rows without an RmbId or RMB data are skipped.
        int id = -1;
        List<FB_ChongJiGift> chongJiGiftList = FB_ChongJiGiftProvider.Instance.ListData;
        for (int i = 0; i < chongJiGiftList.Count; i++)
        {
            if (chongJiGiftList[i].RmbId > 0)
            {
                FB_RMB rmbData = FB_RMBProvider.Instance.GetDataById(chongJiGiftList[i].RmbId);
                if (rmbData != null)
                {
                    if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)rmbData.MDId) > 0)
                    {
                        id = chongJiGiftList[i].Id;
                        break;
                    }
                }
            }
        }
        return id;
    }
}
