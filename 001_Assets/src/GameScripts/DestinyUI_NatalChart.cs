/*
 * Drives the natal chart screen of the destiny feature: a horizontal grid of chart entries and a
 * detail view with three sub-panels (MingPan summary, MingHun level-up page, and MingYuan temper
 * page with five CuiLian slots). Awake waits for the destiny manager to load, fills widget
 * references by fixed index, builds one DestinyUI_NatalChartItem per chart row and may reopen a
 * cached page. CurSelectId keys every table lookup, with level and slot rows addressed as
 * CurSelectId * 1000 + n, and openPanelType records which sub-panel the Show* methods last drew.
 * Buttons check costs and send requests; handlers registered in OnEnable redraw the panels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Shark;
using Games.GlobleDefine;
using System.Text;
using Games.Item;

/// <summary>
/// Lifecycle comes through the ComponentBase overrides below (Awake, OnEnable, OnDisable, Update),
/// and every coroutine here is started with AddAndProcessCoroutine.
/// </summary>
public class DestinyUI_NatalChart : ComponentBase 
{
	#region 组件

	/// <summary>
	/// Which detail sub-panel is showing. ShowMingPanPanel, ShowMingHunPanel and ShowMingYuanPanel
	/// set it. Pre/next refresh, the center tab's close action and the slot fade-out on leaving
	/// MingYuan all read it.
	/// </summary>
	private enum OpenPanelType
    {
        MingPanPanel,
        MingHunPanel,
        MingYuanPanel
    }

    /// <summary>
    /// Chart id behind every lookup; -1 until a chart is chosen. GoPreBtnClick and GoNextBtnClick
    /// step it by one within [ChartFirstId, ChartLastId], so chart ids are treated as consecutive
    /// integers.
    /// </summary>
    int CurSelectId = -1;//当前选中命魂ID
    /// <summary>
    /// Chart drawn by the previous ShowChuiLianSubPanel call. Change arrows show only when it
    /// equals CurSelectId, so arrows never appear on the first draw after switching charts.
    /// </summary>
    int LastSekectId = -1;//上一次的选中项
    /// <summary>
    /// Reset to -1 when the detail panel closes.
    /// </summary>
    int LastSekectId2 = -1;//上一次选中命魂或命源的天命
    /// <summary>
    /// Together with ChartLastId, bounds for the pre/next buttons, read from the first and last
    /// rows of the chart base list in InitPanel.
    /// </summary>
    int ChartFirstId = -1;//天命竖排界面首个天命id
    int ChartLastId = -1;//天命竖排界面最后一个天命Id
    int PeiYuanDefaultSelectId = -1;
    /// <summary>
    /// Show-type bit passed to both item controls' ChangeItem; computed once in InitPanel.
    /// </summary>
    int BitNum;
    int CurTemperTotalCount = -1;
    /// <summary>
    /// First slot index that RefreshCuiLianItem found unlockable while a slot tip was requested; -1
    /// means no slot has been picked.
    /// </summary>
    int ShowCuiLianItemIndex=-1;//锤炼物品所在命源页面列表位置[0,5)

    /// <summary>
    /// Written only by UpDateRedPoint. ShowChuiLianSubPanel declares a local of the same name, so
    /// its temper check neither reads nor changes this field.
    /// </summary>
    bool NotMaxTemper = false;
    /// <summary>
    /// IsCloseingMingHun and IsCloseingMingYuan block a second close while the close animation and
    /// DelayShowMingPanPanel's 0.2 s wait run; that coroutine clears both.
    /// </summary>
    bool IsCloseingMingHun = false;
    bool IsCloseingMingYuan = false;
    /// <summary>
    /// Per-attribute arrow tag set by ShowChuiLianSubPanel: 1 gold arrow with effect, 2 gray arrow
    /// turned 270°, 3 green arrow with effect, 4 hidden. It is reallocated each call, so an unset
    /// entry is 0, which no case handles.
    /// </summary>
    int[] changeDataTagArr = new int[5];//锤炼属性数值变化标记
    /// <summary>
    /// Set when a cached page asks for a slot tip; RefreshCuiLianItem opens that tip on its first
    /// pass and then clears the flag.
    /// </summary>
    bool IsShowCuilianItemTips = false;
    bool IsShowingNextAndPreUE = false;

    /// <summary>
    /// Temper values are stored scaled by this, so 10000 means 100% and a stored 7500 becomes 7500
    /// / 10000 = 0.75.
    /// </summary>
    private const float MaxValue = 10000f;

    /// <summary>
    /// Five MingHun skill slots, the first five children of the skill root; slot i shows passive
    /// skill i of the selected chart.
    /// </summary>
    GameObject[] skillParentArr = new GameObject[5];
    /// <summary>
    /// Filled in InitPanel from the children of m_CuiLianRoot; the index is the slot index sent
    /// with CG_DestinyCulture and used for the slot row key CurSelectId * 1000 + index + 1.
    /// </summary>
    DestinyCuiLian[] CuiLianAttr = new DestinyCuiLian[5];//天命锤炼界面显示的5个命源
    /// <summary>
    /// Keyed by chart row Id. It also decides whether an id from a scene click or a cached page
    /// belongs to this screen.
    /// </summary>
    Dictionary<int, DestinyUI_NatalChartItem> natalChartItemDic = new Dictionary<int, DestinyUI_NatalChartItem>();

    private List<int> preDataList;//上次选中的天命ID对应的锤炼数据列表
    private List<int> curDataList;//当前选中的的天命ID对应的锤炼数据列表
    private List<int> isSuccessfulList;//当前选中的天命对应的节点状态列表
    private List<int> idList;//五个节点对应的节点ID
    private List<int> LimitTemperCountList;//五个命源对应的  开启锤炼总次数
    /// <summary>
    /// Current and next level attribute values written by ShowMingHunPanel, five entries each;
    /// entry i belongs to child i + 1 of m_AttrListTr. BreakOutBtnClick reads them, so
    /// ShowMingHunPanel must have drawn the chart first.
    /// </summary>
    private int[] curAttrValue;
    private int[] nextAttrValue;

    /// <summary>
    /// Default value is MingPanPanel until a Show* method sets it.
    /// </summary>
    OpenPanelType openPanelType;

    /// <summary>
    /// State for ChangeTabCenterAni. PreNext is the direction of its last call, UeCount and
    /// UeCount2 are counters whose parity picks which half turn the center tab runs through, and
    /// LastCount2 holds UeCount2 as it stood at the end of the previous call.
    /// </summary>
    private bool PreNext = true;
    int UeCount = 0;
    int UeCount2 = 0;
    int LastCount2 = 0;

    #endregion

    #region 组件

    #region 动画

    //额外动画
    TweenScale animationCurve = null;
    /// <summary>
    /// Like animationCurve above, a template tween: ScaleOfCuiLianItem and
    /// ScaleOfCuiLianItemReverse copy their curve and duration onto each slot.
    /// </summary>
    TweenScale animationCurveRevert = null;

    /// <summary>
    /// Scale tweens of the two close-show buttons, rewritten by SetTweenScaleValue for a single
    /// pulse and then by ShowBreathCloseBtn for the breathing loop.
    /// </summary>
    TweenScale tweenScale1_minghun = null;
    TweenScale tweenScale1_mingyuan = null;

    TweenAlpha tweenAlpha_mingpan = null;

    /// <summary>
    /// UIPanel of the MingPan panel; its alpha is set to 0 before panel swaps so tweenAlpha_mingpan
    /// can fade it in from transparent.
    /// </summary>
    UIPanel m_MingPanUIPanel = null;

    #endregion
    
    #region 创建的对象

    CombatShow CombatList;

    /// <summary>
    /// Shows the level-up cost item on the MingHun page; ChuiLianItemCtrl below shows the temper
    /// cost on the MingYuan page.
    /// </summary>
    UIItemCtrl ItemCtrl;
	UIItemCtrl ChuiLianItemCtrl;

    #endregion

    #region 通用

    GameObject m_LockSeal;
	GameObject m_CombatParent;
	GameObject m_CombatPrefab;
	GameObject m_CuiLianRoot;//天命序列锤炼主界面根节点
	GameObject m_CuiLianPrefab;//天命序列锤炼单项根节点
    UIButton m_GoPreBtn;
    UILabel m_LeftFragmentName;
    UISprite m_MingHunSkillProgress;

    #endregion

    #region 左侧

	//碎片知识和命魂命源
	GameObject m_SuiPianPanel;
	GameObject m_MingHunPanel;
	GameObject m_MingYuanPanel;
	GameObject m_Skill;
	GameObject m_AttrList;
	/// <summary>
	/// Child 0 is the level row; child i from 1 up shows level attribute i - 1, each with CurValue
	/// and NextRoot/NextValue children.
	/// </summary>
	Transform m_AttrListTr;
	GameObject m_SquareItem;
	//命魂界面
	GameObject m_MingHunSkillRoot;
	GameObject m_MingHunSkillItem;
	//命源锤炼
	//ChuiLianAttrList下有9个属性列表	
    GameObject m_ChuiLianAttrList;
	/// <summary>
	/// Child i shows temper attribute i and needs NameLabel, CurValue, NextValue and StateIcon
	/// children.
	/// </summary>
	Transform m_ChuiLianAttrListTr;
	GameObject m_ChuiLianSquareItem;
	GameObject m_SquareItemBg;
	GameObject m_MaxLevelBg;

	#endregion

	#region 右侧

    //背景横向scrollbar
    UIGrid itemGrid;
    GameObject itemPrefab;
    GameObject overviewPanel;//概要（左侧菜单形象展示）panel
    TweenPosition overviewPanelTP;
    GameObject detailPanel;//详情（展开）panel

    #region 红点

    /// <summary>
    /// Shown by UpDateRedPoint only in the unlock case, and then only when the combat flag or the
    /// combat value is met.
    /// </summary>
    GameObject m_RedPoint7_Pan;
    GameObject m_RedPoint3;//天命命魂 可以突破 红点
	GameObject m_RedPoint4;//天命命魂 突破相关界面 命魂可以突破  红点
	GameObject m_RedPoint5;//天命命源 可以锤炼 红点
	GameObject m_RedPoint6;//天命命源 命源相关界面 可以锤炼 红点
	GameObject m_RedPoint7;
	GameObject m_RedPoint12;
    GameObject m_RedPoint13;

    #endregion

    #region 顶部按钮

    UIButton m_MingHunCloseShowBtn;
    UIButton m_MingYuanCloseShowBtn;


    #endregion


    #region 底部按钮

    UIButton m_OpenMingHunDeActiveBtn;
    UIButton m_OpenMingYuanDeActiveBtn;
    UIButton m_GoGoChallengeBtn;
    UIButton m_BreakOutBtn;

    UISprite m_OpenMingHunActiveBtn;
    UISprite m_OpenMingYuanActiveBtn;

    #endregion

    #region 命源锤炼

    GameObject m_ChuiLianItemBg;
    GameObject m_ChuiLianMaxIcon;//命源锤炼单项按钮达到最大等级时不显示剩余锤炼次数而显示锤炼满级按钮

    #endregion

    #region 特效

    GameObject m_ButtonEffectPrefab;//单项锤炼按钮或单项开启按钮闪烁特效预制件
	GameObject m_ButtonEffectRoot1;//天命界面 单项命源解锁按钮闪烁特效根节点
	GameObject m_ButtonEffectRoot2;//天命界面 单项命源释放锤炼按钮闪烁特效根节点
	GameObject m_ButtonEffectRoot3;
	GameObject m_LeftEffectRoot01;//天命命魂或天命命源左侧图片界面动态特效根节点
    GameObject m_AlreadyGetBg;//天命界面 已经获得背景图

    #endregion 

    #region Progress

    /// <summary>
    /// Four progress bars, one per 25 MingHun levels, filled at the end of ShowMingHunPanel.
    /// </summary>
    UISprite m_MHProgress01;
    UISprite m_MHProgress02;
    UISprite m_MHProgress03;
    UISprite m_MHProgress04;

    #endregion

    #region Label

    UILabel m_RightFragmentName;
    UILabel m_FragmentDesc;
    UILabel m_GetPath01;
    UILabel m_GetPath02;
    UILabel m_SkillName;
    UILabel m_SkillDesc;
    UILabel m_PathName;
    UILabel m_MingHunNeedLabel;
    UILabel m_BreakOutLabel;

    #endregion

    //功能区域
    UIButton m_GoNextBtn;
	UIButton m_ChuiLianBtn;
	/// <summary>
	/// Rotation tween on the center tab; ChangeTabCenterAni rewrites its from and to before each
	/// play.
	/// </summary>
	TweenRotation tweenRotation;
	UISprite m_TabCenter;
	UIButton m_AutoChuiLianBtn;
    #endregion
    
    #endregion
    
    #region 初始化
    
    /// <summary>
    /// Widget work runs inside the manager's load callback. InitInspector must run first because it
    /// fills the fields every later step uses, and InitItemGrid fills natalChartItemDic before the
    /// cached id is looked up.
    /// </summary>
    public override void Awake()
    {
        GameManager.gameManager.TheDestinyManager.LoadPart_NatalChart01(() =>
        {
            InitInspector();
            InitItemGrid();
            InitPanel();
            CheckUnlock();
            //! 天命进入动画
            PlayEnterAni();
            CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowArtifactUIEffect, false);
            // A cached id packs chart and page: ShowMingHunPanel caches CurSelectId * 1000 + 1 and
            // ShowChuiLianSubPanel caches CurSelectId * 1000 + 2, so 7002 reopens chart 7 with
            // page code 2 in ShowUIOfCommonItem.
            int id = UIManager.GetCacheUIInfo();
            int type = IsMeetCondition();
            var bOpen = GameManager.gameManager.TheDestinyManager.GetMovOpenState();
            // Nothing reopens while an unlock plays. Otherwise a cached page for a known chart
            // wins. Failing that, and only with the movie-open state set, the first chart
            // IsMeetCondition reports ready is clicked if its level is 0 or less.
            if(!GameManager.gameManager.TheDestinyManager.Unlocking)
            {
                if (id > 0 && natalChartItemDic.ContainsKey(id / 1000))
                {
                    ShowUIOfCommonItem(id);
                }
                else if (bOpen && type > 0 && natalChartItemDic[type].level <= 0)
                {
                    natalChartItemDic[type].OnClick();
                }
            }
            // Called whether or not a page was reopened.
            GameManager.gameManager.TheDestinyManager.ChangeDestinyNatalChartDetail(false);
        });
        // Created outside the callback, so it exists even while loading is still pending.
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
	/// 注册监听事件
	/// </summary>
	public override void OnEnable()
	{
		// Each registration here has a matching UnRegisterEvent in OnDisable with the same type
		// arguments. A new event needs both, or its handler stays subscribed after the screen is
		// disabled.
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_DestinyClickObj, ClickSceneObj);
		CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyNatalUnLock, ShowMingPanPanel);
		CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_DestinyNatalUpdateLevel, ShowMingHunPanel);
        CEventManager.Instance.RegisterEvent<bool,bool>(EEventType.Event_DestinyTemperLevelUp, ShowChuiLianSubPanel);
		CEventManager.Instance.RegisterEvent<bool, bool,bool>(EEventType.Event_DestinyCultureLevelUp, RefreshCuiLianItem);
		CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_DestinyUpdateRedPoint, UpDateRedPoint);
		CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyUpdateCombat, UpdateComabt);
		CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyStoryEnd, PlayEnterAni);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_DestinyCuiLianTipsBtnClick, PeiYuanBtnClick);
        CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyCloseCommonItemTips, CloseCommonItemTips);
        CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyTemperRedPoint, UpdatePageRedPoint);
        // overviewPanelTP is only assigned inside Awake's load callback, so PlayEnterAni
        // null-checks it for enables that happen before loading finishes.
        PlayEnterAni();

    }

    /// <summary>
    /// 卸载监听事件
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_DestinyClickObj, ClickSceneObj);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyNatalUnLock, ShowMingPanPanel);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_DestinyNatalUpdateLevel, ShowMingHunPanel);
        CEventManager.Instance.UnRegisterEvent<bool, bool, bool>(EEventType.Event_DestinyCultureLevelUp, RefreshCuiLianItem);
        CEventManager.Instance.UnRegisterEvent<bool, bool>(EEventType.Event_DestinyTemperLevelUp, ShowChuiLianSubPanel);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_DestinyUpdateRedPoint, UpDateRedPoint);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyUpdateCombat,UpdateComabt);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyStoryEnd, PlayEnterAni);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_DestinyCuiLianTipsBtnClick, PeiYuanBtnClick);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyCloseCommonItemTips, CloseCommonItemTips);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyTemperRedPoint, UpdatePageRedPoint);

        // The selected item lives in a static on DestinyUI_NatalChartItem and outlives this
        // component, so it is unselected here on disable.
        if (DestinyUI_NatalChartItem.selectItem != null)
        {
            DestinyUI_NatalChartItem.selectItem.Unselect();
        }
    }

    /// <summary>
    /// 常驻检测点击屏幕关闭面板
    /// </summary>
    public override void Update()
    {

		// Runs every frame; CheckToClose decides when a click or touch re-picks the sub-panel.
		CheckToClose();
    }

    #endregion
    
    #region Inspector
    /// <summary>
    /// Widget references come from fixed slots of the attached AttributeList (object, sprite,
    /// label, button and curve lists). Each index must match the slot order set up on that list, so
    /// moving a slot there means changing the index here. Handlers are attached here too, and
    /// several buttons share one handler.
    /// </summary>
    void InitInspector()
    {
		AttributeList attr = GetAttrList();

		//常规
		m_SuiPianPanel = attr.m_lstGameObj[0];
		m_MingHunPanel = attr.m_lstGameObj[1];
		m_MingYuanPanel = attr.m_lstGameObj[2];
		m_LockSeal = attr.m_lstGameObj[4];//封印
		m_Skill = attr.m_lstGameObj[5];
		m_AlreadyGetBg = attr.m_lstGameObj[6];//已经获得的背景框
		m_CuiLianRoot = attr.m_lstGameObj[7];//天命锤炼界面 锤炼主节点
		m_CuiLianPrefab = attr.m_lstGameObj[8];//天命锤炼界面 命源按钮预制件
		m_CombatParent = attr.m_lstGameObj[10];//战斗力父节点
		m_CombatPrefab = attr.m_lstGameObj[11];//战斗力预制资源
		//碎片知识和命魂命源
		m_AttrList = attr.m_lstGameObj[12];
		m_AttrListTr = m_AttrList.transform;
		m_SquareItem = attr.m_lstGameObj[13];
		//命魂界面
		m_MingHunSkillRoot = attr.m_lstGameObj[14];
		m_MingHunSkillItem = attr.m_lstGameObj[15];
		//额外动画
		animationCurve = attr.m_lstGameObj[16].GetComponent<TweenScale>();//命源单项 出现动画 1
		animationCurveRevert = attr.m_lstGameObj[17].GetComponent<TweenScale>();//命源单项 消失动画 1
		//命源锤炼
		//ChuiLianAttrList下有9个属性列表
		m_ChuiLianAttrList = attr.m_lstGameObj[18];
		m_ChuiLianAttrListTr = m_ChuiLianAttrList.transform;
		m_ChuiLianSquareItem = attr.m_lstGameObj[19];
		m_SquareItemBg = attr.m_lstGameObj[24];//天命锤炼背景图
		m_MaxLevelBg = attr.m_lstGameObj[25];//突破完成提示
        itemGrid = attr.m_lstGameObj[26].GetComponent<UIGrid>();
        itemPrefab = attr.m_lstGameObj[27];
        overviewPanelTP = attr.m_lstGameObj[29].GetComponent<TweenPosition>();
        // TweenOver runs when the overview slide-in finishes.
        overviewPanelTP.SetOnFinished(TweenOver);
        overviewPanel = attr.m_lstGameObj[30];
        detailPanel = attr.m_lstGameObj[31];
        //红点
        m_RedPoint3 = attr.m_lstGameObj[36];
		m_RedPoint4 = attr.m_lstGameObj[37];
		m_RedPoint5 = attr.m_lstGameObj[38];
		m_RedPoint6 = attr.m_lstGameObj[39];
        m_RedPoint7_Pan = attr.m_lstGameObj[35];
        m_RedPoint7 = attr.m_lstGameObj[40];
        m_RedPoint12 = attr.m_lstGameObj[45];
        //命源锤炼
        m_ChuiLianItemBg = attr.m_lstGameObj[47];
		m_ChuiLianMaxIcon = attr.m_lstGameObj[48];
		//闪烁特效
		m_ButtonEffectPrefab = attr.m_lstGameObj[50];
		m_ButtonEffectRoot1 = attr.m_lstGameObj[51];
		m_ButtonEffectRoot2 = attr.m_lstGameObj[52];
		m_LeftEffectRoot01 = attr.m_lstGameObj[54];

		//Sprite
		m_TabCenter = attr.m_lstSprite[0];
        tweenRotation = attr.m_lstSprite[0].GetComponent<TweenRotation>();
		m_OpenMingHunActiveBtn = attr.m_lstSprite[1];
		m_OpenMingYuanActiveBtn = attr.m_lstSprite[2];
		m_MHProgress01 = attr.m_lstSprite[5];
		m_MHProgress02 = attr.m_lstSprite[6];
		m_MHProgress03 = attr.m_lstSprite[7];
		m_MHProgress04 = attr.m_lstSprite[8];
		//Label
		m_LeftFragmentName = attr.m_lstLabel[0];
		m_RightFragmentName = attr.m_lstLabel[1];
		m_FragmentDesc = attr.m_lstLabel[2];
		m_GetPath01 = attr.m_lstLabel[3];
		m_GetPath02 = attr.m_lstLabel[4];
		m_MingHunNeedLabel = attr.m_lstLabel[5];
		m_BreakOutLabel = attr.m_lstLabel[6];
		m_SkillName = attr.m_lstLabel[8];
		m_SkillDesc = attr.m_lstLabel[9];
		m_PathName = attr.m_lstLabel[10];
		//按钮
		attr.m_lstUIButton[0].onClick.Add(new EventDelegate(TabCenterBtnClick));
		m_OpenMingHunDeActiveBtn = attr.m_lstUIButton[1];
		m_OpenMingYuanDeActiveBtn = attr.m_lstUIButton[2];
		m_GoPreBtn = attr.m_lstUIButton[3];
		m_GoNextBtn = attr.m_lstUIButton[4];
		m_GoGoChallengeBtn = attr.m_lstUIButton[5];
		m_MingHunCloseShowBtn = attr.m_lstUIButton[6];
		m_MingYuanCloseShowBtn = attr.m_lstUIButton[7];
		m_BreakOutBtn = attr.m_lstUIButton[9];
		// Buttons 10 and 11 and the two close-show buttons below reach the same close handlers.
		// IsCloseingMingHun and IsCloseingMingYuan stop a second close from starting while one is
		// already running.
		attr.m_lstUIButton[10].onClick.Add(new EventDelegate(CloseMingHunShowBtnClick));
		attr.m_lstUIButton[11].onClick.Add(new EventDelegate(CloseMingYuanShowBtnClick));
		m_ChuiLianBtn = attr.m_lstUIButton[12];
		m_AutoChuiLianBtn = attr.m_lstUIButton[16];
        attr.m_lstUIButton[15].onClick.Add(new EventDelegate(CloseDetailPanel));
        
        m_MingHunCloseShowBtn.onClick.Add(new EventDelegate(CloseMingHunShowBtnClick));
        m_MingYuanCloseShowBtn.onClick.Add(new EventDelegate(CloseMingYuanShowBtnClick));
        m_OpenMingHunDeActiveBtn.onClick.Add(new EventDelegate(OpenMingHunPanelDeActiveBtnClick));
        m_OpenMingYuanDeActiveBtn.onClick.Add(new EventDelegate(OpenMingYuanPanelDeActiveBtnClick));
        m_GoPreBtn.onClick.Add(new EventDelegate(GoPreBtnClick));
        m_GoNextBtn.onClick.Add(new EventDelegate(GoNextBtnClick));
        m_GoGoChallengeBtn.onClick.Add(new EventDelegate(GoChallengeBtnClick));
        m_BreakOutBtn.onClick.Add(new EventDelegate( BreakOutBtnClick));
        m_ChuiLianBtn.onClick.Add(new EventDelegate(ChuiLianBtnClick));
        m_AutoChuiLianBtn.onClick.Add(new EventDelegate(AudoChuiLianBtnClick));
        // The first animation curve is handed to the destiny manager, which keeps it in m_Curve.
        GameManager.gameManager.TheDestinyManager.m_Curve = attr.m_lstAnimCurve[0];
    }
    #endregion
    
    #region 初始化
    /// <summary>
    /// 检查是否解锁
    /// </summary>
    private void CheckUnlock()
    {
	    var mgr = GameManager.gameManager.TheDestinyManager;
	    if (mgr.IsUnlockingByType(DestinyUI_Unlocking.LT_NatalChart))
	    {
		    // The coroutine is built with UnlockId's current value before UnlockId is reset to -1.
		    // The pending unlock therefore plays once and does not repeat on the next open.
		    AddAndProcessCoroutine(mgr.UnlockNatalChart(mgr.UnlockId));
		    mgr.UnlockId = -1;
	    }
    }

    private void PlayEnterAni()
    {
        if(overviewPanelTP != null)
        {
            var bOpen = GameManager.gameManager.TheDestinyManager.GetMovOpenState();
            var bUnlock = GameManager.gameManager.TheDestinyManager.Unlocking;
            // The overview slides in again from its start only when the movie-open state is set
            // and no unlock is running.
            if(bOpen && (!bUnlock))
            {
                overviewPanelTP.ResetToBeginning();
                overviewPanelTP.PlayForward();
            }
        }
    }

    private void TweenOver()
    {
        // Once the overview has slid in, the guide figure is shown, but only when the guide asked
        // for a delayed show.
        if(GameManager.gameManager.GuideManager.DelayShow) {
            CEventManager.Instance.FireEvent(EEventType.Event_SetGuideBeautyVisible, true);
        }
    }
    
    void InitItemGrid()
    {

        // One grid item per base row of class DBT_NatalChat, in table order. Dictionary.Add throws
        // if two rows share an Id. Each item object is named after its Id and gets
        // UpdateDetailPanel as its selection callback.
        List<FB_DestinyBase> datas = FB_DestinyBaseProvider.Instance.ListData;
        for (int i = 0, imax = datas.Count; i < imax; i++)
        {
            FB_DestinyBase d = datas[i];
            if (d != null &&d.Class == (int)DestinyBaseType.DBT_NatalChat)
            {
                GameObject item = NGUITools.AddChild(itemGrid.gameObject, itemPrefab);
                item.name = d.Id.ToString();
                DestinyUI_NatalChartItem natalChartItem = new DestinyUI_NatalChartItem(item);
                natalChartItem.Init(d, UpdateDetailPanel);
                natalChartItemDic.Add(d.Id, natalChartItem);
            }
        }
        // The grid lays out its children once, after all items are added.
        itemGrid.Reposition();


    }

    void ShowUIOfCommonItem(int id)
    {
        overviewPanel.SetActive(false);
        detailPanel.SetActive(true);
		detailPanel.GetComponent<TweenAlpha>().ResetToBeginning();
		detailPanel.GetComponent<TweenAlpha>().Play();
		CEventManager.Instance.FireEvent(EEventType.Event_DestinyHideTab, false);
        // id / 1000 recovers the chart, e.g. 7002 gives 7.
        CurSelectId = id/ 1000;
		// The static select flag is set before OnClick; ClickSceneObj ignores scene clicks while
		// it is true.
		DestinyUI_NatalChartItem.select = true;
        natalChartItemDic[CurSelectId].OnClick();
        
        // id % 1000 picks the page: the chart summary, the MingHun page, the MingYuan page, or the
        // MingYuan page with IsShowCuilianItemTips set so that the first unlockable slot's tip
        // opens during the refresh.
        switch (id%1000)
        {
            case (int)DestinyDetailPanelType.DDPT_NatalChat://天命
                UpdateDetailPanel();
                break;
            case (int)DestinyDetailPanelType.DDPT_MingHun://命魂
				OpenMingHunPanelDeActiveBtnClick();
				UpDateRedPoint();
				m_CuiLianRoot.SetActive(false);
                break;
            case (int)DestinyDetailPanelType.DDPT_MingYuan://命源
                {
					OpenMingYuanPanelDeActiveBtnClick();
					UpDateRedPoint();
                    break;
                }
            case (int)DestinyDetailPanelType.DDPT_MingYuanItem://命源条目
                {
                    IsShowCuilianItemTips = true;
                    OpenMingYuanPanelDeActiveBtnClick();
                    UpDateRedPoint();
                    break;
                }
        }
    }

    /// <summary>
    /// Selection callback for every grid item. It swaps the overview for the detail panel with a
    /// fade, takes CurSelectId from the static selected item, then UpDateRedPoint(true) chooses
    /// which sub-panel opens.
    /// </summary>
    public void UpdateDetailPanel()
    {
        overviewPanel.SetActive(false);
        detailPanel.SetActive(true);
		detailPanel.GetComponent<TweenAlpha>().ResetToBeginning();
		detailPanel.GetComponent<TweenAlpha>().Play();
		CEventManager.Instance.FireEvent(EEventType.Event_DestinyHideTab, false);
        CurSelectId = DestinyUI_NatalChartItem.selectItem.itemId;
        UpDateRedPoint(true);
    }

    void CloseDetailPanel()
    {
		// Closing plays its sound and clears LastSekectId2 before restoring the overview.
		GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
		LastSekectId2 = -1;

        overviewPanel.SetActive(true);
        detailPanel.SetActive(false);
        // Alpha is set to 0 so the next fade-in starts from transparent.
        detailPanel.GetComponent<UIPanel>().alpha = 0;
        tweenRotation.ResetToBeginning();
		CEventManager.Instance.FireEvent(EEventType.Event_DestinyHideTab, true);
		DestinyUI_NatalChartItem.select = false;
		// For an unlocked chart the camera goes from fixed to free and targets the id from
		// GetBackDetailParamId(1). A locked chart is targeted directly in the free state.
		if(GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(DestinyUI_NatalChartItem.selectItem.itemId)>0)
		{
			GameManager.gameManager.TheDestinyManager.ChangeState(DestinyCamera.CameraState.FixedToFree);
			int _id = GameManager.gameManager.TheDestinyManager.GetBackDetailParamId(1);
			GameManager.gameManager.TheDestinyManager.ChangeTarget(_id, (int)DestinyObjType.DOT_LastPage, -1);
		}
		else
		{
			GameManager.gameManager.TheDestinyManager.ChangeState(DestinyCamera.CameraState.Free);
			GameManager.gameManager.TheDestinyManager.ChangeTarget(DestinyUI_NatalChartItem.selectItem.itemId, (int)DestinyObjType.DOT_LastPage, -1);
		}
		
		GameManager.gameManager.TheDestinyManager.SelectTarget(false);
		GameManager.gameManager.TheDestinyManager.UnselectNatalChart(1);
		GameManager.gameManager.TheDestinyManager.ChangeDestinyNatalChartDetail(false);
		// Slot items shrink to zero so that reopening the MingYuan page plays their grow-in again.
		ResetCuiLianItemScale();


		// Every grid item refreshes after closing, then the red-point and item events let
		// listeners elsewhere update.
		Dictionary<int, DestinyUI_NatalChartItem>.Enumerator enu = natalChartItemDic.GetEnumerator();
		while (enu.MoveNext())
		{
			enu.Current.Value.UpdateItem();
		}
		enu.Dispose();

        CEventManager.Instance.FireEvent(EEventType.Event_DestinyInitRedPointFunc);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateItem);
    }

	private void ClickSceneObj(int id)
	{
        // Scene clicks are ignored while an unlock plays or while a detail panel is open.
        if (GameManager.gameManager.TheDestinyManager.Unlocking)
	    {
	        return;
	    }
		if(DestinyUI_NatalChartItem.select)
		{
			return;
		}
		// An id that names a chart clicks it directly. Otherwise id / 10 is tried as the chart,
		// e.g. 123 maps to 12; ids that still match nothing are dropped.
		if(natalChartItemDic.ContainsKey(id))
		{
			natalChartItemDic[id].OnClick();
		}
		else
		{
			id = id / 10;
			if (!natalChartItemDic.ContainsKey(id))
			{
				return;
			}

			// The click goes through only when that chart is unlocked and either nothing is
			// selected or the selected chart is also unlocked.
			var lastItem = DestinyUI_NatalChartItem.selectItem;
			if (lastItem == null && natalChartItemDic[id].level > 0)
			{
				natalChartItemDic[id].OnClick();
				return;
			}
			if (lastItem != null &&  lastItem.level > 0 && natalChartItemDic[id].level > 0)
			{
				natalChartItemDic[id].OnClick();
				return;
			}
            // Every other case unselects the current item and sends the camera to target 10000
            // with type DOT_SelectNatal in the default state.
            if (lastItem != null)
            {
                lastItem.Unselect();
            }
			GameManager.gameManager.TheDestinyManager.ChangeTarget(10000, (int)DestinyObjType.DOT_SelectNatal, -1);
			GameManager.gameManager.TheDestinyManager.ChangeState(DestinyCamera.CameraState.Default);
			GameManager.gameManager.TheDestinyManager.SelectTarget(false);
		}
	}
    #endregion
    
    #region 状态检测和红点
    public static int IsMeetCondition()
    {
	    return IsMeetCondition(out _);
    }
    /// <summary>
    /// Returns the Id of the first chart in GetDestinyBaseList order for which IsMeetCondition(id,
    /// out mType) holds. It returns -1 with mType -1 when none does, or when the
    /// BFO_FishingDestinyOpen function bit is off.
    /// </summary>
    public static int IsMeetCondition(out int mType)
    {
        int func = (int)BitFunctionOpenType.BFO_FishingDestinyOpen;
        bool isOpen = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, func);
        if (isOpen)
        {
            var natalChartList = GameManager.gameManager.TheDestinyManager.GetDestinyBaseList((int)DestinyBaseType.DBT_NatalChat);
            for (int i = 0; i < natalChartList.Count; i++)
            {
                if (IsMeetCondition(natalChartList[i].Id, out mType))
                    return natalChartList[i].Id;
            }
        }
        mType = -1;
        return -1;
    }

    public static bool IsMeetCondition(int id)
    {
	    return IsMeetCondition(id, out _);
    }
    
    /// <summary>
    /// Reasons reported through mType: K_Birth when unlock conditions hold, K_Soul when the
    /// level-up cost is in the bag, K_Lotus when tempering is possible, K_Antique when a slot
    /// unlock is affordable.
    /// </summary>
    const int K_Birth = 1;
    const int K_Soul = 2;
    const int K_Lotus = 3;
    const int K_Antique = 4;
    /// <summary>
    /// Tests unlock first, then, for an unlocked chart, level-up cost, temper cost and slot cost in
    /// that order. It returns true with the first matching reason, otherwise false with mType -1.
    /// </summary>
    public static bool IsMeetCondition(int id, out int mType)
    {
	    var instance = FB_DestinyBaseProvider.Instance;
	    // A chart with no row at id - 1 counts as the first chart. It needs its mission, the level
	    // limit, and either the combat flag from IsCombatRedShow or a combat value of at least
	    // AttributeLessId.
	    if (instance.GetDataById(id - 1) == null)
	    {
			FB_DestinyBase nextData = instance.GetDataById(id);
			var CSP = nextData != null ? GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= nextData.AttributeLessId : false;
			var LP = nextData != null ? GameManager.gameManager.PlayerDataPool.AttrData.Level >= nextData.LevelLimit : false;
			var MP = nextData != null ? GameManager.gameManager.MissionManager.IsHaveMission(nextData.MissionID) : false;
			var tirgge = nextData != null ? GameManager.gameManager.TheDestinyManager.IsCombatRedShow(nextData.Id) : false;
			
			if (nextData != null && MP && LP && (tirgge || CSP)) 
			{
				mType = K_Birth;
				return true;
			}
	    }

		// A later chart at level 0 takes the same test, plus the previous chart must have a level
		// above 0.
		var level = GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(id);
		if(level == 0)
		{
			FB_DestinyBase data = instance.GetDataById(id);
			var tirgge = data != null ? GameManager.gameManager.TheDestinyManager.IsCombatRedShow(data.Id) : false;
			var CSP = data != null ? GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= data.AttributeLessId : false;
			int start = data != null ? GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(id - 1) : -1;
			var LP = data != null ? GameManager.gameManager.PlayerDataPool.AttrData.Level >= data.LevelLimit : false;
			var MP = data != null ? GameManager.gameManager.MissionManager.IsHaveMission(data.MissionID) : false;

			if(data != null && start > 0 && LP && MP && (tirgge || CSP))
			{
				mType = K_Birth;
				return true;
			}
		}
		else
		{
			// The next level row key is id * 1000 + level + 1; e.g. chart 3 at level 24 reads row
			// 3025. Only the first cost item and its count are checked.
			FB_DestinyBaseLevelUp data1 = FB_DestinyBaseLevelUpProvider.Instance.GetDataById(id * 1000+ level + 1);
			if(data1 != null && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data1.GetCostItemIdList(0)) >= data1.GetCostItemCountList(0))
			{
				mType = K_Soul;
				return true;
			}
			// Tempering counts when the bag covers the cost and either nothing has been tempered
			// yet (empty list) or some configured attribute (id not -1) is below MaxPercent. A
			// null list skips this test.
			FB_DestinyTemperBase data2 = FB_DestinyTemperBaseProvider.Instance.GetDataById(id);
			if (data2 != null && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data2.CostItemId) >= data2.CostItemNum)
			{
				var temperDataList = GameManager.gameManager.TheDestinyManager.GetTemperData(id);
				if(temperDataList != null)
				{
					if(temperDataList.Count == 0)
					{				
						mType = K_Lotus;
						return true;
					}
					else
					{
						for(int i = 0; i < temperDataList.Count; i++)
						{
							if(temperDataList[i] < data2.MaxPercent && data2.GetAttrIdList(i) != -1)
							{
								mType = K_Lotus;
								return true;
							}
						}
					}
				}
			}

			// Slot i uses row id * 1000 + i + 1. With an empty culture list all five slots are
			// tried, otherwise only slots at level 0. A slot qualifies when the temper total
			// reaches its LimitTemperCount or tempering is not maxed, and the bag covers its cost.
			var level2 = GameManager.gameManager.TheDestinyManager.GetCultureLevel(id);
			var ChuiLianTotalCount = GameManager.gameManager.TheDestinyManager.GetTemperTotalCount(id);
			if(level2 != null)
			{
				if(level2.Count > 0)
				{
					for(int i = 0; i < level2.Count; i++)
					{
						if(level2[i] == 0)
						{
							FB_DestinyCultureLevelUp data3 = FB_DestinyCultureLevelUpProvider.Instance.GetDataById(id *1000+ i + 1);
							if(data3 != null)
							{
								if (ChuiLianTotalCount >= data3.LimitTemperCount || !GameManager.gameManager.TheDestinyManager.GetTemperIsMax(id))
								{
									if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data3.CostItemId) >= data3.CostItemCount)
									{
										mType = K_Antique;
										return true;
									}
								}
							}
						}
					}
				}
				else
				{
					for(int i = 0; i < 5; i++)
					{
						FB_DestinyCultureLevelUp data3 = FB_DestinyCultureLevelUpProvider.Instance.GetDataById(id *1000+ i + 1);
						if(data3 != null)
						{
							if (ChuiLianTotalCount >= data3.LimitTemperCount || !GameManager.gameManager.TheDestinyManager.GetTemperIsMax(id))
							{
								if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data3.CostItemId) >= data3.CostItemCount)
								{
									mType = K_Antique;
									return true;
								}
							}
						}

					}
				}
			}
		}
		mType = -1;
		return false;
	}

    /// <summary>
    /// Hides every red point and both flashing roots, then turns on only those CurSelectId earns,
    /// using the tests of IsMeetCondition. With isFirst it also opens a page: MingPan when unlock
    /// conditions hold, else MingHun when level-up is affordable, else MingYuan when tempering or a
    /// slot is affordable, else MingPan when level is 0 or more.
    /// </summary>
    private void UpDateRedPoint(bool isFirst = false)
	{
		//先关闭所有红点 后面重新开启显示
		if (m_RedPoint3 != null && m_RedPoint3.gameObject.activeSelf)
            m_RedPoint3.SetActive(false);
		if (m_RedPoint4 != null && m_RedPoint4.gameObject.activeSelf)
            m_RedPoint4.SetActive(false);
		if (m_RedPoint5 != null && m_RedPoint5.gameObject.activeSelf)
            m_RedPoint5.SetActive(false);
		if (m_RedPoint6 != null && m_RedPoint6.gameObject.activeSelf)
            m_RedPoint6.SetActive(false);
        if (m_RedPoint7 != null && m_RedPoint7.gameObject.activeSelf)
            m_RedPoint7.SetActive(false);
		if (m_RedPoint12 != null && m_RedPoint12.gameObject.activeSelf)
            m_RedPoint12.SetActive(false);
		if (m_ButtonEffectRoot1 != null && m_ButtonEffectRoot1.activeSelf)
			m_ButtonEffectRoot1.gameObject.SetActive(false);
		if (m_ButtonEffectRoot2 != null && m_ButtonEffectRoot2.activeSelf)
			m_ButtonEffectRoot2.gameObject.SetActive(false);
        if (m_RedPoint7_Pan != null && m_RedPoint7_Pan.activeSelf)
            m_RedPoint7_Pan.SetActive(false);

        FB_DestinyBase data;
		//当天命很低等级数值不足以挑战 或者天命书籍不足无法解锁 则显示当前天命天命的红点
		bool CSPro = false;

		bool MinghunPro = false;
		bool MingYuanPro = false;

		// First-chart case: CSPro needs only mission and level. The combat flag or the combat
		// value only decides whether m_RedPoint7_Pan shows.
		data = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId - 1);
		if (data == null)
		{
			var instance = FB_DestinyBaseProvider.Instance;
			data = instance.GetDataById(CurSelectId);
			var CSP = data != null ? GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= data.AttributeLessId : false;
            var LP = data != null ? GameManager.gameManager.PlayerDataPool.AttrData.Level >= data.LevelLimit : false;
            var MP = data != null ? GameManager.gameManager.MissionManager.IsHaveMission(data.MissionID) : false;
            if (data != null && MP && LP)
			{
				CSPro = true;
                var tirgge = GameManager.gameManager.TheDestinyManager.IsCombatRedShow(CurSelectId)  || CSP;
                if (m_RedPoint7_Pan != null && m_RedPoint7_Pan.activeSelf != tirgge)
				    m_RedPoint7_Pan.SetActive(tirgge);
			}
		}
		
		int level = GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId);
		if(level == 0)
		{
			Shark.FB_DestinyBase data0 = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
			var CSP = data0 != null ? GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= data0.AttributeLessId : false;
			var LP = data0 != null ? GameManager.gameManager.PlayerDataPool.AttrData.Level >= data0.LevelLimit : false;
			var MP = data0 != null ? GameManager.gameManager.MissionManager.IsHaveMission(data0.MissionID) : false;
			// A later locked chart also needs the previous chart unlocked, with the same split
			// between CSPro and the pan red point.
			int start = data0 != null ? GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId - 1) : -1;
			if(data0 != null && start > 0 && LP && MP)
			{
				CSPro = true;
                var tirgge = GameManager.gameManager.TheDestinyManager.IsCombatRedShow(CurSelectId)  || CSP;
                if (m_RedPoint7_Pan != null && m_RedPoint7_Pan.activeSelf != tirgge)
				    m_RedPoint7_Pan.SetActive(tirgge);
			}
		}
		else
		{
			// Level-up affordable: the MingHun red points and the flash on the unlock button turn
			// on.
			FB_DestinyBaseLevelUp data2 = FB_DestinyBaseLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + level + 1);
			if(data2 != null && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data2.GetCostItemIdList(0)) >= data2.GetCostItemCountList(0))
			{
                if (m_RedPoint3 != null)
                    m_RedPoint3.SetActive(true);
                if (m_RedPoint4 != null)
                    m_RedPoint4.SetActive(true);
                if (m_RedPoint7 != null)
                    m_RedPoint7.SetActive(true);
				if (m_ButtonEffectRoot1 != null)
					m_ButtonEffectRoot1.SetActive(true);
				MinghunPro = true;
			}
			// NotMaxTemper is true when nothing is tempered yet or some configured attribute is
			// below MaxPercent. With the temper cost also in the bag, the MingYuan red points and
			// the second flash turn on.
			FB_DestinyTemperBase data4 = FB_DestinyTemperBaseProvider.Instance.GetDataById(CurSelectId);
			var temperdata = GameManager.gameManager.TheDestinyManager.GetTemperData(CurSelectId);
			if (temperdata != null)
			{
				NotMaxTemper = temperdata.Count == 0 ? true : false;
				for (int i = 0; i < temperdata.Count; i++)
				{
					if (data4 != null && temperdata[i] < data4.MaxPercent && data4.GetAttrIdList(i) != -1)
					{
						NotMaxTemper = true;
					}
				}
			}

			if (NotMaxTemper && data4 != null && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data4.CostItemId) >= data4.CostItemNum)
			{
                if (m_RedPoint5 != null)
                    m_RedPoint5.SetActive(true);
                if (m_RedPoint6 != null)
                    m_RedPoint6.SetActive(true);
                if (m_RedPoint12 != null)
                    m_RedPoint12.SetActive(true);
				if (m_ButtonEffectRoot2 != null)
					m_ButtonEffectRoot2.SetActive(true);
				MingYuanPro = true;
			}


			// Same slot test as IsMeetCondition. It can set MingYuanPro and the MingYuan red
			// points without the temper cost being met, but leaves m_RedPoint12 and the second
			// flash off.
			var level2 = GameManager.gameManager.TheDestinyManager.GetCultureLevel(CurSelectId);
			var ChuiLianTotalCount = GameManager.gameManager.TheDestinyManager.GetTemperTotalCount(CurSelectId);
			if (level2 != null && level2.Count > 0)
			{
				for (int i = 0; i < level2.Count; i++)
				{
					if (level2[i] == 0)
					{
						FB_DestinyCultureLevelUp data3 = FB_DestinyCultureLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + i + 1);
						if(data3 != null)
						{
							if (ChuiLianTotalCount >= data3.LimitTemperCount || !GameManager.gameManager.TheDestinyManager.GetTemperIsMax(CurSelectId))
							{
								if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data3.CostItemId) >= data3.CostItemCount)
								{
                                    if (m_RedPoint5 != null)
                                        m_RedPoint5.SetActive(true);
                                    if (m_RedPoint6 != null)
                                        m_RedPoint6.SetActive(true);
                                    MingYuanPro = true;
								}
							}
						}
					}
				}
			}
            else
            {
                for (int i = 0; i < 5; i++)
                {
                    FB_DestinyCultureLevelUp data3 = FB_DestinyCultureLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + i + 1);
                    if (data3 != null)
                    {
                        if (ChuiLianTotalCount >= data3.LimitTemperCount || !GameManager.gameManager.TheDestinyManager.GetTemperIsMax(CurSelectId))
                        {
                            if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data3.CostItemId) >= data3.CostItemCount)
                            {
                                if (m_RedPoint5 != null)
                                    m_RedPoint5.SetActive(true);
                                if (m_RedPoint6 != null)
                                    m_RedPoint6.SetActive(true);
								MingYuanPro = true;
							}
                        }

                    }

                }
            }

        }

		if (isFirst)
		{
			if(CSPro)
			{
				OpenMingPanPanelDeActiveBtnClick();
				return;
			}	
			if (MinghunPro)
			{
				MingHunUeOfRedPoint();
				return;
			}
			if (MingYuanPro)
			{
				MingYuanUeOfRedPoint();
				return;
			}
			if(level >= 0)
			{
				OpenMingPanPanelDeActiveBtnClick();
			}
		}
	}

    /// <summary>
    /// Handler for Event_DestinyTemperRedPoint: asks every grid item to redraw itself.
    /// </summary>
    void UpdatePageRedPoint()
    {
        Dictionary<int, DestinyUI_NatalChartItem>.Enumerator enu = natalChartItemDic.GetEnumerator();
        while (enu.MoveNext())
        {
            enu.Current.Value.UpdateItem();
        }
        enu.Dispose();
    }
    #endregion

    #region 天命主界面

    private void InitPanel()
    {
        GameObject combatObject = NGUITools.AddChild(m_CombatParent, m_CombatPrefab, false);
        // The combat display is a new child of m_CombatParent; UpdateComabt writes into it.
        CombatList = this.CheckAndAddComp<CombatShow>(combatObject);

		//五个名源对应开启价格
		LimitTemperCountList = new List<int>();


		List<Shark.FB_DestinyBase> bases = GameManager.gameManager.TheDestinyManager.GetDestinyBaseList((int)DestinyBaseType.DBT_NatalChat);
		// The first and last rows bound CurSelectId for pre/next, so this list must be non-empty
		// and in ascending Id order.
		ChartFirstId = bases[0].Id;
		ChartLastId = bases[bases.Count - 1].Id;


		tweenScale1_minghun = m_MingHunCloseShowBtn.GetComponent<TweenScale>();
		tweenScale1_mingyuan = m_MingYuanCloseShowBtn.GetComponent<TweenScale>();
			
		tweenAlpha_mingpan = m_SuiPianPanel.GetComponent<TweenAlpha>();

		m_MingPanUIPanel = m_SuiPianPanel.GetComponent<UIPanel>();

		ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_SquareItem);
		ChuiLianItemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_ChuiLianSquareItem);

		// Computed once and reused by every ChangeItem call on both item controls.
		BitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemListShowType.ILST_ShowDestinyItemInList);

		//命魂界面
		Transform mSkillParent = m_MingHunSkillRoot.transform;

		// The skill root needs at least five children, one per passive skill slot.
		for (int index = 0; index < 5; index++)
		{
			skillParentArr[index] = mSkillParent.GetChild(index).gameObject;
		}

		//天命锤炼界面
		//命源界面
		Transform mCuiLianRoot = m_CuiLianRoot.transform;

		// One slot per child of m_CuiLianRoot, stored by child index in the five-entry
		// CuiLianAttr, so the root must have at most five children. Each slot gets SetStar with
		// its index, a dictionary name, a shared background and a per-index icon.
		for (int i = 0; i < mCuiLianRoot.childCount; i++)
		{
			string BgStr = "";
			string IconStr = "";
			GameObject CuiLianAttr_Child = UnityEngine.Object.Instantiate<GameObject>(m_CuiLianPrefab, mCuiLianRoot.GetChild(i));
			CuiLianAttr[i] = this.CheckAndAddComp<DestinyCuiLian>(CuiLianAttr_Child);
			CuiLianAttr[i].SetStar(i);
			BgStr = "NC_CuiLianBg_houtian";
			switch (i)
			{
				case 0:
					CuiLianAttr[i].SetName(StrDictionary.GetClientDictionaryString(160049));
					IconStr = "NC_CuiLianIcon_houtian";
					break;
				case 1:
					CuiLianAttr[i].SetName(StrDictionary.GetClientDictionaryString(160050));
					IconStr = "NC_CuiLianIcon_xiantian";
					break;
				case 2:
					CuiLianAttr[i].SetName(StrDictionary.GetClientDictionaryString(160051));
					IconStr = "NC_CuiLianIcon_taiji";
					break;
				case 3:
					CuiLianAttr[i].SetName(StrDictionary.GetClientDictionaryString(160052));
					IconStr = "NC_CuiLianIcon_wuji";
					break;
				case 4:
					CuiLianAttr[i].SetName(StrDictionary.GetClientDictionaryString(160053));
					IconStr = "NC_CuiLianIcon_hundun";
					break;
			}
			CuiLianAttr[i].SetSprite(BgStr, IconStr);
		}
		//初始化上一次锤炼的数值，用于显示锤炼变化规则的图片
		List<FB_DestinyBase> data2 = GameManager.gameManager.TheDestinyManager.GetDestinyBaseList((int)DestinyBaseType.DBT_NatalChat);
		for (int i = 0; i < data2.Count; i++)
		{
			GameManager.gameManager.TheDestinyManager.SetPreviousTemperData(data2[i].Id, GameManager.gameManager.TheDestinyManager.GetTemperData(data2[i].Id));
		}

		// The MingPan skill icon is for display only.
		m_Skill.gameObject.GetComponent<UIButton>().isEnabled = false;

		// One flashing effect is created under each button root; UpDateRedPoint later shows or
		// hides the roots instead of creating effects.
		UnityEngine.Object.Instantiate<GameObject>(m_ButtonEffectPrefab, m_ButtonEffectRoot1.transform);
		UnityEngine.Object.Instantiate<GameObject>(m_ButtonEffectPrefab, m_ButtonEffectRoot2.transform);
    }
    
    /// <summary>
    /// Index 1 shows MingPan and hides the slot items by scaling them to zero. Index 2 shows
    /// MingHun with its skill row, entrance animation and close-button pulse. Index 3 shows
    /// MingYuan, redraws it and plays the slot grow-in. Any other index does nothing.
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
		// On a press outside interactive UI, UpDateRedPoint(true) picks the sub-panel for the
		// selected chart again. On desktop a left click counts unless its ray hits a BoxCollider
		// on a layer other than DestinyModel.
		if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
		{
			if (Input.GetMouseButtonDown(0))
			{
				bool isClose = true;
				Vector3 mousePosition = Input.mousePosition;
				RaycastHit[] rayhits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(mousePosition));
				foreach (RaycastHit hit in rayhits)
				{
		            if (hit.collider.gameObject.GetComponent<BoxCollider>() != null && hit.collider.gameObject.layer != (int)LayerType.DestinyModel)
					{
						isClose = false;
						break;
					}
				}
				// While the get-area dialog or the common item tips are open, no press counts.
				var dialog = UIManager.GetUIByUIInfo((int)UIInfo.PreDestinyGetArea);
				if (dialog != null) {
				    isClose = false;
				}
				var dialog2 = UIManager.GetUIByUIInfo((int)UIInfo.DestinyCommonItemTips);
				if (dialog2 != null) {
				    isClose = false;
				}
				if (isClose)
				{
                    UpDateRedPoint(true);
				}
			}
		}
		else
		{
			// On touch devices any Moved, Ended or Stationary touch cancels at once, so only Began
			// or Canceled touches are tested. Any BoxCollider hit cancels, whatever its layer, and
			// the refresh also waits for IsShowingNextAndPreUE to be false.
			if (Input.touchCount > 0)
			{
				bool isClose = true;
				for (int i = 0; i < Input.touchCount; i++)
				{
					Touch t = Input.GetTouch(i);

					if (t.phase == TouchPhase.Moved || t.phase == TouchPhase.Ended || t.phase == TouchPhase.Stationary)
					{
						isClose = false;
						break;
					}
						

					Vector3 mousePosition = t.position;
					RaycastHit[] rayhits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(mousePosition));
					foreach (RaycastHit hit in rayhits)
					{
						if (hit.collider.gameObject.GetComponent<BoxCollider>() != null)
						{
							isClose = false;
							break;
						}
					}
					if (!isClose)
						break;
				}
				var dialog = UIManager.GetUIByUIInfo((int)UIInfo.PreDestinyGetArea);
				if (dialog != null)
				{
					isClose = false;
				}
				var dialog2 = UIManager.GetUIByUIInfo((int)UIInfo.DestinyCommonItemTips);
				if (dialog2 != null)
				{
					isClose = false;
				}
				if (isClose && !IsShowingNextAndPreUE)
				{
                    UpDateRedPoint(true);
				}
			}
			
		}
	}
	#endregion

	#region 天命切换UE
	/// <summary>
	/// Two-frame switch used when UpDateRedPoint picks the MingHun page. The first frame redraws
	/// the MingPan panel and starts its fade-in. After one frame, yield return null, that panel is
	/// hidden and the MingHun page is drawn with its animation and close-button pulse.
	/// </summary>
	private IEnumerator ShowMingHunUE()
	{
		//缓冲界面
		m_SuiPianPanel.SetActive(false);
		m_MingYuanPanel.SetActive(false);
		m_MingHunPanel.SetActive(false);
		m_MingPanUIPanel.alpha = 0;
		m_CuiLianRoot.gameObject.SetActive(false);
		ShowMingPanPanel();
		m_SuiPianPanel.gameObject.SetActive(true);
		tweenAlpha_mingpan.ResetToBeginning();
		tweenAlpha_mingpan.PlayForward();

		ResetCuiLianItemScale();
		yield return null;

		//最终显示界面
		m_SuiPianPanel.SetActive(false);
		ShowMingHunPanel();
		m_MingHunSkillRoot.SetActive(true);
		m_MingHunPanel.SetActive(true);
		

		UIAnimationUtil.Animation_ShowDestiny(m_MingHunPanel, 700, 0.4f);

		SetTweenScaleValue(tweenScale1_minghun);
	}

	/// <summary>
	/// Same two-frame switch for the MingYuan page; the second frame also redraws the temper page
	/// and plays the slot grow-in.
	/// </summary>
	private IEnumerator ShowMingYuanUE()
	{
		//缓冲界面
		m_SuiPianPanel.SetActive(false);
		m_MingYuanPanel.SetActive(false);
		m_MingHunPanel.SetActive(false);
		m_MingPanUIPanel.alpha = 0;
		m_CuiLianRoot.gameObject.SetActive(false);
		ShowMingPanPanel();
		m_SuiPianPanel.gameObject.SetActive(true);
		tweenAlpha_mingpan.ResetToBeginning();
		tweenAlpha_mingpan.PlayForward();
		ResetCuiLianItemScale();
		yield return null;

		//最终显示界面
		m_SuiPianPanel.SetActive(false);
		ShowMingYuanPanel();
		ShowCuiLianItem();
		m_MingYuanPanel.SetActive(true);
		
		UIAnimationUtil.Animation_ShowDestiny(m_MingYuanPanel, 700, 0.4f);

		SetTweenScaleValue(tweenScale1_mingyuan);
	}
	#endregion

	#region 选中天命按钮状态
	/// <summary>
	/// For 2 or 3 the matching tab shows its active sprite and the other tab its inactive button; 1
	/// shows both inactive buttons.
	/// </summary>
	void SetSelectButtonState(int index)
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
	/// 设置上一个和下一个天命按钮的显示状态
	/// </summary>
	void SetPreAndNextBtnState()
	{
		//显示
		if (!m_GoPreBtn.gameObject.activeSelf)
			m_GoPreBtn.gameObject.SetActive(true);
		// Both buttons are shown first, then hidden when there is no table row at CurSelectId - 1
		// or CurSelectId + 1, so a gap in ids hides them too.
		if(FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId - 1) == null)
		{
			m_GoPreBtn.gameObject.SetActive(false);
		}


		if (!m_GoNextBtn.gameObject.activeSelf)
			m_GoNextBtn.gameObject.SetActive(true);
		if (FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId+1) == null)
		{
			m_GoNextBtn.gameObject.SetActive(false);
		}

	}
	#endregion

	#region 额外的界面动画

	/// <summary>
	/// The curve runs 0, 1, 0, so the button goes 1 to 0.8 and back once over 0.3 s after a 0.5 s
	/// delay. onFinished is cleared first so no earlier callback fires. ShowBreathCloseBtn then
	/// turns the same tween into a loop.
	/// </summary>
	void SetTweenScaleValue(TweenScale scale)
	{
		scale.onFinished.Clear();

		scale.from = Vector3.one;
		scale.to = new Vector3(0.8f, 0.8f, 0.8f);
		scale.animationCurve = new AnimationCurve(new Keyframe(0.0f, 0, 0, 0), new Keyframe(0.5f, 1, 0, 0), new Keyframe(1.0f, 0, 0, 0));

		scale.duration = 0.3f;
		scale.delay = 0.5f;
		scale.ResetToBeginning();
		scale.Play();
		AddAndProcessCoroutine(ShowBreathCloseBtn(scale));
	}

	/// <summary>
	/// Waiting 1 s covers the 0.5 s delay and the 0.3 s pulse before the tween restarts as an
	/// endless 1 to 0.9 to 1 loop of 2 s.
	/// </summary>
	IEnumerator ShowBreathCloseBtn(TweenScale scale)
	{
		yield return new WaitForSeconds(1.0f);
		scale.from = Vector3.one;
		scale.to = new Vector3(0.9f, 0.9f, 0.9f);
		scale.animationCurve = new AnimationCurve(new Keyframe(0.0f, 0, 0, 0), new Keyframe(0.5f, 1, 0, 0), new Keyframe(1.0f, 0, 0, 0));
		scale.style = UITweener.Style.Loop;
		scale.duration = 2f;
		scale.delay = 0.5f;

		scale.ResetToBeginning();
		scale.Play();
	}
	#endregion

	#region 关闭界面按钮

	//显示碎片界面
	IEnumerator DelayShowMingPanPanel(bool isMingYuan)
	{
		// Slot items animate out only when leaving the MingYuan page. The 0.2 s wait lets the
		// close animation start before the MingPan panel fades back in.
		if (openPanelType == OpenPanelType.MingYuanPanel)
		{
			ShowCuiLianItemReverse();
		}
		yield return new WaitForSeconds(0.2f);

		//显示碎片
		IsCloseingMingYuan = false;
		IsCloseingMingHun = false;
		ShowMingPanPanel();
		m_SuiPianPanel.gameObject.SetActive(true);
		tweenAlpha_mingpan.ResetToBeginning();
		tweenAlpha_mingpan.PlayForward();
		
		// true comes from CloseMingHunShowBtnClick and restores the MingHun tab to its inactive
		// button; false comes from the MingYuan close and restores that tab.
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

    void TabCenterBtnClick()
    {
        // On the MingPan page the center tab does nothing.
        switch (openPanelType)
        {
            case OpenPanelType.MingHunPanel:
                CloseMingHunShowBtnClick();
                break;
            case OpenPanelType.MingYuanPanel:
                CloseMingYuanShowBtnClick();
                break;
        }
    }
	//关闭命魂界面
	void CloseMingHunShowBtnClick()
	{
		if (IsCloseingMingHun)
			return;
		// Rotation type 3 is the MingHun close turn; the MingYuan close uses type 2.
		ChangeTabCenterAni(3);
		IsCloseingMingHun = true;

		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		
		UIAnimationUtil.Animation_CloseDestiny(m_MingHunPanel, 700, 0.4f, 0.3f);
		// MingPan alpha is set to 0 so DelayShowMingPanPanel's fade starts from transparent.
		m_MingPanUIPanel.alpha = 0;


		AddAndProcessCoroutine(DelayShowMingPanPanel(true));
	}

	//关闭命源界面
	void CloseMingYuanShowBtnClick()
	{
		if (IsCloseingMingYuan)
			return;
		IsCloseingMingYuan = true;
		ChangeTabCenterAni(2);
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		
		UIAnimationUtil.Animation_CloseDestiny(m_MingYuanPanel, 700, 0.4f, 0.3f);
		m_MingPanUIPanel.alpha = 0;

		AddAndProcessCoroutine(DelayShowMingPanPanel(false));
	}
	#endregion

	#region 打开界面按钮
	//打开碎片界面
	void OpenMingPanPanelDeActiveBtnClick()
	{
		// Shows MingPan without sound or tab rotation; UpDateRedPoint uses it as its default page.
		SwitchPanel(1);
		SetSelectButtonState(1);
        ShowMingPanPanel();
	}

	//打开命魂界面
	void OpenMingHunPanelDeActiveBtnClick()
	{
		ChangeTabCenterAni(4);
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		// Coming from the MingYuan page, the slot items animate out first.
		if(openPanelType == OpenPanelType.MingYuanPanel)
		{
			ShowCuiLianItemReverse();
		}
		SwitchPanel(2);
		SetSelectButtonState(2);
        ShowMingHunPanel();
		tweenRotation.PlayForward();
		// Red points refresh without isFirst, so the page the player chose stays open.
		UpDateRedPoint();
	}
	void MingHunUeOfRedPoint()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		// Red-point path: runs the two-frame ShowMingHunUE coroutine instead of SwitchPanel and
		// plays no tab rotation.
		AddAndProcessCoroutine(ShowMingHunUE());
		SetSelectButtonState(2);
	}

	//打开命源界面
	void OpenMingYuanPanelDeActiveBtnClick()
	{
		// MingYuan has its own function-open bit. While it is off, the locked tip from the
		// function table shows and nothing else changes.
		if(!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)BitFunctionOpenType.BFO_DestinyMingYuanOpen))
		{
			MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(FB_FunctionBaseProvider.Instance.GetDataById((int)BitFunctionOpenType.BFO_DestinyMingYuanOpen).LockedTipsID));
			return;
		}
		ChangeTabCenterAni(1);
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        SwitchPanel(3);
		SetSelectButtonState(3);
		UpDateRedPoint();
	}
	void MingYuanUeOfRedPoint()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		AddAndProcessCoroutine(ShowMingYuanUE());
		SetSelectButtonState(3);
	}
	/// <summary>
	/// 查看上一个天命
	/// </summary>
	void GoPreBtnClick()
	{
        if (this.gameObject == null)
        {
            return;
        }
		ChangeTabCenterAni(0);
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		// CurSelectId stops at ChartFirstId, but the page still refreshes and the chart is clicked
		// even when the id did not move.
		if(CurSelectId > ChartFirstId)
		{
			CurSelectId--;
		}
		GoNextAndPreUE();
		if(natalChartItemDic.ContainsKey(CurSelectId))
		{
			natalChartItemDic[CurSelectId].OnClick();
		}
    }
	/// <summary>
	/// 查看下一个天命
	/// </summary>
	void GoNextBtnClick()
	{
        if (this.gameObject == null)
        {
            return;
        }
		ChangeTabCenterAni(0, true);
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		// Stops at ChartLastId; the rotation plays in the next direction.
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
	/// Redraws the open page for the new CurSelectId. MingHun and MingYuan switch the MingPan panel
	/// on and off in the same call and restart the close-button pulse; MingYuan also replays the
	/// slot out and in animations. UpDateRedPoint(true) at the end can still move to another page
	/// if the new chart calls for one.
	/// </summary>
	void GoNextAndPreUE()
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
					tweenAlpha_mingpan.PlayForward();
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
					tweenAlpha_mingpan.PlayForward();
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
	/// <summary>
	/// A direction change (IsNext unlike the last call) bumps UeCount and UeCount2, flipping their
	/// parity. Type 0 is pre/next and alternates half turns by parity; on MingPan an even UeCount
	/// turns -45° to 135°, an odd one 135° to 315°, and next plays in reverse. Types 1 and 4 open
	/// MingYuan and MingHun; 2 and 3 close them, and 2 sets UeCount2 to 1.
	/// </summary>
	void ChangeTabCenterAni(int changeType,bool IsNext = false)
	{
		if (PreNext != IsNext)
		{
			UeCount2++;
			UeCount++;
		}
		PreNext = IsNext;
		switch (changeType)
		{
			case 0:
				switch (openPanelType)
				{
					case OpenPanelType.MingPanPanel:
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
						UeCount++;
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
						UeCount2++;
						break;
				}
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
			case 1:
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
				UeCount2 = 1;
				tweenRotation.PlayForward();
				tweenRotation.ResetToBeginning();
				break;
			case 3:
				tweenRotation.from = new Vector3(0, 0, 135);
				tweenRotation.to = new Vector3(0, 0, 0);
				tweenRotation.PlayReverse();
				tweenRotation.ResetToBeginning();
				break;
			// LastCount2 equals UeCount2 here only when this call did not change direction, since
			// it is set at the end of every call.
			case 4:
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
		LastCount2 = UeCount2;
	}
	
	/// <summary>
	/// 挑战副本
	/// </summary>
	void GoChallengeBtnClick()
	{
		// Requests the challenge scene for the selected chart; nothing is checked locally first.
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		CG_RequestArtifactCopyScene msg = new CG_RequestArtifactCopyScene();
		msg.ArtifactId = CurSelectId;
		NetworkSystem.Instance.SendMessage(msg);
	}
	/// <summary>
	/// 突破
	/// </summary>
	void BreakOutBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		// A locked chart (level 0) shows a tip naming its copy scene instead of levelling up.
		int level = GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId);
		if(level == 0)
		{
			FB_DestinyBase data0 = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
			FB_CopySceneLimit data1 = FB_CopySceneLimitProvider.Instance.GetDataById(data0.CopySceneID);
			MessageTipManager.ShowTips(160020, data1.Name);
			return;
		}
		// The row key is CurSelectId * 1000 + level + 1. With no row the chart is at its last
		// level and the click does nothing.
		FB_DestinyBaseLevelUp data2 = FB_DestinyBaseLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + level + 1);
		if(data2 == null)
			return;
		if(GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data2.GetCostItemIdList(0)) < data2.GetCostItemCountList(0))
		{
			MessageTipManager.ShowTips(160021);
			return;
		}

		#region 突破特效

		// Effects play before the request is sent. Every visible attribute row flashes, except
		// child 3, which flashes only when attribute 2's next value is higher. Both arrays come
		// from the last ShowMingHunPanel.
		for (int i = 0; i < m_AttrListTr.childCount; i++)
		{
			GameObject child = m_AttrListTr.GetChild(i).gameObject;
			if (child.activeSelf)
			{
				if (i == 3)
				{
					if (nextAttrValue[i - 1] > curAttrValue[i - 1])
					{
						EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01", child, 0, "BSkillEffect", 2000);
					}
				}
				else
				{
					EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01", child, 0, "BSkillEffect", 2000);
				}
			}
		}

		// Reaching level 25, 50, 75 or 100 plays the stage effect and a burst on skill slot 1 to
		// 4; e.g. 49 to 50 targets skillParentArr[2]. Other levels play the plain level-up effect.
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

		#endregion

		CG_LevelUpDestiny msg = new CG_LevelUpDestiny();
		msg.tabId = CurSelectId;
		NetworkSystem.Instance.SendMessage(msg);
    }
    #endregion
    
    #region 天命锤炼界面

    void ChuiLianBtnClick()
    {
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		// Checks unlock and the temper cost locally, then sends CG_DestinyTemper; the registered
		// event handlers do the redraw.
		if(GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId) == 0)
        {
            Shark.FB_DestinyBase data0 = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
            Shark.FB_CopySceneLimit data1 = FB_CopySceneLimitProvider.Instance.GetDataById(data0.CopySceneID);
            MessageTipManager.ShowTips(160032, data1.Name);
            return;
        }

        Shark.FB_DestinyTemperBase data2 = FB_DestinyTemperBaseProvider.Instance.GetDataById(CurSelectId);
		if(GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data2.CostItemId) < data2.CostItemNum)
		{
			//圣晶道具不足
			MessageTipManager.ShowTips(160031);
			return;
		}
		GameManager.gameManager.SoundManager.PlaySoundEffect(23035);
		Shark.CG_DestinyTemper msg = new Shark.CG_DestinyTemper();
		msg.TemperId = CurSelectId;
		Shark.NetworkSystem.Instance.SendMessage(msg);
		
	} 
	void AudoChuiLianBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		if (GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId) == 0)
		{
			FB_DestinyBase data0 = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
			FB_CopySceneLimit data1 = FB_CopySceneLimitProvider.Instance.GetDataById(data0.CopySceneID);
			MessageTipManager.ShowTips(160032, data1.Name);
			return;
		}

		FB_DestinyTemperBase data2 = FB_DestinyTemperBaseProvider.Instance.GetDataById(CurSelectId);
		if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data2.CostItemId) < data2.CostItemNum)
		{
			//圣晶道具不足
			MessageTipManager.ShowTips(160031);
			return;
		}

        GameManager.gameManager.SoundManager.PlaySoundEffect(23035);
		Shark.CG_DestinyTemper msg = new Shark.CG_DestinyTemper();
		msg.TemperId = CurSelectId;
		// Auto = 1 is the only difference from ChuiLianBtnClick.
		msg.Auto = 1;
		Shark.NetworkSystem.Instance.SendMessage(msg);
		
	}
	void PeiYuanBtnClick(int index)
	{
		// Reached through Event_DestinyCuiLianTipsBtnClick with a slot index from 0 to 4; the row
		// key is CurSelectId * 1000 + index + 1. A tip is shown instead of unlocking while
		// tempering is maxed and the total temper count is still below the slot's
		// LimitTemperCount.
		if(GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId) == 0)
        {
            Shark.FB_DestinyBase data0 = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
            Shark.FB_CopySceneLimit data1 = FB_CopySceneLimitProvider.Instance.GetDataById(data0.CopySceneID);
            MessageTipManager.ShowTips(160033, data1.Name);
            return;
        }

        Shark.FB_DestinyCultureLevelUp data2 = FB_DestinyCultureLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + index + 1);
		if(GameManager.gameManager.TheDestinyManager.GetTemperIsMax(CurSelectId) && data2 != null && GameManager.gameManager.TheDestinyManager.GetTemperTotalCount(CurSelectId) < data2.LimitTemperCount)
		{
			//请先完成锤炼
			MessageTipManager.ShowTips(160034);
			return;
		}
		if(GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data2.CostItemId) < data2.CostItemCount)
		{
			//解锁道具不足
			MessageTipManager.ShowTips(160035);
			return;
		}

		// The unlock effect plays at once and DelayUnLockCuiLianItem sends the request 0.5 s
		// later. It reads CurSelectId when it sends, so switching charts within that half second
		// changes which chart is targeted.
		EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TM_mingyuan_05",CuiLianAttr[index].gameObject, 0, "UnLockEffect", 1500);
		AddAndProcessCoroutine(DelayUnLockCuiLianItem(index));
    }

	IEnumerator DelayUnLockCuiLianItem(int index)
	{
		yield return new WaitForSeconds(0.5f);
        Shark.CG_DestinyCulture msg = new Shark.CG_DestinyCulture();
        msg.CultureId = CurSelectId;
        msg.CultureIndex = index;
        Shark.NetworkSystem.Instance.SendMessage(msg);
	}

    void CloseCommonItemTips()
    {
        UIManager.CloseUI((int)UIInfo.DestinyCommonItemTips);
    }
    #endregion

    #region 碎片界面

    void ShowMingPanPanel()
	{
		// UpdateComabt runs first and leaves the shared curDataList holding whatever it read last.
		UpdateComabt();
		//设置上一个和下一个天命按钮状态
		SetPreAndNextBtnState();

		openPanelType = OpenPanelType.MingPanPanel;
		Shark.FB_DestinyBase data0 = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
		if (data0 == null)
			return;

		// The challenge button starts hidden; only the branches that find level and mission met
		// show it again.
		m_GoGoChallengeBtn.gameObject.SetActive(false);

		List<Shark.FB_DestinyBase> bases = GameManager.gameManager.TheDestinyManager.GetDestinyBaseList((int)DestinyBaseType.DBT_NatalChat);
		// The first and last charts of the base list also hide pre or next here, on top of
		// SetPreAndNextBtnState.
		if(bases != null && bases.Count > 0)
		{
			if(data0.Id == bases[0].Id)
			{
				m_GoPreBtn.gameObject.SetActive(false);
			}
			else if(data0.Id == bases[bases.Count - 1].Id)
			{
				m_GoNextBtn.gameObject.SetActive(false);
			}
		}

		UIManager.SetLabel(m_LeftFragmentName, data0.Name);
		UIManager.SetLabel(m_RightFragmentName, data0.SubTitle);
		UIManager.SetLabel(m_FragmentDesc, StrDictionary.GetClientDictionaryString(data0.DescId));

		int level = GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId);
		DestinySkill skill = this.CheckAndAddComp<DestinySkill>(m_Skill);
		// The skill shown is passive skill 0 of the chart, and InitSkill receives level == 0 as
		// its lock flag.
		Shark.FB_DestinySkill data1 = FB_DestinySkillProvider.Instance.GetDataById(data0.GetPassiveSkillList(0));
		Shark.FB_PassiveSkillBase data2 = FB_PassiveSkillBaseProvider.Instance.GetDataById(data1.PassiveSkillId);
		if(data2 != null)
		{
			skill.InitSkill(data2.Icon, level == 0, 0, CurSelectId, DestinySkillType.MingHunSkill, false);
			UIManager.SetLabel(m_SkillName, data2.Name);
			UIManager.SetLabel(m_SkillDesc, StrDictionary.GetClientDictionaryString(data2.SkillDescId));
		}
		// Locked chart: the seal and acquisition lines show, and m_GetPath02 explains the next
		// requirement. An unlocked chart hides them and shows the acquired background.
		if(level == 0)
		{
			m_CombatParent.gameObject.SetActive(false);
			m_LockSeal.gameObject.SetActive(true);
			m_GetPath01.gameObject.SetActive(true);
			m_GetPath02.gameObject.SetActive(true);
			m_PathName.gameObject.SetActive(true);
			m_AlreadyGetBg.SetActive(false);

			UIManager.SetLabel(m_GetPath01, data0.Getpath);

			Shark.FB_DestinyBase data3 = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId - 1);

			long combat;


			// First chart: with its mission held, reaching LevelLimit shows the challenge button
			// and a combat line whose string depends on whether combat reaches AttributeLessId;
			// viewing it clears the combat red flag. Without the mission, level-bar or dictionary
			// mission text shows; a missing mission row falls back to the level test.
			if (data3 == null)
			{
				if (GameManager.gameManager.MissionManager.IsHaveMission(data0.MissionID))
				{

					if(GameManager.gameManager.PlayerDataPool.AttrData.Level >= data0.LevelLimit)
					{
						m_GoGoChallengeBtn.gameObject.SetActive(true);
						combat = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId).AttributeLessId;
						if (GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= combat)
						{
							UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160054, GetCombatString(combat)));
						}
						else
						{
							UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160055, GetCombatString(combat)));
						}
						GameManager.gameManager.TheDestinyManager.SetCombatRedShow(CurSelectId, false);
					}
					else
					{
						// Limits of 350 and above are shown minus 350 with another string, e.g. a
						// limit of 400 shows 50.
						if(data0.LevelLimit < 350)
						{
							UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160039, data0.LevelLimit));
						}
						else
						{
							UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160040, data0.LevelLimit - 350));
						}
					}
					return;
				}
				else
				{
					FB_MissionBase data4 = FB_MissionBaseProvider.Instance.GetDataById(data0.MissionID);
					if(data4 != null)
					{
						if (data4.MissionType == (int)MissionType.MT_LevelBar)
						{
							FB_MissionLimit data5 = FB_MissionLimitProvider.Instance.GetDataById(data4.LimitID);
							UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160042, data5.LowLevel));
						}
						else if (data4.MissionType == (int)MissionType.MT_Dictionary)
						{
							FB_MissionDictionary data6 = FB_MissionDictionaryProvider.Instance.GetDataById(data0.MissionID);
							if(data6 != null)
								UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160043, data6.MissionName));
						}
					}
					else
					{
						if(GameManager.gameManager.PlayerDataPool.AttrData.Level >= data0.LevelLimit)
						{
							m_GoGoChallengeBtn.gameObject.SetActive(true);
							combat = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId).AttributeLessId;
							if (GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= combat)
							{
								UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160054, GetCombatString(combat)));
							}
							else
							{
								UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160055, GetCombatString(combat)));
							}
							GameManager.gameManager.TheDestinyManager.SetCombatRedShow(CurSelectId, false);
						}
						else
						{
							if(data0.LevelLimit < 350)
							{
								UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160039, data0.LevelLimit));
							}
							else
							{
								UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160040, data0.LevelLimit - 350));
							}						
						}
					}
				}
			}
			else
			{
				// Later chart: a locked previous chart puts its name in m_GetPath02 first, but the
				// branches below may overwrite that line.
				if(GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId - 1) == 0)
				{
					UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160038, data3.Name));
				}

				if(GameManager.gameManager.PlayerDataPool.AttrData.Level >= data0.LevelLimit)
				{
					if(GameManager.gameManager.MissionManager.IsHaveMission(data0.MissionID))
					{
						m_GoGoChallengeBtn.gameObject.SetActive(true);
						combat = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId).AttributeLessId;
						if (GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= combat)
						{
							UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160054, GetCombatString(combat)));
						}
						else
						{
							UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160055, GetCombatString(combat)));
						}
						GameManager.gameManager.TheDestinyManager.SetCombatRedShow(CurSelectId, false);
					}
                    else
                    {
                        Shark.FB_MissionBase data4 = FB_MissionBaseProvider.Instance.GetDataById(data0.MissionID);
                        if (data4 != null)
                        {
                            if (data4.MissionType == (int)MissionType.MT_LevelBar)
                            {
                                Shark.FB_MissionLimit data5 = FB_MissionLimitProvider.Instance.GetDataById(data4.LimitID);
                                UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160042, data5.LowLevel));
                            }
                            else if (data4.MissionType == (int)MissionType.MT_Dictionary)
                            {
                                Shark.FB_MissionDictionary data6 = FB_MissionDictionaryProvider.Instance.GetDataById(data0.MissionID);
                                if (data6 != null)
                                    UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160043, data6.MissionName));
                            }
                        }
                        else
                        {
                            m_GoGoChallengeBtn.gameObject.SetActive(true);
                            combat = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId).AttributeLessId;
                            if (GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= combat)
                            {
                                UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160054, GetCombatString(combat)));
                            }
                            else
                            {
                                UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160055, GetCombatString(combat)));
                            }
                            GameManager.gameManager.TheDestinyManager.SetCombatRedShow(CurSelectId, false);
                        }
                    }
				}
				else
				{
					// Below LevelLimit the requirement text comes from mission MissionID - 1.
					if(GameManager.gameManager.MissionManager.IsHaveMission(data0.MissionID - 1))
					{
						if(data0.LevelLimit < 350)
						{
							UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160039, data0.LevelLimit));
						}
						else
						{
							UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160040, data0.LevelLimit - 350));
						}
					}
					else
					{
						Shark.FB_MissionBase data4 = FB_MissionBaseProvider.Instance.GetDataById(data0.MissionID - 1);
						if(data4 != null)
						{
							if (data4.MissionType == (int)MissionType.MT_LevelBar)
							{
								Shark.FB_MissionLimit data5 = FB_MissionLimitProvider.Instance.GetDataById(data4.LimitID);
								UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160042, data5.LowLevel));
							}
							else if (data4.MissionType == (int)MissionType.MT_Dictionary)
							{
								Shark.FB_MissionDictionary data6 = FB_MissionDictionaryProvider.Instance.GetDataById(data3.MissionID - 1);
								if(data6 != null)
									UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160043, data6.MissionName));
							}
						}
						else
						{
							if(data0.LevelLimit < 350)
							{
								UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160039, data0.LevelLimit));
							}
							else
							{
								UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160040, data0.LevelLimit - 350));
							}
						}
					}
				}
			}
			
		}
		else
		{
			m_LockSeal.gameObject.SetActive(false);
			m_CombatParent.gameObject.SetActive(true);
			m_GetPath01.gameObject.SetActive(false);
			m_GetPath02.gameObject.SetActive(false);
			m_PathName.gameObject.SetActive(false);
			m_AlreadyGetBg.SetActive(true);
		}
	}

	/// <summary>
	/// From 100000000 up the value shows divided by 10^8 with three decimals: 123,456,789 / 100000
	/// = 1234, giving 1.234. From 100000 it shows divided by 10^4 with two decimals: 1,234,567 /
	/// 100 = 12345, giving 123.45. Integer division truncates rather than rounds, and smaller
	/// values print unchanged. The N format adds group separators for the current culture.
	/// </summary>
	string GetCombatString(long combatNum)
	{
		string str = null;
		if (combatNum >= 100000000)
		{
			str = string.Format("{0:N3}", (combatNum / 100000) / 1000f);

            str = StrDictionary.GetClientDictionaryString(2003284, str);
		}
		else if (combatNum >= 100000)
		{
			str = string.Format("{0:N2}", (int)(combatNum / 100) / 100f);

            str = StrDictionary.GetClientDictionaryString(2003285, str);

        }
        else
		{
			str = string.Format("{0}", combatNum);
		}
		return str;
	}

    #endregion

    #region 命魂界面

    void ShowMingHunPanel(bool isLevelUp = false)
	{
		// isLevelUp comes from Event_DestinyNatalUpdateLevel and flashes the cost item.
		if(isLevelUp)
		{
			EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_djshiyong_01",m_SquareItem, 0, "ItemEffect", 1000);
		}
		UpdateComabt();
		//设置上一个和下一个天命按钮状态
		SetPreAndNextBtnState();
		// Caches CurSelectId * 1000 + 1 so Awake can reopen this page.
		UIManager.AddCacheUIInfoToUI((int)UIInfo.DestinyUI_NatalChart, CurSelectId * 1000 + 1);

		openPanelType = OpenPanelType.MingHunPanel;
		//左侧 碎片名字
		Shark.FB_DestinyBase data0 = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
		if (data0 == null)
			return;

		UIManager.SetLabel(m_LeftFragmentName, data0.Name);

		int mingHunLevel = GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId);
		int curLevel = mingHunLevel;
		
        // A locked chart previews level 1. curLevel stays 0 for skill locks and progress, while
        // mingHunLevel becomes 1 for row lookups and labels.
        if (mingHunLevel == 0)
		{
			m_LockSeal.gameObject.SetActive(true);
			m_CombatParent.gameObject.SetActive(false);
			for (int i = 1; i < m_AttrListTr.childCount; i++)
			{
				Transform child = m_AttrListTr.GetChild(i);
				if (child.gameObject.activeSelf)
				{
					child.Find("NextRoot").gameObject.transform.localPosition = new Vector3(2000, 0, 0);
				}
			}
			mingHunLevel = 1;
		}
		else
		{
			m_LockSeal.gameObject.SetActive(false);
			m_CombatParent.gameObject.SetActive(true);
		}

		curAttrValue = new int[5];
		nextAttrValue = new int[5];

		// Attribute id -1 hides its row. Rows must hold at most five values, the size of the two
		// arrays.
		Shark.FB_DestinyBaseLevelUp data1 = FB_DestinyBaseLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + mingHunLevel);
		
		if(data1 != null)
		{
			//显示属性（名字和数值都要改）
			for (int i = 0; i < data1.AttrValueListLength; i++)
			{
				curAttrValue[i] = data1.GetAttrValueList(i);
				if (i > 0)
				{
					if (data1.GetAttrIdList(i - 1) == -1)
					{
						m_AttrListTr.GetChild(i).gameObject.SetActive(false);
					}
					else
					{
						string str = StrDictionary.GetClientDictionaryString(data1.GetAttrIdList(i - 1));
						UILabel label = m_AttrListTr.GetChild(i).gameObject.transform.GetChild(0).GetComponent<UILabel>();
						UIManager.SetLabel(label, str);
						UITool.AdjustLabelXSpace(label, "：");
					}

				}
			}
		}
		
		Shark.FB_DestinyBaseLevelUp data2 = FB_DestinyBaseLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + mingHunLevel + 1);
		bool isShowNext = false;
		// isShowNext needs both a next row and an unlocked chart. The cost item then shows the
		// owned count against the first cost count.
		if(data2 != null)
		{
			if (GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId) > 0)
			{
				isShowNext = true;
			}
			else
			{
				isShowNext = false;
			}
			
			//显示属性
			for (int i = 0; i < data2.AttrValueListLength; i++)
			{
				nextAttrValue[i] = data2.GetAttrValueList(i);
			}
			m_SquareItem.gameObject.SetActive(true);
			m_BreakOutBtn.gameObject.SetActive(true);
			m_SquareItemBg.gameObject.SetActive(true);
			m_MingHunNeedLabel.gameObject.SetActive(true);
			m_MaxLevelBg.gameObject.SetActive(false);

			Games.Item.CItem item = ItemCtrl.Item;
			if (item == null)
			{
				item = new Games.Item.CItem();
			}
			item.CleanUp();
			
			item.ItemId = data2.GetCostItemIdList(0);
			item.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data2.GetCostItemIdList(0));

			ItemCtrl.SetNeedCount(data2.GetCostItemCountList(0));

			ItemCtrl.ChangeItem(item, BitNum);
			ItemCtrl.SetBtnOnClickNoneBtn();
		}
		else
		{
			// No next row means the last level: cost and break-out controls hide and the max-level
			// badge shows.
			isShowNext = false;
			m_SquareItem.gameObject.SetActive(false);
			m_BreakOutBtn.gameObject.SetActive(false);
			m_SquareItemBg.gameObject.SetActive(false);
			m_MingHunNeedLabel.gameObject.SetActive(false);
			m_MaxLevelBg.gameObject.SetActive(true);
		}

		//显示当前等级
        if((mingHunLevel + 1) % 25 == 0)
        {
			// When the next level is a multiple of 25, the other break-out label and the need
			// label show; e.g. at level 24, 24 + 1 = 25.
			UIManager.SetLabel(m_BreakOutLabel, StrDictionary.GetClientDictionaryString(160018));
			m_MingHunNeedLabel.gameObject.SetActive(true);
        }
        else
        {
			UIManager.SetLabel(m_BreakOutLabel, StrDictionary.GetClientDictionaryString(160017));
			if(m_MingHunNeedLabel.gameObject.activeSelf)
				m_MingHunNeedLabel.gameObject.SetActive(false);
        }
		// NextRoot is moved to x = 2000 to hide it off-screen rather than switching it off.
		Transform child1 = m_AttrListTr.GetChild(0);
		UIManager.SetLabel(child1.Find("CurValue").GetComponent<UILabel>(), mingHunLevel.ToString());
		UIManager.SetLabel(child1.Find("NextRoot/NextValue").GetComponent<UILabel>(), (mingHunLevel +1).ToString());
		if (isShowNext)
		{
			child1.Find("NextRoot").localPosition = new Vector3(0f, 0,0);
		}
		else
		{
			child1.Find("NextRoot").localPosition = new Vector3(2000f, 0, 0);
		}

		for (int i = 1; i < m_AttrListTr.childCount; i++)
		{
			Transform child = m_AttrListTr.GetChild(i);
			if (child.gameObject.activeSelf)
			{
				if(isShowNext)
				{
					// The next line shows the difference, e.g. 120 now and 150 next reads +30; it
					// is moved away when the value does not rise.
					UIManager.SetLabel(child.Find("CurValue").GetComponent<UILabel>(), UIManager.GetAttrValueTxt(curAttrValue[i - 1], (EPropertyType)data2.GetAttrIdList(i - 1)));
					UIManager.SetLabel(child.Find("NextRoot/NextValue").GetComponent<UILabel>(), "+"+ UIManager.GetAttrValueTxt(nextAttrValue[i - 1] - curAttrValue[i - 1], (EPropertyType)data2.GetAttrIdList(i - 1)));
				}
				else
				{
					UIManager.SetLabel(child.Find("CurValue").GetComponent<UILabel>(), UIManager.GetAttrValueTxt(curAttrValue[i - 1], (EPropertyType)data1.GetAttrIdList(i - 1)));
				}				

				if (isShowNext && nextAttrValue[i - 1] > curAttrValue[i - 1])
				{
					child.Find("NextRoot").gameObject.transform.localPosition = new Vector3(0f, 0, 0);
				}
				else
				{
					child.Find("NextRoot").gameObject.transform.localPosition = new Vector3(2000f, 0, 0);
				}
			}
		}


		//技能相关
		for (int i = 0; i < 5; i++)
		{
			// Skill slot i reuses its first child or creates one from m_MingHunSkillItem, and
			// stays locked while curLevel is below UnLockLevel. Skills without a row leave their
			// slot as it was.
			Shark.FB_DestinySkill data4 = FB_DestinySkillProvider.Instance.GetDataById(data0.GetPassiveSkillList(i));
			if (data4 != null)
			{
				GameObject tempItem;
				Transform parentTrans = skillParentArr[i].transform;
				if (parentTrans.childCount > 0)
				{
					tempItem = parentTrans.GetChild(0).gameObject;
				}
				else
				{
					tempItem = UnityEngine.Object.Instantiate<GameObject>(m_MingHunSkillItem, parentTrans);
				}
				Shark.FB_PassiveSkillBase d = FB_PassiveSkillBaseProvider.Instance.GetDataById(data4.PassiveSkillId);
				DestinySkill skill = this.CheckAndAddComp<DestinySkill>(tempItem);
				
				skill.InitSkill(d.Icon, curLevel < data4.UnLockLevel, i, CurSelectId, DestinySkillType.MingHunSkill, true, data4.UnLockLevel);
			}
		}

		// stage is curLevel / 25 and progress is the remainder / 25. Level 37 gives stage 1 and
		// progress 12 / 25 = 0.48: bar 1 full, bar 2 at 0.48. Level 100 fills all four bars; stage
		// 5 and above matches no case and leaves the bars as they were.
		int stage = curLevel / 25;
		float progress = (curLevel - stage * 25) / 25f;
		
		switch (stage)
		{
			case 0:
				m_MHProgress01.fillAmount = progress;
				m_MHProgress02.fillAmount = 0;
				m_MHProgress03.fillAmount = 0;
				m_MHProgress04.fillAmount = 0;
				break;
			case 1:
				m_MHProgress01.fillAmount = 1;
				m_MHProgress02.fillAmount = progress;
				m_MHProgress03.fillAmount = 0;
				m_MHProgress04.fillAmount = 0;
				break;
			case 2:
				m_MHProgress01.fillAmount = 1;
				m_MHProgress02.fillAmount = 1;
				m_MHProgress03.fillAmount = progress;
				m_MHProgress04.fillAmount = 0;
				break;
			case 3:
				m_MHProgress01.fillAmount = 1;
				m_MHProgress02.fillAmount = 1;
				m_MHProgress03.fillAmount = 1;
				m_MHProgress04.fillAmount = progress;
				break;
			case 4:
				m_MHProgress01.fillAmount = 1;
				m_MHProgress02.fillAmount = 1;
				m_MHProgress03.fillAmount = 1;
				m_MHProgress04.fillAmount = 1;
				break;
		}
	}

	#endregion

	#region 命源界面
	void RefreshLimitTemperCount()
	{
		// Slot thresholds are the LimitTemperCount of rows CurSelectId * 1000 + 1 to + 5, in slot
		// order. RefreshCuiLianItem indexes them by slot and treats them as rising.
		LimitTemperCountList.Clear();
		for (int i = 1; i <= 5; i++)
		{
			LimitTemperCountList.Add(FB_DestinyCultureLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 +i).LimitTemperCount);
		}
	}
	void ShowMingYuanPanel()
	{
		UpdateComabt();
		//设置上一个和下一个天命按钮状态
		SetPreAndNextBtnState();
		// Thresholds are refreshed before ShowChuiLianSubPanel, because its RefreshCuiLianItem
		// call reads them.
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

		//左侧 碎片名字
		Shark.FB_DestinyBase data0 = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
		if (data0 == null)
			return;

		// The seal shows while the chart is locked, even though its temper page can still be
		// drawn.
		m_LockSeal.gameObject.SetActive(GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId) == 0);

		UIManager.SetLabel(m_LeftFragmentName, data0.Name);

		ShowChuiLianSubPanel();
		m_CuiLianRoot.gameObject.SetActive(true);
	}

    /// <summary>
    /// 锤炼界面子面板1
    /// </summary>
    void ShowChuiLianSubPanel(bool isFirst = true,bool CuiLianFirst = true)
    {
	    // Caches page code 2 for Awake. isFirst false, as sent by Event_DestinyTemperLevelUp,
	    // enables the change arrows; CuiLianFirst is passed on to RefreshCuiLianItem.
	    UIManager.AddCacheUIInfoToUI((int)UIInfo.DestinyUI_NatalChart, CurSelectId * 1000 + 2);
		Shark.FB_DestinyTemperBase data0 = FB_DestinyTemperBaseProvider.Instance.GetDataById(CurSelectId);
		if (data0 == null)
			return;

		for (int i = 0; i < m_ChuiLianAttrListTr.childCount; i++)
		{
            // Every arrow starts hidden on each call.
            m_ChuiLianAttrListTr.GetChild(i).gameObject.transform.Find("StateIcon").gameObject.SetActive(false);
        }

        changeDataTagArr = new int[5];
        preDataList = GameManager.gameManager.TheDestinyManager.GetPreviousTemperData(CurSelectId);
        curDataList = GameManager.gameManager.TheDestinyManager.GetTemperData(CurSelectId);
        isSuccessfulList = GameManager.gameManager.TheDestinyManager.GetTemperIsSuccessfulList(CurSelectId);
        
        //先判断5项锤炼数据是否都遍历了，在判断每一项的锤炼是否+0
        if (curDataList != null && curDataList.Count > 0)//第二次锤炼
        {
            if (isSuccessfulList != null && isSuccessfulList.Count > 0)
            {
                // A successful attribute (flag 0) is compared with the previous values. Previous
                // at or above 10000 and rising gives 1; in [10000, 12000) without rising gives 2;
                // at or above 12000 gives 4; below 10000 gives 3. Without previous data a positive
                // value gives 3 and zero gives 4. Unsuccessful attributes get 4.
                for (int i = 0; i < isSuccessfulList.Count; i++)
                {
                    if (isSuccessfulList[i] == 0)//锤炼成功
                    {
                        if (preDataList.Count > 0)
                        {
                            if (preDataList[i] >= 10000 && curDataList[i] > preDataList[i])
                            {
                                changeDataTagArr[i] = 1;
                            }
                            else if (preDataList[i] >= 10000 && preDataList[i] < 12000)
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
							if(curDataList[i] > 0)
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
            bool PlayEffect = false;
            for (int i = 0; i < m_ChuiLianAttrListTr.childCount; i++)
            {
                Transform child = m_ChuiLianAttrListTr.GetChild(i);

                GameObject childGo = child.gameObject;
                if (childGo.activeSelf && data0.GetAttrIdList(i) != -1)
                {
                    // Stored values are read over MaxValue: 7500 gives 0.75, shown as 75.00% and
                    // as 0.75 of the configured attribute value, colored by FormatResult.
                    float percentValue = curDataList[i] / MaxValue;

                    UIManager.SetLabel(child.Find("NameLabel").GetComponent<UILabel>(), FormatResult(percentValue, UITool.FormatAttrStr(StrDictionary.GetClientDictionaryString(data0.GetAttrIdList(i)), "：")));
                    UIManager.SetLabel(child.Find("CurValue").GetComponent<UILabel>(), FormatResult(percentValue, UIManager.GetAttrValueTxt((long)(percentValue * data0.GetAttrValueList(i)), (EPropertyType)data0.GetAttrIdList(i))));
                    UIManager.SetLabel(child.Find("NextValue").GetComponent<UILabel>(), FormatResult(percentValue, "(" + string.Format("{0:N2}", (percentValue * 100)) + "%)"));

                    if (!isFirst)
                    {
                        UISprite sprite = child.Find("StateIcon").GetComponent<UISprite>();
                        // An arrow shows only while the attribute is below MaxPercent and the same
                        // chart was drawn last time.
                        if (curDataList[i] < data0.MaxPercent && CurSelectId == LastSekectId)
                        {
                            if (!sprite.gameObject.activeSelf)
                                sprite.gameObject.SetActive(true);
                        }
                        else
                        {
                            if (sprite.gameObject.activeSelf)
                                sprite.gameObject.SetActive(false);
                        }
                        switch (changeDataTagArr[i])
                        {
                            case 1:
                                UIManager.SetSprite(sprite, "NC_AttrUp_gold");
                                PlayEffect = true;
                                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01", childGo, 0, "AttrItemEffect", 1000);
                                break;
                            case 2:
                                UIManager.SetSprite(sprite, "NC_AttrUp_gray");
                                break;
                            case 3:
                                UIManager.SetSprite(sprite, "NC_AttrUp_green");
                                PlayEffect = true;
                                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01", childGo, 0, "AttrItemEffect", 1000);
                                break;
                            case 4:
                                sprite.gameObject.SetActive(false);
                                break;
                        }
                        if (changeDataTagArr[i] == 2)
                        {
                            sprite.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 270));
                        }
                        else
                        {
                            sprite.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                        }
                    }

                }
            }
            // Any gold or green arrow also plays one temper effect on the left image.
            if(PlayEffect)
                EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tianming_13_chuilian",m_LeftEffectRoot01, 0, "LevelUpEffect", 2000);
        }
        else//还没有第二次锤炼
        {
            // With no temper data every visible row shows zero at the zero color and the temper
            // controls show.
            for (int i = 0; i < m_ChuiLianAttrListTr.childCount; i++)
            {
                Transform child = m_ChuiLianAttrListTr.GetChild(i);
                if (child.gameObject.activeSelf)
                {
                    UIManager.SetLabel(child.Find("NameLabel").GetComponent<UILabel>(), FormatResult(0, UITool.FormatAttrStr(StrDictionary.GetClientDictionaryString(data0.GetAttrIdList(i)), "：")));
                    UIManager.SetLabel(child.Find("CurValue").GetComponent<UILabel>(), FormatResult(0, UIManager.GetAttrValueTxt(0, (EPropertyType)data0.GetAttrIdList(i))));
                    UIManager.SetLabel(child.Find("NextValue").GetComponent<UILabel>(), FormatResult(0, "(0.00%)"));
                    child.Find("StateIcon").gameObject.SetActive(false);
                }
            }
            m_ChuiLianMaxIcon.gameObject.SetActive(false);
            ChuiLianItemCtrl.gameObject.SetActive(true);
            m_ChuiLianBtn.gameObject.SetActive(true);
            m_AutoChuiLianBtn.gameObject.SetActive(true);
            m_ChuiLianItemBg.gameObject.SetActive(true);
        }

		// Local flag, separate from the field of the same name. It is true when nothing is
		// tempered yet or any configured attribute is under MaxPercent. When false, arrows and
		// temper controls hide and the max icon shows; a null list leaves the controls untouched
		// and counts as not maxed.
		bool NotMaxTemper = false;
		if(curDataList != null )
		{
			if (curDataList.Count == 0)
			{
				NotMaxTemper = true;
			}
			else
			{
				for (int i = 0; i < curDataList.Count; i++)
				{
					if (curDataList[i] < data0.MaxPercent && data0.GetAttrIdList(i) != -1)
					{
						NotMaxTemper = true;
					}
				}
			}
			if (!NotMaxTemper)
			{
				for (int i = 0; i < m_ChuiLianAttrListTr.childCount; i++)
				{
					Transform child = m_ChuiLianAttrListTr.GetChild(i);
					if (child.gameObject.activeSelf)
					{
						child.Find("StateIcon").gameObject.SetActive(false);
					}
				}
			}
			ChuiLianItemCtrl.gameObject.SetActive(NotMaxTemper);
			m_ChuiLianBtn.gameObject.SetActive(NotMaxTemper);
			m_AutoChuiLianBtn.gameObject.SetActive(NotMaxTemper);
			m_ChuiLianItemBg.gameObject.SetActive(NotMaxTemper);

			m_ChuiLianMaxIcon.gameObject.SetActive(!NotMaxTemper);
		}
		else
		{
			NotMaxTemper = true;
		}



		bool isShowChuiLianItem = NotMaxTemper;
		Games.Item.CItem item = ChuiLianItemCtrl.Item;
		if (item == null)
		{
			item = new Games.Item.CItem();
		}
		item.CleanUp();

		item.ItemId = data0.CostItemId;
		item.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data0.CostItemId);

		ChuiLianItemCtrl.SetNeedCount(data0.CostItemNum);

		ChuiLianItemCtrl.ChangeItem(item, BitNum);
		ChuiLianItemCtrl.SetBtnOnClickNoneBtn();
		// Current data is stored as previous after drawing, so the next call compares against this
		// result.
		LastSekectId = CurSelectId;
        GameManager.gameManager.TheDestinyManager.SetPreviousTemperData(CurSelectId, curDataList);
        // The not-maxed flag becomes RefreshCuiLianItem's max argument.
        RefreshCuiLianItem(isShowChuiLianItem, CuiLianFirst);
	}

	/// <summary>
	/// 刷新锤炼界面五个sub面板
	/// </summary>
	private void RefreshCuiLianItem(bool max, bool isFirst = false,bool LevelUp = false)
	{
        // Also the Event_DestinyCultureLevelUp handler with three flags. The cost item flashes
        // only when neither isFirst nor LevelUp is set.
        if (!isFirst && !LevelUp)
        {
            EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_djshiyong_01",m_ChuiLianSquareItem, 0, "ItemEffect", 1000);
        }
		List<int> cultureLevelList = GameManager.gameManager.TheDestinyManager.GetCultureLevel(CurSelectId);
		int ChuiLianTotalCount = GameManager.gameManager.TheDestinyManager.GetTemperTotalCount(CurSelectId);
		for (int i = 0; i < CuiLianAttr.Length; i++)
		{
			CuiLianAttr[i].SetSelectId(CurSelectId, i);
			// A slot opens when the temper total reaches its threshold or tempering is finished
			// (max false). A slot at culture level 1 shows its skill icon; otherwise it shows the
			// unlock state and a red point when the cost is owned. A one-time effect, guarded by
			// AllowUnLock, plays when the total equals a threshold.
			if (ChuiLianTotalCount >= LimitTemperCountList[i] || !max)
			{
				Shark.FB_DestinyCultureLevelUp data2 = FB_DestinyCultureLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + i + 1);
				if (cultureLevelList.Count > 0 && cultureLevelList[i] == 1)
				{
					Shark.FB_PassiveSkillBase d = FB_PassiveSkillBaseProvider.Instance.GetDataById(data2.PassiveSkillId);
					CuiLianAttr[i].SetAlreadyUnLock(d.Icon);
				}
				else
				{
					CuiLianAttr[i].SetUnLockState();
					//添加解锁特效
					if(!CuiLianAttr[i].AllowUnLock && !isFirst)
					{
						CuiLianAttr[i].AllowUnLock = true;
						if(LimitTemperCountList.Contains(ChuiLianTotalCount))
						{
							EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TM_mingyuan_07", CuiLianAttr[i].gameObject, 0, "UnLockEffect", 1500);
						}
						
					}
					// On the first pass of a tip request the first openable slot is remembered;
					// its tip opens after the loop.
					if(isFirst && IsShowCuilianItemTips && ShowCuiLianItemIndex == -1)
					{
						
						ShowCuiLianItemIndex = i;
					}
					if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data2.CostItemId) >= data2.CostItemCount)
					{
						CuiLianAttr[i].ShowRedPoint();
					}
				}
			}
			else
			{
				//添加进度特效
				if (i == 0)
				{
					// Slots not yet open show progress: slot 0 is total / threshold 0, slot i is
					// (total - threshold i-1) / (threshold i - threshold i-1). With thresholds 10
					// and 30 and a total of 20, slot 1 shows 10 / 20 = 0.5. A slot further ahead
					// gets a negative value, which blocks its effect.
					CuiLianAttr[i].SetProgress((ChuiLianTotalCount) / (float)LimitTemperCountList[0]);
					
					if(!isFirst && ChuiLianTotalCount != 0)
					{
						EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TM_mingyuan_06", CuiLianAttr[0].gameObject, 0, "UnLockEffect", 1500);
					}			
				}
				else
				{
					float value = (ChuiLianTotalCount - LimitTemperCountList[i-1]) / (float)(LimitTemperCountList[i] - LimitTemperCountList[i-1]);
					CuiLianAttr[i].SetProgress(value);
					if(!isFirst && ChuiLianTotalCount - LimitTemperCountList[i-1] != 0 && value > 0 && !LevelUp)
					{
						EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TM_mingyuan_06", CuiLianAttr[i].gameObject, 0, "UnLockEffect", 1500);
					}				
				}
			}
		}
		if(isFirst && IsShowCuilianItemTips && ShowCuiLianItemIndex != -1)
		{
			CuiLianAttr[ShowCuiLianItemIndex].OnSkillBtnClick();
			IsShowCuilianItemTips = false;
		}
	}

	/// <summary>
	/// 命源锤炼界面5个子界面出现动画UE
	/// </summary>
	private void ShowCuiLianItem()
	{
		// Slots grow in from 0 to 4 in 0.1 s steps.
		ScaleOfCuiLianItem(CuiLianAttr[0].gameObject,0);
		ScaleOfCuiLianItem(CuiLianAttr[1].gameObject,0.1f);
		ScaleOfCuiLianItem(CuiLianAttr[2].gameObject,0.2f);
		ScaleOfCuiLianItem(CuiLianAttr[3].gameObject,0.3f);
		ScaleOfCuiLianItem(CuiLianAttr[4].gameObject,0.4f);
	}

	/// <summary>
	/// 命源锤炼界面五个子界面动画UE
	/// </summary>
	/// <param name="go">子界面物体</param>
	/// <param name="delayTime">延时时间</param>
	void ScaleOfCuiLianItem(GameObject go,float delayTime)
	{
		// The tween is added on first use. Curve and duration come from the animationCurve
		// template, so the motion is tuned there.
		TweenScale scale = go.GetComponent<TweenScale>();
		if (scale == null)
		{
			scale = go.AddComponent<TweenScale>();
		}
		scale.from = Vector3.zero;
		scale.to = Vector3.one;
		scale.animationCurve = animationCurve.animationCurve;
		scale.style = UITweener.Style.Once;
		scale.duration = animationCurve.duration;
		scale.delay = delayTime;
		scale.ResetToBeginning();
		scale.Play();
	}

	private void ShowCuiLianItemReverse()
	{
		// Reverse order, slot 4 first.
		ScaleOfCuiLianItemReverse(CuiLianAttr[4].gameObject, 0);
		ScaleOfCuiLianItemReverse(CuiLianAttr[3].gameObject, 0.1f);
		ScaleOfCuiLianItemReverse(CuiLianAttr[2].gameObject, 0.2f);
		ScaleOfCuiLianItemReverse(CuiLianAttr[1].gameObject, 0.3f);
		ScaleOfCuiLianItemReverse(CuiLianAttr[0].gameObject, 0.4f);
	}

	/// <summary>
	/// 命源锤炼界面五个子界面动画2
	/// </summary>
	/// <param name="go">子界面物体</param>
	/// <param name="delayTime">延时时间</param>
	void ScaleOfCuiLianItemReverse(GameObject go, float delayTime)
	{
		TweenScale scale = go.GetComponent<TweenScale>();
		if (scale == null)
		{
			scale = go.AddComponent<TweenScale>();
		}
		// from and to are the same as in ScaleOfCuiLianItem; the animationCurveRevert curve
		// decides the visible motion.
		scale.from = Vector3.zero;
		scale.to = Vector3.one;
		scale.animationCurve = animationCurveRevert.animationCurve;
		scale.style = UITweener.Style.Once;
		scale.duration = animationCurveRevert.duration;
		scale.delay = delayTime;
		scale.ResetToBeginning();
		scale.Play();
	}

	/// <summary>
	/// 设置命源锤炼界面5个子界面缩放值为0
	/// </summary>
	private void ResetCuiLianItemScale()
	{
		for (int i = 0; i < CuiLianAttr.Length; i++)
		{
			// Zero scale hides the slots until a grow-in plays.
			CuiLianAttr[i].gameObject.transform.localScale = Vector3.zero;
		}
	}
	#endregion

	#region 战斗力

	//更新战斗力
	private void UpdateComabt()
	{
		// For every temper row, each configured attribute j adds value × ratio × stored / 10000,
		// e.g. 1000 × 2 × 5000 / 10000 = 1000. The selected chart's current level row then adds
		// each value × ratio, truncated to long per term.
		float combatPower = 0;

		List<Shark.FB_DestinyTemperBase> bases = FB_DestinyTemperBaseProvider.Instance.ListData;
		for (int i = 0; i < bases.Count; i++)
		{
			Shark.FB_DestinyTemperBase data = FB_DestinyTemperBaseProvider.Instance.GetDataById(bases[i].Id);
			// Overwrites the shared curDataList for every row; ShowChuiLianSubPanel reads it again
			// after this runs.
			curDataList = GameManager.gameManager.TheDestinyManager.GetTemperData(bases[i].Id);
			if (curDataList != null)
			{
				for (int j = 0; j < curDataList.Count; j++)
				{
					if (data.GetAttrIdList(j) != -1)
					{
						Shark.FB_AttrPowerBase data2 = FB_AttrPowerBaseProvider.Instance.GetDataById(data.GetAttrIdList(j));
						if (data2 != null)
						{
							combatPower += data.GetAttrValueList(j) * data2.Ratio * (curDataList[j] / MaxValue);
						}
					}

				}
			}
		}



		int mingHunLevel = GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId);
		Shark.FB_DestinyBaseLevelUp data3 = FB_DestinyBaseLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + mingHunLevel);
		if (data3 != null)
		{
			for (int i = 0; i < data3.AttrValueListLength; i++)
			{
				Shark.FB_AttrPowerBase data2 = FB_AttrPowerBaseProvider.Instance.GetDataById(data3.GetAttrIdList(i));
				if (data2 != null)
				{
					combatPower += (long)(data3.GetAttrValueList(i) * data2.Ratio);
				}
			}
		}

		if (CombatList != null)
		{
			// The float total is truncated to long for display.
			CombatList.SetCombat((long)combatPower, false, true);
		}

	}
	#endregion

	#region 静态方法

	/// <summary>
	/// Wraps str in an NGUI color tag chosen by band: 0, (0, 0.25), [0.25, 0.5), [0.5, 0.7), [0.7,
	/// 0.85), [0.85, 1), and 1 or more. A negative value matches no band and yields an empty
	/// string.
	/// </summary>
	string FormatResult(float value,string str)
	{
		StringBuilder stringBuilder = MyStrBuilder.Get();
		if (value == 0)
		{
			stringBuilder.Append("[FBFFFF]");
			stringBuilder.Append(str);
			stringBuilder.Append("[-]");
		}
		if (value > 0 && value < 0.25)
		{
			stringBuilder.Append("[5FFFB9]");
			stringBuilder.Append(str);
		}
		else if (value >= 0.25 && value < 0.5)
		{
			stringBuilder.Append("[53C7FF]");
			stringBuilder.Append(str);
			stringBuilder.Append("[-]");
		}
		else if (value >= 0.5 && value < 0.7)
		{
			stringBuilder.Append("[FC70FF]");
			stringBuilder.Append(str);
			stringBuilder.Append("[-]");
		}
		else if (value >= 0.7 && value < 0.85)
		{
			stringBuilder.Append("[FAB76A]");
			stringBuilder.Append(str);
			stringBuilder.Append("[-]");
		}
		else if (value >= 0.85 && value < 1)
		{
			stringBuilder.Append("[FF5D6B]");
			stringBuilder.Append(str);
			stringBuilder.Append("[-]");
		}
		else if (value >= 1)
		{
			stringBuilder.Append("[ECD77B]");
			stringBuilder.Append(str);
			stringBuilder.Append("[-]");
		}
		// The builder comes from a pool, so the text is read before Recycle returns it.
		str = ((object)stringBuilder).ToString();
		MyStrBuilder.Recycle(stringBuilder);
		return str;
	}
	#endregion
	
}
