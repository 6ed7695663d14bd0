/*
 * Drives a tabbed rewards popup whose tabs are tag GameObjects taken by index from the attribute
 * list. Each tag is shown or hidden by an IsOpen check and wired so that a click on its inactive
 * state calls a Switch method, which plays a click sound and asks the base class to show the page
 * whose id is a TabType value. InitPage attaches the matching page logic component to a page root.
 * RegisterEvent picks a starting tab from cached UI info; failing that, it takes the first open
 * tab and then prefers one with a red point. Red point predicates are registered per page id and
 * refreshed through game events.
 */
using System;
using Games.GlobeDefine;
using Shark;
using UnityEngine;

public class FuLiPanel : PopUIControl
{
    /// <summary>
    /// Tab tag objects, filled by InitInspector from fixed indexes of the attribute list; each is
    /// expected to have an UnActive child and a RedPoint child, looked up by name elsewhere in this
    /// class.
    /// </summary>
    private GameObject m_SignTag;
    private GameObject m_LevelTag;
    private GameObject m_ShenQiRenZhuTag;
    private GameObject m_ShenWangLiLianTag;
    private GameObject m_OppoTag;
    private GameObject m_KaiFuJiZiTag;
    private GameObject m_OnLineTag;
    private GameObject m_CDKTag;
    private GameObject m_DingShiBaoXiangTag;
    private GameObject m_SurveyTag;
    private GameObject m_GrowGiftTag;

    /// <summary>
    /// Reads through to the game manager's server config on every access, so nothing is cached
    /// here.
    /// </summary>
    private ServerConfig vConfig
    {
        get { return GameManager.gameManager.ServerCfg; }
    }

    /// <summary>
    /// Page ids passed to SetPanel and matched in InitPage; some also go into the cached UI info
    /// read by RegisterEvent. These numbers differ from the attribute list indexes in
    /// InitInspector: for example, the Oppo tag is list entry 5 but page 11.
    /// </summary>
    private enum TabType
    {
        Sign = 1,
        Level = 2,
        ShenQiRenZhu = 3,
        OnLine = 4,
        KaiFuJiZi = 5,
        ShenWang = 6,
        DingShiBaoXiang = 7,
        GrowGift = 8,
        Survey = 9,
        CDK = 10,
        OppoGift = 11,
    }

    protected override int SubPanelBaseId
    {
        get { return 100; }
    }

    void InitInspector()
    {
        // Needs m_lstGameObj to hold at least 12 entries; entry 0 is not read here.
        var lstObj = GetAttrList().m_lstGameObj;
        m_SignTag = lstObj[1];
        m_LevelTag = lstObj[2];
        m_ShenQiRenZhuTag = lstObj[3];
        m_ShenWangLiLianTag = lstObj[4];
        m_OppoTag = lstObj[5];
        m_KaiFuJiZiTag = lstObj[6];
        m_OnLineTag = lstObj[7];
        m_CDKTag = lstObj[8];
        m_DingShiBaoXiangTag = lstObj[9];
        m_SurveyTag = lstObj[10];
        m_GrowGiftTag = lstObj[11];
        // The grow gift tag's visibility is set only here, while CheckAllKaiQi refreshes the other
        // tags. Deactivating a tag also hides its red point and click target.
        m_GrowGiftTag.SetActive(IsOpenGrowGift());
        // Must come after every tag field is assigned, because the click binding dereferences each
        // one.
        InitBtnOnClickEvent();
    }

