/*
 * Runs the guild window as a tabbed popup with five tab ids (0 to 4), each tied to one panel
 * component that CheckAndAddComp attaches to its page. GetTabBtns sets up the title bar, tab strip
 * and three backgrounds, refreshes the red points, then runs Start, which requests guild data and
 * queues a default switch to tab 0 one frame later. Every tab change goes through SwitchTabByID.
 * The calls come from the tab strip's select event, from external switch events and from that
 * delayed default. When an event picks a tab it sets isJump, which cancels the default.
 */
using System;
using System.Collections.Generic;
using Games;
using Games.GlobeDefine;
using GameUI.Map;
using GameUI.Page;
using Shark;
using UnityEngine;

public class GuildChooseTabUI : PopUIControl
{
    protected override bool IsCommonTabs
    {
        get
        {
            return true;
        }
    }
    protected override int SubPanelBaseId
    {
        get
        {
            return 1500;
        }
    }

    private UICommonRightDiamondTabs commonTabs;
    private GuildInfoPanel m_GuildInfoPanel;
    private GuildMemberPanel m_GuildMemberPanel;
    private GuildActivityPanel m_GuildActivityPanel;
    private GuildBattlePanelLogic m_GuildBattlePanel;
    private GuildBlessPanel m_GuildBlessPanel;
    private GameObject m_Bg1;
    private GameObject m_Bg2;
    private GameObject m_Bg3;
    private UIButton m_CloseBtn;
    private int[] m_panelArr = new int[5];
    /// <summary>
    /// Sprite names for online members, indexed by MenPai / 10 - 1 in GetMenPaiIconName;
    /// MenPaiUnOnlineSprite below is the offline set with the same index layout.
    /// </summary>
    private static string[] MenPaiSprite = new string[4]
    {
        "role_01",
        "role_02",
        "role_03",
        "role_04"
    };
    private static string[] MenPaiUnOnlineSprite = new string[4]
    {
        "role_01_outl",
        "role_02_outl",
        "role_03_outl",
        "role_04_outl"
    };
    private const int MAX_FB_COUNT = 5;
    private GameDefine_Globe.GuildPanelTabType m_currentTabIndex;
    /// <summary>
    /// Set true when an event picks a tab through SwitchWelfareTab or SwitchTabByIDEx, so the
    /// delayed default in Delay does not overwrite that choice; cleared in UnRegisterEvent.
    /// </summary>
    private bool isJump;

    /// <summary>
    /// Order matters: InitInspector must assign commonTabs and the backgrounds before the alert
    /// checks and Start, which all write to the tab strip or switch tabs.
    /// </summary>
    protected override void GetTabBtns()
    {
        MainPanel = transform.Find("MainPanel");
        m_panelArr = new int[5];
        InitInspector();
        CheckBlessTabAlert();
        CheckInfoTabAlert();
        Start();
    }

