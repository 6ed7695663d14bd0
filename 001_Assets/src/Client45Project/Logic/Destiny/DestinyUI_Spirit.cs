/*
 * Drives the spirit page of the destiny window: one list entry per class 3 destiny row, and a
 * detail view with three sub panels (MingPan to unlock, MingHun to level up, MingYuan to temper
 * and unlock culture slots). CurSelectId is the shared key, and each Show...Panel method reads
 * table rows by it, or by CurSelectId * 1000 plus a level or slot, together with DestinyManager
 * state. Clicks send requests to the server, and events registered in OnEnable trigger redraws
 * after level, temper and culture changes. openPanelType records the sub panel on screen so that
 * navigation, closing and tab rotation act on it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using Shark;
using Games.GlobeDefine;
using Games.Item;
using Games.Mission;
using Games.LogicObj;

/// <summary>
/// Every UI reference below stays null until InitInfo runs InitInspector, so each method that
/// touches them depends on that load callback having fired first.
/// </summary>
public class DestinyUI_Spirit : ComponentBase
{
    /// <summary>
    /// Corner badge display mode for item icons, computed once in InitPanel and passed to every
    /// UIItemCtrl.ChangeItem call.
    /// </summary>
    private int BitNum;
    /// <summary>
    /// Set by UpDateRedPoint. It is true when the selected entry has no temper data yet, or when
    /// some attribute with a real attribute id is still below MaxPercent. ShowChuiLianSubPanel uses
    /// its own local of the same name instead.
    /// </summary>
    private bool NotMaxTemper;
    /// <summary>
    /// Re-entry guards for the two close actions. Each is set when a close starts and cleared by
    /// DelayShowMingPanPanel after its 0.2 second wait, so a second trigger during that time is
    /// ignored.
    /// </summary>
    private bool IsCloseingMingHun;
    private bool IsCloseingMingYuan;
    /// <summary>
    /// Set when the window opens with sub panel code 3. RefreshCuiLianItem then opens the tip of
    /// the first culture slot that is not yet unlocked, once, and clears the flag.
    /// </summary>
    private bool IsShowCuilianItemTips;
    private bool IsShowingNextAndPreUE;

    /// <summary>
    /// Temper data is stored on a scale where this value is 100 percent, so a stored 7500 divides
    /// to 0.75.
    /// </summary>
    private const float MaxValue = 10000f;

    /// <summary>
    /// Id of the entry shown in the detail view, -1 until one is selected. The prev and next
    /// buttons step it by one within ChartFirstId to ChartLastId.
    /// </summary>
    private int CurSelectId = -1;
    /// <summary>
    /// Id for which ShowChuiLianSubPanel last ran. State arrows show only when it equals
    /// CurSelectId, which means a refresh of the same entry and not a switch to another.
    /// </summary>
    private int LastSekectId = -1;
    private int LastSekectId2 = -1;
    /// <summary>
    /// First and last ids of the type 3 list, read in InitPanel; they bound the prev and next
    /// stepping.
    /// </summary>
    private int ChartFirstId = -1;
    private int ChartLastId = -1;
    private int PeiYuanDefaultSelectId = -1;
    private int CurTemperTotalCount = -1;
    /// <summary>
    /// Culture slot whose tip RefreshCuiLianItem opens when IsShowCuilianItemTips is set; -1 means
    /// no slot has been picked yet.
    /// </summary>
    private int ShowCuiLianItemIndex = -1;
    /// <summary>
    /// Arrow code for each attribute, rebuilt on every ShowChuiLianSubPanel call and indexed like
    /// the temper data list.
    /// </summary>
    private int[] changeDataTagArr = new int[5];

    /// <summary>
    /// Temper data before and after the last change, plus the per-attribute success list, fetched
    /// from DestinyManager by ShowChuiLianSubPanel. UpdateComabt also assigns curDataList while it
    /// loops.
    /// </summary>
    private List<int> preDataList;
    private List<int> curDataList;
    private List<int> isSuccessfulList;
    private List<int> idList;

    /// <summary>
    /// Five LimitTemperCount values, one per culture slot, filled by RefreshLimitTemperCount from
    /// rows CurSelectId * 1000 + 1 to + 5. RefreshCuiLianItem reads it by slot index.
    /// </summary>
    private List<int> LimitTemperCountList;

    /// <summary>
    /// Attribute values of the current and next MingHun level rows, rebuilt by ShowMingHunPanel.
    /// BreakOutBtnClick compares them to decide which rows flash.
    /// </summary>
    private int[] curAttrValue;
    private int[] nextAttrValue;

    /// <summary>
    /// Five skill slot parents under the MingHun skill root, and the five culture slot components
    /// built in InitPanel. Both arrays are indexed 0 to 4.
    /// </summary>
    private GameObject[] skillParentArr = new GameObject[5];
    private DestinyCuiLian[] CuiLianAttr = new DestinyCuiLian[5];

    /// <summary>
    /// List entries keyed by table id, filled once by InitItemGrid. Every lookup by a clicked,
    /// cached or stepped id goes through this dictionary.
    /// </summary>
    private Dictionary<int, DestinyUI_NatalChartItem> natalChartItemDic = new Dictionary<int, DestinyUI_NatalChartItem>();

    /// <summary>
    /// Template tweens. Their curve and duration are copied onto each culture slot for the show and
    /// hide animations.
    /// </summary>
    private TweenScale animationCurve;
    private TweenScale animationCurveRevert;
    /// <summary>
    /// Close button tweens driven by SetTweenScaleValue, plus the MingPan panel fade that replays
    /// whenever a sub panel is entered or left.
    /// </summary>
    private TweenScale tweenScale1_minghun;
    private TweenScale tweenScale1_mingyuan;
    private TweenAlpha tweenAlpha_mingpan;
    private UIPanel m_MingPanUIPanel;

    /// <summary>
    /// Combat score widget created in InitPanel; UpdateComabt writes the computed score into it.
    /// </summary>
    private CombatShow CombatList;

    /// <summary>
    /// One item control per child of the MingHun cost item root, in child order, so cost slot i of
    /// a level row maps to child i.
    /// </summary>
    private List<UIItemCtrl> ItemCtrls;
    private UIItemCtrl ChuiLianItemCtrl;

    /// <summary>
    /// Mission picked for the jump button. ShowMingPanPanel sets it when the unlock path needs a
    /// mission, and ChangeMissionPanelBtnClick passes it to the mission window.
    /// </summary>
    private int m_MissionId = -1;

    //Inspector上的引用
    private GameObject m_LockSeal;
    private GameObject m_CombatParent;
    private GameObject m_CombatPrefab;
    private GameObject m_CuiLianRoot;
    private GameObject m_CuiLianPrefab;

    private UIButton m_GoPreBtn;
    private UILabel m_LeftFragmentName;
    private UISprite m_MingHunSkillProgress;
    private GameObject m_SuiPianPanel;
    private GameObject m_MingHunPanel;
    private GameObject m_MingYuanPanel;
    private GameObject m_Skill;
    private GameObject m_AttrList;
    private Transform m_AttrListTr;
    private GameObject m_SquareItem;
    private GameObject m_MingHunSkillRoot;
    private GameObject m_MingHunSkillItem;

    private GameObject m_ChuiLianAttrList;
    private Transform m_ChuiLianAttrListTr;
    private GameObject m_ChuiLianSquareItem;
    private GameObject m_SquareItemBg;
    private GameObject m_MaxLevelBg;
    private GameObject m_ChuiLianItemBg;
    private GameObject m_ChuiLianMaxIcon;

    /// <summary>
    /// Instantiated once under each of the two button effect roots in InitPanel. UpDateRedPoint
    /// toggles those roots to show the effect beside an upgrade that is available.
    /// </summary>
    private GameObject m_ButtonEffectPrefab;
    private GameObject m_ButtonEffectRoot1;
    private GameObject m_ButtonEffectRoot2;
    private GameObject m_ButtonEffectRoot3;

    private GameObject m_LeftEffectRoot01;
    private GameObject m_AlreadyGetBg;
    private UISprite m_MHProgress01;
    private UISprite m_MHProgress02;
    private UISprite m_MHProgress03;
    private UISprite m_MHProgress04;
    private UILabel m_RightFragmentName;
    private UILabel m_FragmentDesc;
    private UILabel m_GetPath01;
    private UILabel m_GetPath02;
    private UILabel m_GetPath03;
    private UILabel m_GetPath04;
    private UILabel m_GetPath05;
    private UILabel m_SkillName;
    private UILabel m_SkillDesc;
    private UILabel m_PathName;
    private UILabel m_MingHunNeedLabel;
    private UILabel m_BreakOutLabel;
    private UIButton m_GoNextBtn;
    private UIButton m_ChuiLianBtn;
    private UIButton m_ChangePanelBtn;

    private TweenRotation tweenRotation;
    private UISprite m_TabCenter;
    private GameObject m_ItemRoot;
    private Transform m_ItemRootTr;

    private GameObject itemPrefab;
    private GameObject overviewPanel;
    private TweenPosition overviewPanelTP;

    private GameObject detailPanel;

    /// <summary>
    /// Red point markers on the sub panel buttons. UpDateRedPoint hides all of them, then turns on
    /// those whose condition holds for CurSelectId.
    /// </summary>
    private GameObject m_RedPoint7_Pan;

    private GameObject m_RedPoint3;
    private GameObject m_RedPoint4;
    private GameObject m_RedPoint5;
    private GameObject m_RedPoint6;
    private GameObject m_RedPoint7;
    private GameObject m_RedPoint12;
    private GameObject m_RedPoint13;

    private UIButton m_MingHunCloseShowBtn;
    private UIButton m_MingYuanCloseShowBtn;
    private UIButton m_OpenMingHunDeActiveBtn;
    private UIButton m_OpenMingYuanDeActiveBtn;
    private UIButton m_GoGoChallengeBtn;
    private UIButton m_BreakOutBtn;

    private UISprite m_OpenMingHunActiveBtn;
    private UISprite m_OpenMingYuanActiveBtn;

    private UIGrid itemGrid;

    /// <summary>
    /// Sub panel kinds. GoNextAndPreUE, TabCenterBtnClick and ChangeTabCenterAni switch on the
    /// stored value.
    /// </summary>
    private enum OpenPanelType
    {
        MingPanPanel,  //啥也没有
        MingHunPanel, //命魂
        MingYuanPanel, //锤炼
    }

    /// <summary>
    /// Assigned by ShowMingPanPanel, ShowMingHunPanel and ShowMingYuanPanel, so it always names the
    /// last panel that one of them drew.
    /// </summary>
    private OpenPanelType openPanelType;

    //Button特效方向控制
    private int UeCount = 0;
    /// <summary>
    /// The parity of these counters picks which half turn the center tab plays next, and
    /// ChangeTabCenterAni bumps both when the prev/next direction flips. LastCount2 keeps UeCount2
    /// as it was at the end of the previous call.
    /// </summary>
    private int UeCount2 = 0;
    private int LastCount2 = 0;

    /// <summary>
    /// InitInfo is passed as the callback of the spirit part load, so inspector binding, list
    /// building and panel setup all wait for that load.
    /// </summary>
    public override void Awake()
    {
        GameManager.gameManager.TheDestinyManager.LoadPart_Spirit(InitInfo);
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Every event registered here is unregistered in OnDisable with the same type arguments, and
    /// any new event needs both. Handler parameters must match the arguments the event carries.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_DestinyClickObj, ClickSceneObj);
        CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyNatalUnLock, ShowMingPanPanel);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_DestinyNatalUpdateLevel, ShowMingHunPanel);
        CEventManager.Instance.RegisterEvent<bool, bool>(EEventType.Event_DestinyTemperLevelUp, ShowChuiLianSubPanel);
        CEventManager.Instance.RegisterEvent<bool, bool, bool>(EEventType.Event_DestinyCultureLevelUp, RefreshCuiLianItem);

        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_DestinyUpdateRedPoint, UpDateRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyUpdateCombat, UpdateComabt);

        CEventManager.Instance.RegisterEvent(EEventType.Event_DestinySpiritUnlock, PlayEnterAni);
        CEventManager.Instance.RegisterEvent(EEventType.Event_DestinySpiritStoryEnd, PlayEnterAni);

        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_DestinyCuiLianTipsBtnClick, PeiYuanBtnClick);
        CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyCloseCommonItemTips, CloseCommonItemTips);
        CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyTemperRedPoint, UpdatePageRedPoint);

        // Replays the overview slide-in on each enable. PlayEnterAni does nothing until
        // InitInspector has set overviewPanelTP.
        PlayEnterAni();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_DestinyClickObj, ClickSceneObj);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyNatalUnLock, ShowMingPanPanel);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_DestinyNatalUpdateLevel, ShowMingHunPanel);
        CEventManager.Instance.UnRegisterEvent<bool, bool, bool>(EEventType.Event_DestinyCultureLevelUp, RefreshCuiLianItem);
        CEventManager.Instance.UnRegisterEvent<bool, bool>(EEventType.Event_DestinyTemperLevelUp, ShowChuiLianSubPanel);

        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_DestinyUpdateRedPoint, UpDateRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyUpdateCombat, UpdateComabt);

        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinySpiritUnlock, PlayEnterAni);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinySpiritStoryEnd, PlayEnterAni);

        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_DestinyCuiLianTipsBtnClick, PeiYuanBtnClick);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyCloseCommonItemTips, CloseCommonItemTips);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyTemperRedPoint, UpdatePageRedPoint);

        // The selected entry is a static shared by all list entries, so it is cleared here to
        // leave nothing selected once the panel is hidden.
        if (DestinyUI_NatalChartItem.selectItem != null)
        {
            DestinyUI_NatalChartItem.selectItem.Unselect();
        }
    }

    public override void Update()
    {
        CheckToClose();
    }

    //-------------------------------------------Init相关------------------------------------
    
    private void InitInfo()
    {
        // Order matters: inspector references and the list must exist before InitPanel reads them,
        // and InitPanel must run before anything draws a panel.
        InitInspector();
        InitItemGrid();

        InitPanel();

        // An unlock id whose row has class 1 or 2 is reset to -1 here. Only ids of other classes
        // remain for CheckUnlock, which handles type 3.
        int unlockId = GameManager.gameManager.TheDestinyManager.UnlockId;
        if (unlockId > 0)
        {
            var data = FB_DestinyBaseProvider.Instance.GetDataById(unlockId);
            if (data != null)
            {
                if (data.Class == 1 || data.Class == 2)
                {
                    GameManager.gameManager.TheDestinyManager.UnlockId = -1;
                }
            }
        }
        
        // When CheckSpiritPlayMov reports true, the spirit object is hidden and the rest of the
        // setup is skipped, including unlock handling, the enter animation and any cached jump.
        bool isPlayMovEnd = GameManager.gameManager.TheDestinyManager.CheckSpiritPlayMov();

        //需要解锁就播动画并显示选择
        if (isPlayMovEnd)
        {
            GameManager.gameManager.TheDestinyManager.SetSpiritObjActive(false);
            return;
        }
        CheckUnlock();
        PlayEnterAni();
        CEventManager.Instance.FireEvent(EEventType.Event_ShowArtifactUIEffect, false);
        // The cache value packs an entry id and a sub panel code as id * 1000 + code. For example,
        // 7002 means entry 7 with code 2; ShowUIOfCommonItem decodes it.
        int cacheUiInfo = UIManager.GetCacheUIInfo();
        int canLevelUpId = IsMeetCondition();
        bool unLockFlag = GameManager.gameManager.TheDestinyManager.GetSpiritMovOpenState();
        // While an unlock is running, neither the cached jump nor the auto open happens. Otherwise
        // a cached id for a known entry wins. Failing that, the entry IsMeetCondition reports is
        // opened, but only if it is still at level 0 and the movie open state is set.
        if (!GameManager.gameManager.TheDestinyManager.Unlocking)
        {
            // 外部界面通过宿命跳转
            if (cacheUiInfo > 0 && natalChartItemDic.ContainsKey(cacheUiInfo / 1000))
            {
                ShowUIOfCommonItem(cacheUiInfo);
            }
            else if (unLockFlag && canLevelUpId > 0 && natalChartItemDic[canLevelUpId].level <= 0)
            {
                natalChartItemDic[canLevelUpId].OnClick(null);
            }
        }
        GameManager.gameManager.TheDestinyManager.ChangeDestinySpiritDetail(false);
    }

    //初始化Inspector
    private void InitInspector()
    {
        // Binds fields to fixed indices of the AttributeList lists on the prefab, so the indices
        // must stay in step with the prefab's list order. NGUI onClick.Add appends, so a second
        // call would attach every handler again.
        AttributeList attrList = this.GetAttrList();

        m_SuiPianPanel = attrList.m_lstGameObj[0];
        m_MingHunPanel = attrList.m_lstGameObj[1];
        m_MingYuanPanel = attrList.m_lstGameObj[2];
        m_LockSeal = attrList.m_lstGameObj[4];
        m_Skill = attrList.m_lstGameObj[5];
        m_AlreadyGetBg = attrList.m_lstGameObj[6];
        m_CuiLianRoot = attrList.m_lstGameObj[7];
        m_CuiLianPrefab = attrList.m_lstGameObj[8];
        m_ItemRoot = attrList.m_lstGameObj[9];
        m_ItemRootTr = m_ItemRoot.transform;
        m_CombatParent = attrList.m_lstGameObj[10];
        m_CombatPrefab = attrList.m_lstGameObj[11];
        m_AttrList = attrList.m_lstGameObj[12];
        m_AttrListTr = m_AttrList.transform;
        m_SquareItem = attrList.m_lstGameObj[13];
        m_MingHunSkillRoot = attrList.m_lstGameObj[14];
        m_MingHunSkillItem = attrList.m_lstGameObj[15];
        animationCurve = attrList.m_lstGameObj[16].GetComponent<TweenScale>();
        animationCurveRevert = attrList.m_lstGameObj[17].GetComponent<TweenScale>();
        m_ChuiLianAttrList = attrList.m_lstGameObj[18];
        m_ChuiLianAttrListTr = m_ChuiLianAttrList.transform;
        m_ChuiLianSquareItem = attrList.m_lstGameObj[19];
        m_SquareItemBg = attrList.m_lstGameObj[24];
        m_MaxLevelBg = attrList.m_lstGameObj[25];

        itemGrid = attrList.m_lstGameObj[26].GetComponent<UIGrid>();
        itemPrefab = attrList.m_lstGameObj[27];

        overviewPanelTP = attrList.m_lstGameObj[29].GetComponent<TweenPosition>();
        // TweenOver runs each time the overview slide-in finishes.
        overviewPanelTP.SetOnFinished(TweenOver);
        overviewPanel = attrList.m_lstGameObj[30];
        detailPanel = attrList.m_lstGameObj[31];

        m_RedPoint3 = attrList.m_lstGameObj[36];
        m_RedPoint4 = attrList.m_lstGameObj[37];
        m_RedPoint5 = attrList.m_lstGameObj[38];
        m_RedPoint6 = attrList.m_lstGameObj[39];

        m_RedPoint7_Pan = attrList.m_lstGameObj[35];
        m_RedPoint7 = attrList.m_lstGameObj[40];
        m_RedPoint12 = attrList.m_lstGameObj[45];
        m_ChuiLianItemBg = attrList.m_lstGameObj[47];
        m_ChuiLianMaxIcon = attrList.m_lstGameObj[48];
        m_ButtonEffectPrefab = attrList.m_lstGameObj[50];
        m_ButtonEffectRoot1 = attrList.m_lstGameObj[51];
        m_ButtonEffectRoot2= attrList.m_lstGameObj[52];
        m_LeftEffectRoot01 = attrList.m_lstGameObj[54];

        m_TabCenter = attrList.m_lstSprite[0];
        tweenRotation = attrList.m_lstSprite[0].GetComponent<TweenRotation>();

        m_OpenMingHunActiveBtn = attrList.m_lstSprite[1];
        m_OpenMingYuanActiveBtn = attrList.m_lstSprite[2];
        m_MHProgress01 = attrList.m_lstSprite[5];
        m_MHProgress02 = attrList.m_lstSprite[6];
        m_MHProgress03 = attrList.m_lstSprite[7];
        m_MHProgress04 = attrList.m_lstSprite[8];

        m_LeftFragmentName = attrList.m_lstLabel[0];
        m_RightFragmentName = attrList.m_lstLabel[1];
        m_FragmentDesc = attrList.m_lstLabel[2];
        m_GetPath01 = attrList.m_lstLabel[3];
        m_GetPath02 = attrList.m_lstLabel[4];
        m_MingHunNeedLabel = attrList.m_lstLabel[5];
        m_BreakOutLabel = attrList.m_lstLabel[6];
        m_SkillName = attrList.m_lstLabel[8];
        m_SkillDesc = attrList.m_lstLabel[9];
        m_PathName = attrList.m_lstLabel[10];
        m_GetPath03 = attrList.m_lstLabel[11];
        m_GetPath04 = attrList.m_lstLabel[12];
        m_GetPath05 = attrList.m_lstLabel[13];

        // The center tab button closes whichever sub panel openPanelType names, and does nothing
        // on MingPan.
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(TabCenterBtnClick));

        m_OpenMingHunDeActiveBtn = attrList.m_lstUIButton[1];
        m_OpenMingYuanDeActiveBtn = attrList.m_lstUIButton[2];

        m_GoPreBtn = attrList.m_lstUIButton[3];
        m_GoNextBtn = attrList.m_lstUIButton[4];
        m_GoGoChallengeBtn = attrList.m_lstUIButton[5];
        m_MingHunCloseShowBtn = attrList.m_lstUIButton[6];
        m_MingYuanCloseShowBtn = attrList.m_lstUIButton[7];
        m_BreakOutBtn = attrList.m_lstUIButton[9];

        // These two buttons also close MingHun and MingYuan. The IsCloseing guards keep a second
        // trigger during the close animation from running the close twice.
        attrList.m_lstUIButton[10].onClick.Add(new EventDelegate(CloseMingHunShowBtnClick));
        attrList.m_lstUIButton[11].onClick.Add(new EventDelegate(CloseMingYuanShowBtnClick));
        m_ChuiLianBtn = attrList.m_lstUIButton[12];

        attrList.m_lstUIButton[15].onClick.Add(new EventDelegate(CloseDetailPanel));

        m_ChangePanelBtn = attrList.m_lstUIButton[16];

        m_MingHunCloseShowBtn.onClick.Add(new EventDelegate(CloseMingHunShowBtnClick));
        m_MingYuanCloseShowBtn.onClick.Add(new EventDelegate(CloseMingYuanShowBtnClick));

        m_OpenMingHunDeActiveBtn.onClick.Add(new EventDelegate(OpenMingHunPanelDeActiveBtnClick));
        m_OpenMingYuanDeActiveBtn.onClick.Add(new EventDelegate(OpenMingYuanPanelDeActiveBtnClick));

        m_GoPreBtn.onClick.Add(new EventDelegate(GoPreBtnClick));
        m_GoNextBtn.onClick.Add(new EventDelegate(GoNextBtnClick));
        m_GoGoChallengeBtn.onClick.Add(new EventDelegate(GoChallengeBtnClick));
        m_BreakOutBtn.onClick.Add(new EventDelegate(BreakOutBtnClick));
        m_ChuiLianBtn.onClick.Add(new EventDelegate(ChuiLianBtnClick));
        m_ChangePanelBtn.onClick.Add(new EventDelegate(ChangeMissionPanelBtnClick));

        GameManager.gameManager.TheDestinyManager.m_Curve = attrList.m_lstAnimCurve[0];
    }

    //检查解锁
    private void CheckUnlock()
    {
        // Type 3 unlocks run as a coroutine. UnlockId is passed into the call before it is reset
        // to -1, so the reset does not change the unlock already started.
        var tmpMgr = GameManager.gameManager.TheDestinyManager;
        if (tmpMgr.IsUnlockingByType(3))
        {
            //需要解锁
            AddAndProcessCoroutine(tmpMgr.UnlockSpirit(tmpMgr.UnlockId, 3));
            tmpMgr.UnlockId = -1;
        }
    }

    //播放动画
    private void PlayEnterAni()
    {
        // The tween is null until InitInspector runs, and OnEnable or the unlock and story events
        // can call this earlier. The slide-in plays only when the movie open state is set and no
        // unlock is in progress.
        if (overviewPanelTP != null)
        {
            bool isOpen1 = GameManager.gameManager.TheDestinyManager.GetSpiritMovOpenState();
            bool isUnlocking = GameManager.gameManager.TheDestinyManager.Unlocking;
            if (isOpen1 && !isUnlocking)
            {
                overviewPanelTP.ResetToBeginning();
                overviewPanelTP.PlayForward();
            }
        }
    }

    //界面播放完成，检查是否有需要播放的美女配音
    private void TweenOver()
    {
        // 通过推送打开会顶掉美女配音
        if (GameManager.gameManager.GuideManager.DelayShow)
        {
            CEventManager.Instance.FireEvent<bool>(EEventType.Event_SetGuideBeautyVisible, true);
        }
    }

    //初始化位置界面
    private void InitItemGrid()
    {
        // Only class 3 rows get an entry. Each entry's GameObject is named after its id and its
        // click callback is UpdateDetailPanel. Dictionary.Add throws on a repeated key, so ids
        // must be unique among these rows.
        List<FB_DestinyBase> list = FB_DestinyBaseProvider.Instance.ListData;
        for (int i = 0; i < list.Count; i++)
        {
            FB_DestinyBase data = list[i];

            if (data == null)
            {
                continue;
            }
            else if (data.Class != 3)
            {
                continue;
            }

            GameObject go = NGUITools.AddChild(itemGrid.gameObject, itemPrefab, false);
            go.name = data.Id.ToString();
            DestinyUI_NatalChartItem item = new DestinyUI_NatalChartItem(go);
            item.Init(data, UpdateDetailPanel);
            natalChartItemDic.Add(data.Id, item);
        }
        // The grid is laid out once, after every child has been added.
        itemGrid.Reposition();
    }

    //通过外部直接跳转打开某项的详细信息
    private void ShowUIOfCommonItem(int id)
    {
        // Takes the packed cache value: id / 1000 picks the entry and id % 1000 picks the sub
        // panel. For example, 7003 selects entry 7 and opens MingYuan with the culture tip flag
        // set. Codes above 3 only select the entry.
        overviewPanel.SetActive(false);
        detailPanel.SetActive(true);

        detailPanel.GetComponent<TweenAlpha>().ResetToBeginning();
        detailPanel.GetComponent<TweenAlpha>().Play();
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_DestinyHideTab, false);

        CurSelectId = id / 1000;
        DestinyUI_NatalChartItem.select = true;
        natalChartItemDic[CurSelectId].OnClick();

        switch (id % 1000)
        {
            case 0:
                UpdateDetailPanel();
                break;
            case 1:
                OpenMingHunPanelDeActiveBtnClick();
                UpDateRedPoint();
                // Code 1 also hides the culture slot root after MingHun opens.
                m_CuiLianRoot.SetActive(false);
                break;
            case 2:
                OpenMingYuanPanelDeActiveBtnClick();
                UpDateRedPoint();
                break;
            case 3:
                IsShowCuilianItemTips = true;
                OpenMingYuanPanelDeActiveBtnClick();
                UpDateRedPoint();
                break;
            default:
                break;
        }
    }

    //点击左边单个项，显示详细信息界面
    public void UpdateDetailPanel()
    {

        // Each list entry calls this when clicked. It blocks scene clicks through
        // DestinyManager.canOnClick until CloseDetailPanel allows them again, and takes
        // CurSelectId from the static selected entry. UpDateRedPoint(true) then decides which sub
        // panel opens first.
        GameManager.gameManager.TheDestinyManager.canOnClick = false;

        overviewPanel.SetActive(false);
        detailPanel.SetActive(true);

        detailPanel.GetComponent<TweenAlpha>().ResetToBeginning();
        detailPanel.GetComponent<TweenAlpha>().Play();
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_DestinyHideTab, false);

        CurSelectId = DestinyUI_NatalChartItem.selectItem.itemId;

        UpDateRedPoint(true);
    }

    //关闭详细信息界面
    private void CloseDetailPanel()
    {
        // Undoes UpdateDetailPanel. It allows scene clicks again and restores the overview, then
        // zeroes the detail panel alpha so its next fade starts from transparent.
        GameManager.gameManager.TheDestinyManager.canOnClick = true;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        LastSekectId2 = -1;
        overviewPanel.SetActive(true);
        detailPanel.SetActive(false);

        detailPanel.GetComponent<UIPanel>().alpha = 0;
        tweenRotation.ResetToBeginning();

        var mgr = GameManager.gameManager.TheDestinyManager;

        CEventManager.Instance.FireEvent<bool>(EEventType.Event_DestinyHideTab, true);

        // The camera return depends on whether the entry is unlocked. An unlocked entry goes from
        // fixed to free and targets the id from GetBackDetailParamId(3). A locked one switches
        // straight to free, aimed at the entry itself.
        if (mgr.GetNatalChatLevel(DestinyUI_NatalChartItem.selectItem.itemId) > 0)
        {
            mgr.ChangeState(DestinyCamera.CameraState.FixedToFree);
            int id = mgr.GetBackDetailParamId(3);
            mgr.ChangeTarget(id, 3);
        }
        else
        {
            mgr.ChangeState(DestinyCamera.CameraState.Free);
            mgr.ChangeTarget(DestinyUI_NatalChartItem.selectItem.itemId, 3);
        }
        mgr.SelectTarget(false);
        mgr.UnselectSpirit(3);

        mgr.ChangeDestinySpiritDetail(false);
        ResetCuiLianItemScale();

        // All entries are refreshed and the red point and item events fire, so the overview
        // reflects what changed in the detail view.
        foreach (var item in natalChartItemDic)
        {
            item.Value.UpdateItem();
        }

        CEventManager.Instance.FireEvent(EEventType.Event_DestinyInitRedPointFunc, null);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateItem);
    }

    //点击详细信息界面下面的场景
    private void ClickSceneObj(int id)
    {
        // Ignored during an unlock. A direct entry id selects that entry; otherwise the id is
        // divided by ten and tried again, so 35 becomes 3. Under that parent id, the click selects
        // only if the target is unlocked and either nothing is selected or the current selection
        // is unlocked as well. In every other case the selection is dropped and the camera returns
        // to its default on target 10000 of type 2.
        if (GameManager.gameManager.TheDestinyManager.Unlocking)
        {
            return;
        }
        if (natalChartItemDic.ContainsKey(id))
        {
            natalChartItemDic[id].OnClick();
        }
        else
        {
            if (!natalChartItemDic.ContainsKey(id /= 10))
            {
                return;
            }

            var _fakeItem = DestinyUI_NatalChartItem.selectItem;
            if (_fakeItem == null && natalChartItemDic[id].level > 0)
            {
                natalChartItemDic[id].OnClick();
            }
            else if (_fakeItem != null && _fakeItem.level > 0 && natalChartItemDic[id].level > 0)
            {
                natalChartItemDic[id].OnClick();
            }
            else
            {
                if (_fakeItem != null)
                {
                    _fakeItem.Unselect();
                }
                GameManager.gameManager.TheDestinyManager.ChangeTarget(10000, 2);
                GameManager.gameManager.TheDestinyManager.ChangeState(DestinyCamera.CameraState.Default);
                GameManager.gameManager.TheDestinyManager.SelectTarget(false);
            }
        }
    }

    //-------------结束-------------

    //-------------Destiny界面相关函数------------

    //检查显示的主界面是哪个
    public static int IsMeetCondition(out int mType)
    {
        // Scans the type 3 list in table order and returns the first id with something to do,
        // putting the reason in mType. It returns -1 with mType -1 when bit 517 of FunctionOpen is
        // off or when no entry qualifies.
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 517))
        {
            List<FB_DestinyBase> itemList = GameManager.gameManager.TheDestinyManager.GetDestinyBaseList(3);
            for (int i = 0; i < itemList.Count; i++)
            {
                if (IsMeetCondition(itemList[i].Id, out mType))
                {
                    return itemList[i].Id;
                }
            }
        }

        mType = -1;
        return -1;
    }

    /// <summary>
    /// Form that drops the reason; InitInfo uses it to pick an entry to auto open.
    /// </summary>
    public static int IsMeetCondition()
    {
        int mType;
        return IsMeetCondition(out mType);
    }

    //检查是否已经解锁了
    public static bool IsMeetCondition(int id)
    {
        int mType = -1;
        return IsMeetCondition(id, out mType);
    }

    //检查是否已经解锁了
    public static bool IsMeetCondition(int id, out int mType)
    {
        //检查是否可以解锁
        if (FB_DestinyBaseProvider.Instance.GetDataById(id - 1) == null)
        {
            //当前对象是第一个元素，判断是否可以解锁
            FB_DestinyBase item = FB_DestinyBaseProvider.Instance.GetDataById(id);
            // Reasons, in the order they are tested: 1 means an unlock is possible, 2 means the
            // items for the next MingHun level are in the bag, 3 means a temper is possible, 4
            // means a culture slot can be unlocked. The first entry of a chain, which has no row
            // at id - 1, is first checked for unlock by mission, level and combat, and then falls
            // through to the checks below if that fails.
            if (item != null
                && GameManager.gameManager.MissionManager.IsHaveMission(item.MissionID))
            {
                // Level gate: a positive HuaShenLevelLimit replaces the player level test with the
                // YuanShen level. With a limit of 3, for example, YuanShen level 3 passes whatever
                // the player level is.
                bool canLevelUp = false;
                if (item.HuaShenLevelLimit > 0)
                {
                    //判断是否达到化神的等级
                    if (GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel >= item.HuaShenLevelLimit)
                    {
                        canLevelUp = true;
                    }
                }
                else
                {
                    if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= item.LevelLimit)
                    {
                        canLevelUp = true;
                    }
                } 
                
                if (canLevelUp)
                {
                    bool isCombatRedShow = GameManager.gameManager.TheDestinyManager.IsCombatRedShow(item.Id);
                    // Either the stored combat red flag or a CombatValue of at least
                    // AttributeLessId satisfies the last requirement. ShowMingPanPanel clears that
                    // flag once it has shown the combat requirement.
                    bool isMeet = isCombatRedShow || (GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= item.AttributeLessId);
                    if (isMeet)
                    {
                        mType = 1;
                        return true;
                    }
                }
            }
        }
        
        //检查当前id是否已经存在，并且是否到达了等级上限
        int level = GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(id);

        //如果没有解锁
        if (level == 0)
        {
            //检查是否可以解锁
            FB_DestinyBase item = FB_DestinyBaseProvider.Instance.GetDataById(id);
            // Level 0 means the entry is not unlocked. A later entry can unlock only once the
            // entry before it, id - 1, is above level 0, and the level and mission gates must then
            // pass in the same way.
            if (item != null
                && GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(id - 1) > 0)
            {
                bool canLevelUp = false;
                if (item.HuaShenLevelLimit > 0)
                {
                    //判断是否达到化神的等级
                    if (GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel >= item.HuaShenLevelLimit)
                    {
                        canLevelUp = true;
                    }
                }
                else
                {
                    if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= item.LevelLimit)
                    {
                        canLevelUp = true;
                    }
                }

                if (canLevelUp
                    && GameManager.gameManager.MissionManager.IsHaveMission(item.MissionID))
                {
                    bool isCombatRedShow = GameManager.gameManager.TheDestinyManager.IsCombatRedShow(item.Id);
                    bool isMeet = isCombatRedShow || (GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= item.AttributeLessId);
                    if (isMeet)
                    {
                        mType = 1;
                        return true;
                    }
                }
            }
        }
        else
        {
            // The next level row id is id * 1000 + level + 1, so entry 3 at level 24 reads row
            // 3025. Cost slots with item id -1 are skipped, and any slot short of items makes
            // isEnough false.
            Shark.FB_DestinyBaseLevelUp item = FB_DestinyBaseLevelUpProvider.Instance.GetDataById(id * 1000 + level + 1);
            if (item != null)
            {
                bool isEnough = true;
                for (int i = 0; i < item.CostItemIdListLength; i++)
                {
                    if (item.GetCostItemIdList(i) != -1
                        && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(item.GetCostItemIdList(i)) < item.GetCostItemCountList(i))
                    {
                        isEnough = false;
                    }
                }
                if (isEnough)
                {
                    mType = 2;
                    return true;
                }
            }

            // A temper counts as possible when the bag holds CostItemNum of the cost item, and
            // either nothing has been tempered yet or some attribute with a real id is below
            // MaxPercent.
            FB_DestinyTemperBase fB_DestinyTemperBase = FB_DestinyTemperBaseProvider.Instance.GetDataById(id);
            if (fB_DestinyTemperBase != null)
            {
                //部位淬炼石的数组
                if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(fB_DestinyTemperBase.CostItemId) >= fB_DestinyTemperBase.CostItemNum)
                {
                    List<int> preDataList = GameManager.gameManager.TheDestinyManager.GetTemperData(id);
                    if (preDataList != null)
                    {
                        if (preDataList.Count == 0)
                        {
                            mType = 3;
                            return true;
                        }

                        if (preDataList.Count > 0)
                        {
                            for (int i = 0; i < preDataList.Count; ++i)
                            {
                                // Temper value i is paired with attribute id i of the row, and an
                                // attribute id of -1 never counts as unfinished.
                                if (preDataList[i] < fB_DestinyTemperBase.MaxPercent && fB_DestinyTemperBase.GetAttrIdList(i) != -1)
                                {
                                    mType = 3;
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            // A culture slot at level 0 qualifies when the total temper count has reached its
            // LimitTemperCount, or the temper is not yet at max, and its cost items are in the
            // bag. With no culture data yet, the five rows id * 1000 + 1 to + 5 are checked in the
            // same way.
            List<int> curCultureLevel = GameManager.gameManager.TheDestinyManager.GetCultureLevel(id);
            int TemperTotalCount = GameManager.gameManager.TheDestinyManager.GetTemperTotalCount(id);
            if (curCultureLevel != null)
            {
                if (curCultureLevel.Count > 0)
                {
                    for (int i = 0; i < curCultureLevel.Count; ++i)
                    {
                        if (curCultureLevel[i] == 0)
                        {
                            FB_DestinyCultureLevelUp fB_DestinyCultureLevelUp = FB_DestinyCultureLevelUpProvider.Instance.GetDataById(id * 1000 + i + 1);
                            if (fB_DestinyCultureLevelUp != null)
                            {
                                if (TemperTotalCount >= fB_DestinyCultureLevelUp.LimitTemperCount
                                    || !GameManager.gameManager.TheDestinyManager.GetTemperIsMax(id))
                                {
                                    if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(fB_DestinyCultureLevelUp.CostItemId) >= fB_DestinyCultureLevelUp.CostItemCount)
                                    {
                                        mType = 4;
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < 5; ++i)
                    {
                        FB_DestinyCultureLevelUp fB_DestinyCultureLevelUp = FB_DestinyCultureLevelUpProvider.Instance.GetDataById(id * 1000 + i + 1);
                        if (fB_DestinyCultureLevelUp != null)
                        {
                            if (TemperTotalCount >= fB_DestinyCultureLevelUp.LimitTemperCount
                                    || !GameManager.gameManager.TheDestinyManager.GetTemperIsMax(id))
                            {
                                if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(fB_DestinyCultureLevelUp.CostItemId) >= fB_DestinyCultureLevelUp.CostItemCount)
                                {
                                    mType = 4;
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
        }
        // Reached only when no check above returned.
        mType = -1;
        return false;
    }

    /// <summary>
    /// First hides every marker and button effect, then recomputes them for CurSelectId alone, so
    /// nothing from a previous entry stays lit. With isFirst it also opens a sub panel: MingPan
    /// when an unlock is available, otherwise MingHun if it can level, otherwise MingYuan if a
    /// temper or culture unlock is possible, and otherwise MingPan for a locked entry or MingHun
    /// for an unlocked one.
    /// </summary>
    private void UpDateRedPoint(bool isFirst = false)
    {
        if (m_RedPoint3 != null && m_RedPoint3.gameObject.activeSelf)
        {
            m_RedPoint3.SetActive(false);
        }

        if (m_RedPoint4 != null && m_RedPoint4.gameObject.activeSelf)
        {
            m_RedPoint4.SetActive(false);
        }

        if (m_RedPoint5 != null && m_RedPoint5.gameObject.activeSelf)
        {
            m_RedPoint5.SetActive(false);
        }

        if (m_RedPoint6 != null && m_RedPoint6.gameObject.activeSelf)
        {
            m_RedPoint6.SetActive(false);
        }

        if (m_RedPoint7 != null && m_RedPoint7.gameObject.activeSelf)
        {
            m_RedPoint7.SetActive(false);
        }

        if (m_RedPoint12 != null && m_RedPoint12.gameObject.activeSelf)
        {
            m_RedPoint12.SetActive(false);
        }

        if (m_ButtonEffectRoot1 != null && m_ButtonEffectRoot1.activeSelf)
        {
            m_ButtonEffectRoot1.SetActive(false);
        }

        if (m_ButtonEffectRoot2 != null && m_ButtonEffectRoot2.activeSelf)
        {
            m_ButtonEffectRoot2.SetActive(false);
        }

        if (m_RedPoint7_Pan != null && m_RedPoint7_Pan.activeSelf)
        {
            m_RedPoint7_Pan.SetActive(false);
        }

        bool isMingPanNotActive = false;//是否有可激活的碎片
        bool CanMingHunUp = false;
        bool CanMingYuanUp = false;
        //检查可激活的碎片
        if (FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId - 1) == null)
        {
            // The unlock test here checks the player level against LevelLimit with no YuanShen
            // branch. isMingPanNotActive is set from mission and level alone, while the combat
            // result only drives m_RedPoint7_Pan.
            FB_DestinyBase item = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
            if (item != null
                && GameManager.gameManager.MissionManager.IsHaveMission(item.MissionID)
                && GameManager.gameManager.PlayerDataPool.AttrData.Level >= item.LevelLimit)
            {
                isMingPanNotActive = true;

                bool isCombatRedShow = GameManager.gameManager.TheDestinyManager.IsCombatRedShow(CurSelectId);
                bool isMeet = isCombatRedShow || GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= item.AttributeLessId;
                if (m_RedPoint7_Pan != null
                    && m_RedPoint7_Pan.activeSelf != isMeet)
                {
                    m_RedPoint7_Pan.SetActive(isMeet);
                }
            }
        }

        //检查命魂是否可以升级
        int level = GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId);
        if (level == 0)
        {
            //检查是否可以解锁
            FB_DestinyBase item = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
            // A later entry needs the previous entry unlocked, the player level and the mission
            // before its unlock marker is considered.
            if (item != null
                && GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId - 1) > 0
                && GameManager.gameManager.PlayerDataPool.AttrData.Level >= item.LevelLimit
                && GameManager.gameManager.MissionManager.IsHaveMission(item.MissionID))
            {
                isMingPanNotActive = true;
                bool isCombatRedShow = GameManager.gameManager.TheDestinyManager.IsCombatRedShow(CurSelectId);
                bool isMeet = isCombatRedShow || GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= item.AttributeLessId;
                if (m_RedPoint7_Pan != null
                    && m_RedPoint7_Pan.activeSelf != isMeet)
                {
                    m_RedPoint7_Pan.SetActive(isMeet);
                }
            }
        }
        else
        {
            //命魂升级
            Shark.FB_DestinyBaseLevelUp item = FB_DestinyBaseLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + level + 1);
            // Same next row id scheme as in IsMeetCondition: CurSelectId * 1000 + level + 1.
            if (item != null)
            {
                bool isEnough = true;
                for (int i = 0; i < item.CostItemIdListLength; i++)
                {
                    if (item.GetCostItemIdList(i) != -1
                        && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(item.GetCostItemIdList(i)) < item.GetCostItemCountList(i))
                    {
                        isEnough = false;
                    }
                }
                if (isEnough)
                {
                    if (m_RedPoint3 != null) m_RedPoint3.SetActive(true);
                    if (m_RedPoint4 != null) m_RedPoint4.SetActive(true);
                    if (m_RedPoint7 != null) m_RedPoint7.SetActive(true);
                    if (m_ButtonEffectRoot1 != null) m_ButtonEffectRoot1.SetActive(true);
                    CanMingHunUp = true;
                }
            }

            //命源升级
            //部位淬炼石
            FB_DestinyTemperBase fB_DestinyTemperBase = FB_DestinyTemperBaseProvider.Instance.GetDataById(CurSelectId);
            //保存部位淬炼石的数组
            List<int> preDataList = GameManager.gameManager.TheDestinyManager.GetTemperData(CurSelectId);
            
            if (preDataList != null)
            {
                // Writes the NotMaxTemper field, not a local. An empty list counts as not at max.
                NotMaxTemper = preDataList.Count == 0;
                
                for (int i = 0; i < preDataList.Count; i++)
                {
                    if (fB_DestinyTemperBase != null
                        && preDataList[i] < fB_DestinyTemperBase.MaxPercent 
                        && fB_DestinyTemperBase.GetAttrIdList(i) != -1)
                    {
                        NotMaxTemper = true;
                    }
                }
            }

            // The temper markers need both room left and enough cost items in the bag.
            if (NotMaxTemper 
                && fB_DestinyTemperBase != null
                && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(fB_DestinyTemperBase.CostItemId) >= fB_DestinyTemperBase.CostItemNum)
            {
                if (m_RedPoint5 != null) m_RedPoint5.SetActive(true);
                if (m_RedPoint6 != null) m_RedPoint6.SetActive(true);
                if (m_RedPoint12 != null) m_RedPoint12.SetActive(true);
                if (m_ButtonEffectRoot2 != null) m_ButtonEffectRoot2.SetActive(true);
                CanMingYuanUp = true;
            }

            //淬炼项
            List<int> curCultureLevel = GameManager.gameManager.TheDestinyManager.GetCultureLevel(CurSelectId);
            int TemperTotalCount = GameManager.gameManager.TheDestinyManager.GetTemperTotalCount(CurSelectId);
            // Culture slot markers reuse m_RedPoint5 and m_RedPoint6 but do not touch m_RedPoint12
            // or the second button effect, which depend on the temper check alone.
            if (curCultureLevel != null && curCultureLevel.Count > 0)
            {
                for (int i = 0; i < curCultureLevel.Count; ++i)
                {
                    if (curCultureLevel[i] == 0)
                    {
                        Shark.FB_DestinyCultureLevelUp fB_DestinyCultureLevelUp = FB_DestinyCultureLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + i + 1);
                        if (fB_DestinyCultureLevelUp != null)
                        {
                            if (TemperTotalCount >= fB_DestinyCultureLevelUp.LimitTemperCount
                                || !GameManager.gameManager.TheDestinyManager.GetTemperIsMax(CurSelectId))
                            {
                                if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(fB_DestinyCultureLevelUp.CostItemId) >= fB_DestinyCultureLevelUp.CostItemCount)
                                {
                                    if (m_RedPoint5 != null) m_RedPoint5.SetActive(true);
                                    if (m_RedPoint6 != null) m_RedPoint6.SetActive(true);
                                    CanMingYuanUp = true;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < 5; ++i)
                {
                    Shark.FB_DestinyCultureLevelUp fB_DestinyCultureLevelUp = FB_DestinyCultureLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + i + 1);
                    if (fB_DestinyCultureLevelUp != null)
                    {
                        if (TemperTotalCount >= fB_DestinyCultureLevelUp.LimitTemperCount
                            || !GameManager.gameManager.TheDestinyManager.GetTemperIsMax(CurSelectId))
                        {
                            if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(fB_DestinyCultureLevelUp.CostItemId) >= fB_DestinyCultureLevelUp.CostItemCount)
                            {
                                if (m_RedPoint5 != null) m_RedPoint5.SetActive(true);
                                if (m_RedPoint6 != null) m_RedPoint6.SetActive(true);
                                CanMingYuanUp = true;
                            }
                        }
                    }
                }
            }
        }

        // Only callers that pass isFirst (UpdateDetailPanel and GoNextAndPreUE) let this method
        // switch sub panels. The other callers only refresh markers.
        if (isFirst)
        {
            if (isMingPanNotActive)
            {
                OpenMingPanPanelDeActiveBtnClick();
            }
            else
            {
                if (CanMingHunUp)
                {
                    MingHunUeOfRedPoint();
                }
                else if (CanMingYuanUp)
                {
                    MingYuanUeOfRedPoint();
                }
                else
                {
                    // level still holds the value read above, so an entry with nothing to do opens
                    // MingPan when locked and MingHun when unlocked.
                    if (level == 0)
                    {
                        OpenMingPanPanelDeActiveBtnClick();
                    }
                    else if (level > 0)
                    {
                        MingHunUeOfRedPoint();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Refreshes every list entry, not only the selected one; bound to the temper red point event.
    /// </summary>
    private void UpdatePageRedPoint()
    {
        foreach (var item in natalChartItemDic)
        {
            item.Value.UpdateItem();
        }
    }

    /// <summary>
    /// Reads the first and last ids of the type 3 list directly, so that list must not be empty.
    /// Builds the combat widget, the item controls, the five skill slot parents and the culture
    /// slots.
    /// </summary>
    private void InitPanel()
    {
        //初始化战斗力
        GameObject go1 = NGUITools.AddChild(m_CombatParent, m_CombatPrefab, false);
        CombatList = this.CheckAndAddComp<CombatShow>(go1);

        LimitTemperCountList = new List<int>();

        List<Shark.FB_DestinyBase> itemList = GameManager.gameManager.TheDestinyManager.GetDestinyBaseList(3);
        ChartFirstId = itemList[0].Id;
        ChartLastId = itemList[itemList.Count - 1].Id;

        tweenScale1_minghun = m_MingHunCloseShowBtn.GetComponent<TweenScale>();
        tweenScale1_mingyuan = m_MingYuanCloseShowBtn.GetComponent<TweenScale>();
        tweenAlpha_mingpan = m_SuiPianPanel.GetComponent<TweenAlpha>();
        m_MingPanUIPanel = m_SuiPianPanel.GetComponent<UIPanel>();

        //碎片界面的道具
        if (ItemCtrls == null)
        {
            ItemCtrls = new List<UIItemCtrl>();
        }
        else
        {
            ItemCtrls.Clear();
        }
        // Item controls follow the child order of m_ItemRootTr, and ShowMingHunPanel relies on
        // that when it maps cost slot i to child i.
        for (int i = 0; i < m_ItemRootTr.childCount; i++)
        {
            GameObject go = m_ItemRootTr.GetChild(i).gameObject;
            ItemCtrls.Add(this.CheckAndAddComp<UIItemCtrl>(go));
        }

        //淬炼界面的道具
        ChuiLianItemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_ChuiLianSquareItem);

        BitNum = Utils.GetBitNumOfItemShowTypeList(11000);//道具角标显示类型,物品展示中心配置，道具非绑定显示角标

        //命魂界面的技能
        Transform skillParent = m_MingHunSkillRoot.transform;
        // The skill root must have at least five children.
        for (int i = 0; i < 5; i++)
        {
            skillParentArr[i] = skillParent.GetChild(i).gameObject;
        }

        //淬炼界面的5个属性
        Transform parent = m_CuiLianRoot.transform;
        // One culture slot per child of m_CuiLianRoot, and CuiLianAttr holds five, so the root may
        // have at most five children. Each slot gets its star index and a name string and icon
        // picked by index, all sharing one background sprite.
        for (int i = 0; i < parent.childCount; i++)
        {
            string bgName = "";
            string iconName = "";

            GameObject go = MonoBehaviour.Instantiate(m_CuiLianPrefab, parent.GetChild(i));
            CuiLianAttr[i] = this.CheckAndAddComp<DestinyCuiLian>(go);
            CuiLianAttr[i].SetStar(i);

            bgName = "NC_CuiLianBg_houtian";
            switch (i)
            {
                case 0:
                    CuiLianAttr[i].SetName(StrDictionary.GetClientDictionaryString(160049));
                    iconName = "NC_CuiLianIcon_houtian";
                    break;
                case 1:
                    CuiLianAttr[i].SetName(StrDictionary.GetClientDictionaryString(160050));
                    iconName = "NC_CuiLianIcon_xiantian";
                    break;
                case 2:
                    CuiLianAttr[i].SetName(StrDictionary.GetClientDictionaryString(160051));
                    iconName = "NC_CuiLianIcon_taiji";
                    break;
                case 3:
                    CuiLianAttr[i].SetName(StrDictionary.GetClientDictionaryString(160052));
                    iconName = "NC_CuiLianIcon_wuji";
                    break;
                case 4:
                    CuiLianAttr[i].SetName(StrDictionary.GetClientDictionaryString(160053));
                    iconName = "NC_CuiLianIcon_hundun";
                    break;
            }
            CuiLianAttr[i].SetSprite(bgName, iconName);
        }

        // Seeds each spirit's previous temper snapshot with its current data, so the first
        // comparison in ShowChuiLianSubPanel starts from the data present at open time.
        var spiritList = GameManager.gameManager.TheDestinyManager.GetDestinyBaseList(3);
        for (int i = 0; i < spiritList.Count; i++)
        {
            GameManager.gameManager.TheDestinyManager.SetPreviousTemperData(spiritList[i].Id, GameManager.gameManager.TheDestinyManager.GetTemperData(spiritList[i].Id));
        }

        // The button on the MingPan skill icon is disabled, so that icon does not react to clicks.
        m_Skill.gameObject.GetComponent<UIButton>().isEnabled = false;

        MonoBehaviour.Instantiate(m_ButtonEffectPrefab, m_ButtonEffectRoot1.transform);
        MonoBehaviour.Instantiate(m_ButtonEffectPrefab, m_ButtonEffectRoot2.transform);
    }

    /// <summary>
    /// Index 1 is MingPan, 2 is MingHun and 3 is MingYuan; any other value changes nothing. MingHun
    /// and MingYuan get the slide-in, a close button pulse and a full redraw. MingPan only hides
    /// the others and zeroes the culture slot scale.
    /// </summary>
    private void SwitchPanel(int index)
    {
        switch (index)
        {
            case 1:
                m_SuiPianPanel.SetActive(true);
                m_MingHunPanel.SetActive(false);
                m_MingYuanPanel.SetActive(false);
                m_CuiLianRoot.SetActive(false);
                m_MingHunSkillRoot.SetActive(false);
                ResetCuiLianItemScale();
                break;
            case 2:
                m_SuiPianPanel.SetActive(false);
                m_MingYuanPanel.SetActive(false);
                m_MingHunPanel.SetActive(true);
                m_MingHunSkillRoot.SetActive(true);
                UIAnimationUtil.Animation_ShowDestiny(m_MingHunPanel, 700, 0.4f);
                SetTweenScaleValue(tweenScale1_minghun);
                ShowMingHunPanel();
                break;
            case 3:
                m_SuiPianPanel.SetActive(false);
                m_MingHunPanel.SetActive(false);
                m_MingYuanPanel.SetActive(true);
                m_MingHunSkillRoot.SetActive(false);
                ResetCuiLianItemScale();
                UIAnimationUtil.Animation_ShowDestiny(m_MingYuanPanel, 700, 0.4f);
                SetTweenScaleValue(tweenScale1_mingyuan);
                ShowMingYuanPanel();
                ShowCuiLianItem();
                break;
        }
    }

    private void CheckToClose()
    {
    }

    /// <summary>
    /// Hides every panel, fades the MingPan panel in for one frame, then swaps to MingHun with its
    /// slide-in. The red point path uses this instead of SwitchPanel(2).
    /// </summary>
    private IEnumerator ShowMingHunUE()
    {
        m_SuiPianPanel.SetActive(false);
        m_MingYuanPanel.SetActive(false);
        m_MingHunPanel.SetActive(false);
        m_MingPanUIPanel.alpha = 0;
        m_CuiLianRoot.gameObject.SetActive(false);

        ShowMingPanPanel();
        m_SuiPianPanel.gameObject.SetActive(true);
        tweenAlpha_mingpan.ResetToBeginning();
        tweenAlpha_mingpan.PlayForward();//------------播放上面的动画

        ResetCuiLianItemScale();

        yield return null;

        m_SuiPianPanel.SetActive(false);

        ShowMingHunPanel();

        m_MingHunSkillRoot.SetActive(true);
        m_MingHunPanel.SetActive(true);
        UIAnimationUtil.Animation_ShowDestiny(m_MingHunPanel, 700, 0.4f);
        SetTweenScaleValue(tweenScale1_minghun);
    }

    /// <summary>
    /// Same one-frame MingPan fade as ShowMingHunUE, ending on MingYuan with the culture slots
    /// scaled in.
    /// </summary>
    private IEnumerator ShowMingYuanUE()
    {
        m_SuiPianPanel.SetActive(false);
        m_MingYuanPanel.SetActive(false);
        m_MingHunPanel.SetActive(false);
        m_MingPanUIPanel.alpha = 0;
        m_CuiLianRoot.gameObject.SetActive(false);

        ShowMingPanPanel();
        m_SuiPianPanel.gameObject.SetActive(true);
        tweenAlpha_mingpan.ResetToBeginning();
        tweenAlpha_mingpan.PlayForward();//------------播放上面的动画

        ResetCuiLianItemScale();

        yield return null;

        m_SuiPianPanel.SetActive(false);

        ShowMingYuanPanel();
        ShowCuiLianItem();
        m_MingYuanPanel.SetActive(true);
        UIAnimationUtil.Animation_ShowDestiny(m_MingYuanPanel, 700, 0.4f);
        SetTweenScaleValue(tweenScale1_mingyuan);
    }

    /// <summary>
    /// Shows the pressed sprite for the chosen sub panel (2 for MingHun, 3 for MingYuan) and the
    /// normal button for the other one; 1 shows both buttons in their normal state.
    /// </summary>
    private void SetSelectButtonState(int index)
    {
        switch (index)
        {
            case 1:
                m_OpenMingHunDeActiveBtn.gameObject.SetActive(true);
                m_OpenMingHunActiveBtn.gameObject.SetActive(false);
                m_OpenMingYuanDeActiveBtn.gameObject.SetActive(true);
                m_OpenMingYuanActiveBtn.gameObject.SetActive(false);
                break;
            case 2:
                m_OpenMingHunDeActiveBtn.gameObject.SetActive(false);
                m_OpenMingHunActiveBtn.gameObject.SetActive(true);
                m_OpenMingYuanDeActiveBtn.gameObject.SetActive(true);
                m_OpenMingYuanActiveBtn.gameObject.SetActive(false);
                break;
            case 3:
                m_OpenMingHunDeActiveBtn.gameObject.SetActive(true);
                m_OpenMingHunActiveBtn.gameObject.SetActive(false);
                m_OpenMingYuanDeActiveBtn.gameObject.SetActive(false);
                m_OpenMingYuanActiveBtn.gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Both arrows are shown first, then hidden when the table has no row at CurSelectId - 1 or
    /// CurSelectId + 1. ShowMingPanPanel also hides them at the ends of the type 3 list.
    /// </summary>
    private void SetPreAndNextBtnState()
    {
        //保证左右按钮的显示
        if (!m_GoPreBtn.gameObject.activeSelf)
        {
            m_GoPreBtn.gameObject.SetActive(true);
        }

        if (FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId - 1) == null)
        {
            m_GoPreBtn.gameObject.SetActive(false);
        }

        if (!m_GoNextBtn.gameObject.activeSelf)
        {
            m_GoNextBtn.gameObject.SetActive(true);
        }

        if (FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId + 1) == null)
        {
            m_GoNextBtn.gameObject.SetActive(false);
        }
    }

    //设置动画
    private void SetTweenScaleValue(TweenScale scale)
    {
        // Plays one pulse from full scale toward 0.8 and back, because the curve runs 0, 1, 0 and
        // the tween ends where it began. onFinished is cleared so callbacks from earlier uses of
        // the tween do not fire. One second later ShowBreathCloseBtn sets up a looping pulse.
        scale.onFinished.Clear();

        scale.from = Vector3.one;
        scale.to = new Vector3(0.8f, 0.8f, 0.8f);
        scale.animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(0.5f, 1f, 0f, 0f), new Keyframe(1f, 0f, 0, 0f));
        scale.duration = 0.3f;
        scale.delay = 0.5f;

        scale.ResetToBeginning();
        scale.Play();

        AddAndProcessCoroutine(ShowBreathCloseBtn(scale));
    }

    /// <summary>
    /// Looping breath: 2 second cycles toward 0.9 scale with the same 0, 1, 0 curve, after a 0.5
    /// second delay.
    /// </summary>
    private IEnumerator ShowBreathCloseBtn(TweenScale scale)
    {
        yield return new WaitForSeconds(1f);

        scale.from = Vector3.one;
        scale.to = new Vector3(0.9f, 0.9f, 0.9f);
        scale.animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(0.5f, 1f, 0f, 0f), new Keyframe(1f, 0f, 0, 0f));
        scale.style = UITweener.Style.Loop;
        scale.duration = 2f;
        scale.delay = 0.5f;

        scale.ResetToBeginning();
        scale.Play();
    }

    /// <summary>
    /// Scales the culture slots out if MingYuan was open, then waits 0.2 seconds for the close
    /// animation before clearing both close guards and fading MingPan in. CloseMingHunShowBtnClick
    /// passes true, which restores the MingHun normal button; false restores the MingYuan one.
    /// </summary>
    private IEnumerator DelayShowMingPanPanel(bool isMingYuan)
    {
        if (openPanelType == OpenPanelType.MingYuanPanel)
        {
            ShowCuiLianItemReverse();
        }

        yield return new WaitForSeconds(0.2f);

        IsCloseingMingYuan = false;
        IsCloseingMingHun = false;

        ShowMingPanPanel();
        m_SuiPianPanel.gameObject.SetActive(true);
        tweenAlpha_mingpan.ResetToBeginning();
        tweenAlpha_mingpan.PlayForward();//------------播放上面的动画

        if (isMingYuan)
        {
            m_OpenMingHunDeActiveBtn.gameObject.SetActive(true);
            m_OpenMingHunActiveBtn.gameObject.SetActive(false);
        }
        else
        {
            m_OpenMingYuanDeActiveBtn.gameObject.SetActive(true);
            m_OpenMingYuanActiveBtn.gameObject.SetActive(false);
        }

        
    }

    private void TabCenterBtnClick()
    {
        switch (openPanelType)
        {
            case OpenPanelType.MingHunPanel:
                CloseMingHunShowBtnClick();
                break;
            case OpenPanelType.MingYuanPanel:
                CloseMingYuanShowBtnClick();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Rotates the tab with type 3, plays the close animation and hides the MingPan panel at once.
    /// DelayShowMingPanPanel shows it again after its wait.
    /// </summary>
    private void CloseMingHunShowBtnClick()
    {
        if (IsCloseingMingHun)
        {
            return;
        }

        ChangeTabCenterAni(3);
        IsCloseingMingHun = true;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIAnimationUtil.Animation_CloseDestiny(m_MingHunPanel, 700, 0.4f, 0.3f);
        m_MingPanUIPanel.alpha = 0;
        AddAndProcessCoroutine(DelayShowMingPanPanel(true));
    }

    /// <summary>
    /// Same sequence as CloseMingHunShowBtnClick, with tab rotation type 2.
    /// </summary>
    private void CloseMingYuanShowBtnClick()
    {
        if (IsCloseingMingYuan)
        {
            return;
        }

        IsCloseingMingYuan = true;

        ChangeTabCenterAni(2);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIAnimationUtil.Animation_CloseDestiny(m_MingYuanPanel, 700, 0.4f, 0.3f);
        m_MingPanUIPanel.alpha = 0;
        AddAndProcessCoroutine(DelayShowMingPanPanel(false));
    }

    /// <summary>
    /// Opens MingPan with both sub panel buttons in their normal state.
    /// </summary>
    private void OpenMingPanPanelDeActiveBtnClick()
    {
        SwitchPanel(1);
        SetSelectButtonState(1);
        ShowMingPanPanel();
    }

    /// <summary>
    /// When leaving MingYuan, the culture slots scale out before SwitchPanel(2) hides that panel.
    /// ShowMingHunPanel runs a second time here, after the call inside SwitchPanel.
    /// </summary>
    private void OpenMingHunPanelDeActiveBtnClick()
    {
        ChangeTabCenterAni(4);

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (openPanelType == OpenPanelType.MingYuanPanel)
        {
            ShowCuiLianItemReverse();
        }

        SwitchPanel(2);
        SetSelectButtonState(2);
        ShowMingHunPanel();

        tweenRotation.PlayForward();

        UpDateRedPoint();
    }

    /// <summary>
    /// Red point path into MingHun through the one-frame ShowMingHunUE sequence, with no tab
    /// rotation.
    /// </summary>
    private void MingHunUeOfRedPoint()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        AddAndProcessCoroutine(ShowMingHunUE());
        SetSelectButtonState(2);
    }

    private void OpenMingYuanPanelDeActiveBtnClick()
    {
        // MingYuan requires bit 518 of FunctionOpen. Without it, the locked tip of function row
        // 518 is shown and nothing else changes.
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 518))
        {
            var data = FB_FunctionBaseProvider.Instance.GetDataById(518);
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(data.LockedTipsID));
            return;
        }

        ChangeTabCenterAni(1);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SwitchPanel(3);
        SetSelectButtonState(3);
        UpDateRedPoint();
    }

    private void MingYuanUeOfRedPoint()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        AddAndProcessCoroutine(ShowMingYuanUE());
        SetSelectButtonState(3);
    }

    /// <summary>
    /// Steps to the previous id unless CurSelectId is already at ChartFirstId, redraws the open sub
    /// panel for it, and selects the matching list entry. Ids step by one, so an id missing from
    /// natalChartItemDic is drawn but not selected.
    /// </summary>
    private void GoPreBtnClick()
    {
        if (gameObject == null)
        {
            return;
        }

        ChangeTabCenterAni(0);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (CurSelectId > ChartFirstId)
        {
            CurSelectId--;
        }

        GoNextAndPreUE();

        if (natalChartItemDic.ContainsKey(CurSelectId))
        {
            natalChartItemDic[CurSelectId].OnClick();
        } 
    }

    /// <summary>
    /// Mirror of GoPreBtnClick. The true argument makes the tab rotation play in reverse.
    /// </summary>
    private void GoNextBtnClick()
    {
        if (gameObject == null)
        {
            return;
        }

        ChangeTabCenterAni(0, true);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (CurSelectId < ChartLastId)
        {
            CurSelectId++;
        }

        GoNextAndPreUE();

        if (natalChartItemDic.ContainsKey(CurSelectId))
        {
            natalChartItemDic[CurSelectId].OnClick();
        }
    }

    /// <summary>
    /// Redraws whichever sub panel is open for the new CurSelectId and replays its entry effects.
    /// It then calls UpDateRedPoint(true), which may move to another sub panel when the new entry
    /// has something to do there.
    /// </summary>
    private void GoNextAndPreUE()
    {
        switch (openPanelType)
        {
            case OpenPanelType.MingPanPanel:
                ShowMingPanPanel();
                break;
            case OpenPanelType.MingHunPanel:
                ResetCuiLianItemScale();
                ShowMingHunPanel();
                m_MingPanUIPanel.alpha = 0;
                m_CuiLianRoot.gameObject.SetActive(false);
                if (openPanelType == OpenPanelType.MingHunPanel)
                {
                    m_SuiPianPanel.gameObject.SetActive(true);
                    tweenAlpha_mingpan.ResetToBeginning();
                    tweenAlpha_mingpan.PlayForward();//------------播放上面的动画,炫技特效
                }

                m_SuiPianPanel.SetActive(false);
                SetTweenScaleValue(tweenScale1_minghun);
                break;
            case OpenPanelType.MingYuanPanel:
                openPanelType = OpenPanelType.MingYuanPanel;
                ShowCuiLianItemReverse();
                ShowMingYuanPanel();
                m_MingPanUIPanel.alpha = 0;
                if (openPanelType == OpenPanelType.MingYuanPanel)
                {
                    m_SuiPianPanel.gameObject.SetActive(true);
                    tweenAlpha_mingpan.ResetToBeginning();
                    tweenAlpha_mingpan.PlayForward();//------------播放上面的动画
                }

                m_SuiPianPanel.SetActive(false);
                m_CuiLianRoot.gameObject.SetActive(true);
                ShowCuiLianItem();
                SetTweenScaleValue(tweenScale1_mingyuan);
                break;
        }

        UpDateRedPoint(true);
        IsShowingNextAndPreUE = false;
    }

    // 切换Tab的UE处理,分为主界面退出（changeType为0）,命魂界面（changetype为1）,命源界面（changtype为2）故此类推

    private bool PreNext = true;

    /// <summary>
    /// The click handlers pass 0 for prev/next, 1 when opening MingYuan, 2 when closing MingYuan, 3
    /// when closing MingHun and 4 when opening MingHun. When the direction flips between prev and
    /// next, both counters are bumped first, which changes the parity used below. Every case sets
    /// from and to angles on the one shared tweenRotation.
    /// </summary>
    private void ChangeTabCenterAni(int changeType, bool IsNext = false) 
    {
        if (PreNext != IsNext)
        {
            UeCount2 ++;
            UeCount ++;
        }

        PreNext = IsNext;

        switch (changeType)
        { 
            case 0:
                switch (openPanelType)
                {
                    case OpenPanelType.MingPanPanel:
                        // On MingPan the tab alternates between the half turns -45 to 135 and 135
                        // to 315, picked by UeCount parity. On the sub panels it alternates
                        // between 0 to 180 and 180 to 360, picked by UeCount2.
                        if (UeCount % 2 == 0)
                        {
                            tweenRotation.from = new Vector3(0, 0, -45);
                            tweenRotation.to = new Vector3(0, 0, 135);
                        }
                        else
                        {
                            tweenRotation.from = new Vector3(0, 0, 135);
                            tweenRotation.to = new Vector3(0, 0, 315);
                        }
                        UeCount ++;
                        break;
                    case OpenPanelType.MingHunPanel:
                    case OpenPanelType.MingYuanPanel:
                        if (UeCount2 % 2 == 0)
                        {
                            tweenRotation.from = new Vector3(0, 0, 0);
                            tweenRotation.to = new Vector3(0, 0, 180);
                        }
                        else
                        {
                            tweenRotation.from = new Vector3(0, 0, 180);
                            tweenRotation.to = new Vector3(0, 0, 360);
                        }
                        UeCount2 ++;
                    break;
                }

                // Next plays the same half turn backwards.
                if (IsNext)
                {
                    tweenRotation.PlayReverse();
                }
                else
                {
                    tweenRotation.PlayForward();
                }
                tweenRotation.ResetToBeginning();
                break;

            //打开命魂时，调整角度
            case 1:
                // While the MingHun button shows pressed, the turn depends on UeCount2 parity;
                // otherwise the tab turns from 135 to 270.
                if (m_OpenMingHunActiveBtn.gameObject.activeSelf)
                {
                    if (UeCount2 % 2 == 1)
                    {
                        tweenRotation.from = new Vector3(0, 0, 0);
                        tweenRotation.to = new Vector3(0, 0, -90);
                    }
                    else
                    {
                        tweenRotation.from = new Vector3(0, 0, 180);
                        tweenRotation.to = new Vector3(0, 0, 90);
                    }
                }
                else
                {
                    tweenRotation.from = new Vector3(0, 0, 135);
                    tweenRotation.to = new Vector3(0, 0, 270);
                }
                tweenRotation.PlayForward();
                tweenRotation.ResetToBeginning();
                break;

            //切换命魂或命源时，调整角度
            case 2:
                if (UeCount2 % 2 == 1)
                {
                    tweenRotation.from = new Vector3(0, 0, 270);
                    tweenRotation.to = new Vector3(0, 0, 135);
                }
                else
                {
                    tweenRotation.from = new Vector3(0, 0, 360);
                    tweenRotation.to = new Vector3(0, 0, 135);
                }
                // Sets UeCount2 to 1, so the following sub panel turns start from a known parity.
                UeCount2 = 1;
                tweenRotation.PlayForward();
                tweenRotation.ResetToBeginning();
                break;

            //命魂或命源切换总开关
            case 3:
                tweenRotation.from = new Vector3(0, 0, 135);
                tweenRotation.to = new Vector3(0, 0, 0);
                tweenRotation.PlayReverse();
                tweenRotation.ResetToBeginning();
                break;

            //命魂或命源切换总开关
            case 4:
                // LastCount2 equal to UeCount2 means no counter changed since the last call, so
                // the turn starts from -90.
                if (m_OpenMingYuanActiveBtn.gameObject.activeSelf)
                {
                    if (LastCount2 == UeCount2)
                    {
                        tweenRotation.from = new Vector3(0, 0, -90);
                        tweenRotation.to = new Vector3(0, 0, 0);
                    }
                    else if (UeCount2 % 2 == 1)
                    {
                        tweenRotation.from = new Vector3(0, 0, 90);
                        tweenRotation.to = new Vector3(0, 0, 180);
                    }
                    else
                    {
                        tweenRotation.from = new Vector3(0, 0, 0);
                        tweenRotation.to = new Vector3(0, 0, 90);
                    }
                }
                else
                {
                    tweenRotation.from = new Vector3(0, 0, 135);
                    tweenRotation.to = new Vector3(0, 0, 0);
                }

                tweenRotation.PlayForward();
                tweenRotation.ResetToBeginning();
                break;
        }

        // Kept for the type 4 comparison on the next call.
        LastCount2 = UeCount2;
    }

    /// <summary>
    /// Sends the request to enter the challenge scene for the selected entry.
    /// </summary>
    private void GoChallengeBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        CG_RequestArtifactCopyScene getReqMsg = new CG_RequestArtifactCopyScene();
        getReqMsg.ArtifactId = CurSelectId;
        NetworkSystem.Instance.SendMessage(getReqMsg);
    }

    /// <summary>
    /// At level 0 this only shows a tip naming the copy scene where the entry is obtained.
    /// Otherwise the next level row must exist and its cost items must be in the bag; if not, a tip
    /// shows and nothing is sent. Effects play before the request goes out, using the values
    /// ShowMingHunPanel left in curAttrValue and nextAttrValue.
    /// </summary>
    private void BreakOutBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int level = GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId);
        if (level == 0)
        {
            Shark.FB_DestinyBase item = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
            var copyScene = FB_CopySceneLimitProvider.Instance.GetDataById(item.CopySceneID);
            MessageTipManager.ShowTips(160020, copyScene.Name);
        }
        else
        {
            FB_DestinyBaseLevelUp item = FB_DestinyBaseLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + level + 1);
            if (item == null)
            {
                return;
            }

            for (int i = 0; i < item.CostItemIdListLength; i++)
            {
                if (item.GetCostItemIdList(i) != -1
                    && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(item.GetCostItemIdList(i)) < item.GetCostItemCountList(i))
                {
                    MessageTipManager.ShowTips(160021);
                    return;
                }
            }

            // Attribute rows start at child 1, and child 0 is the level row. Child 3 flashes only
            // when its attribute, index 2, rises at the next level; every other active child
            // always flashes.
            for (int i = 0; i < m_AttrListTr.childCount; i++)
            {
                GameObject go = m_AttrListTr.GetChild(i).gameObject;
                if (go.activeSelf)
                {
                    if (i == 3)
                    {
                        if (nextAttrValue[i - 1] > curAttrValue[i - 1])
                        {
                            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01", go, 0, "BSkillEffect", 2000);
                        }
                    }
                    else 
                    {
                        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01", go, 0, "BSkillEffect", 2000);
                    }
                }
            }

            // Reaching level 25, 50, 75 or 100 plays the milestone effect on skill slots 1 to 4 in
            // turn; other levels play the plain level effect.
            switch (level + 1)
            {
                case 25:
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tianming_07", m_LeftEffectRoot01, 0, "LevelUpEffect", 1500);
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tianming_014", skillParentArr[1], 0, "SkillEffect", 1500);
                    break;
                case 50:
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tianming_07", m_LeftEffectRoot01, 0, "LevelUpEffect", 1500);
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tianming_014", skillParentArr[2], 0, "SkillEffect", 1500);
                    break;
                case 75:
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tianming_07", m_LeftEffectRoot01, 0, "LevelUpEffect", 1500);
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tianming_014", skillParentArr[3], 0, "SkillEffect", 1500);
                    break;
                case 100:
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tianming_07", m_LeftEffectRoot01, 0, "LevelUpEffect", 1500);
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tianming_014", skillParentArr[4], 0, "SkillEffect", 1500);
                    break;
                default:
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tianming_06", m_LeftEffectRoot01, 0, "LevelUpEffect", 1500);
                    break;
            }

            CG_LevelUpDestiny getReqMsg = new CG_LevelUpDestiny();
            getReqMsg.tabId = CurSelectId;
            NetworkSystem.Instance.SendMessage(getReqMsg);
        }
    }

    /// <summary>
    /// A locked entry gets a tip naming its copy scene. Otherwise one temper request is sent if the
    /// bag holds CostItemNum of the temper cost item.
    /// </summary>
    private void ChuiLianBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId) == 0)
        {
            Shark.FB_DestinyBase item = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
            var copyScene = FB_CopySceneLimitProvider.Instance.GetDataById(item.CopySceneID);
            MessageTipManager.ShowTips(160032, copyScene.Name);
            return;
        }

        Shark.FB_DestinyTemperBase fB_DestinyTemperBase = FB_DestinyTemperBaseProvider.Instance.GetDataById(CurSelectId);
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(fB_DestinyTemperBase.CostItemId) < fB_DestinyTemperBase.CostItemNum)
        {
            MessageTipManager.ShowTips(160031);
            return;
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(23035);
        CG_DestinyTemper getReqMsg = new CG_DestinyTemper();
        getReqMsg.TemperId = CurSelectId;
        NetworkSystem.Instance.SendMessage(getReqMsg);
    }

    /// <summary>
    /// Closes UI 506, the id under which this page stores its cache info, then opens UI 82 and
    /// selects m_MissionId in its mission list once it shows.
    /// </summary>
    private void ChangeMissionPanelBtnClick()
    {
        UIManager.CloseUI(506);
        UIManager.ShowUI(82, (bSync, vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SetMissionListSelect, MissionType.Other, m_MissionId, true);
        });
    }

    /// <summary>
    /// Handles a culture slot click that arrives as an event carrying the slot index 0 to 4, and
    /// reads row CurSelectId * 1000 + index + 1. Once temper is at max, the slot still needs the
    /// total temper count to reach its LimitTemperCount. The cost item check follows. The unlock
    /// effect starts at once, and DelayUnLockCuiLianItem sends the request 0.5 seconds later.
    /// </summary>
    private void PeiYuanBtnClick(int index)
    {
        if (GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId) == 0)
        {
            Shark.FB_DestinyBase item = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
            var copyScene = FB_CopySceneLimitProvider.Instance.GetDataById(item.CopySceneID);
            MessageTipManager.ShowTips(160033, copyScene.Name);
            return;
        }

        Shark.FB_DestinyCultureLevelUp fB_DestinyCultureLevelUp = FB_DestinyCultureLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + index + 1);
        if (GameManager.gameManager.TheDestinyManager.GetTemperIsMax(CurSelectId)
            && fB_DestinyCultureLevelUp != null
            && GameManager.gameManager.TheDestinyManager.GetTemperTotalCount(CurSelectId) < fB_DestinyCultureLevelUp.LimitTemperCount)
        {
            MessageTipManager.ShowTips(160034);
            return;
        }
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(fB_DestinyCultureLevelUp.CostItemId) < fB_DestinyCultureLevelUp.CostItemCount)
        {
            MessageTipManager.ShowTips(160035);
            return;
        }

        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TM_mingyuan_05", CuiLianAttr[index].gameObject, 0, "UnLockEffect", 1500);
        AddAndProcessCoroutine(DelayUnLockCuiLianItem(index));
    }

    /// <summary>
    /// CultureIndex is sent as the 0-based slot, while the rows are read with index + 1.
    /// </summary>
    private IEnumerator DelayUnLockCuiLianItem(int index)
    {
        yield return new WaitForSeconds(0.5f);

        CG_DestinyCulture getReqMsg = new CG_DestinyCulture();
        getReqMsg.CultureId = CurSelectId;
        getReqMsg.CultureIndex = index;
        NetworkSystem.Instance.SendMessage(getReqMsg);
    }

    private void CloseCommonItemTips()
    {
        UIManager.CloseUI(470);
    }

    //界面打开初始化函数相关

    //显示命盘界面相关函数
    private void ShowMingPanPanel()
    {
        // Draws MingPan for CurSelectId. An unlocked entry shows the combat widget and the
        // obtained badge. A locked one explains what is missing, choosing between a level gate, a
        // mission jump, or a challenge button with either gold attack requirements or a combat
        // requirement. Each early return leaves the labels written so far in place.
        UpdateComabt();
        SetPreAndNextBtnState();

        openPanelType = OpenPanelType.MingPanPanel;

        Shark.FB_DestinyBase item = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);

        if (item == null)
        {
            return;
        }

        // Both buttons start hidden; only the branch that needs one shows it.
        m_GoGoChallengeBtn.gameObject.SetActive(false);
        m_ChangePanelBtn.gameObject.SetActive(false);

        List<Shark.FB_DestinyBase> itemList = GameManager.gameManager.TheDestinyManager.GetDestinyBaseList(3);

        if (itemList != null 
            && itemList.Count > 0)
        {
            // The first match wins, so an entry that is both first and last in the type 3 list
            // only hides the previous arrow here.
            if (item.Id == itemList[0].Id)
            {
                m_GoPreBtn.gameObject.SetActive(false);
            }
            else if (item.Id == itemList[itemList.Count - 1].Id)
            {
                m_GoNextBtn.gameObject.SetActive(false);
            }
        }

        UIManager.SetLabel(m_LeftFragmentName, item.Name);
        UIManager.SetLabel(m_RightFragmentName, item.SubTitle);
        UIManager.SetLabel(m_FragmentDesc, StrDictionary.GetClientDictionaryString(item.DescId));

        int natalChatLevel = GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId);

        // The MingPan skill icon shows passive skill slot 0, drawn locked while the entry is at
        // level 0.
        DestinySkill skill = this.CheckAndAddComp<DestinySkill>(m_Skill);
        Shark.FB_DestinySkill item2 = FB_DestinySkillProvider.Instance.GetDataById(item.GetPassiveSkillList(0));
        Shark.FB_PassiveSkillBase item3 = FB_PassiveSkillBaseProvider.Instance.GetDataById(item2.PassiveSkillId);
        if (item3 != null)
        {
            skill.InitSkill(item3.Icon, natalChatLevel == 0, 0, CurSelectId, DestinySkillType.MingHunSkill);

            UIManager.SetLabel(m_SkillName, item3.Name);
            UIManager.SetLabel(m_SkillDesc, StrDictionary.GetClientDictionaryString(item3.SkillDescId));
        }

        if (natalChatLevel == 0)
        {
            m_CombatParent.gameObject.SetActive(false);
            m_LockSeal.gameObject.SetActive(true);
            
            m_GetPath01.gameObject.SetActive(true);
            m_GetPath02.gameObject.SetActive(true);
            m_GetPath03.text = "";
            m_GetPath04.text = "";
            m_GetPath05.text = "";

            // Resets the challenge button to its base position on every call, so the 30 unit
            // shifts below do not add up across calls.
            m_GoGoChallengeBtn.transform.localPosition = new Vector3(283.8f, -252f, 0);

            m_PathName.gameObject.SetActive(true);
            m_AlreadyGetBg.SetActive(false);

            UIManager.SetLabel(m_GetPath01, item.Getpath);
            //检查是否可以解锁
            Shark.FB_DestinyBase item1 = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId - 1);
            if (item1 == null)//对当前id的前一个id是否存在
            {
                // First entry of a chain: a failed level gate writes its label and skips the rest.
                // A LevelLimit of 350 or more is shown with 350 taken off under a different
                // string, so a limit of 360 shows 10.
                bool canLevelUp = true;
                if (item.HuaShenLevelLimit > 0)
                {
                    //判断是否达到化神的等级
                    if (GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel < item.HuaShenLevelLimit)
                    {
                        UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160041, item.HuaShenLevelLimit));
                        canLevelUp = false;
                    }
                    
                }
                else if (GameManager.gameManager.PlayerDataPool.AttrData.Level < item.LevelLimit)
                {
                    if (item.LevelLimit < 350)
                    {
                        UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160039, item.LevelLimit));
                    }
                    else
                    {
                        UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160040, item.LevelLimit - 350));
                    }

                    canLevelUp = false;
                }

                if (canLevelUp)
                {
                    // With the mission held, the challenge button shows. If the row sets
                    // GoldAttackIce or GoldAttackFire above -1, each such requirement gets its own
                    // line comparing the player's value with it, and moves the button down 30
                    // units. Otherwise the combat requirement is shown and the combat red flag for
                    // this id is cleared.
                    if (GameManager.gameManager.MissionManager.IsHaveMission(item.MissionID))
                    {
                        m_GoGoChallengeBtn.gameObject.SetActive(true);

                        Shark.FB_DestinyBase fB_DestinyBase = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
                        if (fB_DestinyBase.GoldAttackIce > -1 || fB_DestinyBase.GoldAttackFire > -1)
                        {
                            m_GetPath05.text = StrDictionary.GetClientDictionaryString(160069);
                            if (fB_DestinyBase.GoldAttackIce > -1)
                            {
                                long curVale = GameManager.gameManager.PlayerDataPool.AttrData.GoldAttackIce;
                                if (curVale >= fB_DestinyBase.GoldAttackIce)
                                {
                                    UIManager.SetLabel(m_GetPath03, StrDictionary.GetClientDictionaryString(160067, curVale, GetCombatString(fB_DestinyBase.GoldAttackIce)));
                                }
                                else
                                {
                                    UIManager.SetLabel(m_GetPath03, StrDictionary.GetClientDictionaryString(160068, curVale, GetCombatString(fB_DestinyBase.GoldAttackIce)));
                                }
                                Vector3 pos = m_GoGoChallengeBtn.transform.localPosition;
                                m_GoGoChallengeBtn.transform.localPosition = (pos + new Vector3(0f, -30f, 0));
                            }

                            if (fB_DestinyBase.GoldAttackFire > -1)
                            {
                                long curVale = GameManager.gameManager.PlayerDataPool.AttrData.GoldAttackFire;
                                if (curVale >= fB_DestinyBase.GoldAttackFire)
                                {
                                    UIManager.SetLabel(m_GetPath04, StrDictionary.GetClientDictionaryString(160065, curVale, GetCombatString(fB_DestinyBase.GoldAttackFire)));
                                }
                                else
                                {
                                    UIManager.SetLabel(m_GetPath04, StrDictionary.GetClientDictionaryString(160066, curVale, GetCombatString(fB_DestinyBase.GoldAttackFire)));
                                }
                                Vector3 pos = m_GoGoChallengeBtn.transform.localPosition;
                                m_GoGoChallengeBtn.transform.localPosition = (pos + new Vector3(0f, -30f, 0));
                            }

                            UIManager.SetLabel(m_GetPath02, "");
                            return;
                        }
                        else
                        {
                            long combatValue = fB_DestinyBase.AttributeLessId;
                            if (GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= combatValue)
                            {
                                UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160054, GetCombatString(combatValue)));
                            }
                            else
                            {
                                UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160055, GetCombatString(combatValue)));
                            }
                            GameManager.gameManager.TheDestinyManager.SetCombatRedShow(CurSelectId, false);
                        }

                        return;
                    }
                    else
                    {
                        // Without the mission, a known mission row shows the jump button. Type 0
                        // shows that mission's LowLevel limit and type 1 its name, and m_MissionId
                        // records which mission to jump to. An unknown mission id falls back to
                        // the challenge display.
                        Shark.FB_MissionBase item2111 = FB_MissionBaseProvider.Instance.GetDataById(item.MissionID);
                        if (item2111 != null)
                        {
                            m_ChangePanelBtn.gameObject.SetActive(true);
                            if (item2111.MissionType == 0)
                            {
                                Shark.FB_MissionLimit item4 = FB_MissionLimitProvider.Instance.GetDataById(item2111.LimitID);
                                UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160042, item4.LowLevel));
                                m_MissionId = item.MissionID;
                                return;
                            }
                            else if (item2111.MissionType == 1)
                            {
                                Shark.FB_MissionDictionary itemMission = FB_MissionDictionaryProvider.Instance.GetDataById(item.MissionID);
                                if (itemMission != null)
                                {
                                    UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160043, itemMission.MissionName));
                                    m_MissionId = item.MissionID;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            m_GoGoChallengeBtn.gameObject.SetActive(true);
                            Shark.FB_DestinyBase fB_DestinyBase = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
                            if (fB_DestinyBase.GoldAttackIce > -1 || fB_DestinyBase.GoldAttackFire > -1)
                            {
                                m_GetPath05.text = StrDictionary.GetClientDictionaryString(160069);
                                if (fB_DestinyBase.GoldAttackIce > -1)
                                {
                                    long curVale = GameManager.gameManager.PlayerDataPool.AttrData.GoldAttackIce;
                                    if (curVale >= fB_DestinyBase.GoldAttackIce)
                                    {
                                        UIManager.SetLabel(m_GetPath03, StrDictionary.GetClientDictionaryString(160067, curVale, GetCombatString(fB_DestinyBase.GoldAttackIce)));
                                    }
                                    else
                                    {
                                        UIManager.SetLabel(m_GetPath03, StrDictionary.GetClientDictionaryString(160068, curVale, GetCombatString(fB_DestinyBase.GoldAttackIce)));
                                    }
                                    Vector3 pos = m_GoGoChallengeBtn.transform.localPosition;
                                    m_GoGoChallengeBtn.transform.localPosition = (pos + new Vector3(0f, -30f, 0));
                                }

                                if (fB_DestinyBase.GoldAttackFire > -1)
                                {
                                    long curVale = GameManager.gameManager.PlayerDataPool.AttrData.GoldAttackFire;
                                    if (curVale >= fB_DestinyBase.GoldAttackFire)
                                    {
                                        UIManager.SetLabel(m_GetPath04, StrDictionary.GetClientDictionaryString(160065, curVale, GetCombatString(fB_DestinyBase.GoldAttackFire)));
                                    }
                                    else
                                    {
                                        UIManager.SetLabel(m_GetPath04, StrDictionary.GetClientDictionaryString(160066, curVale, GetCombatString(fB_DestinyBase.GoldAttackFire)));
                                    }
                                    Vector3 pos = m_GoGoChallengeBtn.transform.localPosition;
                                    m_GoGoChallengeBtn.transform.localPosition = (pos + new Vector3(0f, -30f, 0));
                                }

                                UIManager.SetLabel(m_GetPath02, "");
                                return;
                            }
                            else
                            {
                                long combatValue = fB_DestinyBase.AttributeLessId;
                                if (GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= combatValue)
                                {
                                    UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160054, GetCombatString(combatValue)));
                                }
                                else
                                {
                                    UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160055, GetCombatString(combatValue)));
                                }
                                GameManager.gameManager.TheDestinyManager.SetCombatRedShow(CurSelectId, false);
                            }
                            return;
                        }
                    }
                }

            }
            else
            {
                // Later entries: a locked predecessor writes its name into the label, and later
                // branches may overwrite that label.
                if (GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId - 1) == 0)
                {
                    UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160038, item1.Name));
                }

                bool canLevelUp = true;
                if (item.HuaShenLevelLimit > 0)
                {
                    //判断是否达到化神的等级
                    if (GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel < item.HuaShenLevelLimit)
                    {
                        UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160041, item.HuaShenLevelLimit));
                        canLevelUp = false;
                    }
                }
                else if (GameManager.gameManager.PlayerDataPool.AttrData.Level < item.LevelLimit)
                {
                    // The level gate for later entries looks at mission MissionID - 1. If it is
                    // held, the level label shows. If not, that mission's jump label shows when
                    // its row exists, and the level label otherwise.
                    if (GameManager.gameManager.MissionManager.IsHaveMission(item.MissionID - 1))
                    {
                        if (item.LevelLimit < 350)
                        {
                            UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160039, item.LevelLimit));
                        }
                        else
                        {
                            UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160040, item.LevelLimit - 350));
                        }
                    }
                    else
                    {
                        Shark.FB_MissionBase item2112 = FB_MissionBaseProvider.Instance.GetDataById(item.MissionID - 1);
                        if (item2112 != null)
                        {
                            m_ChangePanelBtn.gameObject.SetActive(true);
                            if (item2112.MissionType == 0)
                            {
                                Shark.FB_MissionLimit item4 = FB_MissionLimitProvider.Instance.GetDataById(item2112.LimitID);
                                UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160042, item4.LowLevel));
                                m_MissionId = item.MissionID - 1;
                            }
                            else if (item2112.MissionType == 1)
                            {
                                Shark.FB_MissionDictionary itemMission = FB_MissionDictionaryProvider.Instance.GetDataById(item1.MissionID - 1);
                                if (itemMission != null)
                                {
                                    UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160043, itemMission.MissionName));
                                    m_MissionId = item1.MissionID - 1;
                                }
                            }
                        }
                        else
                        {
                            if (item.LevelLimit < 350)
                            {
                                UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160039, item.LevelLimit));
                            }
                            else
                            {
                                UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160040, item.LevelLimit - 350));
                            }
                        }
                    }
                    canLevelUp = false;
                }

                // Once all gates pass, the same challenge and mission display as on the first
                // entry path runs.
                if (canLevelUp)
                {
                    if (GameManager.gameManager.MissionManager.IsHaveMission(item.MissionID))
                    {
                        m_GoGoChallengeBtn.gameObject.SetActive(true);

                        Shark.FB_DestinyBase fB_DestinyBase = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
                        if (fB_DestinyBase.GoldAttackIce > -1 || fB_DestinyBase.GoldAttackFire > -1)
                        {
                            m_GetPath05.text = StrDictionary.GetClientDictionaryString(160069);
                            if (fB_DestinyBase.GoldAttackIce > -1)
                            {
                                long curVale = GameManager.gameManager.PlayerDataPool.AttrData.GoldAttackIce;
                                if (curVale >= fB_DestinyBase.GoldAttackIce)
                                {
                                    UIManager.SetLabel(m_GetPath03, StrDictionary.GetClientDictionaryString(160067, curVale, GetCombatString(fB_DestinyBase.GoldAttackIce)));
                                }
                                else
                                {
                                    UIManager.SetLabel(m_GetPath03, StrDictionary.GetClientDictionaryString(160068, curVale, GetCombatString(fB_DestinyBase.GoldAttackIce)));
                                }
                                Vector3 pos = m_GoGoChallengeBtn.transform.localPosition;
                                m_GoGoChallengeBtn.transform.localPosition = (pos + new Vector3(0f, -30f, 0));
                            }

                            if (fB_DestinyBase.GoldAttackFire > -1)
                            {
                                long curVale = GameManager.gameManager.PlayerDataPool.AttrData.GoldAttackFire;
                                if (curVale >= fB_DestinyBase.GoldAttackFire)
                                {
                                    UIManager.SetLabel(m_GetPath04, StrDictionary.GetClientDictionaryString(160065, curVale, GetCombatString(fB_DestinyBase.GoldAttackFire)));
                                }
                                else
                                {
                                    UIManager.SetLabel(m_GetPath04, StrDictionary.GetClientDictionaryString(160066, curVale, GetCombatString(fB_DestinyBase.GoldAttackFire)));
                                }
                                Vector3 pos = m_GoGoChallengeBtn.transform.localPosition;
                                m_GoGoChallengeBtn.transform.localPosition = (pos + new Vector3(0f, -30f, 0));
                            }

                            UIManager.SetLabel(m_GetPath02, "");
                            return;
                        }
                        else
                        {
                            long combatValue = fB_DestinyBase.AttributeLessId;
                            if (GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= combatValue)
                            {
                                UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160054, GetCombatString(combatValue)));
                            }
                            else
                            {
                                UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160055, GetCombatString(combatValue)));
                            }
                            GameManager.gameManager.TheDestinyManager.SetCombatRedShow(CurSelectId, false);
                        }
                        
                        return;
                    }
                    else
                    {
                        Shark.FB_MissionBase missionBase = FB_MissionBaseProvider.Instance.GetDataById(item.MissionID);
                        if (missionBase != null)
                        {
                            m_ChangePanelBtn.gameObject.SetActive(true);
                            if (missionBase.MissionType == 0)
                            {
                                Shark.FB_MissionLimit item4 = FB_MissionLimitProvider.Instance.GetDataById(missionBase.LimitID);

                                UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160042, item4.LowLevel));
                                m_MissionId = item.MissionID;
                                return;
                            }
                            else if (missionBase.MissionType == 1)
                            {
                                Shark.FB_MissionDictionary itemMission = FB_MissionDictionaryProvider.Instance.GetDataById(item.MissionID);
                                if (itemMission != null)
                                {
                                    UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160043, itemMission.MissionName));
                                    m_MissionId = item.MissionID;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            m_GoGoChallengeBtn.gameObject.SetActive(true);
                            Shark.FB_DestinyBase fB_DestinyBase = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
                            if (fB_DestinyBase.GoldAttackIce > -1 || fB_DestinyBase.GoldAttackFire > -1)
                            {
                                m_GetPath05.text = StrDictionary.GetClientDictionaryString(160069);
                                if (fB_DestinyBase.GoldAttackIce > -1)
                                {
                                    long curVale = GameManager.gameManager.PlayerDataPool.AttrData.GoldAttackIce;
                                    if (curVale >= fB_DestinyBase.GoldAttackIce)
                                    {
                                        UIManager.SetLabel(m_GetPath03, StrDictionary.GetClientDictionaryString(160067, curVale, GetCombatString(fB_DestinyBase.GoldAttackIce)));
                                    }
                                    else
                                    {
                                        UIManager.SetLabel(m_GetPath03, StrDictionary.GetClientDictionaryString(160068, curVale, GetCombatString(fB_DestinyBase.GoldAttackIce)));
                                    }
                                    Vector3 pos = m_GoGoChallengeBtn.transform.localPosition;
                                    m_GoGoChallengeBtn.transform.localPosition = (pos + new Vector3(0f, -30f, 0));
                                }

                                if (fB_DestinyBase.GoldAttackFire > -1)
                                {
                                    long curVale = GameManager.gameManager.PlayerDataPool.AttrData.GoldAttackFire;
                                    if (curVale >= fB_DestinyBase.GoldAttackFire)
                                    {
                                        UIManager.SetLabel(m_GetPath04, StrDictionary.GetClientDictionaryString(160065, curVale, GetCombatString(fB_DestinyBase.GoldAttackFire)));
                                    }
                                    else
                                    {
                                        UIManager.SetLabel(m_GetPath04, StrDictionary.GetClientDictionaryString(160066, curVale, GetCombatString(fB_DestinyBase.GoldAttackFire)));
                                    }
                                    Vector3 pos = m_GoGoChallengeBtn.transform.localPosition;
                                    m_GoGoChallengeBtn.transform.localPosition = (pos + new Vector3(0f, -30f, 0));
                                }

                                UIManager.SetLabel(m_GetPath02, "");
                                return;
                            }
                            else
                            {
                                long combatValue = fB_DestinyBase.AttributeLessId;
                                if (GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= combatValue)
                                {
                                    UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160054, GetCombatString(combatValue)));
                                }
                                else
                                {
                                    UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160055, GetCombatString(combatValue)));
                                }
                                GameManager.gameManager.TheDestinyManager.SetCombatRedShow(CurSelectId, false);
                            }
                            return;
                        }
                    }
                }
            }
        }
        else
        {
            // Unlocked: hides the obtain paths and shows the combat widget and the obtained
            // background.
            m_LockSeal.gameObject.SetActive(false);
            m_CombatParent.gameObject.SetActive(true);
            m_GetPath01.gameObject.SetActive(false);
            m_GetPath02.gameObject.SetActive(false);
            m_GetPath03.text = "";
            m_GetPath04.text = "";
            m_GetPath05.text = "";

            m_GoGoChallengeBtn.transform.localPosition = new Vector3(283.8f, -252f, 0);
            m_PathName.gameObject.SetActive(false);
            m_AlreadyGetBg.SetActive(true);
        }
    }

    /// <summary>
    /// From 100000000 up, the value is integer-divided by 100000 and then divided by 1000 for three
    /// decimals, so 123456789 gives 1234 and then 1.234. From 100000 up, two decimals are kept by
    /// truncation, so 1234567 gives 12345 and then 123.45. Smaller values print as plain digits.
    /// </summary>
    private string GetCombatString(long combatNum)
    {
        string txtStr = null;
        if (combatNum >= 100000000)
        {

            txtStr = string.Format("{0:N3}", combatNum / 100000 / 1000f);
            txtStr = StrDictionary.GetClientDictionaryString(2003284,txtStr); //{0}亿
        }
        else if (combatNum >= 100000)
        {
            txtStr = string.Format("{0:N2}", (int)(combatNum / 100) / 100f);
            txtStr = StrDictionary.GetClientDictionaryString(2003285, txtStr);//{0}万
        }
        else
        {
            txtStr = string.Format("{0}", combatNum);
        }
        return txtStr;
    }

    private void ShowMingHunPanel(bool isLevelUp = false)
    {
        // Draws MingHun for CurSelectId: the level and attribute rows, next level deltas, cost
        // items or the max badge, five skill slots and four progress bars. isLevelUp comes from
        // the level update event and adds a flash on each cost item. The cache info uses code 1,
        // the same code ShowUIOfCommonItem decodes as MingHun.
        if (isLevelUp)
        {
            for (int i = 0; i < ItemCtrls.Count; i++)
            {
                EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_djshiyong_01", ItemCtrls[i].gameObject, 0, "ItemEffect", 1000);
            }
        }

        UpdateComabt();
        SetPreAndNextBtnState();
        UIManager.AddCacheUIInfoToUI(506, CurSelectId * 1000 + 1);

        openPanelType = OpenPanelType.MingHunPanel;

        Shark.FB_DestinyBase item = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
        if (item == null)
        {
            return;
        }

        UIManager.SetLabel(m_LeftFragmentName, item.Name);

        int natalLevel = GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId);

        // curTemp keeps the real level. natalLevel is raised to 1 below, so a locked entry shows
        // its level 1 values.
        int curTemp = natalLevel;

        if (natalLevel == 0)
        {
            m_LockSeal.gameObject.SetActive(true);
            m_CombatParent.gameObject.SetActive(false);
            for (int i = 1; i < m_AttrListTr.childCount; i++)
            {
                GameObject gopar = m_AttrListTr.GetChild(i).gameObject;
                if (gopar.activeSelf)
                {
                    // NextRoot is hidden by moving it to x 2000 rather than deactivating it, and
                    // moved back to 0 to show it.
                    gopar.transform.Find("NextRoot").gameObject.transform.localPosition = new Vector3(2000f, 0, 0);
                }
            }
            natalLevel = 1;
        }
        else
        {
            m_LockSeal.gameObject.SetActive(false);
            m_CombatParent.gameObject.SetActive(true);
        }

        curAttrValue = new int[5];
        nextAttrValue = new int[5];

        //属性界面
        Shark.FB_DestinyBaseLevelUp item1 = FB_DestinyBaseLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + natalLevel);
        if (item1 != null)
        {
            // Child i of the attribute list shows attribute i - 1, since child 0 is the level row.
            // An attribute id of -1 deactivates its child.
            for (int i = 0; i < item1.AttrValueListLength; ++i)
            {
                curAttrValue[i] = item1.GetAttrValueList(i);
                if (i > 0)
                {
                    if (item1.GetAttrIdList(i - 1) == -1)
                    {
                        m_AttrListTr.GetChild(i).gameObject.SetActive(false);
                    }
                    else
                    {
                        string attrStr = StrDictionary.GetClientDictionaryString(item1.GetAttrIdList(i - 1));

                        UILabel AttrNameLabel = m_AttrListTr.GetChild(i).gameObject.transform.GetChild(0).GetComponent<UILabel>();
                        UIManager.SetLabel(AttrNameLabel, attrStr);
                        UITool.AdjustLabelXSpace(AttrNameLabel, "：");
                    }
                }
            }
        }

        //激活状态
        bool isActive = false;

        Shark.FB_DestinyBaseLevelUp item2 = FB_DestinyBaseLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + natalLevel + 1);
        // A next level row exists unless the entry is at its cap. isActive, which shows the next
        // values, also needs the real level to be above 0.
        if (item2 != null)//上限
        {
            if (curTemp > 0)
            {
                isActive = true;
            }
            else
            {
                isActive = false;
            }

            for (int i = 0; i < item2.AttrValueListLength; ++i)
            {
                nextAttrValue[i] = item2.GetAttrValueList(i);
            }

            //初始化右边的道具
            m_ItemRoot.gameObject.SetActive(true);
            m_BreakOutBtn.gameObject.SetActive(true);
            m_SquareItemBg.gameObject.SetActive(true);
            m_MingHunNeedLabel.gameObject.SetActive(true);
            m_MaxLevelBg.gameObject.SetActive(false);

            // Cost slot i maps to item control i and child i. Slots beyond the number of controls
            // are ignored, and a -1 item id hides its child.
            for (int i = 0; i < item2.CostItemIdListLength; i++)
            {
                if (i < ItemCtrls.Count)
                {
                    GameObject go = m_ItemRootTr.GetChild(i).gameObject;
                    if (item2.GetCostItemIdList(i) != -1)
                    {
                        go.SetActive(true);

                        CItem tempItem = ItemCtrls[i].Item;
                        if (tempItem == null)
                        {
                            tempItem = new CItem();
                        }
                        tempItem.CleanUp();
                        tempItem.ItemId = item2.GetCostItemIdList(i);
                        tempItem.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(item2.GetCostItemIdList(i));

                        ItemCtrls[i].SetNeedCount(item2.GetCostItemCountList(i));
                        ItemCtrls[i].ChangeItem(tempItem, BitNum);
                        ItemCtrls[i].SetBtnOnClickNoneBtn();
                    }
                    else
                    {
                        go.SetActive(false);
                    }
                }
            }
            m_ItemRoot.GetComponent<UIGrid>().Reposition();
        }
        else
        {
            isActive = false;

            //初始化右边的道具
            m_ItemRoot.gameObject.SetActive(false);
            m_BreakOutBtn.gameObject.SetActive(false);
            m_SquareItemBg.gameObject.SetActive(false);
            m_MingHunNeedLabel.gameObject.SetActive(false);
            m_MaxLevelBg.gameObject.SetActive(true);
        }

        //突破
        if ((natalLevel + 1) % 25 == 0)
        {
            // (natalLevel + 1) % 25 == 0 holds at levels 24, 49, 74 and 99. At those levels the
            // label text switches and the need label stays visible.
            UIManager.SetLabel(m_BreakOutLabel, StrDictionary.GetClientDictionaryString(160018));
            m_MingHunNeedLabel.gameObject.SetActive(true);
        }
        else
        {
            UIManager.SetLabel(m_BreakOutLabel, StrDictionary.GetClientDictionaryString(160017));
            if (m_MingHunNeedLabel.gameObject.activeSelf)
            {
                m_MingHunNeedLabel.gameObject.SetActive(false);
            }
        }

        Transform AttrList0Tr = m_AttrListTr.GetChild(0);
        UIManager.SetLabel(AttrList0Tr.Find("CurValue").GetComponent<UILabel>(), natalLevel.ToString());
        UIManager.SetLabel(AttrList0Tr.Find("NextRoot/NextValue").GetComponent<UILabel>(), (natalLevel + 1).ToString());
        if (isActive)
        {
            AttrList0Tr.Find("NextRoot").gameObject.transform.localPosition = new Vector3(0f, 0, 0);
        }
        else
        {
            AttrList0Tr.Find("NextRoot").gameObject.transform.localPosition = new Vector3(2000f, 0, 0);
        }

        for (int i = 1; i < m_AttrListTr.childCount; i++)
        {
            GameObject go = m_AttrListTr.GetChild(i).gameObject;
            Transform tr = go.transform;

            if (go.activeSelf)
            {
                if (isActive)
                {
                    // The delta is next minus current, so 120 and 150 show +30. Rows whose value
                    // does not rise keep NextRoot moved aside.
                    UIManager.SetLabel(tr.Find("CurValue").GetComponent<UILabel>(), UIManager.GetAttrValueTxt(curAttrValue[i - 1], (EPropertyType)item2.GetAttrIdList(i - 1)));
                    UIManager.SetLabel(tr.Find("NextRoot/NextValue").GetComponent<UILabel>(), "+" + UIManager.GetAttrValueTxt(nextAttrValue[i - 1] - curAttrValue[i - 1], (EPropertyType)item2.GetAttrIdList(i - 1)));
                }
                else
                {
                    UIManager.SetLabel(tr.Find("CurValue").GetComponent<UILabel>(), UIManager.GetAttrValueTxt(curAttrValue[i - 1], (EPropertyType)item1.GetAttrIdList(i - 1)));
                }

                if (isActive && nextAttrValue[i - 1] > curAttrValue[i - 1])
                {
                    tr.Find("NextRoot").gameObject.transform.localPosition = new Vector3(0f, 0, 0);
                }
                else
                {
                    tr.Find("NextRoot").gameObject.transform.localPosition = new Vector3(2000f, 0, 0);
                }
            }
        }

        //技能界面
        for (int i = 0; i < 5; i++)
        {
            // Each of the five passive skills reuses the child under its slot or creates one. A
            // skill is drawn locked while the real level is below its UnLockLevel.
            Shark.FB_DestinySkill item3 = FB_DestinySkillProvider.Instance.GetDataById(item.GetPassiveSkillList(i));
            if (item3 != null)
            {
                GameObject go;
                Transform parent = skillParentArr[i].transform;
                if (parent.childCount > 0)
                {
                    go = parent.GetChild(0).gameObject;
                }
                else
                {
                    go = MonoBehaviour.Instantiate(m_MingHunSkillItem, parent);
                }
                Shark.FB_PassiveSkillBase item4 = FB_PassiveSkillBaseProvider.Instance.GetDataById(item3.PassiveSkillId);

                DestinySkill skill = this.CheckAndAddComp<DestinySkill>(go);
                skill.InitSkill(item4.Icon, curTemp < item3.UnLockLevel, i, CurSelectId, DestinySkillType.MingHunSkill,true, item3.UnLockLevel);
            }
        }

        //命魂进度
        int temp = curTemp / 25;
        // Each bar covers 25 levels. Level 60 gives two full bars and 0.4 of the third, and level
        // 100 fills all four. Levels of 125 and above match no case and leave the bars as they
        // were.
        float temp1 = (curTemp - temp * 25) / 25f;
        switch (temp)
        {
            case 0:
                m_MHProgress01.fillAmount = temp1;
                m_MHProgress02.fillAmount = 0;
                m_MHProgress03.fillAmount = 0;
                m_MHProgress04.fillAmount = 0;
                break;
            case 1:
                m_MHProgress01.fillAmount = 1;
                m_MHProgress02.fillAmount = temp1;
                m_MHProgress03.fillAmount = 0;
                m_MHProgress04.fillAmount = 0;
                break;
            case 2:
                m_MHProgress01.fillAmount = 1;
                m_MHProgress02.fillAmount = 1;
                m_MHProgress03.fillAmount = temp1;
                m_MHProgress04.fillAmount = 0;
                break;
            case 3:
                m_MHProgress01.fillAmount = 1;
                m_MHProgress02.fillAmount = 1;
                m_MHProgress03.fillAmount = 1;
                m_MHProgress04.fillAmount = temp1;
                break;
            case 4:
                m_MHProgress01.fillAmount = 1;
                m_MHProgress02.fillAmount = 1;
                m_MHProgress03.fillAmount = 1;
                m_MHProgress04.fillAmount = 1;
                break;
        }
    }

    /// <summary>
    /// Reads one LimitTemperCount per culture slot, so all five rows CurSelectId * 1000 + 1 to + 5
    /// must exist. The row read as i is stored at list index i - 1.
    /// </summary>
    private void RefreshLimitTemperCount()
    {
        LimitTemperCountList.Clear();

        for (int i = 1; i <= 5; i++)
        {
            LimitTemperCountList.Add(FB_DestinyCultureLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + i).LimitTemperCount);
        }
    }

    /// <summary>
    /// Refreshes the combat widget and arrows and loads the slot limits. It then draws the temper
    /// part through ShowChuiLianSubPanel with its defaults, so no change arrows or effects play on
    /// entry.
    /// </summary>
    private void ShowMingYuanPanel()
    {
        UpdateComabt();
        SetPreAndNextBtnState();
        RefreshLimitTemperCount();

        openPanelType = OpenPanelType.MingYuanPanel;
        if (GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId) == 0)
        {
            m_CombatParent.gameObject.SetActive(false);
        }
        else
        {
            m_CombatParent.gameObject.SetActive(true);
        }

        Shark.FB_DestinyBase item = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
        if (item == null)
        {
            return;
        }
        // The seal shows for a locked entry, but the temper part is drawn either way.
        m_LockSeal.gameObject.SetActive(GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId) == 0);
        UIManager.SetLabel(m_LeftFragmentName, item.Name);

        ShowChuiLianSubPanel();

        m_CuiLianRoot.gameObject.SetActive(true);
    }

    /// <summary>
    /// isFirst is true on entry and false when the temper level-up event calls in; only then are
    /// arrows and attribute effects drawn. CuiLianFirst is forwarded to RefreshCuiLianItem as its
    /// isFirst. The cache info uses code 2 for CurSelectId.
    /// </summary>
    private void ShowChuiLianSubPanel(bool isFirst = true, bool CuiLianFirst = true)
    {
        UIManager.AddCacheUIInfoToUI(506, CurSelectId * 1000 + 2);
        Shark.FB_DestinyTemperBase fB_DestinyTemperBase = FB_DestinyTemperBaseProvider.Instance.GetDataById(CurSelectId);

        if (fB_DestinyTemperBase == null)
        {
            return;
        }

        // Every state icon is hidden first; only the isFirst false path turns some back on.
        for (int i = 0; i < m_ChuiLianAttrListTr.childCount; i++)
        {
            m_ChuiLianAttrListTr.GetChild(i).gameObject.transform.Find("StateIcon").gameObject.SetActive(false);
        }

        changeDataTagArr = new int[5];//强化数据箭头切换标示的数值为：0不显示 1黄 2灰 3绿

        preDataList = GameManager.gameManager.TheDestinyManager.GetPreviousTemperData(CurSelectId);//保存部位淬炼石的数组
        curDataList = GameManager.gameManager.TheDestinyManager.GetTemperData(CurSelectId);//保存部位淬炼石的数组
        isSuccessfulList = GameManager.gameManager.TheDestinyManager.GetTemperIsSuccessfulList(CurSelectId);//保存部位淬炼石的数组

        // For each attribute whose isSuccessful value is 0, the code comes from the previous and
        // current values. A previous value at or above MaxValue with a higher current value gives
        // 1. A previous value from MaxValue up to 12000 gives 2, from 12000 up gives 4, and below
        // MaxValue gives 3. With no previous data, a positive current value gives 3, else 4. Any
        // other isSuccessful value gives 4. All three lists share the index i, so preDataList and
        // curDataList need at least as many entries as isSuccessfulList.
        if (curDataList != null && curDataList.Count > 0)//判断当前部位是否有强化数据
        {
            if (isSuccessfulList != null && isSuccessfulList.Count > 0)
            {
                for (int i = 0; i < isSuccessfulList.Count; ++i)
                {
                    if (isSuccessfulList[i] == 0)
                    {
                        if (preDataList.Count > 0)
                        {
                            if (preDataList[i] >= MaxValue && curDataList[i] > preDataList[i])
                            {
                                changeDataTagArr[i] = 1;
                            }
                            else if (preDataList[i] >= MaxValue && preDataList[i] < 12000)
                            {
                                changeDataTagArr[i] = 2;
                            }
                            else if (preDataList[i] >= 12000)
                            {
                                changeDataTagArr[i] = 4;
                            }
                            else
                            {
                                changeDataTagArr[i] = 3;
                            }
                        }
                        else
                        {
                            if (curDataList[i] > 0)
                            {
                                changeDataTagArr[i] = 3;
                            }
                            else
                            {
                                changeDataTagArr[i] = 4;
                            }
                        }
                    }
                    else 
                    {
                        changeDataTagArr[i] = 4;
                    }
                }
            }

            bool PlayAttrEffect = false;
            for (int i = 0; i < m_ChuiLianAttrListTr.childCount; i++)
            {
                GameObject go = m_ChuiLianAttrListTr.GetChild(i).gameObject;
                Transform tr = go.transform;
                if (go.activeSelf)
                {
                    if (fB_DestinyTemperBase.GetAttrIdList(i) != -1)
                    {
                        // per is on the MaxValue scale, so 7500 gives realPercent 0.75. Name,
                        // value and percent are all colored by FormatResult for that band. The
                        // value is 0.75 of the row's attribute value, cast to long, and the
                        // percent reads (75.00%).
                        float per = curDataList[i];
                        float realPercent = per / MaxValue;
                        string temp1 = UITool.FormatAttrStr(StrDictionary.GetClientDictionaryString(fB_DestinyTemperBase.GetAttrIdList(i)), "：");
                        UIManager.SetLabel(tr.Find("NameLabel").GetComponent<UILabel>(), FormatResult(realPercent, temp1));
                        string temp2 = UIManager.GetAttrValueTxt((long)(realPercent * fB_DestinyTemperBase.GetAttrValueList(i)), (Shark.EPropertyType)fB_DestinyTemperBase.GetAttrIdList(i));
                        UIManager.SetLabel(tr.Find("CurValue").GetComponent<UILabel>(), FormatResult(realPercent, temp2));
                        StringBuilder sb = MyStrBuilder.Get();
                        sb.Append("(");
                        sb.Append(string.Format("{0:N2}", realPercent * 100));
                        sb.Append("%)");
                        string temp3 = sb.ToString();
                        MyStrBuilder.Recycle(sb);
                        UIManager.SetLabel(tr.Find("NextValue").GetComponent<UILabel>(), FormatResult(realPercent, temp3));
                        if (!isFirst)
                        {
                            UISprite stateIcon = tr.Find("StateIcon").GetComponent<UISprite>();
                            // The state icon shows only while the attribute is below MaxPercent
                            // and the same entry is being refreshed. A newly chosen entry differs
                            // from LastSekectId, so its first draw shows no arrows.
                            if (per < fB_DestinyTemperBase.MaxPercent && CurSelectId == LastSekectId)//判断是部位是否达到上限
                            {
                                if (!stateIcon.gameObject.activeSelf)
                                {
                                    stateIcon.gameObject.SetActive(true);
                                }
                            }
                            else 
                            {
                                if (stateIcon.gameObject.activeSelf) 
                                {
                                    stateIcon.gameObject.SetActive(false);
                                }
                            }
                            
                            switch (changeDataTagArr[i])
                            {
                                case 1: //黄
                                    UIManager.SetSprite(stateIcon, "NC_AttrUp_gold");
                                    PlayAttrEffect = true;
                                    EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01", go, 0, "AttrItemEffect", 1000);
                                    break;
                                case 2: //灰
                                    UIManager.SetSprite(stateIcon, "NC_AttrUp_gray");
                                    break;
                                case 3: //绿
                                    UIManager.SetSprite(stateIcon, "NC_AttrUp_green");
                                    PlayAttrEffect = true;
                                    EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01", go, 0, "AttrItemEffect", 1000);
                                    break;
                                case 4: //消失
                                    stateIcon.gameObject.SetActive(false);
                                    break;
                            }

                            // Code 2 uses the same arrow turned 270 degrees; every other code
                            // resets the rotation.
                            if (changeDataTagArr[i] == 2)
                            {
                                stateIcon.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 270f));
                            }
                            else
                            {
                                stateIcon.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
                            }
                        }
                    }
                }
            }

            // One shared effect plays when any attribute got a yellow or green arrow.
            if (PlayAttrEffect)
            {
                EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tianming_13_chuilian", m_LeftEffectRoot01, 0, "LevelUpEffect", 2000);
            }
        }
        else
        {
            // With no temper data yet, every row shows zero in the zero band color, and the temper
            // controls are visible.
            for (int i = 0; i < m_ChuiLianAttrListTr.childCount; i++)
            {
                GameObject go = m_ChuiLianAttrListTr.GetChild(i).gameObject;
                Transform tr = go.transform;
                if (go.activeSelf)
                {

                    string temp1 = UITool.FormatAttrStr(StrDictionary.GetClientDictionaryString(fB_DestinyTemperBase.GetAttrIdList(i)), "：");
                    UIManager.SetLabel(tr.Find("NameLabel").GetComponent<UILabel>(), FormatResult(0, temp1));
                    string temp2 = UIManager.GetAttrValueTxt(0, (Shark.EPropertyType)fB_DestinyTemperBase.GetAttrIdList(i));
                    UIManager.SetLabel(tr.Find("CurValue").GetComponent<UILabel>(), FormatResult(0, temp2));
                    UIManager.SetLabel(tr.Find("NextValue").GetComponent<UILabel>(), FormatResult(0, "(0.00%)"));

                    tr.Find("StateIcon").gameObject.SetActive(false);
                }
            }
            m_ChuiLianMaxIcon.gameObject.SetActive(false);

            ChuiLianItemCtrl.gameObject.SetActive(true);
            m_ChuiLianBtn.gameObject.SetActive(true);
            m_ChuiLianItemBg.gameObject.SetActive(true);
        }

        // Recomputed locally: the temper is not at max when there is no data or some real
        // attribute is below MaxPercent. At max, the cost item and button hide and the max icon
        // shows. A null list leaves those controls as they were and counts as not at max.
        bool NotMaxTemper = false;
        if (curDataList != null)
        {
            if (curDataList.Count == 0)
            {
                NotMaxTemper = true;
            }
            else
            {
                for (int i = 0; i < curDataList.Count; i++)
                {
                    if (curDataList[i] < fB_DestinyTemperBase.MaxPercent && fB_DestinyTemperBase.GetAttrIdList(i) != -1)
                    {
                        NotMaxTemper = true;
                    }
                }
            }

            if (!NotMaxTemper)
            {
                for (int i = 0; i < m_ChuiLianAttrListTr.childCount; i++)
                {
                    GameObject go = m_ChuiLianAttrListTr.GetChild(i).gameObject;
                    Transform tr = go.transform;
                    if (go.activeSelf)
                    {
                        tr.Find("StateIcon").gameObject.SetActive(false);
                    }
                }
            }

            ChuiLianItemCtrl.gameObject.SetActive(NotMaxTemper);
            m_ChuiLianBtn.gameObject.SetActive(NotMaxTemper);
            m_ChuiLianItemBg.gameObject.SetActive(NotMaxTemper);
            m_ChuiLianMaxIcon.gameObject.SetActive(!NotMaxTemper);
        }
        else
        {
            NotMaxTemper = true;
        }

        // Reuses the control's CItem when it has one, resets it, then fills in the cost item id,
        // the bag count and the needed amount.
        CItem tempItem = ChuiLianItemCtrl.Item;
        if (tempItem == null)
        {
            tempItem = new CItem();
        }
        tempItem.CleanUp();
        tempItem.ItemId = fB_DestinyTemperBase.CostItemId;
        tempItem.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(fB_DestinyTemperBase.CostItemId);
        ChuiLianItemCtrl.SetNeedCount(fB_DestinyTemperBase.CostItemNum);
        ChuiLianItemCtrl.ChangeItem(tempItem, BitNum);
        ChuiLianItemCtrl.SetBtnOnClickNoneBtn();

        // LastSekectId and the stored previous data are updated last, so the next call compares
        // against what was just drawn.
        LastSekectId = CurSelectId;
        GameManager.gameManager.TheDestinyManager.SetPreviousTemperData(CurSelectId, curDataList);//保存部位淬炼石的数组
        RefreshCuiLianItem(NotMaxTemper, CuiLianFirst);
    }

    /// <summary>
    /// max receives NotMaxTemper from ShowChuiLianSubPanel. A slot therefore counts as reached when
    /// the total temper count meets its limit, or when every attribute is at max. The culture
    /// level-up event also calls this, and its LevelUp true suppresses the progress effects.
    /// </summary>
    private void RefreshCuiLianItem(bool max, bool isFirst = false, bool LevelUp = false)
    {
        // 如果不是第一次进来淬炼界面
        if (!isFirst && !LevelUp)
        {
            // An item flash plays on every refresh that is neither a first draw nor a level-up.
            EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_djshiyong_01", m_ChuiLianSquareItem, 0, "ItemEffect", 1000);
        }
        List<int> curCultureLevel = GameManager.gameManager.TheDestinyManager.GetCultureLevel(CurSelectId);

        int TemperTotalCount = GameManager.gameManager.TheDestinyManager.GetTemperTotalCount(CurSelectId);

        // Each slot receives its entry id and index before it is drawn.
        for (int i = 0; i < CuiLianAttr.Length; i++)
        {
            CuiLianAttr[i].SetSelectId(CurSelectId, i);

            // A reached slot shows its passive skill icon once its culture level is 1. Otherwise
            // it is drawn as unlockable. The first time AllowUnLock is set after the first draw,
            // an unlock effect plays if the total temper count equals one of the five limits
            // exactly. A red point shows when the cost items are in the bag.
            if (TemperTotalCount >= LimitTemperCountList[i] || !max)//判断淬炼石有没有填满，或者部位数值有没有填满
            {
                //解锁
                Shark.FB_DestinyCultureLevelUp fB_DestinyCultureLevelUp = FB_DestinyCultureLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + i + 1);
                if (curCultureLevel.Count > 0 && curCultureLevel[i] == 1)
                {
                    Shark.FB_PassiveSkillBase item = FB_PassiveSkillBaseProvider.Instance.GetDataById(fB_DestinyCultureLevelUp.PassiveSkillId);
                    CuiLianAttr[i].SetAlreadyUnLock(item.Icon);
                }
                else
                {
                    CuiLianAttr[i].SetUnLockState();
                    if (!CuiLianAttr[i].AllowUnLock && !isFirst)
                    {
                        CuiLianAttr[i].AllowUnLock = true;
                        if (LimitTemperCountList.Contains(TemperTotalCount))
                        {
                            EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TM_mingyuan_07", CuiLianAttr[i].gameObject, 0, "UnLockEffect", 1500);
                        }
                    }

                    // When the tips flag is set, the first unlockable slot found becomes the tip
                    // target.
                    if (isFirst && IsShowCuilianItemTips && ShowCuiLianItemIndex == -1)
                    {
                        ShowCuiLianItemIndex = i;
                    }

                    if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(fB_DestinyCultureLevelUp.CostItemId) >= fB_DestinyCultureLevelUp.CostItemCount)
                    {
                        CuiLianAttr[i].ShowRedPoint();
                    }
                }
            }
            else
            {
                //还没有解锁
                if (i == 0)
                {
                    // Slot 0 fills by total divided by limit 0. Slot i fills by the count above
                    // the previous limit, divided by the gap between the two limits. With limits
                    // 10 and 30 and a total of 18, slot 1 shows 0.4, and slots further on get a
                    // negative value and play no effect.
                    CuiLianAttr[i].SetProgress((float)TemperTotalCount / (float)LimitTemperCountList[0]);
                    if (!isFirst && TemperTotalCount != 0)
                    {
                        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TM_mingyuan_06", CuiLianAttr[0].gameObject, 0, "UnLockEffect", 1500);
                    }
                }
                else
                {
                    float percent = (float)(TemperTotalCount - LimitTemperCountList[i - 1]) / (float)(LimitTemperCountList[i] - LimitTemperCountList[i - 1]);
                    CuiLianAttr[i].SetProgress(percent);
                    if (!isFirst && TemperTotalCount - LimitTemperCountList[i - 1] != 0 && percent > 0 && !LevelUp)//播放获得淬炼石经验特效
                    {
                        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TM_mingyuan_06", CuiLianAttr[i].gameObject, 0, "UnLockEffect", 1500);
                    }
                }
            }
        }

        // Opens the chosen slot's tip once and clears the flag, so later refreshes do not open it
        // again.
        if (isFirst && IsShowCuilianItemTips && ShowCuiLianItemIndex != -1)
        {
            CuiLianAttr[ShowCuiLianItemIndex].OnSkillBtnClick();
            IsShowCuilianItemTips = false;
        }
    }

    /// <summary>
    /// Scales the five culture slots in from 0, in order and 0.1 seconds apart, using the curve and
    /// duration of the animationCurve template.
    /// </summary>
    private void ShowCuiLianItem() 
    {
        ScaleOfCuiLianItem(CuiLianAttr[0].gameObject, 0);
        ScaleOfCuiLianItem(CuiLianAttr[1].gameObject, 0.1f);
        ScaleOfCuiLianItem(CuiLianAttr[2].gameObject, 0.2f);
        ScaleOfCuiLianItem(CuiLianAttr[3].gameObject, 0.3f);
        ScaleOfCuiLianItem(CuiLianAttr[4].gameObject, 0.4f);
    }

    private void ScaleOfCuiLianItem(GameObject go, float delayTime) 
    {
        TweenScale tweenScale = go.GetComponent<TweenScale>();
        
        if (tweenScale == null) 
        {
            tweenScale = go.AddComponent<TweenScale>();
        }

        tweenScale.from = Vector3.zero;
        tweenScale.to = Vector3.one;
        tweenScale.animationCurve = animationCurve.animationCurve;
        tweenScale.style = UITweener.Style.Once;
        tweenScale.duration = animationCurve.duration;
        tweenScale.delay = delayTime;

        tweenScale.ResetToBeginning();
        tweenScale.Play();
    }

    /// <summary>
    /// Same stagger in reverse order with the animationCurveRevert template. Both helpers keep from
    /// at 0 and to at 1, so the template curve alone decides how the slots move.
    /// </summary>
    private void ShowCuiLianItemReverse()
    {
        ScaleOfCuiLianItemReverse(CuiLianAttr[4].gameObject, 0);
        ScaleOfCuiLianItemReverse(CuiLianAttr[3].gameObject, 0.1f);
        ScaleOfCuiLianItemReverse(CuiLianAttr[2].gameObject, 0.2f);
        ScaleOfCuiLianItemReverse(CuiLianAttr[1].gameObject, 0.3f);
        ScaleOfCuiLianItemReverse(CuiLianAttr[0].gameObject, 0.4f);
    }

    private void ScaleOfCuiLianItemReverse(GameObject go, float delayTime)
    {
        TweenScale tweenScale = go.GetComponent<TweenScale>();

        if (tweenScale == null)
        {
            tweenScale = go.AddComponent<TweenScale>();
        }

        tweenScale.from = Vector3.zero;
        tweenScale.to = Vector3.one;
        tweenScale.animationCurve = animationCurveRevert.animationCurve;
        tweenScale.style = UITweener.Style.Once;
        tweenScale.duration = animationCurveRevert.duration;
        tweenScale.delay = delayTime;

        tweenScale.ResetToBeginning();
        tweenScale.Play();
    }

    /// <summary>
    /// Scale 0 hides the slots until ShowCuiLianItem scales them in.
    /// </summary>
    private void ResetCuiLianItemScale() 
    {
        for (int i = 0; i < CuiLianAttr.Length; i++)
        {
            CuiLianAttr[i].gameObject.transform.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// For every temper row, each attribute with a real id and a power row adds value times Ratio
    /// times the temper fraction. For example, 1000 × 2 × 5000 / 10000 adds 1000. Then each
    /// attribute of the selected entry's current level row adds value times Ratio, truncated to
    /// long. Temper rows of every entry count, but only CurSelectId's level row does. The loop
    /// assigns the curDataList field, leaving it holding the last temper row's data.
    /// </summary>
    private void UpdateComabt()
    {
        float tempScore = 0;

        List<Shark.FB_DestinyTemperBase> destinyTemperBaseList = FB_DestinyTemperBaseProvider.Instance.ListData;
        for (int i = 0; i < destinyTemperBaseList.Count; i++)
        {
            Shark.FB_DestinyTemperBase fB_DestinyTemperBase = FB_DestinyTemperBaseProvider.Instance.GetDataById(destinyTemperBaseList[i].Id);
            //保存部位淬炼石的数组
            curDataList = GameManager.gameManager.TheDestinyManager.GetTemperData(destinyTemperBaseList[i].Id);
            if (curDataList != null)
            {
                for (int j = 0; j < curDataList.Count; j++)
                {
                    if (fB_DestinyTemperBase.GetAttrIdList(j) != -1)
                    {
                        Shark.FB_AttrPowerBase item = FB_AttrPowerBaseProvider.Instance.GetDataById(fB_DestinyTemperBase.GetAttrIdList(j));
                        if (item != null)
                        {
                            tempScore += fB_DestinyTemperBase.GetAttrValueList(j) * item.Ratio * (curDataList[j] / MaxValue);
                        }
                    }
                }
            }
        }

        int natalLevel = GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId);

        Shark.FB_DestinyBaseLevelUp item1 = FB_DestinyBaseLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + natalLevel);

        if (item1 != null)
        {
            for (int i = 0; i < item1.AttrValueListLength; ++i)
            {
                Shark.FB_AttrPowerBase item = FB_AttrPowerBaseProvider.Instance.GetDataById(item1.GetAttrIdList(i));
                if (item != null)
                {
                    tempScore += (long)(item1.GetAttrValueList(i) * item.Ratio);
                }
            }
        }

        if (CombatList != null)
        {
            CombatList.SetCombat((long)tempScore);
        }
    }

    /// <summary>
    /// Wraps str in an NGUI color tag picked by band: exactly 0, above 0 up to 0.25, 0.25 to 0.5,
    /// 0.5 to 0.7, 0.7 to 0.85, 0.85 to 1, and 1 or more, each lower bound inclusive. For example,
    /// 0.75 falls in the 0.7 band. A negative value matches no band and returns an empty string.
    /// </summary>
    private string FormatResult(float value, string str)
    {
        StringBuilder sb = MyStrBuilder.Get();
        if (value == 0)
        {
            sb.Append("[FBFFFF]");
            sb.Append(str);
            sb.Append("[-]");
        }
        if (value > 0 && value < 0.25f)
        {
            sb.Append("[5FFFB9]");
            sb.Append(str);
        }
        else if (value >= 0.25f && value < 0.5f)
        {
            sb.Append(("[53C7FF]"));
            sb.Append(str);
            sb.Append("[-]");
        }
        else if (value >= 0.5f && value < 0.7f)
        {
            sb.Append(("[FC70FF]"));
            sb.Append(str);
            sb.Append("[-]");
        }
        else if (value >= 0.7f && value < 0.85f)
        {
            sb.Append(("[FAB76A]"));
            sb.Append(str);
            sb.Append("[-]");
        }
        else if (value >= 0.85f && value < 1f)
        {
            sb.Append(("[FF5D6B]"));
            sb.Append(str);
            sb.Append("[-]");
        }
        else if (value >= 1f)
        {
            sb.Append(("[ECD77B]"));
            sb.Append(str);
            sb.Append("[-]");
        }
        str = sb.ToString();
        MyStrBuilder.Recycle(sb);
        return str;
    }
}