    protected override void InitPage(int nIndex, GameObject go, UIPageControl page)
    {
        // A null page skips everything; OppoGift and unknown ids fall through the switch with
        // nothing attached.
        if (page == null)
            return;
        switch (nIndex)
        {
            case (int) TabType.Sign:
            {
                // The pattern repeated below is to attach the page component to the page root, let
                // the page control initialise from that root, then add the component to the list
                // kept by the base class.
                DailySignPanel comp = CheckAndAddComp<DailySignPanel>(go);
                page.InitControl(go);
                AddCompentList(comp);
                break;
            }
            case (int) TabType.Level:
            {
                LevelGiftPanel comp = CheckAndAddComp<LevelGiftPanel>(go);
                page.InitControl(go);
                AddCompentList(comp);
                break;
            }
            case (int) TabType.ShenQiRenZhu:
            {
                ShenQiRenZhuPanel comp = CheckAndAddComp<ShenQiRenZhuPanel>(go);
                page.InitControl(go);
                AddCompentList(comp);
                break;
            }
            case (int) TabType.OnLine:
            {
                OnLineGiftPanel comp = CheckAndAddComp<OnLineGiftPanel>(go);
                page.InitControl(go);
                AddCompentList(comp);
                break;
            }
            case (int) TabType.KaiFuJiZi:
            {
                var comp = CheckAndAddComp<CollectLogic>(go);
                page.InitControl(go);
                AddCompentList(comp);
                // Records the KaiFuJiZi id in the cached UI info, whose last digit RegisterEvent
                // uses to reopen this tab.
                UIManager.AddCacheUIInfo((int) TabType.KaiFuJiZi);
                break;
            }
            case (int) TabType.CDK:
            {
                DuiHuanLogic comp = CheckAndAddComp<DuiHuanLogic>(go);
                page.InitControl(go);
                AddCompentList(comp);
                break;
            }
            case (int) TabType.ShenWang:
            {
                ShenWangLiLian comp = CheckAndAddComp<ShenWangLiLian>(go);
                // ShenWangLiLian is the only page told to show itself, and this happens before
                // InitControl runs.
                comp.OnShow();
                page.InitControl(go);
                AddCompentList(comp);
            }
                break;
            case (int) TabType.DingShiBaoXiang:
            {
                DingShiBaoXiangPanel comp = CheckAndAddComp<DingShiBaoXiangPanel>(go);
                page.InitControl(go);
                AddCompentList(comp);
            }
                break;
            case (int) TabType.Survey:
            {
                SurveyPanel comp = CheckAndAddComp<SurveyPanel>(go);
                page.InitControl(go);
                AddCompentList(comp);
            }
                break;
            case (int) TabType.GrowGift:
            {
                GrowGiftPanel comp = CheckAndAddComp<GrowGiftPanel>(go);
                page.InitControl(go);
                AddCompentList(comp);
            }
                break;
        }
    }

    void InitBtnOnClickEvent()
    {
        // Each tab reacts only through its UnActive child, so a click on the selected state of a
        // tag is not bound here.
        UIEventListener.Get(m_SignTag.transform.Find("UnActive").gameObject).onClick = SwitchSign;
        UIEventListener.Get(m_LevelTag.transform.Find("UnActive").gameObject).onClick = SwitchLevel;
        UIEventListener.Get(m_ShenQiRenZhuTag.transform.Find("UnActive").gameObject).onClick = SwitchShenQiRenZhu;
        UIEventListener.Get(m_ShenWangLiLianTag.transform.Find("UnActive").gameObject).onClick = SwitchShenWangLiLian;
        UIEventListener.Get(m_OppoTag.transform.Find("UnActive").gameObject).onClick = SwitchOppo;
        UIEventListener.Get(m_KaiFuJiZiTag.transform.Find("UnActive").gameObject).onClick = SwitchKaiFuJiZi;
        UIEventListener.Get(m_OnLineTag.transform.Find("UnActive").gameObject).onClick = SwitchOnLine;
        UIEventListener.Get(m_CDKTag.transform.Find("UnActive").gameObject).onClick = SwitchCDK;
        UIEventListener.Get(m_DingShiBaoXiangTag.transform.Find("UnActive").gameObject).onClick = SwitchDingShiBaoXiang;
        // The close button is reached by climbing three parents from the CDK tag and then finding
        // Panel/Close, so this depends on that hierarchy depth.
        UIEventListener.Get(m_CDKTag.transform.parent.parent.parent.Find("Panel/Close").gameObject).onClick = OnClickClose;
        UIEventListener.Get(m_SurveyTag.transform.Find("UnActive").gameObject).onClick = SwitchSurveyPanel;
        UIEventListener.Get(m_GrowGiftTag.transform.Find("UnActive").gameObject).onClick = SwitchGrowGift;
    }

    protected override void GetTabBtns()
    {
        // MainPanel and RightTabButtons are set before InitInspector reads the attribute list and
        // binds the clicks; the survey labels are then overwritten.
        MainPanel = transform.Find("MainPanelInfo");
        RightTabButtons = transform.Find("Scrollview/Grid");
        InitInspector();
        SetSurveyTagLabel();
    }