    private void InitInspector()
    {
        // AttributeList slots are positional: 0 is the tab strip, 1 the title bar, and 2 to 4 the
        // backgrounds that SwitchTabByID toggles.
        List<GameObject> lstGameObj = GetComponent<AttributeList>().m_lstGameObj;
        UICommonTitle uiCommonTitle = CheckAndAddComp<UICommonTitle>(lstGameObj[1]);
        uiCommonTitle.Init(100, true, false, MONEYTYPE.MONEYTYPE_COUPLE_PVP_SCORE, MONEYTYPE.MONEYTYPE_SILVER_MONEY, MONEYTYPE.MONEYTYPE_GPPOINT);
        uiCommonTitle.closeCallBack = new UICommonTitle.OnClickClose(CloseBtnOnClick);
        commonTabs = CheckAndAddComp<UICommonRightDiamondTabs>(lstGameObj[0]);
        commonTabs.InitTabs(uiCommonTitle);
        this.m_Bg1 = lstGameObj[2];
        this.m_Bg2 = lstGameObj[3];
        this.m_Bg3 = lstGameObj[4];
    }

    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseGuild, new Action(CloseBtnOnClick));
        // This event is bound to two handlers, here and in the last line, so one firing refreshes
        // both the Member and the Info red points.
        CEventManager.Instance.RegisterEvent(EEventType.Event_ChangeGuildChooseTabRed, new Action(SetWarningSprite));
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowGuildBattleUI, new Action(SwitchWelfareTab));
        CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshChampionReward, new Action(CheckBlessTabAlert));
        // Tab-strip selections call SwitchTabByID directly and leave isJump alone, while
        // Event_SwitchPanel goes through SwitchTabByIDEx, which also sets isJump.
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnDiamondTabSelect, new Action<int>(SwitchTabByID));
        CEventManager.Instance.RegisterEvent(EEventType.Event_SwitchPanel, new Action<int>(SwitchTabByIDEx));
        CEventManager.Instance.RegisterEvent(EEventType.Event_ChangeGuildChooseTabRed, new Action(CheckInfoTabAlert));
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseGuild, new Action(CloseBtnOnClick));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChangeGuildChooseTabRed, new Action(SetWarningSprite));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowGuildBattleUI, new Action(SwitchWelfareTab));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshChampionReward, new Action(CheckBlessTabAlert));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnDiamondTabSelect, new Action<int>(SwitchTabByID));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwitchPanel, new Action<int>(SwitchTabByIDEx));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChangeGuildChooseTabRed, new Action(CheckInfoTabAlert));
        isJump = false;
    }
    
    /// <summary>
    /// nIndex runs 1 to 5 and equals the tab id plus one used in SwitchTabByID, e.g. tab 2 opens
    /// page 3, the battle panel; a null page object returns early and leaves that panel field
    /// unset.
    /// </summary>
    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        if (null == go)
        {
            return;
        }
        switch (nIndex)
        {
            case 1:
                m_GuildInfoPanel = CheckAndAddComp<GuildInfoPanel>(go);
                m_GuildInfoPanel.ProcessInit(null);
                AddCompentList(m_GuildInfoPanel);
                break;
            case 2:
                m_GuildMemberPanel = CheckAndAddComp<GuildMemberPanel>(go);
                m_GuildMemberPanel.ProcessInit(null);
                AddCompentList(m_GuildMemberPanel);
                // Only the member page fires this refresh on init; SwitchTabByID fires it again
                // each time tab 1 is shown.
                CEventManager.Instance.FireEvent(EEventType.Event_GuildRefreshForMemberAndTeam);
                break;
            case 3:
                m_GuildBattlePanel = CheckAndAddComp<GuildBattlePanelLogic>(go);
                m_GuildBattlePanel.ProcessInit(null);
                AddCompentList(m_GuildBattlePanel);
                break;
            case 4:
                m_GuildActivityPanel = CheckAndAddComp<GuildActivityPanel>(go);
                m_GuildActivityPanel.ProcessInit(null);
                AddCompentList(m_GuildActivityPanel);
                break;
            case 5:
                m_GuildBlessPanel = CheckAndAddComp<GuildBlessPanel>(go);
                m_GuildBlessPanel.ProcessInit(null);
                AddCompentList(m_GuildBlessPanel);
                break;
        }
    }

    void Start()
    {
        GameManager.gameManager.GuildManager.GetGuildBlessInfoMsg();
        GameManager.gameManager.GuildManager.GetCurGuildDataMsg(GameManager.gameManager.PlayerDataPool.GuildId, 2);
        int cacheUIInfo = UIManager.GetCacheUIInfo();
        // Both branches queue the same Delay coroutine; a cached value of 6 with a cached clicked
        // equip also fires Event_TeamPanelHaveExGroupClicked with that equip value and -1.
        if (cacheUIInfo >= 0)
        {
            AddAndProcessCoroutine(this.Delay());
            if (UIManager.ContanisCacheClickedEquip() && cacheUIInfo == 6)
            {
                int i = (int)UIManager.GetCacheClickedEquip();
                CEventManager.Instance.FireEvent<int, long>(EEventType.Event_TeamPanelHaveExGroupClicked, i, -1);
            }
        }
        else
        {
            AddAndProcessCoroutine(this.Delay());
        }
        SetWarningSprite();
    }

    /// <summary>
    /// Waiting until the end of the frame lets an event-driven switch in the same frame set isJump
    /// first; tab 0 is chosen only if none did.
    /// </summary>
    System.Collections.IEnumerator Delay()
    {
        yield return new WaitForEndOfFrame();
        if(!isJump)
        {
            SwitchTabByID(0);
        }
    }

    #region Btn Click

    public void CloseBtnOnClick()
    {
        // Event_CloseGuild takes this same path: close the main panel, then remove all tabs.
        SetMainPanelClose();
        RemoveAllTab();
    }

    #endregion

    #region Common Event

    /// <summary>
    /// 選中福利Tab(Event)
    /// </summary>
    private void SwitchWelfareTab()
    {
        // Tab 2 maps to page 3 in SwitchTabByID; isJump is set after the switch, which still
        // cancels the pending default as long as Delay has not resumed yet.
        SwitchTabByID(2);
        isJump = true;
    }

    /// <summary>
    /// 選中/運營活動Tab(Event)
    /// </summary>
    private void SwitchTabByIDEx(int tabId)
    {
        SwitchTabByID(tabId);
        isJump = true;
    }

    /// <summary>
    /// Resets shared state first, all backgrounds off and bIsGuildBlessTab false, so only the
    /// chosen case turns anything on, e.g. tab 3 shows m_Bg1 and page 4. An id outside 0 to 4 still
    /// moves the tab strip and is cached, but leaves every background hidden and activates no page.
    /// </summary>
    private void SwitchTabByID(int tabId)
    {
        commonTabs.SwitchTab(tabId);
        m_Bg1.SetActive(false);
        m_Bg2.SetActive(false);
        m_Bg3.SetActive(false);
        GameManager.gameManager.PlayerDataPool.bIsGuildBlessTab = false;
        switch (tabId)
        {
            case 0:     //情報
                m_Bg3.SetActive(true);
                SetPanelActiveOfCommond(1);
                break;
            case 1:     //成員
                m_Bg1.SetActive(true);
                SetPanelActiveOfCommond(2);
                CEventManager.Instance.FireEvent(EEventType.Event_GuildRefreshForMemberAndTeam);
                break;
            case 2:     //幫戰
                m_Bg2.SetActive(true);
                SetPanelActiveOfCommond(3);
                break;
            case 3:     //經營
                m_Bg1.SetActive(true);
                SetPanelActiveOfCommond(4);
                break;
            case 4:     //蔭庇 
                m_Bg1.SetActive(true);
                GameManager.gameManager.PlayerDataPool.bIsGuildBlessTab = true;
                SetPanelActiveOfCommond(5);
                break;
            default:
                break;
        }
        UIManager.AddCacheUIInfo(tabId);
    }
    #endregion

    #region Sprite Set
    public void SetWarningSprite()
    {
        // Only positions below 3 update the Member red point; for others it keeps its previous
        // state.
        if (GameManager.Instance.PlayerDataPool.GuildPosition < 3)
        {
            commonTabs.SetRedPointState((int)GameDefine_Globe.GuildPanelTabType.Member, GameManager.gameManager.PlayerDataPool.GuildAlert.MemberAlert);
        }
    }

    //幫會蔭庇＆前幫主 紅點
    private void CheckBlessTabAlert()
    {
        // Clears the red point, then re-lights it only when CheckGuildBlessAlert is true, so the
        // tab ends up matching the check.
        commonTabs.SetRedPointState((int)GameDefine_Globe.GuildPanelTabType.GuildBless, false);
        if (GuildBlessPanel.CheckGuildBlessAlert() == true)
        {
            commonTabs.SetRedPointState((int)GameDefine_Globe.GuildPanelTabType.GuildBless, true);
        }
    }

    //幫會情報運營 信件 釣魚比賽 捐獻神獸 幫會升級 紅點
    private void CheckInfoTabAlert()
    {
        bool state = false;
        // The stored value is compared with TimeCheckHelp's daily refresh result for it; any
        // difference lights the Info red point.
        int LastSignTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)456);  //更新簽到 (那個guild sign in)
        int SignTime = TimeCheckHelp.CheckRefreshTime(LastSignTime, ERefreshType.REFRESH_TYPE_DAILY);
        // Short-circuit ||: once one check is true, the later alert checks are not evaluated.
        if (LastSignTime != SignTime || GuildLuckyPacketUI.CheckGuildLuckyPacketAlert() || 
            GuildLuckyPacketUI.CheckGlobalLuckyPacketAlert() || GuildFormationUpgradeUI.CheckGuildFormationAlert() ||
            GuildBossUI.CheckGuildDonationAlert() || GuildInfoPanel.GuildUpgradeRedPoint())
        {
            state = true;
        }
        commonTabs.SetRedPointState((int)GameDefine_Globe.GuildPanelTabType.Info, state);
    }
    #endregion

    /// <summary>
    /// 武派Icon著色
    /// </summary>
    public static string GetMenPaiIconName(int MenPai, bool isOnline)
    {
        string name = null;
        // Maps MenPai by tens to an index: 10 to 19 give 0, and 30 gives 2 (role_03, or
        // role_03_outl when offline); values under 10 or from 50 up fall outside 0 to 3 and return
        // null.
        int index = MenPai / 10 - 1;
        if (isOnline)
        {
            if (index >= 0 && index < 4)
            {
                name = MenPaiSprite[index];
            }
        }
        else
        {
            if (index >= 0 && index < 4)
            {
                name = MenPaiUnOnlineSprite[index];
            }
        }
        return name;
    }

}
