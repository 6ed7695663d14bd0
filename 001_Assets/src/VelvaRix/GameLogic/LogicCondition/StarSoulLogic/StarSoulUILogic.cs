/*
 * Runs the star-soul popup: it builds a title bar, a right-side diamond tab strip and two
 * backgrounds, then shows one sub-panel per tab. Outside events all lead to SwitchTab, which packs
 * a sub-type and a tab into one id (subType*100 + tab), caches that id in UIManager and shows the
 * tab given by id % 100. Page components are built in InitPageOfCommond under page index tab+1,
 * and the Attr and LevelUp pages share one FakeObject. Tab red points are recomputed from player
 * data on two events and at start. Init must run before any handler, because it sets the tabs, the
 * backgrounds and the FakeObject.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Games.FakeObject;
using UnityEngine;
using Shark;

public class StarSoulUILogic : PopUIControl
{
    /// <summary>
    /// The order of these values is the tab index used everywhere (0 to 5); the page index is that
    /// value plus 1, and the last two digits of a cached id select it.
    /// </summary>
    public enum StarSoulTabType
    {
        //魂环属性
        Attr,
        //升级
        LevelUp,
        //上阵
        ShangZhen,
        //羁绊
        JiBan,
        //觉魂
        JvHun,
        //融炼
        RongLian       
    }
    
    /// <summary>
    /// The Attr and LevelUp pages get this shared instance; it is hidden when ShangZhen opens and
    /// when the panel is destroyed.
    /// </summary>
    public FakeObject Fakeobj;
    
    
    protected override int SubPanelBaseId
    {
        get { return 2200; }
    }

    protected override bool IsCommonTabs
    {
        get
        {
            return true;
        }
    }
    
    /// <summary>
    /// Shortcut to the player's star-soul data, read for red points and written on destroy.
    /// </summary>
    private StarSoulData StarSoulData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.StarSoulData;
        }
    }

    private UICommonRightDiamondTabs tabs;

    /// <summary>
    /// After InitPanel exactly one of the two is active: m_Bg1 for Attr, LevelUp and ShangZhen,
    /// m_Bg2 for every other tab.
    /// </summary>
    private GameObject m_Bg1;
    private GameObject m_Bg2;
    
    /// <summary>
    /// Setup runs here, and MainPanel is set before Init builds anything.
    /// </summary>
    protected override void GetTabBtns()
    {
        MainPanel = transform;
        Init();
    }

    /// <summary>
    /// Each registration has a matching call in UnRegisterEvent with the same generic arity, so a
    /// new event needs both. The arity also picks the SwitchTab overload: &lt;int,int&gt; binds the
    /// two-parameter one.
    /// </summary>
    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_IntegralItemBtnClick, SwitchTab);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnItemButtonClick, OnItemButtonClick);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShowPetSoulPanel, OnShowPetSoulPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateStarSoulTabRedPoint, UpdateRedPoint);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, OnStarSoulTabClick);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateBottomMenuRedPoint, UpdateRedPoint);
        // Switching panels runs InitStart again, which reopens the tab from the cached id.
        CEventManager.Instance.RegisterEvent(EEventType.Event_SwitchPanel, InitStart);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowShenPuJinHuaPanel, OnShowShenPuJinHua);
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_OpenStarSoulPanel, ShowStarSoulPanel);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_IntegralItemBtnClick, SwitchTab);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnItemButtonClick, OnItemButtonClick);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShowPetSoulPanel, OnShowPetSoulPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateStarSoulTabRedPoint, UpdateRedPoint);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, OnStarSoulTabClick);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateBottomMenuRedPoint, UpdateRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwitchPanel, InitStart);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowShenPuJinHuaPanel, OnShowShenPuJinHua);
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_OpenStarSoulPanel, ShowStarSoulPanel);
    }

    private void Init()
    {
        // Made before any page is built, so Attr and LevelUp get a non-null shared instance.
        Fakeobj = new FakeObject();

        // The list needs at least four objects: 0 is the title, 1 the tabs, 2 and 3 the
        // backgrounds; a shorter list throws here.
        AttributeList attributeList = GetAttrList();
        
        UICommonTitle title = CheckAndAddComp<UICommonTitle>(attributeList.m_lstGameObj[0], true); title.Init(86, true, true,
            (Shark.MONEYTYPE)MONEYTYPE.MONEY_GOLD,(Shark.MONEYTYPE)MONEYTYPE.MONEY_STARSOUL,(Shark.MONEYTYPE)MONEYTYPE.MONEY_DIAMOND,(Shark.MONEYTYPE)MONEYTYPE.MONEY_MAX);
        title.closeCallBack = ClosePanel;
        tabs = CheckAndAddComp<UICommonRightDiamondTabs>(attributeList.m_lstGameObj[1], true);
        tabs.InitTabs(title);
        m_Bg1 = attributeList.m_lstGameObj[2];
        m_Bg2 = attributeList.m_lstGameObj[3];

        OnEnable();
        InitStart();
    }

    private void InitStart()
    {
        // A value of 0 or below opens Attr and caches nothing; for example, a cached 305 reopens
        // tab 5 (RongLian).
        int enterPanelType = UIManager.GetCacheUIInfo();
        SwitchTab(enterPanelType);
        UpdateRedPoint();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        if (Fakeobj != null)
        {
            Fakeobj.HideFakeObj();
        }
        // Clears the RongLian update flag in the shared data, so it does not stay set after the
        // panel is gone.
        StarSoulData.UpdateRongLianData = false;
    }

    private void OnShowShenPuJinHua()
    {
        InitPanel((int)StarSoulTabType.LevelUp);
    }

    public void OnStarSoulTabClick(int tabIndex)
    {
       InitPanel(tabIndex);
    }

    /// <summary>
    /// nIndex is the tab value plus 1; any other index builds nothing. Every page built is added
    /// through AddCompentList, and the FakeObject is assigned before ProcessInit only for Attr and
    /// LevelUp.
    /// </summary>
    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        switch (nIndex)
        {
            case (int)StarSoulTabType.Attr + 1:
            {
                StarSoulAttrUILogic starSoulAttrUiLogic = CheckAndAddComp<StarSoulAttrUILogic>(go, false);
                starSoulAttrUiLogic.FakeObj = Fakeobj;
                starSoulAttrUiLogic.ProcessInit();
                AddCompentList(starSoulAttrUiLogic);
                break;
            }
            
            case (int)StarSoulTabType.LevelUp + 1:
            {
                StarSoulLevelUpLogic levelUp = CheckAndAddComp<StarSoulLevelUpLogic>(go, false);
                levelUp.FakeObj = Fakeobj;
                levelUp.ProcessInit();
                AddCompentList(levelUp);
                break;
            }
                
            case (int)StarSoulTabType.ShangZhen + 1:
            {
                StarSoulNewBattlePanel battle = CheckAndAddComp<StarSoulNewBattlePanel>(go, false);
                battle.ProcessInit();
                AddCompentList(battle);
                break;
            }

            case (int)StarSoulTabType.JiBan + 1:
            {
                StarSoulJiBanPanel jiban = CheckAndAddComp<StarSoulJiBanPanel>(go, false);
                jiban.ProcessInit();
                AddCompentList(jiban);
                break;
            }

            case (int)StarSoulTabType.JvHun + 1:
            {
                StarSoulJvHunPanel soul = CheckAndAddComp<StarSoulJvHunPanel>(go, false);
                soul.ProcessInit();
                AddCompentList(soul);
                break;
            }

            case (int)StarSoulTabType.RongLian + 1:
            {
                StarSoulRongLianPanel rong = CheckAndAddComp<StarSoulRongLianPanel>(go, false);
                rong.ProcessInit();
                AddCompentList(rong);
                break;
            }
        }
    }

    /// <summary>
    /// A tabTypeId outside 0..5 activates no page and leaves isLeft false, so m_Bg2 is shown.
    /// </summary>
    private void InitPanel(int tabTypeId)
    {
        bool isLeft = false;
        tabs.SwitchTab(tabTypeId);

        switch (tabTypeId)
        {
            case (int) StarSoulTabType.Attr:
            {
                SetPanelActiveOfCommond((int) StarSoulTabType.Attr + 1);
                isLeft = true;
            }
                break;

            case (int) StarSoulTabType.LevelUp:
            {
                SetPanelActiveOfCommond((int) StarSoulTabType.LevelUp + 1);
                isLeft = true;
            }
                break;
            case (int) StarSoulTabType.ShangZhen:
            {
                // The ShangZhen page gets no FakeObject, so the shared model is hidden both before
                // and after this page becomes active.
                Fakeobj.HideFakeObj();
                SetPanelActiveOfCommond((int) StarSoulTabType.ShangZhen + 1);
                isLeft = true;
                Fakeobj.HideFakeObj();
            }
                break;

            case (int) StarSoulTabType.JiBan:
            {
                SetPanelActiveOfCommond((int) StarSoulTabType.JiBan + 1);
                isLeft = false;
            }
                break;

            case (int) StarSoulTabType.JvHun:
            {
                SetPanelActiveOfCommond((int) StarSoulTabType.JvHun + 1);
                isLeft = false;
            }
                break;

            case (int) StarSoulTabType.RongLian:
            {
                SetPanelActiveOfCommond((int) StarSoulTabType.RongLian + 1);
                isLeft = false;
            }
                break;
        }

        m_Bg1.SetActive(isLeft);
        m_Bg2.SetActive(!isLeft);
    }

    /// <summary>
    /// Only positive ids are cached; the sub-type (id / 100) is not used here and lives only in the
    /// cache. Example: 203 caches 203 and opens tab 3 (JiBan).
    /// </summary>
    private void SwitchTab(int nCacheId)
    {
        int tabTypeId = 0;
        if (nCacheId > 0)
        {
            UIManager.AddCacheUIInfo(nCacheId);
            tabTypeId = nCacheId % 100;
        }
        tabs.SwitchTab(tabTypeId);
        InitPanel(tabTypeId);
    }

    //切换某个subType的页签
    private void SwitchTab(int tabTypeId, int subTypeId)
    {
        // A negative sub-type becomes 0. Example: tab 1 with sub-type 2 gives 201, which opens tab
        // 1. A tab value of 100 or more would spill into the sub-type digits.
        var realSubTypeId = Mathf.Max(0, subTypeId);
        SwitchTab(realSubTypeId * 100 + tabTypeId);
    }

    //点击某个icon
    private void OnItemButtonClick(int subTypeId)
    {
        // An item click always opens LevelUp, with the clicked sub-type kept in the cached id.
        var realSubTypeId = Mathf.Max(0, subTypeId);
        SwitchTab(realSubTypeId*100 + (int)StarSoulTabType.LevelUp);
    }

    //点击某个icon
    private void OnShowPetSoulPanel(int subTypeId)
    {
        // Same packing as above, but it opens the Attr tab.
        var realSubTypeId = Mathf.Max(0,subTypeId);
        SwitchTab(realSubTypeId*100 + (int)StarSoulTabType.Attr);
    }

    private void ShowStarSoulPanel(int type, int id)
    {
        // type is a full packed id, not a plain tab value.
        SwitchTab(type);
        AddAndProcessCoroutine(DelayOnCenterSelect(id));
    }

    private IEnumerator DelayOnCenterSelect(int id)
    {
        // Waiting for the end of the frame makes the reset event fire after the tab switch made in
        // the same frame.
        yield return new WaitForEndOfFrame();
        CEventManager.Instance.FireEvent(EEventType.Event_ResetStarSoulSC,id);
    }

    private void UpdateRedPoint()
    {
        // The Attr red point lights when either the pet soul stone data allows it or the global
        // up/red-point list holds the ShenPuJinHua entry.
        bool petSoulStoneRedPoint = GameManager.gameManager.PlayerDataPool.PetSoulStoneData.CanShowRedPoint() || GameManager.gameManager.UpAndRedPointManager.UpAndRedPointList.Contains(eUpAndRedPointType.eUpAndRedPointType_StarSoulShenPuJinHuaUp);
        bool levelUpRed = StarSoulData.CanShowLevelRedPoint();
        bool shangZhenRed = StarSoulData.CanShowShangZhenRedPoint();
        bool yokeRed = StarSoulData.CanShowYokeRedPoint();
        bool soulRed = StarSoulData.CanShowSoulRedPoint();
        
        // RongLian gets no red-point update here.
        tabs.SetRedPointState((int)StarSoulTabType.Attr, petSoulStoneRedPoint);
        tabs.SetRedPointState((int)StarSoulTabType.LevelUp, levelUpRed);
        tabs.SetRedPointState((int)StarSoulTabType.ShangZhen, shangZhenRed);
        tabs.SetRedPointState((int)StarSoulTabType.JiBan, yokeRed);
        tabs.SetRedPointState((int)StarSoulTabType.JvHun, soulRed);
    }
    /// <summary>
    /// Static callback. param[0] must hold a boxed int or the cast throws, and bSuccess is ignored.
    /// The id goes out as an event that reaches OnItemButtonClick.
    /// </summary>
    public static void ItemButtonOnClick(bool bSuccess, object[] param)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_OnItemButtonClick,(int)param[0]);
    }
}