    private void SetSurveyTagLabel()
    {
        UILabel unActiveLabel = m_SurveyTag.transform.Find("UnActive/Label").GetComponent<UILabel>();
        UILabel activeLabel = m_SurveyTag.transform.Find("Active/Label").GetComponent<UILabel>();
        // The same dictionary text goes to both states, so the label does not change when the tab
        // is selected.
        var surveyTagText = StrDictionary.GetClientDictionaryString(2040660);
        unActiveLabel.text = surveyTagText;
        activeLabel.text = surveyTagText;
    }

    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent(EEventType.EventCheckFuLiRedPoint, CheckAllRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowKaiFuJizi, ShowKaiFuJizi);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowFuliSign, ShowSign);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowLevelGift, ShowLevelGift);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowShenQiRenZhu, ShowShenQiRenZhu);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnChangeFunctionOpen, CheckAllKaiQi);
        CEventManager.Instance.RegisterEvent(EEventType.EventCheckSurveyRedPoint, CheckSurveyRedPoint);
        // Visibility and red points are refreshed before any tab is chosen, so the checks below
        // see current state.
        CheckAllKaiQi();
        CheckAllRedPoint();
        bool needInit = false;
        // Only the last digit of the cached info is used: for example, 27 % 10 = 7 selects
        // DingShiBaoXiang and 15 selects KaiFuJiZi. The literal cases 1 and 2 open ShenQiRenZhu
        // and ShenWangLiLian; 2 matches the value that SwitchShenWangLiLian caches.
        switch (UIManager.GetCacheUIInfo() % 10)
        {
            case 1:
                SwitchShenQiRenZhu(null);
                break;
            case 2:
                SwitchShenWangLiLian(null);
                break;
            case (int) TabType.KaiFuJiZi:
                SwitchKaiFuJiZi(null);
                break;
            case (int) TabType.DingShiBaoXiang:
                SwitchDingShiBaoXiang(null);
                break;
            case (int) TabType.GrowGift:
                SwitchGrowGift(null);
                break;
            case (int) TabType.Survey:
                SwitchSurveyPanel(null);
                break;
            default:
                Init();
                needInit = true;
                break;
        }

        // Init has already opened the first open tab; this pass moves to the first open tab, in
        // this order, whose red point check is true, and if none is true Init's choice stays.
        if (needInit)
        {
            if (IsOpenSign() && GameManager.gameManager.UpAndRedPointManager.CheckSignRedPoint())
            {
                // Goes through ShowSign, so no click sound plays here, while the other branches go
                // through Switch methods.
                ShowSign();
            }
            else if (IsOpenLevel() && GameManager.gameManager.UpAndRedPointManager.CheckLevelGift())
            {
                SwitchLevel(null);
            }
            else if (IsOpenShenQiRenZhu() && GameManager.gameManager.UpAndRedPointManager.CheckShenQiRenZhu())
            {
                ShowShenQiRenZhu();
            }
            else if (IsOpenOnLine() && GameManager.gameManager.UpAndRedPointManager.CheckOnLineRedPoint())
            {
                SwitchOnLine(null);
            }
            else if (IsOpenKaiFuJiZi() && GameManager.gameManager.UpAndRedPointManager.CheckKaiFuJiZiRedPoint())
            {
                SwitchKaiFuJiZi(null);
            }
            else if (IsOpenShenWangLiLian() && GameManager.gameManager.UpAndRedPointManager.CheckShenWangLiLian())
            {
                SwitchShenWangLiLian(null);
            }
            else if (IsOpenDingShiBaoXiang() && GameManager.gameManager.UpAndRedPointManager.CheckDingShiBaoXiang())
            {
                SwitchDingShiBaoXiang(null);
            }
            else if (IsOpenGrowGift() && GameManager.gameManager.UpAndRedPointManager.CheckGrowGift())
            {
                SwitchGrowGift(null);
            }
            else if (IsOpenSurvey() && GameManager.gameManager.UpAndRedPointManager.CheckRewardSurveyRedPoint())
            {
                SwitchSurveyPanel(null);
            }
        }
    }

    protected override void UnRegisterEvent()
    {
        // Removes the same delegates that RegisterEvent added, and also clears the player data
        // pool's IsOpenLevelPanel flag.
        CEventManager.Instance.UnRegisterEvent(EEventType.EventCheckFuLiRedPoint, CheckAllRedPoint);
        GameManager.gameManager.PlayerDataPool.IsOpenLevelPanel = false;
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowKaiFuJizi, ShowKaiFuJizi);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowFuliSign, ShowSign);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowLevelGift, ShowLevelGift);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowShenQiRenZhu, ShowShenQiRenZhu);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnChangeFunctionOpen, CheckAllKaiQi);
        CEventManager.Instance.UnRegisterEvent(EEventType.EventCheckSurveyRedPoint, CheckSurveyRedPoint);
    }

    public override void OnDestroy()
    {
        // Fires the survey red point check before base teardown; this panel's own handler for it
        // is removed in UnRegisterEvent.
        CEventManager.Instance.FireEvent(EEventType.EventCheckSurveyRedPoint);
        base.OnDestroy();
    }

    public void Init()
    {
        // Opens the first tab, in a fixed order, whose gate passes.
        if (IsOpenSign())
        {
            ShowSign();
        }
        else if (IsOpenLevel())
        {
            SwitchLevel(null);
        }
        else if (IsOpenShenQiRenZhu())
        {
            ShowShenQiRenZhu();
        }
        else if (IsOpenOnLine())
        {
            SwitchOnLine(null);
        }
        else if (!Utils.IsIosPingShen() && vConfig.ISCanShowCDk == 1)
        {
            SwitchCDK(null);
        }
        else if (IsOpenKaiFuJiZi())
        {
            SwitchKaiFuJiZi(null);
        }
        else if (IsOpenShenWangLiLian())
        {
            SwitchShenWangLiLian(null);
        }
        else if (IsOpenDingShiBaoXiang())
        {
            SwitchDingShiBaoXiang(null);
        }
        else if (IsOpenGrowGift())
        {
            SwitchGrowGift(null);
        }
        else if (IsOpenSurvey())
        {
            SwitchSurveyPanel(null);
        }
        else
        {
            // Reached when no tab's gate passes.
            UIManager.CloseUI(286);
        }
    }

    public void OnClickClose(GameObject vObj)
    {
        // Uses a different sound id from the tab switches, runs the base close helpers, closes UI
        // 286, then fires the global red point recheck.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        SetMainPanelClose();
        RemoveAllTab();
        UIManager.CloseUI(286);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint_RightNow);
    }

    void ShowKaiFuJizi()
    {
        SwitchKaiFuJiZi(null);
    }

    /// <summary>
    /// Click handlers and event handlers share these Switch methods; the GameObject argument is
    /// never read, so passing null from code works.
    /// </summary>
    public void SwitchSign(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetPanel((int) TabType.Sign);
    }

    public void SwitchLevel(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetPanel((int) TabType.Level);
    }

    public void SwitchShenQiRenZhu(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetPanel((int) TabType.ShenQiRenZhu);
    }

    public void SwitchOnLine(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetPanel((int) TabType.OnLine);
    }

    public void SwitchKaiFuJiZi(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetPanel((int) TabType.KaiFuJiZi);
    }

    public void SwitchCDK(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetPanel((int) TabType.CDK);
    }

    public void SwitchDingShiBaoXiang(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetPanel((int) TabType.DingShiBaoXiang);
        // Caches its page id so RegisterEvent can reopen this tab, since 7 % 10 = 7.
        UIManager.AddCacheUIInfo((int) TabType.DingShiBaoXiang);
    }

    public void SwitchGrowGift(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetPanel((int) TabType.GrowGift);
        // Caches 8, which RegisterEvent's GrowGift case maps back to this tab.
        UIManager.AddCacheUIInfo((int) TabType.GrowGift);
    }

    public void SwitchShenWangLiLian(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetPanel((int) TabType.ShenWang);
        // Caches 2 rather than the ShenWang page id 6; RegisterEvent's case 2 maps it back to this
        // tab.
        UIManager.AddCacheUIInfo(2);
    }


    public void SwitchOppo(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        // Sets the page, then closes UI 286 and shows UI 361 in its place.
        SetPanel((int) TabType.OppoGift);
        UIManager.CloseUI(286);
        UIManager.ShowUI(361);
    }

    void SwitchSurveyPanel(GameObject obj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetPanel((int) TabType.Survey);
    }

    void ShowSign()
    {
        // Handler for Event_ShowFuliSign; unlike SwitchSign, it sets the page without the click
        // sound.
        SetPanel((int)TabType.Sign);
    }

    void ShowLevelGift()
    {
        SwitchLevel(null);
    }

    void ShowShenQiRenZhu()
    {
        SwitchShenQiRenZhu(null);
    }


    //逻辑
    public void CheckAllKaiQi()
    {
        // Runs on registration and on each function-open change event. Here CDK is shown when
        // ISCanShowCDk is not 0, while Init opens CDK only when it equals 1.
        m_SignTag.SetActive(IsOpenSign());
        m_LevelTag.SetActive(IsOpenLevel());
        m_ShenQiRenZhuTag.SetActive(IsOpenShenQiRenZhu());
        m_OnLineTag.SetActive(IsOpenOnLine());
        m_CDKTag.SetActive(!Utils.IsIosPingShen() && vConfig.ISCanShowCDk != 0);
        m_ShenWangLiLianTag.SetActive(IsOpenShenWangLiLian());
        m_KaiFuJiZiTag.SetActive(IsOpenKaiFuJiZi());
        m_OppoTag.SetActive(IsOppoChannel());
        m_DingShiBaoXiangTag.SetActive(IsOpenDingShiBaoXiang());
        m_SurveyTag.SetActive(IsOpenSurvey());
    }

    bool IsOppoChannel()
    {
        return false;
    }

    bool IsOpenKaiFuJiZi()
    {
        // Open only while an end time is set, server time has not passed it, and function bit 148
        // is set. endTime is used directly as DateTime ticks, while server time is multiplied by
        // 10000 before becoming ticks. A zero or negative end time returns false.
        long endTime = GameManager.gameManager.PlayerDataPool.CollectActivityEnd;
        if (endTime > 0)
        {
            DateTime time = new DateTime(endTime);
            if (new DateTime(ServerTimeHelper.CurServerTime * 10000) <= time)
            {
                return BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 148);
            }
        }
        return false;
    }

    bool IsOpenLevel()
    {
        // Needs level 30 or above; a level 45 player sees the Level tab but not Sign, which needs
        // 60.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 30)
        {
            return true;
        }
        return false;
    }

    bool IsOpenOnLine()
    {
        // Hidden only when this mission data equals 1023; any other value, including 0, shows the
        // tab.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_LAST_OLGIFT_TIME) == 1023)
        {
            return false;
        }
        return true;
    }

    bool IsOpenSign()
    {
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 60)
        {
            return true;
        }
        return false;
    }

    bool IsOpenShenQiRenZhu()
    {
        return BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 145);
    }

    bool IsOpenShenWangLiLian()
    {
        return BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 187);
    }


    bool IsOpenGrowGift()
    {
        return BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 578);
    }

    bool IsOpenDingShiBaoXiang()
    {
        return BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 504);
    }

    bool IsOpenSurvey()
    {
        // Shown while function bit 508 is set and the survey reward state is not 2; for example,
        // state 1 with the bit set shows the tab.
        bool isFunctionOpened = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 508);
        bool isGetReward = GameManager.gameManager.PlayerDataPool.SurveyRewardState == 2;
        return isFunctionOpened && !isGetReward;
    }

    //红点
    protected override void InitRedPointFunc()
    {
        // Registers one predicate per page id; CDK's predicate always returns false, so its red
        // point never lights through this path.
        SetPageRedPoint((int)TabType.Sign, GameManager.gameManager.UpAndRedPointManager.CheckSignRedPoint);
        SetPageRedPoint((int)TabType.Level, GameManager.gameManager.UpAndRedPointManager.CheckLevelGift);
        SetPageRedPoint((int)TabType.ShenQiRenZhu, GameManager.gameManager.UpAndRedPointManager.CheckShenQiRenZhu);
        SetPageRedPoint((int)TabType.OnLine, GameManager.gameManager.UpAndRedPointManager.CheckOnLineRedPoint);
        SetPageRedPoint((int)TabType.CDK, CDKRedPoint);
        SetPageRedPoint((int)TabType.KaiFuJiZi, GameManager.gameManager.UpAndRedPointManager.CheckKaiFuJiZiRedPoint);
        SetPageRedPoint((int)TabType.OppoGift, GameManager.gameManager.UpAndRedPointManager.CheckOppoRedPoint);
        SetPageRedPoint((int)TabType.ShenWang, GameManager.gameManager.UpAndRedPointManager.CheckShenWangLiLian);
        SetPageRedPoint((int)TabType.DingShiBaoXiang, GameManager.gameManager.UpAndRedPointManager.CheckDingShiBaoXiang);
        SetPageRedPoint((int)TabType.GrowGift, GameManager.gameManager.UpAndRedPointManager.CheckGrowGift);
        SetPageRedPoint((int)TabType.Survey, GameManager.gameManager.UpAndRedPointManager.CheckRewardSurveyRedPoint);
    }

    public void CheckAllRedPoint()
    {
        // Forwards -1 to the base RefreshRedPoint; this is the handler for EventCheckFuLiRedPoint.
        RefreshRedPoint(-1);
    }

    bool CDKRedPoint()
    {
        return false;
    }
    bool SurveyRedPoint()
    {
        return true;
    }

    public void SetSignRedPoint(bool IsRedPoint)
    {
        // These public setters toggle a tag's RedPoint child directly, outside the predicates
        // registered above.
        if (m_SignTag != null)
        {
            m_SignTag.transform.Find("RedPoint").gameObject.SetActive(IsRedPoint);
        }
    }

    public void SetShenWangLiLianRedPoint(bool IsRedPoint)
    {
        // ShenWangLiLian, KaiFuJiZi, Oppo and OnLine change their red point only while the tag
        // itself is active; the other setters act whenever the field is set.
        if (m_ShenWangLiLianTag != null && m_ShenWangLiLianTag.activeSelf)
        {
            m_ShenWangLiLianTag.transform.Find("RedPoint").gameObject.SetActive(IsRedPoint);
        }
    }

    public void SetShenQiRenZhuRedPoint(bool IsRedPoint)
    {
        if (m_ShenQiRenZhuTag != null)
        {
            m_ShenQiRenZhuTag.transform.Find("RedPoint").gameObject.SetActive(IsRedPoint);
        }
    }

    public void SetLevelRedPoint(bool IsRedPoint)
    {
        if (m_LevelTag != null)
        {
            m_LevelTag.transform.Find("RedPoint").gameObject.SetActive(IsRedPoint);
        }
    }

    public void SetKaiFuJiZiRedPoint(bool IsRedPoint)
    {
        if (m_KaiFuJiZiTag != null && m_KaiFuJiZiTag.activeSelf)
        {
            m_KaiFuJiZiTag.transform.Find("RedPoint").gameObject.SetActive(IsRedPoint);
        }
    }

    public void SetOppoRedPoint(bool IsRedPoint)
    {
        if (m_OppoTag != null && m_OppoTag.activeSelf)
        {
            m_OppoTag.transform.Find("RedPoint").gameObject.SetActive(IsRedPoint);
        }
    }

    public void SetOnLineRedPoint(bool IsRedPoint)
    {
        if (m_OnLineTag != null && m_OnLineTag.activeSelf)
        {
            m_OnLineTag.transform.Find("RedPoint").gameObject.SetActive(IsRedPoint);
        }
    }

    public void SetCDKRedPoint(bool IsRedPoint)
    {
        if (m_CDKTag != null)
        {
            m_CDKTag.transform.Find("RedPoint").gameObject.SetActive(IsRedPoint);
        }
    }

    public void SetDingShiBaoXiangRedPoint(bool IsRedPoint)
    {
        if (m_DingShiBaoXiangTag != null)
        {
            m_DingShiBaoXiangTag.transform.Find("RedPoint").gameObject.SetActive(IsRedPoint);
        }
    }

    void CheckSurveyRedPoint()
    {
        if (m_SurveyTag != null)
        {
            // Reads the survey predicate directly instead of going through RefreshRedPoint.
            m_SurveyTag.transform.Find("RedPoint").gameObject.SetActive(GameManager.gameManager.UpAndRedPointManager.CheckRewardSurveyRedPoint());
        }
    }
}
