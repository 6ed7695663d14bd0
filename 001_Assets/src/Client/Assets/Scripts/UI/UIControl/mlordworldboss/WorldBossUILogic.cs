/*
 * Hosts the world-boss window as tabbed pages, attaching a panel component to each page GameObject
 * the base class passes to InitPageOfCommond. GetTabBtns builds the title and the diamond tab bar.
 * It routes the fake-object camera's render texture into one UITexture and reopens the tab last
 * recorded in the UI cache. SwitchTab takes a 0-based tab index, while the cache,
 * SetPanelActiveOfCommond, InitPageOfCommond and the open-UI event all use the 1-based
 * WorldBossTabType values, so each path converts by one. The shared texture is shown for every
 * page except Notice.
 */
using UnityEngine;
using Games.Item;
using GameCmd;
using Shark;

class WorldBossUILogic : PopUIControl
{
    /// <summary>
    /// One panel per tab. Each stays null until InitPageOfCommond has run for its page, and
    /// SwitchTab uses that null to skip ProcessInit.
    /// </summary>
    private WorldBossPanelUILogic WorldBossPanel;
    private HomeBossPanelUILogic HomePanel;
    private PersonBossPanelUILogic PersonPanel;
    private FreeBossPanelUILogic FreePersonPanel;
    private MoXiangYaPanelUILogic MoXiangYaPanel;
    private BingShanMoYuPanelUILogic BingShanPanel;
    private PiaoMiaoShengDianPanelUILogic PiaoMiaoPanel;
    private NoticeUILogic NoticePanel;
    private SoulBossPanelUILogic SoulPanel;

    private UICommonTitle commonTitle;
    private UICommonRightDiamondTabs commonTab;
    /// <summary>
    /// A single texture shared by every panel. It shows the fake-object camera's target texture,
    /// and each tab switch decides whether it is visible.
    /// </summary>
    private UITexture FakeObjTex;

    protected override int SubPanelBaseId
    {
        get
        {
            return 800;
        }
    }
    protected override bool IsCommonTabs
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// 1-based tab ids. SwitchTab's 0-based index equals the value minus one, so Soul (8) is tab
    /// index 7.
    /// </summary>
    public enum WorldBossTabType
    {
        World = 1,
        Home = 2,
        FreePerson = 3,
        Person = 4,
        MoXiangYa = 5,
        BingShan = 6,
        PiaoMiao = 7,
        Soul = 8,
        Notice = 9,

    }
 

    /// <summary>
    /// Order matters: commonTitle must be initialised before the tabs are bound to it, and
    /// FakeObjTex must be found before SwitchTab can toggle it.
    /// </summary>
    protected override void GetTabBtns()
    {
        MainPanel = transform.Find("MainPanel");
        commonTitle = CheckAndAddComp<UICommonTitle>(transform.Find("UICommonTitle1").gameObject);
        commonTitle.Init(231, true, false, MONEYTYPE.MONEY_VIPPOINT, MONEYTYPE.MONEY_TIMESAP, MONEYTYPE.MONEY_MONET, MONEYTYPE.MONEY_INVALID);
        commonTab = CheckAndAddComp<UICommonRightDiamondTabs>(transform.Find("UICommonRightDiamondTabs1").gameObject);
        commonTab.InitTabs(commonTitle);
        FakeObjTex = transform.Find("MainPanel/Texture").GetComponent<UITexture>();
        // Displays whatever the active scene's fake-object camera renders to its target texture.
        // It stays hidden until a page that uses it is initialised or switched to.
        FakeObjTex.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        FakeObjTex.gameObject.SetActive(false);
        UpdateRedPoint();
        // The cache holds the 1-based tab id written by SwitchTab, so a stored 5 (MoXiangYa)
        // reopens index 4. Zero or less falls back to the first tab.
        int nIndex = UIManager.GetCacheUIInfo();
        if (nIndex > 0)
        {
            SwitchTab(nIndex - 1);
        }
        else
        {
            SwitchTab(0);
        }
    }

