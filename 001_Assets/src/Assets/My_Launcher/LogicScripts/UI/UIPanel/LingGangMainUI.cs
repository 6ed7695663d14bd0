/*
 * Hosts four tabbed pages for the LingGang feature and a shared 3D model view with left and right
 * browsing between models. GetTabBtns runs the setup: InitInspect wires the inspector references
 * and the fake-object texture, then Start opens the tab taken from the cached UI info. SwitchTab
 * maps tab indices 0–3 to pages 1–4, which InitPageOfCommond builds, and decides whether the model
 * view shows. The model arrows walk the FB_LingGangStepBase list in table order against the
 * player's current step level, and registered events refresh the red points, the model and the
 * combat value.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Shark;
using Games.FakeObject;
using Games.GlobeDefine;

public class LingGangMainUI : PopUIControl
{
    /// <summary>
    /// Values 1–4 match the page numbers handled by InitPageOfCommond and passed to
    /// SetPanelActiveOfCommond; the tab indices used by SwitchTab are these values minus one.
    /// </summary>
    public enum LingGangTabType
    {
        TrainTab = 1, //训灵
        SetUpTab = 2, //定力
        LingJITab = 3, //灵技
        LGXuLing = 4, //灵性蓄灵
    }


    private UICommonRightDiamondTabs tabs;
    private UICommonTitle title;
    //训灵
    private LingGangTrainPanel m_lingGangTrainPanel;
    //定力
    private LingGangStepUpUI m_lingGangStepUpUI;
    //灵技
    private LingGangSkillUI m_lingGangSkillUI;
    //蓄灵
    private LingGangAccumlatePanel m_LingGangAccumlatePanel;
    /// <summary>
    /// FakeObjId of the model on screen. The value -1 means none, which forces the next UpdateModel
    /// to rebuild the model.
    /// </summary>
    private int CurShowModelId = -1;//当前类型下模型Id
    private int CurTabIndex = -1;
    /// <summary>
    /// True only until the first SwitchTab, which then caches the initial UI info instead of the
    /// tab index.
    /// </summary>
    private bool isInit;
    private FakeObject FakeObj;
    private GameObject m_unLockSprite;
    private Transform m_effectParent;
    private GameObject m_combatRoot;
    private GameObject m_combatPrefab;
    private GameObject m_modelPanel;
    private UITexture m_fakeTexture;
    private UILabel m_ModelDesc;
    private UILabel m_stepLabel;
    private GameObject m_leftBtn;
    private GameObject m_rightBtn;
    /// <summary>
    /// Step recorded by the latest successful GetRightId lookup; used in the locked-model text.
    /// </summary>
    private int m_unlockStep;
    protected override int SubPanelBaseId
    {
        get
        {
            return 1800;
        }
    }
    private CombatShow m_combatShow;
    private LingGangData PlayerLingGangData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.LingGangData;
        }
    }
    private int m_initPanelUIInfo = -1;
    private GameObject m_roleBgEffect;

    protected override bool IsCommonTabs
    {
        get
        {
            return true;
        }
    }

    protected override void GetTabBtns()
    {
        // isInit is set before Start so the first SwitchTab writes back the full cached value
        // rather than just the tab index.
        isInit = true;
        MainPanel = transform.Find("MainPanel");
        InitInspect();
        Start();
    }


    private void Start()
    {
        // Only the last decimal digit picks the tab: for example, 23 gives tab 3. A negative value
        // such as -1 gives -1 in C#, which is clamped to 0.
        m_initPanelUIInfo = UIManager.GetCacheUIInfo();
        int topTabType = m_initPanelUIInfo % 10;
        if (topTabType < 0)
        {
            topTabType = 0;
        }
        SwitchTab(topTabType);
    }


    public override void OnDestroy()
    {
        base.OnDestroy();
        // The fake model is built under the active scene's FakeObjTrans, not under this panel, so
        // it is hidden explicitly.
        if (FakeObj != null)
        {
            FakeObj.HideFakeObj(true);
        }
    }

    private void InitInspect()
    {
        AttributeList comps = GetComponent<AttributeList>();
        List<GameObject> m_lstGameObj = comps.m_lstGameObj;
        List<UIButton> m_lstUIButton = comps.m_lstUIButton;
        List<UILabel> m_lstLabel = comps.m_lstLabel;
        tabs = CheckAndAddComp<UICommonRightDiamondTabs>(m_lstGameObj[1]);
        title = CheckAndAddComp<UICommonTitle>(m_lstGameObj[0]);
        title.Init(497, true, false, MONEYTYPE.MT_Bind, MONEYTYPE.MT_Diamond, MONEYTYPE.MT_Coin, MONEYTYPE.MT_None);
        title.closeCallBack = CloseBtnOnClick;
        tabs.InitTabs(title, false);
        m_unLockSprite = m_lstGameObj[2];
        m_roleBgEffect = m_lstGameObj[3];
        m_effectParent = m_lstGameObj[5].transform;
        m_combatRoot = m_lstGameObj[6];
        m_combatPrefab = m_lstGameObj[7];
        m_modelPanel = m_lstGameObj[8];
        m_modelPanel.SetActive(false);
        m_rightBtn = m_lstGameObj[9];
        m_leftBtn = m_lstGameObj[10];
        // The combat display is instantiated once from a prefab under its root; UpdataCombatShow
        // ignores events until this has run.
        GameObject combatShowRoot = GameObject.Instantiate(m_combatPrefab, m_combatRoot.transform);
        m_combatShow = CheckAndAddComp<CombatShow>(combatShowRoot);
        m_ModelDesc = m_lstLabel[0];
        m_stepLabel = m_lstLabel[1];
        m_fakeTexture = comps.m_lstTexture[0];
        m_lstUIButton[1].onClick.Add(new EventDelegate(OnRightBtnClick));
        m_lstUIButton[2].onClick.Add(new EventDelegate(OnLeftBtnClick));
        FakeObj = new FakeObject();
        // The UI texture shows whatever the fake-object camera renders, which is how the 3D model
        // appears in the panel.
        m_fakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
    }

    public void CloseBtnOnClick()
    {
        // Closes the main panel and its tabs, then rechecks the LingGang red points kept outside
        // this panel.
        SetMainPanelClose();
        RemoveAllTab();
        GameManager.gameManager.UpAndRedPointManager.CheckLingGangRedPoint();
    }

    protected override void RegisterEvent()
    {
        // UnRegisterEvent undoes each registration with the same handler; SwitchTab also receives
        // tab selections from the diamond tabs.
        CEventManager.Instance.RegisterEvent(EEventType.Event_LingGangTabRedPoint, RefreshTabRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateLingGangModelShow, UpdateModelShow);
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_UpdateLingGangCombat, UpdataCombatShow);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_LingGangTabRedPoint, RefreshTabRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateLingGangModelShow, UpdateModelShow);
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_UpdateLingGangCombat, UpdataCombatShow);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
    }
    /// <summary>
    /// 刷新tab的红点
    /// </summary>
    private void RefreshTabRedPoint()
    {
        // Red point indices 0–3 are the tab indices, one per page.
        CheckLingGangTrainRedPoint();
        CheckLingGangSetUpRedPoint();
        CheckLingGangSkillRedPoint();
        CheckLingGangAccumlateRedPoint();
    }
    /// <summary>
    /// 针对一级菜单每个tab进行初始化界面
    /// </summary>
    /// <param name="nIndex"></param>
    /// <param name="go"></param>
    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        // nIndex is the page number 1–4. Each page gets its component on go, is initialised with
        // ProcessInit(null) and is registered through AddCompentList; any other number is ignored.
        if (go == null)
        {
            return;
        }
        switch (nIndex)
        {
            case 1:
                m_lingGangTrainPanel = CheckAndAddComp<LingGangTrainPanel>(go, false);
                m_lingGangTrainPanel.ProcessInit(null);
                AddCompentList(m_lingGangTrainPanel);
                break;
            case 2:
                m_lingGangStepUpUI = CheckAndAddComp<LingGangStepUpUI>(go, false);
                m_lingGangStepUpUI.ProcessInit(null);
                AddCompentList(m_lingGangStepUpUI);
                break;
            case 3:
                m_lingGangSkillUI = CheckAndAddComp<LingGangSkillUI>(go, false);
                m_lingGangSkillUI.ProcessInit(null);
                AddCompentList(m_lingGangSkillUI);
                break;
            case 4:
                m_LingGangAccumlatePanel = CheckAndAddComp<LingGangAccumlatePanel>(go, false);
                m_LingGangAccumlatePanel.ProcessInit(null);
                AddCompentList(m_LingGangAccumlatePanel);
                break;
            default: break;
        }
    }
    private void SwitchTab(int tabIndex)
    {
        CurTabIndex = tabIndex;
        tabs.SwitchTab(tabIndex);
        // Tabs 0 and 1 show the model view and the background effect; tabs 2 and 3 hide them.
        switch (tabIndex)
        {
            case 0:
                {
                    SetPanelActiveOfCommond(1);
                    m_modelPanel.SetActive(true);
                    UpdateModelShow();
                    m_roleBgEffect.SetActive(true);
                    break;
                }
            case 1:
                {
                    SetPanelActiveOfCommond(2);
                    m_modelPanel.SetActive(true);
                    UpdateModelShow();
                    m_roleBgEffect.SetActive(true);
                    break;
                }
            case 2:
                {
                    SetPanelActiveOfCommond(3);
                    m_modelPanel.SetActive(false);
                    m_roleBgEffect.SetActive(false);
                    break;
                }
            case 3:
                {
                    // On tab 3 the fake object reference is dropped and CurShowModelId is reset,
                    // so returning to tab 0 or 1 makes UpdateModel call initFakeObject again.
                    if (FakeObj != null && FakeObj.FakeObjectById != null)
                    {
                        FakeObj.FakeObjectById = null;
                    }
                    CurShowModelId = -1;
                    SetPanelActiveOfCommond(4);
                    m_modelPanel.SetActive(false);
                    m_roleBgEffect.SetActive(false);
                    break;
                }
        }
        // The cache is written on every switch, and Start reads its value mod 10 as the opening
        // tab. The first write reuses the full initial value.
        if (isInit)
        {
            isInit = false;
            UIManager.AddCacheUIInfo(m_initPanelUIInfo);
        }
        else
        {
            UIManager.AddCacheUIInfo(tabIndex);
        }
        // Only tab 3 shows the coin money option in the title.
        if (tabIndex == 3)
        {
            title.SetMoneyOpt(MONEYTYPE.MT_Coin);
            title.SetMoneyOptShow(true);
        }
        else
        {
            title.SetMoneyOptShow(false);
        }
    }

    private void UpdataCombatShow(long combatValue)
    {
        // Stays null until InitInspect has instantiated the combat display.
        if (m_combatShow == null)
            return;
        m_combatShow.SetCombat(combatValue,false,true);
    }

    private void CheckLingGangTrainRedPoint()
    {
        bool canShow = PlayerLingGangData.CanShowLingGangTrainRedPoint();
        if (tabs != null)
        {
            tabs.SetRedPointState(0, canShow);
        }
    }
    private void CheckLingGangSetUpRedPoint()
    {
        bool canShow = PlayerLingGangData.CanShowLingGangSetUpRedPoint();
        if (tabs != null)
        {
            tabs.SetRedPointState(1, canShow);
        }
    }
    private void CheckLingGangSkillRedPoint()
    {
        bool canShow = PlayerLingGangData.CanShowSkillLevelUpRedPoint();
        if (tabs != null)
        {
            tabs.SetRedPointState(2, canShow);
        }
    }

    private void CheckLingGangAccumlateRedPoint()
    {
        bool canShow = PlayerLingGangData.CanShowLGXuLingRedPoint();
        if (tabs != null)
        {
            tabs.SetRedPointState(3, canShow);
        }
    }

    public void OnLeftBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int id = GetLeftId();
        // GetLeftId returns -1 when no earlier model exists; the click sound has already played
        // either way.
        if (id < 0)
        {
            return;
        }
        UpdateModel(id);
    }

    public void OnRightBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int id = GetRightId();
        if (id < 0)
        {
            return;
        }
        UpdateModel(id);
    }

    private void UpdateModelShow()
    {
        UpdateModel(GetNowModelId());
        UpdateLingGangStep();
    }

    private void UpdateModel(int nId)
    {
        FB_LingGangStepBase nowBase = FB_LingGangStepBaseProvider.Instance.GetDataById(PlayerLingGangData.LingGangStepLevel);
        // Nothing changes when the player's step level has no table row.
        if (nowBase == null)
        {
            return;
        }
        // The fake object is rebuilt only when the shown id changes; if it already holds that id,
        // it is just shown again.
        if (CurShowModelId != nId)
        {
            CurShowModelId = nId;
            if (FakeObj.FakeObjectById == null || FakeObj.FakeObjectById.Id != CurShowModelId || FakeObj.FakeObjectById.Id == -1)
            {
                FakeObj.initFakeObject(CurShowModelId, GameManager.gameManager.ActiveScene.FakeObjTrans,
                    GameDefine_Globe.EFakeObjType.MainPlayer,
                    -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);
            }
            else
            {
                FakeObj.ShowFakeObj();
            }
        }
        m_ModelDesc.gameObject.SetActive(false);
        m_unLockSprite.SetActive(false);
        // m_unlockStep is set by GetRightId, so after a right-arrow click the label names the step
        // of the model just reached.
        if (!IsModelUnlock())
        {
            m_unLockSprite.SetActive(true);
            m_ModelDesc.gameObject.SetActive(true);
            UIManager.SetLabel(m_ModelDesc, StrDictionary.GetClientDictionaryString(4567, m_unlockStep));
        }
        // On tab 0 the arrows are hidden; other tabs show each arrow only when its target id is
        // above 0. Calling GetRightId here also updates m_unlockStep.
        if (CurTabIndex == 0)
        {
            m_leftBtn.SetActive(false);
            m_rightBtn.SetActive(false);
            return;
        }
        //切换灵甲时根据阶级切换按钮状态
        m_leftBtn.SetActive(GetLeftId() > 0);
        m_rightBtn.SetActive(GetRightId() > 0);
    }

    /// <summary>
    /// Walks the table in order and returns the FakeObjId of the last row before the first row
    /// showing the current model. Example: with ids 101, 101, 102, 103 and 102 shown, it returns
    /// 101; with 101 shown, the loop breaks at once and returns -1. If the current id is absent,
    /// the last row's id is returned.
    /// </summary>
    private int GetLeftId()
    {
        int fakeId = -1;
        List<FB_LingGangStepBase> lst = FB_LingGangStepBaseProvider.Instance.ListData;
        for (int i = 0; i < lst.Count; i++)
        {
            if (lst[i].FakeObjId == CurShowModelId)
            {
                break;
            }
            fakeId = lst[i].FakeObjId;
        }
        return fakeId;
    }
    /// <summary>
    /// Looks for a row whose FakeObjId is exactly the shown id plus one, and allows it only up to
    /// one past the player's own model. Example: with the player's model at 102, showing 102 gives
    /// 103; showing 103 looks for 104, which exceeds 103, so the result is -1.
    /// </summary>
    private int GetRightId()
    {
        int fakeId = -1;
        FB_LingGangStepBase nowBase = FB_LingGangStepBaseProvider.Instance.GetDataById(PlayerLingGangData.LingGangStepLevel);
        if (nowBase == null)
        {
            return fakeId;
        }
        List<FB_LingGangStepBase> lst = FB_LingGangStepBaseProvider.Instance.ListData;
        for (int i = 0; i < lst.Count; i++)
        {
            if (lst[i].FakeObjId == CurShowModelId + 1)
            {
                if (lst[i].FakeObjId > nowBase.FakeObjId + 1)
                {
                    break;
                }
                fakeId = lst[i].FakeObjId;
                m_unlockStep = lst[i].Step;
                break;
            }
        }
        return fakeId;
    }

    private int GetNowModelId()
    {
        int fakeId = -1;
        FB_LingGangStepBase nowBase = FB_LingGangStepBaseProvider.Instance.GetDataById(PlayerLingGangData.LingGangStepLevel);
        if (nowBase == null)
        {
            return fakeId;
        }
        // The result stays -1 when the step level has no row.
        fakeId = nowBase.FakeObjId;
        return fakeId;
    }

    /// <summary>
    /// Decided by the first row showing the current model: the model is locked when the player's
    /// step level is below that row's Id. A model with no row counts as unlocked.
    /// </summary>
    private bool IsModelUnlock()
    {
        List<FB_LingGangStepBase> lst = FB_LingGangStepBaseProvider.Instance.ListData;
        for (int i = 0; i < lst.Count; i++)
        {
            if (lst[i].FakeObjId == CurShowModelId)
            {
                if (PlayerLingGangData.LingGangStepLevel >= lst[i].Id)
                {
                    break;
                }
                return false;
            }
        }
        return true;
    }

    private void UpdateLingGangStep()
    {
        FB_LingGangStepBase LingGangStep = FB_LingGangStepBaseProvider.Instance.GetDataById(PlayerLingGangData.LingGangStepLevel);
        if (LingGangStep == null)
        {
            return;
        }
        // Shows the step name of the player's current step row; a missing row leaves the label
        // unchanged.
        UIManager.SetLabel(m_stepLabel, Utils.GetStepName(LingGangStep.Step, false));
    }
}
