/*
 * Runs a tabbed popup with two content pages, step missions and level awards, on top of
 * PopUIControl. GetTabBtns binds the tab buttons and page controls, labels the tabs from the
 * activity config, and opens a starting tab. A tab index comes from the number in the clicked
 * button's parent object name. Each shown tab index is written back to the UI cache, and InitPanel
 * reads that cache to choose the starting tab. Red dots for each tab are refreshed from
 * AcWGQiBaoDataList whenever the matching events fire.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class AcWGQiBaoMainPanel : PopUIControl
{
    /// <summary>
    /// TAB界面的枚举
    /// </summary>
    private enum EAcWGQiBaoType : int
    {
        /// <summary>
        /// The value 0 stands for no tab, which InitPanel treats as the absence of a cached tab.
        /// </summary>
        TabInvalid = 0,
        TabQBStepMission = 1,       // 任务界面
        TabQBLevelAw = 2,           // 等级奖励界面
    };
    private UISprite m_SprTitle;
    private UIPageControl[] m_UIPageControls;
    private AcQBStepMissionUI m_AcQBStepMissionUI;
    private AcQBLevelAwUI m_AcQBLevelAwUI;

    protected override int SubPanelBaseId
    {
        get
        {
            return 7100;
        }
    }


    #region UI初始化

    protected override void GetTabBtns()
    {
        AttributeList vComs = GetAttrList();
        List<GameObject> vList = vComs.m_lstGameObj;
        // Attribute list layout: entry 0 is the tab button root, entry 1 is the main panel, and
        // entries from 2 onward are page controls, one per child of the tab root.
        RightTabButtons = vList[0].transform;
        MainPanel = vList[1].transform;

        int vTabCount = vList[0].transform.childCount;
        m_UIPageControls = new UIPageControl[vTabCount];

        //TabButton 初始化
        for (int i = 0; i < vTabCount; i++)
        {
            m_UIPageControls[i] = vList[2 + i].GetComponent<UIPageControl>();
            // Only the inactive state of each tab is clickable, so clicking the tab that is
            // already open does nothing.
            UIEventListener.Get(m_UIPageControls[i].InActiveGo).onClick = OnSwitchBtnPage;
        }
        m_SprTitle = vComs.m_lstSprite[0];
        vComs.m_lstUIButton[0].onClick.Add(new EventDelegate(OnBtnClose));

        // Tabs are labelled before InitPanel switches to a tab.
        InitPageTab();

        InitPanel();
    }

    #endregion


    #region 事件注册
    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAcQBStepMissionRed, UpdateQBStepMissionRed);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAcQBPropExpRed, UpdateQBLevelAwRed);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAcQBPropRewardRed, UpdateQBLevelAwRed);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAcQBStepMissionRed, UpdateQBStepMissionRed);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAcQBPropExpRed, UpdateQBLevelAwRed);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAcQBPropRewardRed, UpdateQBLevelAwRed);
    }
    #endregion

    #region 内容界面管理

    protected override void InitPage(int nIndex, GameObject go, UIPageControl page)
    {
        if (page == null)
        {
            return;
        }

        // The index is matched against EAcWGQiBaoType, so an unmatched index gets no content
        // component but still gets the tab effect below.
        switch (nIndex)
        {
            case (int)EAcWGQiBaoType.TabQBStepMission:
                m_AcQBStepMissionUI = CheckAndAddComp<AcQBStepMissionUI>(go, true);
                m_AcQBStepMissionUI.Init();
                AddCompentList(m_AcQBStepMissionUI);
                page.InitControl(go);
                break;
            case (int)EAcWGQiBaoType.TabQBLevelAw:
                m_AcQBLevelAwUI = CheckAndAddComp<AcQBLevelAwUI>(go, true);
                m_AcQBLevelAwUI.Init();
                AddCompentList(m_AcQBLevelAwUI);
                page.InitControl(go);
                break;
            default:
                break;
        }
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_yeqian_05", page.ActiveGo, 0, "AcQBMainPageEffect", -1);
    }

    #endregion

    #region 红点管理
    protected override void InitRedPointFunc()
    {
        // Each tab's red dot is driven by a check on AcWGQiBaoDataList, passed without being
        // called.
        SetPageRedPoint((int)EAcWGQiBaoType.TabQBStepMission,
            GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CheckQBStepMissionRed);
        SetPageRedPoint((int)EAcWGQiBaoType.TabQBLevelAw,
            GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CheckQBLevelAwRed);
    }

    protected override void RefreshRedPoint(int index = -1)
    {
        // With the default -1 neither case matches, so nothing is refreshed.
        switch (index)
        {
            case (int)EAcWGQiBaoType.TabQBStepMission:
                SetPageRedPoint(index, GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CheckQBStepMissionRed);
                break;
            case (int)EAcWGQiBaoType.TabQBLevelAw:
                SetPageRedPoint(index, GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CheckQBLevelAwRed);
                break;
        }
    }

    private void UpdateQBStepMissionRed()
    {
        RefreshRedPoint((int)EAcWGQiBaoType.TabQBStepMission);
    }

    private void UpdateQBLevelAwRed()
    {
        // Serves both the prop-exp and prop-reward events, since both affect the level-award tab.
        RefreshRedPoint((int)EAcWGQiBaoType.TabQBLevelAw);
    }

    #endregion

    #region UI显示

    private void OnBtnClose()
    {
        // Clears the panel and its tabs before closing UI 590.
        SetMainPanelClose();
        RemoveAllTab();
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI(590);
    }

    /// <summary>
    /// 切换标签
    /// </summary>
    private void InitPanel()
    {
        int index = UIManager.GetCacheUIInfo();
        // A cached index above 0 reopens that tab; otherwise the step-mission tab opens.
        if (index > 0)
        {
            SwitchTab(index);
        }
        else
        {
            SwitchTab((int)EAcWGQiBaoType.TabQBStepMission);
        }
    }

    private void InitPageTab()
    {
        FB_ActWanGuConfig vFB_ActWanGuConfig = FB_ActWanGuConfigProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.AcWGQiBaoId);
        // Without a config row the title and tab labels are left as they are.
        if (vFB_ActWanGuConfig == null) return;
        m_SprTitle.spriteName = vFB_ActWanGuConfig.SprTitle;

        if (null == m_UIPageControls)
        {
            return;
        }
        for (int i = 0; i < m_UIPageControls.Length; i++)
        {
            int vDescId;
            if (i == 0)
            {
                // The first tab uses a fixed dictionary id; every other tab uses the config's
                // NameID.
                vDescId = 173007;
            }
            else
            {
                vDescId = vFB_ActWanGuConfig.NameID;
            }
            UIPageControl vPageControl = m_UIPageControls[i];
            if (null != vPageControl)
            {
                UILabel vText = vPageControl.InActiveGo.transform.Find("InactiveTxt").GetComponent<UILabel>();
                if (null != vText)
                {
                    vText.text = StrDictionary.GetClientDictionaryString(vDescId);
                }
                // The active-state object also holds its label under a child named "InactiveTxt".
                vText = vPageControl.ActiveGo.transform.Find("InactiveTxt").GetComponent<UILabel>();
                if (null != vText)
                {
                    vText.text = StrDictionary.GetClientDictionaryString(vDescId);
                }
            }
        }
    }

    private void OnSwitchBtnPage(GameObject go)
    {
        if (null == go || null == go.transform.parent)
        {
            return;
        }

        int index;
        // Tab buttons are numbered by their parent object's name, so a parent named "2" opens the
        // level-award tab and non-numeric names are ignored.
        if (!int.TryParse(go.transform.parent.name, out index))
        {
            return;
        }

        SwitchTab(index);
    }

    #endregion

    #region 点击标签响应

    /// <summary>
    /// 标签点击响应
    /// </summary>
    /// <param name="eType"></param>
    void SwitchTab(int eType)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetActiveContentTab(eType);
    }

    #endregion

    /// <summary>
    /// 选中标签界面
    /// </summary>
    /// <param name="tabIndex"></param>
    private void SetActiveContentTab(int tabIndex)
    {
        // Only the two known tabs change the shown panel.
        switch (tabIndex)
        {
            case (int)EAcWGQiBaoType.TabQBStepMission:
                SetPanel(tabIndex);
                break;
            case (int)EAcWGQiBaoType.TabQBLevelAw:
                SetPanel(tabIndex);
                break;
            default:
                break;
        }

        // Every index, known or not, is cached, so it may be the one InitPanel reopens next time.
        UIManager.AddCacheUIInfo(tabIndex);
    }
}
