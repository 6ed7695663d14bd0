/*
 * Drives a two-tab panel for a season's painting progression: a horizontally wrapped reward strip
 * with a pinned preview item, and a mission list filtered by daily, weekly or season period. Awake
 * creates the hidden item roots, binds inspector objects, registers events, then builds the reward
 * strip, the mission list and a one-second timer, in that order. Both tabs read the same level and
 * experience from the shared painting data and pick configs by rewType plus level. Events from
 * elsewhere refresh the level, experience, reward states, mission order and buy button. Each frame
 * updates the season countdown and re-picks the preview item from the scroll offset.
 */
using System.Collections.Generic;

using UnityEngine;

using Games.GlobeDefine;

using Shark;
using Games;
using User;
using System.Text;
using Kit;
using System;
using Objects;

class ZhanJiaCSPaint : ComponentBase
{
    UIGrid     m_Grid;
    UIScrollView  m_ScrollView;
    GameObject m_Pref;
    GameObject itemRoot01;

    UILabel    m_LevelLbl;
    UIProgressBar  m_ExpBar;
    UILabel    m_ExpCost;
    GameObject m_LockObj;
    PaintRewardItem m_showItemCtrl;

    UILabel    m_TimeLabel;
    int m_lastSecond = -1;
    /// <summary>
    /// Worked example: season 3 gives 3 % 2 == 1, so rewType 0; season 4 gives 1000, so level 5
    /// looks up reward ID 1005.
    /// </summary>
    int rewType = -1;               //-1=未初始化,0=赛季单数,1000=赛季双数
    /// <summary>
    /// Caches the ID shown in m_showItemCtrl so InitItem runs only when the computed preview ID
    /// changes.
    /// </summary>
    int showRewardTabId = -1;       //当前显示的Tab需全是1000再加序号。如1001,1002

    /// <summary>
    /// Read fresh on every access, so each refresh sees the latest level, experience and pay state.
    /// </summary>
    SMDZhanJiaPainting ZhanJiaPaintingData
    {
        get { return GameManager.gameManager.PlayerDataPool.ZhanJiaData.ZhanJiaPaintingData; }
    }

    /// <summary>
    /// Stays false until CreateItemObj has placed the strip; UpdateShowItem does nothing before
    /// then.
    /// </summary>
    bool isInited = false;
    Games.FakeObject.FakeObject  m_FakeObj;
    UITexture m_Texture;

    //ScrollView Test
    int nItemSizeX = 114;
    /// <summary>
    /// Upper bound passed to the wrap content; OnGotoBack fills a slot only when its index is also
    /// below m_rewardList.Count.
    /// </summary>
    int nTotleCount = 120;                  //总共有多少个
    private int nActualCount = 7;          //屏幕能装下的Item个数 
    GameObject WrapSVContentObj;
    ItemWrapScrollViewContent WrapSVContent;
    /// <summary>
    /// Index of the last reward whose level is at or below the player's level, after clamping in
    /// InitLoopItemList.
    /// </summary>
    int m_realIndex = 0;
    /// <summary>
    /// First index of the seven pooled items, clamped so the pool never runs past the list end.
    /// </summary>
    int m_startIndex = 0;

    enum TabType
    {
        RewardTab = 1,
        MissionTab = 2,
    }

    enum MissionTabType
    {
        TodayTab = 1,
        WeekTab = 2,
        SeasonTab = 3,
    }
    MissionTabType m_missionTabType = MissionTabType.TodayTab;
    TabType m_tabType = TabType.RewardTab;
    GameObject m_RewardRoot;
    GameObject m_MissionRoot;
    GameObject m_RewardTabBtn;
    GameObject m_MissionTabBtn;

    List<FB_ShenWangZhanJiaPaintingMiss> m_MissionList;
    GameObject itemRoot02;
    UIScrollView  m_MissionSrcollView;
    UIGrid  m_MissionGrid;
    GameObject m_MissionItemObj;

    GameObject m_TodayTabBtn;
    GameObject m_WeekTabBtn;
    GameObject m_SeasonTabBtn;
    UILabel m_MissionLevelLbl;
    UIProgressBar  m_MissionExpBar;
    UILabel    m_MissionExpCost;
    UILabel    m_MissionCountDown1;
    UILabel    m_MissionCountDown2;
    GameObject m_RewardTabRedpoint;
    GameObject m_MissionTabRedpoint;
    GameObject m_dayTabRedpoint;
    GameObject m_weekTabRedpoint;
    GameObject m_seasonTabRedpoint;

    GameObject m_fakeObjSp1;
    GameObject m_fakeObjSp2;
    GameObject m_LevelUpBtn;