    /// <summary>
    /// UnRegisterEvent must remove exactly these three handlers. Event_OnOpenWorldBossUI carries a
    /// 1-based tab id while Event_OnDiamondTabSelect feeds SwitchTab's 0-based index, which is why
    /// they go to different methods.
    /// </summary>
    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnOpenWorldBossUI, SwitchTabEx);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, UpdateRedPoint);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnOpenWorldBossUI, SwitchTabEx);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, UpdateRedPoint);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
    }

    /// <summary>
    /// nIndex is the 1-based WorldBossTabType, and a null page is ignored. Each case attaches or
    /// fetches the panel component, registers it through AddCompentList and hands it the shared
    /// texture. The texture is switched on before the switch, so only Notice needs to hide it
    /// again.
    /// </summary>
    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        if (go == null)
        {
            return;
        }
        FakeObjTex.gameObject.SetActive(true);
        switch ((WorldBossTabType)nIndex)
        {
            case WorldBossTabType.World:
                {
                    WorldBossPanel = CheckAndAddComp<WorldBossPanelUILogic>(go);
                    AddCompentList(WorldBossPanel);
                    WorldBossPanel.FakeObjTexture = FakeObjTex;
                }
                break;
            case WorldBossTabType.Home:
                {
                    HomePanel = CheckAndAddComp<HomeBossPanelUILogic>(go);
                    AddCompentList(HomePanel);
                    HomePanel.FakeObjTexture = FakeObjTex;
                }
                break;
            case WorldBossTabType.FreePerson:
                {
                    FreePersonPanel = CheckAndAddComp<FreeBossPanelUILogic>(go);
                    AddCompentList(FreePersonPanel);
                    // The free-boss panel alone also gets a reference back to this window.
                    FreePersonPanel.m_Logic = this;
                    FreePersonPanel.FakeObjTexture = FakeObjTex;
                }
                break;
            case WorldBossTabType.Person:
                {
                    PersonPanel = CheckAndAddComp<PersonBossPanelUILogic>(go);
                    AddCompentList(PersonPanel);
                    PersonPanel.FakeObjTexture = FakeObjTex;
                }
                break;
            case WorldBossTabType.MoXiangYa:
                {
                    MoXiangYaPanel = CheckAndAddComp<MoXiangYaPanelUILogic>(go);
                    AddCompentList(MoXiangYaPanel);
                    MoXiangYaPanel.FakeObjTexture = FakeObjTex;
                }
                break;
            case WorldBossTabType.BingShan:
                {
                    BingShanPanel = CheckAndAddComp<BingShanMoYuPanelUILogic>(go);
                    AddCompentList(BingShanPanel);
                    BingShanPanel.FakeObjTexture = FakeObjTex;
                }
                break;
            case WorldBossTabType.PiaoMiao:
                {
                    PiaoMiaoPanel = CheckAndAddComp<PiaoMiaoShengDianPanelUILogic>(go);
                    AddCompentList(PiaoMiaoPanel);
                    PiaoMiaoPanel.FakeObjTexture = FakeObjTex;
                }
                break;
            case WorldBossTabType.Notice:
                {
                    NoticePanel = CheckAndAddComp<NoticeUILogic>(go);
                    AddCompentList(NoticePanel);
                    FakeObjTex.gameObject.SetActive(false);
                }
                break;
            case WorldBossTabType.Soul:
                {
                    SoulPanel = CheckAndAddComp<SoulBossPanelUILogic>(go);
                    AddCompentList(SoulPanel);
                    SoulPanel.FakeObjTexture = FakeObjTex;
                }
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// Handles the open-UI event, whose id is 1-based. Values below 1 are clamped to the World tab,
    /// so 0 or -3 both open index 0.
    /// </summary>
    void SwitchTabEx(int id)
    {
        if (id < 1)
            id = 1;
        SwitchTab(id - 1);
    }

    /// <summary>
    /// Takes a 0-based index. The tab bar is moved first, then the page is activated by its 1-based
    /// id and that id is cached for the next opening. When a panel already exists it is
    /// re-initialised and the texture shown (hidden for Notice); when it doesn't, only the page is
    /// activated. Indices outside 0 to 8 move the tab bar but change nothing else.
    /// </summary>
    public void SwitchTab(int id)
    {
        commonTab.SwitchTab(id);
        switch (id)
        {
            case (int)WorldBossTabType.World - 1:
                SetPanelActiveOfCommond(1);
                UIManager.AddCacheUIInfo((int)WorldBossTabType.World);
                if (WorldBossPanel != null)
                {
                    WorldBossPanel.ProcessInit();
                    FakeObjTex.gameObject.SetActive(true);
                }
                break;
            case (int)WorldBossTabType.Home - 1:
                SetPanelActiveOfCommond(2);
                UIManager.AddCacheUIInfo((int)WorldBossTabType.Home);
                if (HomePanel != null)
                {
                    HomePanel.ProcessInit();
                    FakeObjTex.gameObject.SetActive(true);
                }
                break;
            case (int)WorldBossTabType.FreePerson - 1:
                SetPanelActiveOfCommond(3);
                UIManager.AddCacheUIInfo((int)WorldBossTabType.FreePerson);
                if (FreePersonPanel != null)
                {
                    FreePersonPanel.ProcessInit();
                    FakeObjTex.gameObject.SetActive(true);
                }
                break;
            case (int)WorldBossTabType.Person - 1:
                SetPanelActiveOfCommond(4);
                UIManager.AddCacheUIInfo((int)WorldBossTabType.Person);
                if (PersonPanel != null)
                {
                    PersonPanel.ProcessInit();
                    FakeObjTex.gameObject.SetActive(true);
                }
                break;
            case (int)WorldBossTabType.MoXiangYa - 1:
                SetPanelActiveOfCommond(5);
                UIManager.AddCacheUIInfo((int)WorldBossTabType.MoXiangYa);
                if (MoXiangYaPanel != null)
                {
                    MoXiangYaPanel.ProcessInit();
                    FakeObjTex.gameObject.SetActive(true);
                }
                break;
            case (int)WorldBossTabType.BingShan - 1:
                SetPanelActiveOfCommond(6);
                UIManager.AddCacheUIInfo((int)WorldBossTabType.BingShan);
                if (BingShanPanel != null)
                {
                    BingShanPanel.ProcessInit();
                    FakeObjTex.gameObject.SetActive(true);
                }
                break;
            case (int)WorldBossTabType.PiaoMiao - 1:
                SetPanelActiveOfCommond(7);
                UIManager.AddCacheUIInfo((int)WorldBossTabType.PiaoMiao);
                if (PiaoMiaoPanel != null)
                {
                    PiaoMiaoPanel.ProcessInit();
                    FakeObjTex.gameObject.SetActive(true);
                }
                break;
            case (int)WorldBossTabType.Soul - 1:
                SetPanelActiveOfCommond(8);
                UIManager.AddCacheUIInfo((int)WorldBossTabType.Soul);
                if (SoulPanel != null)
                {
                    SoulPanel.ProcessInit();
                    FakeObjTex.gameObject.SetActive(true);
                }
                break;
            case (int)WorldBossTabType.Notice - 1:
                SetPanelActiveOfCommond(9);
                UIManager.AddCacheUIInfo((int)WorldBossTabType.Notice);
                if (NoticePanel != null)
                {
                    NoticePanel.ProcessInit();
                    FakeObjTex.gameObject.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// Recomputes both red points from WorldBossData whenever items change. The general result goes
    /// to tab slot 3 and the free-person boss result to slot 2, then a global red-point check is
    /// fired at once.
    /// </summary>
    public void UpdateRedPoint()
    {
        bool result = GameManager.gameManager.PlayerDataPool.WorldBossData.CanShowRedPoint();
        commonTab.SetRedPointState(3, result);
        bool fResult = GameManager.gameManager.PlayerDataPool.WorldBossData.CanShowFreePersonBossRedPoint();
        commonTab.SetRedPointState(2, fResult);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint_RightNow);
    }

    /// <summary>
    /// Static callback. param[0] must be a boxed int holding a 1-based tab id, which reaches
    /// SwitchTabEx through Event_OnOpenWorldBossUI while this window has its handlers registered.
    /// </summary>
    public static void OnItemBtnClick(bool bSucc, object[] param)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_OnOpenWorldBossUI, (int)param[0]);
    }
}