    List<FB_ShenWangZhanJiaPaintingReward> m_rewardList;
   

    /// <summary>
    /// itemRoot01 and itemRoot02 must exist before InitInspector and Init, because the grids hide
    /// their children under them and fetch pooled items from them. OnEnable is called here directly
    /// so the events are registered before the first build.
    /// </summary>
    public override void Awake()
    {
        m_MissionList = new List<FB_ShenWangZhanJiaPaintingMiss>();
        m_rewardList = new List<FB_ShenWangZhanJiaPaintingReward>();
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }
        InitInspector();
        OnEnable();
        Init();
        InitMissionList(true);
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_UpdatePaintLevelExp, UpdateLevelExpInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdatePaintRewardList, UpdateRewardInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ResortMissionList, ResortMissionList);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ResetPaintPanelFakeObj, ResetFakeObjSp);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdatePaintBuyPanel, UpdateLevelUpBtnShow);
        
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_UpdatePaintLevelExp, UpdateLevelExpInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdatePaintRewardList, UpdateRewardInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ResortMissionList, ResortMissionList);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ResetPaintPanelFakeObj, ResetFakeObjSp);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdatePaintBuyPanel, UpdateLevelUpBtnShow);
    }

    /// <summary>
    /// OnDisable is reused here so every event handler is unregistered when the panel is destroyed.
    /// </summary>
    public override void OnDestroy()
    {
        if (m_FakeObj != null)
        {
            m_FakeObj.HideFakeObj(true);
        }
        OnDisable();
    }

    /// <summary>
    ///计时
    /// </summary>
    public override void Update()
    {
        UpdateEndTime();
        UpdateShowItem();
    } 

    /// <summary>
    /// Binding depends on the fixed order of the attribute lists: game objects 0–24, labels 0–6 and
    /// buttons 0–9. Reordering the prefab lists breaks every field below. Buttons 1 and 8 both open
    /// the mission tab, and buttons 5 and 6 both open the buy panel.
    /// </summary>
    void InitInspector()
    {
        var attrs = GetAttrList();
        var objs = attrs.m_lstGameObj;

        m_Grid          = objs[0].GetComponent<UIGrid>();
        // Auto reset is turned off here because the wrap content, not the grid, sets each item's
        // position.
        m_Grid.IsNeedAutoResetPos = false;
        WrapSVContentObj = objs[0];
        m_ScrollView    = objs[1].GetComponent<UIScrollView>();
        m_Pref          = objs[2];

        m_ExpBar        = objs[3].GetComponent<UIProgressBar>();
        m_LockObj       = objs[4];

        m_showItemCtrl  = CheckAndAddComp<PaintRewardItem>(objs[5]);
        
        m_Texture       = objs[6].GetComponent<UITexture>();
        m_RewardRoot    = objs[7];
        m_MissionRoot   = objs[8];
        m_RewardTabBtn  = objs[9];
        m_MissionTabBtn = objs[10];

        m_MissionSrcollView = objs[11].GetComponent<UIScrollView>();
        m_MissionGrid       = objs[12].GetComponent<UIGrid>();
        m_MissionItemObj    = objs[13];

        m_TodayTabBtn       = objs[14];
        m_WeekTabBtn        = objs[15];
        m_SeasonTabBtn      = objs[16];
        m_MissionExpBar     = objs[17].GetComponent<UIProgressBar>();

        m_RewardTabRedpoint = objs[18];
        m_MissionTabRedpoint= objs[19];
        m_dayTabRedpoint    = objs[20];
        m_weekTabRedpoint   = objs[21];
        m_seasonTabRedpoint = objs[22];


        m_fakeObjSp1        = objs[23];
        m_fakeObjSp2        = objs[24];

        m_TimeLabel         = attrs.m_lstLabel[0];
        m_LevelLbl          = attrs.m_lstLabel[1];
        m_ExpCost           = attrs.m_lstLabel[2];
        m_MissionLevelLbl   = attrs.m_lstLabel[3];
        m_MissionExpCost    = attrs.m_lstLabel[4];
        m_MissionCountDown1 = attrs.m_lstLabel[5];
        m_MissionCountDown2 = attrs.m_lstLabel[6];

        m_LevelUpBtn        = attrs.m_lstUIButton[5].gameObject;

        attrs.m_lstUIButton[0].onClick.Add(new EventDelegate(OnRewardTabClick));
        attrs.m_lstUIButton[1].onClick.Add(new EventDelegate(OnMissionTabClick));
        attrs.m_lstUIButton[2].onClick.Add(new EventDelegate(OnTodayTabClick));
        attrs.m_lstUIButton[3].onClick.Add(new EventDelegate(OnWeekTabClick));
        attrs.m_lstUIButton[4].onClick.Add(new EventDelegate(OnSeasonTabClick));
        attrs.m_lstUIButton[5].onClick.Add(new EventDelegate(OnBuyPaintClick));
        attrs.m_lstUIButton[6].onClick.Add(new EventDelegate(OnBuyPaintClick));
        attrs.m_lstUIButton[7].onClick.Add(new EventDelegate(OnRewardPreviewClick));
        attrs.m_lstUIButton[8].onClick.Add(new EventDelegate(OnMissionTabClick));
        attrs.m_lstUIButton[9].onClick.Add(new EventDelegate(OnBuyLevelClick));
    }

    /// <summary>
    /// The fake object is kept across calls and re-initialised on the scene's fake-object
    /// transform. The scene camera's render target is shown through m_Texture. If no reward config
    /// exists for the current level, the method returns before the experience bar, reward strip and
    /// red point are built.
    /// </summary>
    void Init()
    {
        if (m_FakeObj == null)
        {
            m_FakeObj = new Games.FakeObject.FakeObject();
        }

        m_FakeObj.initFakeObject(31110, GameManager.gameManager.ActiveScene.FakeObjTrans);
        m_Texture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        m_Texture.gameObject.SetActive(true);

        // The lock overlay shows only while PaintingPayId is 0.
        m_LockObj.SetActive(ZhanJiaPaintingData.PaintingPayId == 0);
        List<FB_ShenWangZhanJiaPaintingReward> cfgList = FB_ShenWangZhanJiaPaintingRewardProvider.Instance.ListData;
        rewType = GetCurrSeasonId() % 2 == 1 ? 0 : 1000;
        int level = ZhanJiaPaintingData.PaintingLevel;
        m_LevelLbl.text =  level.ToString();

        FB_ShenWangZhanJiaPaintingReward cfg = FB_ShenWangZhanJiaPaintingRewardProvider.Instance.GetDataById(rewType + level);
        if (cfg == null)
        {
            return;
        }

        float nExp = ZhanJiaPaintingData.PaintingExp;
        // Ratio of current to required experience, for example 30 / 100 = 0.3; UpdateExp caps it
        // at 1.
        float exp = nExp / cfg.Exp;
        m_ExpCost.text = nExp + "/" + cfg.Exp;
        UpdateExp(exp, m_ExpBar);
        NGUITools.HideChildren(m_Grid, itemRoot01);
        InitLoopItemList();
        UpdateRewardTabRedPoint();
    }

    /// <summary>
    /// Keeps only the current season's configs: IDs above 1000 for even seasons and below 1000 for
    /// odd ones. It then finds the last entry whose ID % 1000 is at or below the player's level,
    /// clamps it and starts the wrap scroll from there.
    /// </summary>
    void InitLoopItemList()
    {
        m_rewardList.Clear();
        List<FB_ShenWangZhanJiaPaintingReward> cfgList = FB_ShenWangZhanJiaPaintingRewardProvider.Instance.ListData;
        rewType = GetCurrSeasonId() % 2 == 1 ? 0 : 1000;
        for (int i = 0; i < cfgList.Count; i++)
        {
            if (rewType == 1000 && cfgList[i].ID > 1000)
            {
                m_rewardList.Add(cfgList[i]);
            }
            else if (rewType == 0 && cfgList[i].ID < 1000)
            {
                m_rewardList.Add(cfgList[i]);
            }
        }

        int level = ZhanJiaPaintingData.PaintingLevel;
        // The loop stops at the first reward above the player's level, so m_realIndex keeps the
        // last reachable index. If even the first entry is above the level, the previous value of
        // m_realIndex is kept.
        for (int i = 0; i < m_rewardList.Count; i++)
        {
            if (level < m_rewardList[i].ID % 1000)
            {
                break;
            }

            this.m_realIndex = i;
        }

        // Keeps the focus at least four from the end. With 50 rewards and m_realIndex 48, it
        // becomes 46.
        if (this.m_realIndex < m_rewardList.Count && this.m_realIndex > m_rewardList.Count - 4)
        {
            this.m_realIndex = m_rewardList.Count - 4;
        }

        m_startIndex = m_realIndex;
        // Keeps seven pooled items inside the list. With 50 rewards and a focus of 46, the start
        // becomes 43 and items 43–49 are created.
        if (m_startIndex > m_rewardList.Count - 7)
        {
            m_startIndex = m_rewardList.Count - 7;
        }

        WrapSVContent = CheckAndAddComp<ItemWrapScrollViewContent>(WrapSVContentObj);
        WrapSVContent.Init(nItemSizeX, nTotleCount, nActualCount, OnGotoBack, OnGotoBack, -1, true, m_startIndex);
        CreateItemObj(nActualCount);
        UpdateLevelUpBtnShow();
    }

    /// <summary>
    /// Fetches nCount pooled items starting at m_startIndex, so m_rewardList must hold at least
    /// m_startIndex + nCount entries. It then moves the clip panel to the focused index and sets
    /// the initial preview item. The wrap content's isResetting flag stays set until
    /// SetLastPosition has recorded the new scroll position.
    /// </summary>
    void CreateItemObj(int nCount)
    {
        WrapSVContent.isResetting = true;
        for (int i = this.m_startIndex; i < this.m_startIndex + nCount; i++)
        {
            GameObject Item = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, this.m_Pref);
            // The name holds the data index, matching what OnGotoBack writes when a slot is
            // recycled.
            Item.name = i.ToString();
            Item.transform.localPosition = WrapSVContent.GetHorizontalPositionByIndex(i);
            CheckAndAddComp<PaintRewardItem>(Item).InitItem(m_rewardList[i], true);
        }
        WrapSVContent.CalChild(WrapSVContent.transform);

        // Clip offset and local position move in opposite directions, so their x values always add
        // up to 494. With m_realIndex 3 in the else branch, the offset is 327 and the position is
        // 167.
        if (this.m_realIndex < m_rewardList.Count && this.m_realIndex > m_rewardList.Count - 4)
        {
            m_ScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(this.m_realIndex * nItemSizeX, 0);
            m_ScrollView.gameObject.transform.localPosition = new Vector3(-this.m_realIndex * nItemSizeX + 494, 13, 0);
        }
        else
        {
            m_ScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(this.m_realIndex * nItemSizeX - 15, 0);
            m_ScrollView.gameObject.transform.localPosition = new Vector3(-this.m_realIndex * nItemSizeX + 494 + 15, 13, 0);
        }
        WrapSVContent.SetLastPosition(m_ScrollView.transform.localPosition);
        WrapSVContent.isResetting = false;

        // The cast applies to clipOffset.x before the integer division. An offset of 555 gives 555
        // / 114 = 4, plus 1, so leftIdx is 5.
        int leftIdx = (int)m_ScrollView.GetComponent<UIPanel>().clipOffset.x / nItemSizeX +1;
        // Rounds leftIdx up to the next multiple of ten, plus one more ten when its last digit is
        // 6 or higher. For example, 5 gives rewType + 10, 10 gives rewType + 20, and 16 gives
        // rewType + 30.
        int showTabRewId = rewType + leftIdx + (10 - leftIdx % 10)
            + ((leftIdx % 10 >= 6)? 10 : 0);
        if (showTabRewId != showRewardTabId)
        {
            FB_ShenWangZhanJiaPaintingReward rewCfg = FB_ShenWangZhanJiaPaintingRewardProvider.Instance.GetDataById(showTabRewId);
            // Past the last milestone, the preview falls back to the season's final reward config.
            if (rewCfg == null)
            {
                rewCfg = GetLastTab();
            }
            m_showItemCtrl.InitItem(rewCfg, false);
            showRewardTabId = rewCfg.ID;
        } 
        if (!m_showItemCtrl.gameObject.activeSelf)
        {
            m_showItemCtrl.gameObject.SetActive(true);
        }
        isInited = true;
    }

    /// <summary>
    /// Callback from the wrap content when a pooled slot scrolls to a new index. Indices outside
    /// 0..nTotleCount are ignored. Indices beyond the reward list activate the slot but leave its
    /// old content and name.
    /// </summary>
    private void OnGotoBack(int nRealIndex, GameObject go)
    {
        if (nRealIndex >= 0 && nRealIndex < nTotleCount)
        {
            if (!go.activeSelf)
            {
                go.SetActive(true);
            }
            PaintRewardItem ctrl = CheckAndAddComp<PaintRewardItem>(go);
            if (nRealIndex < m_rewardList.Count)
            {
                ctrl.InitItem(m_rewardList[nRealIndex], true);
                go.name = nRealIndex.ToString();
            }
        }
    }

    private void Reposition()
    {
        WrapSVContent.ResetHorizontalPosition(this.m_realIndex);
    }

    /// <summary>
    /// With isInit true, it also fills the mission tab's level and experience header, and returns
    /// before the list is built if no config exists for the level. Otherwise it rebuilds the list
    /// for the current period: missions whose MissTimeType equals the enum value (1 day, 2 week, 3
    /// season).
    /// </summary>
    void InitMissionList(bool isInit = false) 
    {
        if (isInit)
        {
            int level = ZhanJiaPaintingData.PaintingLevel;
            m_MissionLevelLbl.text = level.ToString();
            FB_ShenWangZhanJiaPaintingReward cfg = FB_ShenWangZhanJiaPaintingRewardProvider.Instance.GetDataById(rewType + level);
            if (cfg == null)
            {
                return;
            }
            float nExp = ZhanJiaPaintingData.PaintingExp;
            float exp = nExp / cfg.Exp;
            m_MissionExpCost.text = nExp + "/" + cfg.Exp;
            UpdateExp(exp, m_MissionExpBar);
        }

        if (this.m_MissionGrid != null)
        {
            NGUITools.HideChildren(m_MissionGrid, itemRoot02);
        }

        m_MissionList.Clear();
        List<FB_ShenWangZhanJiaPaintingMiss> AllMissionList = FB_ShenWangZhanJiaPaintingMissProvider.Instance.ListData;
        for (int i = 0; i < AllMissionList.Count; i++ )
        {
            if (AllMissionList[i].MissTimeType == (int)m_missionTabType)
            {
                m_MissionList.Add(AllMissionList[i]);
            }
        }

        for (int i = 0; i < m_MissionList.Count; i++)
        {
            GameObject itemObj = NGUITools.GetChild(m_MissionGrid.gameObject, itemRoot02, m_MissionItemObj);
            PaintMissionItem ItemScript = CheckAndAddComp<PaintMissionItem>(itemObj);
            ItemScript.InitItem(m_MissionList[i]);
            // Naming each item by its SortIndex before Reposition lets a name-sorted grid lay the
            // missions out in that order.
            itemObj.name = ItemScript.SortIndex.ToString();
        }

        if (m_MissionGrid != null)
        {
            m_MissionGrid.Reposition();
            this.m_MissionSrcollView.ResetPosition();

            Transform t = m_MissionGrid.transform;
            for (int i = 0; i < t.childCount; i++)
            {
                // The claim effect is set after Reposition, so each item sees its final placement.
                CheckAndAddComp<PaintMissionItem>(t.GetChild(i).gameObject).SetLingQuEffet();
            }
        }
        UpdateMissionTabRedPoint();
    }

    /// <summary>
    /// Handles the resort event without rebuilding: it renames the existing items from their
    /// current SortIndex, repositions the grid and re-applies the claim effects.
    /// </summary>
    private void ResortMissionList()
    {
        if (m_MissionGrid != null)
        {
            Transform t = m_MissionGrid.transform;
            for (int i = 0; i < t.childCount; i++)
            {
                PaintMissionItem item = CheckAndAddComp<PaintMissionItem>(t.GetChild(i).gameObject);
                t.GetChild(i).gameObject.name = item.SortIndex.ToString();
            }
            m_MissionGrid.Reposition();
            this.m_MissionSrcollView.ResetPosition();

            for (int i = 0; i < t.childCount; i++)
            {
                CheckAndAddComp<PaintMissionItem>(t.GetChild(i).gameObject).SetLingQuEffet();
            }
        }
    }

    /// <summary>
    /// Scans backwards, so it returns the highest-indexed config in the current season's ID range,
    /// or null if that range is empty.
    /// </summary>
    FB_ShenWangZhanJiaPaintingReward GetLastTab()
    {
        FB_ShenWangZhanJiaPaintingReward lastRewCfg = null;
        List<FB_ShenWangZhanJiaPaintingReward> cfgList = FB_ShenWangZhanJiaPaintingRewardProvider.Instance.ListData;
        for (int i = cfgList.Count - 1; i >= 0; i--)
        {
            if (rewType == 1000 && cfgList[i].ID > 1000)
            {
                lastRewCfg = cfgList[i];
                break;
            }
            else if (rewType == 0  && cfgList[i].ID < 1000)
            {
                lastRewCfg = cfgList[i];
                break;
            }
        }
        return lastRewCfg;
    }

    /// <summary>
    /// 更新经验条
    /// </summary>
    /// <param name="nExp"></param>
    void UpdateExp(float nExp, UIProgressBar bar)
    {
        if (nExp > 1)
        {
            nExp = 1;
        }
        bar.value = nExp;
        UIChecker.SetActive(bar.transform.Find("Effect").gameObject, !(nExp == 0));
    }

    /// <summary>
    /// 显示经验条升级特效
    /// </summary>
    void SetExpLevelUpEffect()
    {
        UIProgressBar bar = null;
        if (m_tabType == TabType.RewardTab)
        {
            bar = m_MissionExpBar;
        }
        else
        {
            bar = m_ExpBar;
        }
        // Plays the effect and sound only when a child named "SuccessEffect" exists under the
        // chosen bar.
        GameObject go = bar.transform.Find("SuccessEffect").gameObject;
        if (go != null)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jindutiao_02", go, 0, "BG_UI_QHTop", 1000, null);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22035);
        }
    }
    int GetCurrSeasonId()
    {
        return GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId;
    }

    private void UpdateShowItem()
    {
        if (isInited)
        {
            int leftIdx = (int)m_ScrollView.GetComponent<UIPanel>().clipOffset.x / nItemSizeX + 1;
            int showTabRewId = rewType + leftIdx + (10 - leftIdx % 10)
                + ((leftIdx % 10 >= 6) ? 10 : 0);
            if (showTabRewId != showRewardTabId)
            {
                FB_ShenWangZhanJiaPaintingReward rewCfg = FB_ShenWangZhanJiaPaintingRewardProvider.Instance.GetDataById(showTabRewId);
                if (rewCfg == null)
                {
                    rewCfg = GetLastTab();
                }
                m_showItemCtrl.InitItem(rewCfg, false);
                showRewardTabId = rewCfg.ID;
            }

            if (!m_showItemCtrl.gameObject.activeSelf)
            {
                m_showItemCtrl.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// EndTime is read as digits: value / 10000 is the year, / 100 % 100 the month and % 100 the
    /// day. The season ends at 23:59:59 that day. Server time in milliseconds is turned into ticks
    /// for the comparison.
    /// </summary>
    private void UpdateEndTime()
    {
        FB_ShenWangZhanJiaBase baseCfg = FB_ShenWangZhanJiaBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId);
        if (baseCfg == null)
        {
            return;
        }
        int endTimeInt = baseCfg.EndTime;
        DateTime endTime = new DateTime(endTimeInt / 10000, endTimeInt / 100 % 100, endTimeInt % 100, 23, 59, 59);
        DateTime nowTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        string showTime = "";

        if (endTime > nowTime)
        {
            TimeSpan _timeSpan = endTime - nowTime;
            // Labels are rebuilt only when the seconds component changes, so most frames skip the
            // string work while the config lookup still runs.
            if (m_lastSecond != _timeSpan.Seconds)
            {
                StringBuilder _builder = MyStrBuilder.Get();
                // The long label uses the two or three largest non-zero units. The two mission
                // countdown labels show only the largest unit, for example days alone while any
                // days remain.
                if (_timeSpan.Days != 0)
                {
                    _builder.Append(_timeSpan.Days);
                    _builder.Append(Utils.Day);
                    _builder.Append(_timeSpan.Hours);
                    _builder.Append(Utils.Hour);
                    _builder.Append(_timeSpan.Minutes);
                    _builder.Append(Utils.Minute);

                    showTime = _timeSpan.Days + Utils.Day;
                }
                else if (_timeSpan.Hours != 0)
                {
                    _builder.Append(_timeSpan.Hours);
                    _builder.Append(Utils.Hour);
                    _builder.Append(_timeSpan.Minutes);
                    _builder.Append(Utils.Minute);
                    _builder.Append(_timeSpan.Seconds);
                    _builder.Append(Utils.Second);

                    showTime = _timeSpan.Hours + Utils.Hour;
                }
                else if (_timeSpan.Minutes != 0)
                {
                    _builder.Append(_timeSpan.Minutes);
                    _builder.Append(Utils.Minute);
                    _builder.Append(_timeSpan.Seconds);
                    _builder.Append(Utils.Second);

                    showTime = _timeSpan.Minutes + Utils.Minute;
                }
                else
                {
                    _builder.Append(_timeSpan.Seconds);
                    _builder.Append(Utils.Second);

                    showTime = _timeSpan.Seconds + Utils.Second;
                }
                string showTimeStr = _builder.ToString();
                MyStrBuilder.Recycle(_builder);
                m_lastSecond = _timeSpan.Seconds;
                m_TimeLabel.text = StrDictionary.GetClientDictionaryString(1160021, showTimeStr);
                m_MissionCountDown1.text = StrDictionary.GetClientDictionaryString(1160049, showTime);
                m_MissionCountDown2.text = StrDictionary.GetClientDictionaryString(1160049, showTime);
            }
        }
        else
        {
            // Once the end time has passed, all three labels show the ended text and are reset on
            // every frame.
            m_TimeLabel.text = StrDictionary.GetClientDictionaryString(30007025);
            m_MissionCountDown1.text = StrDictionary.GetClientDictionaryString(30007025);
            m_MissionCountDown2.text = StrDictionary.GetClientDictionaryString(30007025);
        }
    }

    /// <summary>
    /// Handles the level/experience event for both tabs at once. Both labels and bars use the same
    /// string and ratio. When isLevelUp is true, the success effect also plays. Both red points are
    /// re-evaluated afterwards, even though only experience may have changed.
    /// </summary>
    private void UpdateLevelExpInfo(bool isLevelUp)
    {
        int level = ZhanJiaPaintingData.PaintingLevel;
        m_LevelLbl.text = level.ToString();
        m_MissionLevelLbl.text = level.ToString();
        FB_ShenWangZhanJiaPaintingReward cfg = FB_ShenWangZhanJiaPaintingRewardProvider.Instance.GetDataById(rewType + level);
        if (cfg == null)
        {
            return;
        }
        float nExp = ZhanJiaPaintingData.PaintingExp;
        float exp = nExp / cfg.Exp;
        StringBuilder _builder = MyStrBuilder.Get();
        _builder.Append(nExp);
        _builder.Append("/");
        _builder.Append(cfg.Exp);
        string temp = _builder.ToString();
        MyStrBuilder.Recycle(_builder);

        m_ExpCost.text = temp;
        m_MissionExpCost.text = temp;
        UpdateExp(exp, m_ExpBar);
        UpdateExp(exp, m_MissionExpBar);
        if (isLevelUp)
        {
            SetExpLevelUpEffect();
        }

        UpdateRewardTabRedPoint();
        UpdateMissionTabRedPoint();
    }

    /// <summary>
    /// Refreshes every child of the reward grid in place, including inactive pooled ones, without
    /// changing scroll position or the preview item.
    /// </summary>
    private void UpdateRewardInfo()
    {
        if (this.m_Grid != null)
        {
            for (int i = 0; i < this.m_Grid.transform.childCount; i++)
            {
                CheckAndAddComp<PaintRewardItem>(this.m_Grid.transform.GetChild(i).gameObject).UpdateInfo();
            }
        }
        UpdateRewardTabRedPoint();
    }

    private void UpdateLevelUpBtnShow()
    {
        m_LevelUpBtn.SetActive(ZhanJiaPaintingData.PaintingPayId == 0);
    }

    /// <summary>
    /// SetActive is called only when the state actually changes. The same pattern is used for the
    /// mission red points.
    /// </summary>
    private void UpdateRewardTabRedPoint()
    {
        bool isNeedRed = GameManager.gameManager.PlayerDataPool.ZhanJiaData.CheckZhanJiaPaintingRewardRedPoint();
        if (m_RewardTabRedpoint.activeSelf != isNeedRed)
        {
            m_RewardTabRedpoint.SetActive(isNeedRed);
        }
    }

    /// <summary>
    /// The tab red point is the OR of the three period checks. Each period tab also gets its own
    /// red point.
    /// </summary>
    private void UpdateMissionTabRedPoint()
    {
        //小红点
        bool isNeedRedDay = GameManager.gameManager.PlayerDataPool.ZhanJiaData.CheckZhanJiaPaintingMissionRedPoint(1);
        bool isNeedRedWeek = GameManager.gameManager.PlayerDataPool.ZhanJiaData.CheckZhanJiaPaintingMissionRedPoint(2);
        bool isNeedRedSeason = GameManager.gameManager.PlayerDataPool.ZhanJiaData.CheckZhanJiaPaintingMissionRedPoint(3);
        bool isNeedRed = isNeedRedDay || isNeedRedWeek || isNeedRedSeason;

        if (m_MissionTabRedpoint.activeSelf != isNeedRed)
        {
            m_MissionTabRedpoint.SetActive(isNeedRed);
        }

        if (m_dayTabRedpoint.activeSelf != isNeedRedDay)
        {
            m_dayTabRedpoint.SetActive(isNeedRedDay);
        }

        if (m_weekTabRedpoint.activeSelf != isNeedRedWeek)
        {
            m_weekTabRedpoint.SetActive(isNeedRedWeek);
        }

        if (m_seasonTabRedpoint.activeSelf != isNeedRedSeason)
        {
            m_seasonTabRedpoint.SetActive(isNeedRedSeason);
        }
    }

    private void OnBuyPaintClick()
    {        
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        UIManager.ShowUI(UIInfo.ZhanJiaPaintingBuyPanel);
    }

    /// <summary>
    /// The render texture and both sprites are hidden while the preview UI is open. The reset
    /// event, handled by ResetFakeObjSp, shows them again.
    /// </summary>
    private void OnRewardPreviewClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        UIManager.ShowUI(UIInfo.ZhanJiaPaintingRewardPreview);
        m_Texture.gameObject.SetActive(false);
        m_fakeObjSp1.SetActive(false);
        m_fakeObjSp2.SetActive(false);
    }

    private void ResetFakeObjSp()
    {
        m_Texture.gameObject.SetActive(true);
        m_fakeObjSp1.SetActive(true);
        m_fakeObjSp2.SetActive(true);
    }

    /// <summary>
    /// Buying a level needs a config for level + 1 in the current season's range. At the last
    /// level, a tip is shown and the buy panel stays closed.
    /// </summary>
    private void OnBuyLevelClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int level = ZhanJiaPaintingData.PaintingLevel;
        FB_ShenWangZhanJiaPaintingReward cfg = FB_ShenWangZhanJiaPaintingRewardProvider.Instance.GetDataById(rewType + level + 1);
        if (cfg == null)
        {
            MessageTipManager.ShowTips(1160050);
            return;
        }
        UIManager.ShowUI(UIInfo.ZhanJiaPaintingBuyLevel);
    }

    /// <summary>
    /// Clicking the already-active tab only plays the sound; the panel is not rebuilt.
    /// </summary>
    private void OnRewardTabClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_tabType != TabType.RewardTab)
        {
            m_tabType = TabType.RewardTab;
            SetPanel(m_tabType);
        }
    }

    private void OnMissionTabClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_tabType != TabType.MissionTab)
        {
            m_tabType = TabType.MissionTab;
            SetPanel(m_tabType);
        }
    }

    /// <summary>
    /// Both roots and tab buttons are switched off first, so exactly one tab is left selected
    /// afterwards.
    /// </summary>
    private void SetPanel(TabType type)
    {
        m_RewardRoot.SetActive(false);
        m_MissionRoot.SetActive(false);
        SetTabActive(m_RewardTabBtn.transform, false);
        SetTabActive(m_MissionTabBtn.transform, false);
        switch (type)
        {
            case TabType.RewardTab:
                {
                    SetTabActive(m_RewardTabBtn.transform, true);
                    m_RewardRoot.SetActive(true);
                    break;
                }
            case TabType.MissionTab:
                {
                    SetTabActive(m_MissionTabBtn.transform, true);
                    m_MissionRoot.SetActive(true);
                    break;
                }
        }
    }

    //事件相关

    private void OnTodayTabClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_missionTabType != MissionTabType.TodayTab)
        {
            m_missionTabType = MissionTabType.TodayTab;
            SetMissionPanel(m_missionTabType);
        }
    }

    private void OnWeekTabClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_missionTabType != MissionTabType.WeekTab)
        {
            m_missionTabType = MissionTabType.WeekTab;
            SetMissionPanel(m_missionTabType);
        }
    }

    private void OnSeasonTabClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_missionTabType != MissionTabType.SeasonTab)
        {
            m_missionTabType = MissionTabType.SeasonTab;
            SetMissionPanel(m_missionTabType);
        }
    }

    /// <summary>
    /// Switching the period resets the tab highlights and rebuilds the mission list without the
    /// header refresh, so the level label and bar keep their current values.
    /// </summary>
    private void SetMissionPanel(MissionTabType type)
    {
        SetTabActive(m_TodayTabBtn.transform, false);
        SetTabActive(m_WeekTabBtn.transform, false);
        SetTabActive(m_SeasonTabBtn.transform, false);
        switch (type)
        {
            case MissionTabType.TodayTab:
                {
                    SetTabActive(m_TodayTabBtn.transform, true);
                    break;
                }
            case MissionTabType.WeekTab:
                {
                    SetTabActive(m_WeekTabBtn.transform, true);
                    break;
                }
            case MissionTabType.SeasonTab:
                {
                    SetTabActive(m_SeasonTabBtn.transform, true);
                    break;
                }
        }
        InitMissionList();
    }

    /// <summary>
    /// 是否设置Tab的选中
    /// </summary>
    /// <param name="t">脚本挂载的Transform</param>
    /// <param name="bActive">true 设置为选中状态</param>
    private void SetTabActive(Transform t, bool bActive)
    {
        // When "ActivityBtn" is missing nothing changes. When only "InactiveBtn" is missing, just
        // the active child is toggled.
        Transform activeBtn = t.Find("ActivityBtn");
        if (activeBtn == null)
        {
            return;
        }
        activeBtn.gameObject.SetActive(bActive);

        Transform inactiveBtn = t.Find("InactiveBtn");
        if (inactiveBtn == null)
        {
            return;
        }
        inactiveBtn.gameObject.SetActive(!bActive);
    }
}
