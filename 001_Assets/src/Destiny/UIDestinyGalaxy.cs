/*
 * Drives the galaxy tab of the destiny screen. On load it binds the inspector widgets, builds one
 * list entry per Galaxy-class destiny row, and then shows one of three sub-panels for the selected
 * node: an overview panel (mingpan), a level-up panel (minghun) and a temper and culture panel
 * (mingyuan). CurSelectId is the shared cursor that every renderer, red-point check and network
 * request reads. openPanelType records which sub-panel is up, so paging, the centre tab and its
 * rotation can branch on it. Table rows are keyed as nodeId*1000 plus a level or slot number.
 * Server results come back through the events registered in OnEnable, which re-run the renderers,
 * while a packed cache id of nodeId*1000 plus a panel code lets the screen reopen on the same node
 * and panel.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Shark;

public class DestinyUI_Galaxy : ComponentBase
{
    #region UI

    //投入历练
    [HideInInspector]
    private GameObject m_RedPoint7_Pan;

    //升级界面
    [HideInInspector]
    private GameObject m_RedPoint3;
    /// <summary>
    /// Lit together with m_RedPoint3 and m_RedPoint7 when the backpack holds enough of the next
    /// level row's first cost item.
    /// </summary>
    [HideInInspector]
    private GameObject m_RedPoint4;

    //锤炼界面
    [HideInInspector]
    private GameObject m_RedPoint5;
    /// <summary>
    /// Lit together with m_RedPoint5 when a temper attempt is affordable and some used attribute is
    /// below its maximum, or when a culture slot can be opened.
    /// </summary>
    [HideInInspector]
    private GameObject m_RedPoint6;
    /// <summary>
    /// In UpDateRedPoint this point belongs to the level-up group, not to the temper group it is
    /// declared under.
    /// </summary>
    [HideInInspector]
    private GameObject m_RedPoint7;
    /// <summary>
    /// Only the temper check lights this one; the culture slot check leaves it off.
    /// </summary>
    [HideInInspector]
    private GameObject m_RedPoint12;
    [HideInInspector]
    private GameObject m_RedPoint13;

    #endregion

    #region 成员变量
    /// <summary>
    /// Node id that every panel shows. It is set from the list selection, from a cache id divided
    /// by 1000, or stepped by the paging buttons within ChartFirstId..ChartLastId. It stays -1
    /// until a node is selected.
    /// </summary>
    private int CurSelectId = -1;       //当前选择的器官Id
    /// <summary>
    /// Set at the end of ShowChuiLianSubPanel. A later call only shows the per-attribute change
    /// arrows while the same node is still selected, so switching nodes does not show arrows
    /// computed for the previous node.
    /// </summary>
    private int LastSekectId = -1;      //上一个选择的器官Id
    /// <summary>
    /// Only reset to -1 when the detail panel closes.
    /// </summary>
    private int LastSekectId2 = -1;      //选择同一个器官时使用

    /// <summary>
    /// Taken from the first and last entries of the galaxy row list in InitPanel. The paging
    /// buttons clamp CurSelectId to this range.
    /// </summary>
    private int ChartFirstId = -1;      //最小的器官Id
    private int ChartLastId = -1;       //最大的器官Id

    private int PeiYuanDefaultSelectId = -1;    //培元需要打开到默认选中界面Id

    private int CurTemperTotalCount = -1;   //历炼总次数

    /// <summary>
    /// Index of the first culture slot found still locked while IsShowCuilianItemTips is set.
    /// RefreshCuiLianItem opens the tip of the slot stored here.
    /// </summary>
    private int ShowCuiLianItemIndex = -1;  //需要显示的培元key

    /// <summary>
    /// Change code per temper attribute from the last attempt: 1 means it rose while already at or
    /// over the full mark; 2 means it did not rise, sitting between the full mark and 12000; 3
    /// means it was below the full mark; 4 means no arrow. The array is rebuilt with AttrStarMax
    /// entries on each ShowChuiLianSubPanel call.
    /// </summary>
    private int[] changeDataTagArr = new int[5];     //标记属性值变化

    /// <summary>
    /// The five skill slot parents, which are children 0..4 of m_MingHunSkillRoot, filled in
    /// InitPanel. ShowMingHunPanel puts one skill item under each, and BreakOutBtnClick plays
    /// effects on slots 1..4 when level 25, 50, 75 or 100 is reached.
    /// </summary>
    private GameObject[] skillParentArr = new GameObject[5];  //技能槽

    /// <summary>
    /// One culture slot widget per child of m_CuiLianRoot, created in InitPanel. The array has five
    /// entries, so the root may hold no more than five children.
    /// </summary>
    private DestinyCuiLian[] CuiLianAttr = new DestinyCuiLian[5];    //锤炼界面的各属性和技能

    /// <summary>
    /// Galaxy-class list entries keyed by destiny row id, built once in InitItemGrid. Jumps to a
    /// node go through the entry's OnClick so that the list selection follows.
    /// </summary>
    private Dictionary<int, DestinyUI_NatalChartItem> natalChartItemDic = new Dictionary<int, DestinyUI_NatalChartItem>();

    /// <summary>
    /// Display-format flags for the cost item boxes. They are read once in InitPanel and passed to
    /// both UIItemCtrl.ChangeItem calls.
    /// </summary>
    private int BitNum;  //锤炼界面的物品框显示的需求格式
    /// <summary>
    /// Set by UpDateRedPoint. It is true when no temper data exists yet or any used attribute is
    /// below MaxPercent. ShowChuiLianSubPanel works with its own local of the same name instead.
    /// </summary>
    private bool NotMaxTemper = false;  //非满锤炼状态

    /// <summary>
    /// Guard flags that stop a second close from starting while the 0.2 second delayed switch back
    /// to the overview is running. DelayShowMingPanPanel clears both flags.
    /// </summary>
    private bool IsCloseingMingHun;//是否正在关闭命魂界面
    private bool IsCloseingMingYuan;//是否正在关闭命元界面

    /// <summary>
    /// Temper values are stored against this full mark. A value of 5000 therefore reads as 50% and
    /// scales the attribute to half its table value.
    /// </summary>
    private const float MaxValue = 10000f;

    /// <summary>
    /// Temper values before and after the latest attempt, plus per-attribute success flags.
    /// ShowChuiLianSubPanel loads all three to pick the change arrows.
    /// </summary>
    private List<int> preDataList;
    /// <summary>
    /// UpdateComabt also writes this field as scratch space, so after a combat refresh it holds the
    /// data of the last temper row visited.
    /// </summary>
    private List<int> curDataList;
    private List<int> isSuccessfulList;
    private List<int> idList;
    /// <summary>
    /// Temper totals needed to open culture slots 1..CultureLimit of the current node, rebuilt by
    /// RefreshLimitTemperCount. RefreshCuiLianItem indexes it by slot, so it must hold at least as
    /// many entries as CuiLianAttr.
    /// </summary>
    private List<int> LimitTemperCountList;  //培元状态界面的开启条件

    /// <summary>
    /// Attribute values of the current and next level rows. ShowMingHunPanel fills them, and
    /// BreakOutBtnClick reads them to decide which attribute rows get a rise effect.
    /// </summary>
    private int[] curAttrValue;
    private int[] nextAttrValue;

    /// <summary>
    /// Set when the screen opens with panel code 3. RefreshCuiLianItem clears it after opening the
    /// tip for the first locked slot.
    /// </summary>
    private bool IsShowCuilianItemTips;

    /// <summary>
    /// Which sub-panel is up. ShowMingPanPanel, ShowMingHunPanel and ShowMingYuanPanel set it; the
    /// button handlers do not.
    /// </summary>
    private enum OpenPanelType
    {
        MingPanPanel,
        MingHunPanel,
        MingYuanPanel,
    }

    private OpenPanelType openPanelType;

    /// <summary>
    /// Template tweens from the inspector. Only their curve and duration are copied into each
    /// culture slot's own TweenScale, for the open and close pop animations.
    /// </summary>
    private TweenScale animationCurve;
    private TweenScale animationCurveRevert;
    /// <summary>
    /// Tweens on the two close buttons. SetTweenScaleValue restarts them each time a sub-panel
    /// opens.
    /// </summary>
    private TweenScale tweenScale1_minghun;
    private TweenScale tweenScale1_mingyuan;

    /// <summary>
    /// Combat display created in InitPanel under m_CombatParent. UpdateComabt writes the total into
    /// it.
    /// </summary>
    private CombatShow CombatList;

    /// <summary>
    /// Direction of the previous paging or tab change. When the direction flips, ChangeTabCenterAni
    /// bumps both rotation counters so the next half-turn starts from the matching angle.
    /// </summary>
    private bool PreNext = true;
    /// <summary>
    /// Read by the touch path of CheckToClose to hold back the refresh. GoNextAndPreUE sets it to
    /// false when a paging refresh ends.
    /// </summary>
    private bool IsShowingNextAndPreUE;
    #endregion

    #region 生命周期函数
    /// <summary>
    /// Widget binding, list building and the first panel choice all happen inside the galaxy load
    /// callback. Every field bound in InitInspector is usable only after that callback has run.
    /// </summary>
    public override void Awake()
    {
        isLoadDone = false;
        GameManager.gameManager.TheDestinyManager.LoadPart_Galaxy(() =>
        {
            //基础初始化
            InitInspector();
            InitItemGrid();
            InitPanel();

            #region 命层解锁流程
            // A pending unlock whose row is of the Star class is dropped here, so CheckUnlock
            // below only handles galaxy unlocks.
            int unlockId = GameManager.gameManager.TheDestinyManager.UnlockId;
            if (unlockId > 0)
            {
                FB_DestinyBase dataById = FB_DestinyBaseProvider.Instance.GetDataById(unlockId);
                if (dataById != null && dataById.Class == (int)DestinyType.Star)
                {
                    GameManager.gameManager.TheDestinyManager.UnlockId = -1;
                }
            }
            //设置银河系节点的隐藏显示
            if (GameManager.gameManager.TheDestinyManager.CheckGalaxyPlayMov())
            {
                // While the galaxy intro movie is due, the galaxy scene objects are hidden and the
                // rest of setup is skipped, including the cached panel restore and the automatic
                // opening.
                GameManager.gameManager.TheDestinyManager.SetGalaxyObjActive(false);
                return;
            }
            // CheckUnlock starts the unlock coroutine when one is pending for the galaxy tab.
            // PlayEnterAni then slides in the overview, unless an unlock is running or the movie
            // has not been seen.
            CheckUnlock();
            PlayEnterAni();
            CEventManager.Instance.FireEvent(EEventType.Event_ShowArtifactUIEffect, false);
            #endregion

            #region 命魂界面进入
            // The cache id packs node and panel code as id*1000+code. For example, 12002 reopens
            // node 12 on code 2, the temper panel. Zero or less means nothing is cached.
            int cashId = UIManager.GetCacheUIInfo();
            // IsMeet is the first galaxy node id that passes IsMeetCondition, or -1 when none
            // does.
            int IsMeet = IsMeetCondition();
            bool isMovActive = GameManager.gameManager.TheDestinyManager.GetGalaxyMovOpenState();
            if (GameManager.gameManager.TheDestinyManager.Unlocking == false)
            {
                // A cached id wins over the automatic pop-up. The division recovers the node id so
                // it can be checked against the list before ShowUIOfCommonItem indexes the
                // dictionary.
                if (cashId > 0 && natalChartItemDic.ContainsKey(cashId / 1000))
                {
                    ShowUIOfCommonItem(cashId);
                }
                else if (isMovActive && IsMeet > 0 && natalChartItemDic[IsMeet].level <= 0)
                {
                    // After the intro movie, an unlevelled ready node is opened once
                    // automatically. If the manager flagged that no node should be selected this
                    // time, that flag is consumed instead and nothing opens.
                    if (GameManager.gameManager.TheDestinyManager.IsMovAndNoSelect)
                    {
                        GameManager.gameManager.TheDestinyManager.IsMovAndNoSelect = false;
                    }
                    else
                    {
                        natalChartItemDic[IsMeet].OnClick(null);
                    }
                }
            }
            #endregion

            // Runs last in the callback, after any cached or automatic panel has already been
            // opened.
            GameManager.gameManager.TheDestinyManager.ChangeDestinyNatalChartDetail(false);//默认到第一次解锁的场景
        });
        // Requests per-frame updates. Update returns early until isLoadDone is true.
        CreateUpdateTimer(UpdateTimerType.FRAME);
        isLoadDone = true;
    }

    /// <summary>
    /// Every registration here has a matching UnRegisterEvent in OnDisable with the same generic
    /// arity. Handler signatures must keep matching the event payloads; RefreshCuiLianItem, for
    /// instance, takes three bools.
    /// </summary>
    public override void OnEnable()
    {
        #region 命轮界面消息
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_DestinyClickObj, ClickSceneObj);   //点击模型
        CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyNatalUnLock, ShowMingPanPanel);     //解锁命盘
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_DestinyNatalUpdateLevel, ShowMingHunPanel); //命魂界面升级
        // The two bools arrive as isFirst and CuiLianFirst. When isFirst is false,
        // ShowChuiLianSubPanel draws the change arrows and effects.
        CEventManager.Instance.RegisterEvent<bool, bool>(EEventType.Event_DestinyTemperLevelUp, ShowChuiLianSubPanel); //锤炼成功
        // The three bools map onto RefreshCuiLianItem's max, isFirst and LevelUp parameters, in
        // that order.
        CEventManager.Instance.RegisterEvent<bool, bool, bool>(EEventType.Event_DestinyCultureLevelUp, RefreshCuiLianItem); //培元升级
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_DestinyUpdateRedPoint, UpDateRedPoint); //更新界面或系统的红点
        CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyUpdateCombat, UpdateComabt);//战力
        CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyGalaxyStoryEnd, PlayEnterAni); //剧情结束
        CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyGalaxyUnlock, PlayEnterAni);  //银河系解锁
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_DestinyCuiLianTipsBtnClick, PeiYuanBtnClick);
        CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyCloseCommonItemTips, CloseCommonItemTips);
        CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyTemperRedPoint, UpdatePageRedPoint);
        #endregion

        #region 界面进入
        // Replays the overview slide each time the object is re-enabled, subject to the same movie
        // and unlock checks.
        PlayEnterAni();
        #endregion
    }

    public override void OnDisable()
    {
        #region 命轮界面消息
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_DestinyClickObj, ClickSceneObj);   //点击模型
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyNatalUnLock, ShowMingPanPanel);     //解锁命盘
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_DestinyNatalUpdateLevel, ShowMingHunPanel); //命魂界面升级
        CEventManager.Instance.UnRegisterEvent<bool, bool, bool>(EEventType.Event_DestinyCultureLevelUp, RefreshCuiLianItem); //培元升级
        CEventManager.Instance.UnRegisterEvent<bool, bool>(EEventType.Event_DestinyTemperLevelUp, ShowChuiLianSubPanel); //锤炼成功
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_DestinyUpdateRedPoint, UpDateRedPoint); //更新界面或系统的红点
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyUpdateCombat, UpdateComabt);//战力
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyGalaxyStoryEnd, PlayEnterAni); //剧情结束
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyGalaxyUnlock, PlayEnterAni);  //银河系解锁
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_DestinyCuiLianTipsBtnClick, PeiYuanBtnClick);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyCloseCommonItemTips, CloseCommonItemTips);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyTemperRedPoint, UpdatePageRedPoint);
        #endregion

        // selectItem is static, so without this unselect the list selection would survive the
        // panel being disabled.
        if (DestinyUI_NatalChartItem.selectItem != null)
        {
            DestinyUI_NatalChartItem.selectItem.Unselect();
        }
    }

    /// <summary>
    /// Polls input every frame once loading has finished. All empty-area click handling lives in
    /// CheckToClose.
    /// </summary>
    public override void Update()
    {
        if (isLoadDone == false)
        {
            return;
        }
        CheckToClose();
    }
    #endregion

    #region 控制变量
    /// <summary>
    /// False from the start of Awake until the end of Awake; Update waits on it.
    /// </summary>
    private bool isLoadDone;
    #endregion

    #region 初始化方法
    //锁定封印
    private GameObject m_LockSeal;
    //技能显示
    private GameObject m_Skill;
    //命魂缺损闪光
    private GameObject m_AlreadyGetBg;
    //战斗力
    private GameObject m_CombatParent;
    //培元Roots
    private GameObject m_CuiLianRoot;
    //培元ItemPrefab
    private GameObject m_CuiLianPrefab;
    //战力proPrefab
    private GameObject m_CombatPrefab;

    //去前往按钮
    private UIButton m_GoPreBtn;

    //左片段名字
    private UILabel m_LeftFragmentName;

    //命魂等级进度条
    private UISprite m_MingHunSkillProgress;

    /// <summary>
    /// The three sub-panel roots are list slots 0 (overview), 1 (level-up) and 2 (temper).
    /// SwitchPanel and the UE coroutines toggle them together.
    /// </summary>
    private GameObject m_SuiPianPanel;
    private GameObject m_MingHunPanel;
    private GameObject m_MingYuanPanel;

    #region 命魂子界面组件
    //左上角的命魂数值
    private GameObject m_AttrList;
    /// <summary>
    /// Child 0 is the level row. Children 1 and up are attribute rows, where child i shows
    /// level-row attribute i-1. Each row needs CurValue, NextRoot and NextRoot/NextValue children,
    /// which are looked up by name.
    /// </summary>
    private Transform m_AttrListTr;
    //当前强度闪亮的外框
    private GameObject m_SquareItem;
    //模拟按钮被动技能显示
    private GameObject m_MingHunSkillRoot;
    private GameObject m_MingHunSkillItem;
    #endregion

    #region 锤炼子界面组件
    //左上角的命魂数值
    private GameObject m_ChuiLianAttrList;
    /// <summary>
    /// Child i shows temper attribute i. Each child needs NameLabel, CurValue, NextValue and
    /// StateIcon children, found by name.
    /// </summary>
    private Transform m_ChuiLianAttrListTr;
    //当前强度闪亮的外框
    private GameObject m_ChuiLianSquareItem;
    private GameObject m_SquareItemBg;
    private GameObject m_MaxLevelBg;
    private GameObject m_ChuiLianItemBg;
    private GameObject m_ChuiLianMaxIcon;
    /// <summary>
    /// Item boxes for the level-up cost and the temper cost. InitPanel adds both on their square
    /// objects.
    /// </summary>
    private UIItemCtrl ItemCtrl;
    private UIItemCtrl ChuiLianItemCtrl;
    #endregion

    #region 火焰特效
    /// <summary>
    /// The flame prefab is instantiated once under each of the first two button effect roots.
    /// UpDateRedPoint then only toggles the roots.
    /// </summary>
    private GameObject m_ButtonEffectPrefab;

    private GameObject m_ButtonEffectRoot1;
    private GameObject m_ButtonEffectRoot2;
    private GameObject m_ButtonEffectRoot3;

    /// <summary>
    /// Parent for the level-up, break-out and temper success effects.
    /// </summary>
    private GameObject m_LeftEffectRoot01;
    #endregion

    //左上角的金色边框UISprite
    private UISprite m_MHProgress01;
    /// <summary>
    /// Four gold border bars that ShowMingHunPanel fills in sequence, one bar per level band.
    /// </summary>
    private UISprite m_MHProgress02;
    private UISprite m_MHProgress03;
    private UISprite m_MHProgress04;

    //可进入数值界面Sprite
    private UISprite m_TabCenter;

    //右片段名字
    private UILabel m_RightFragmentName;
    //右片段描述
    private UILabel m_FragmentDesc;

    //获得途径
    private UILabel m_GetPath01;
    private UILabel m_GetPath02;

    //天命被动技能名字
    private UILabel m_SkillName;
    //被动技能描述
    private UILabel m_SkillDesc;
    //技能解锁条件文本框
    private UILabel m_PathName;

    //天命技能解锁条件
    private UILabel m_MingHunNeedLabel;
    //突破文本切换
    private UILabel m_BreakOutLabel;

    //前往
    private UIButton m_GoNextBtn;

    //技能界面的打开
    private UIButton m_MingHunCloseShowBtn;
    private UIButton m_MingYuanCloseShowBtn;

    //命魂培元文本按钮
    private UIButton m_OpenMingHunDeActiveBtn;
    private UIButton m_OpenMingYuanDeActiveBtn;

    //去挑战按钮
    private UIButton m_GoGoChallengeBtn;

    private UISprite m_OpenMingHunActiveBtn;
    private UISprite m_OpenMingYuanActiveBtn;

    //突破界面按钮
    private UIButton m_BreakOutBtn;

    //培元界面的炼神按钮
    private UIButton m_ChuiLianBtn;

    /// <summary>
    /// Rotation tween on the centre tab sprite. ChangeTabCenterAni rewrites its from and to angles
    /// before each play.
    /// </summary>
    private TweenRotation tweenRotation;
    private TweenScale tweenScale1_mingpan;
    private TweenAlpha tweenAlpha_mingpan;

    /// <summary>
    /// Its alpha is zeroed before a sub-panel swap and faded back by tweenAlpha_mingpan.
    /// </summary>
    private UIPanel m_MingPanUIPanel;

    //Item预制体
    private GameObject itemPrefab;
    //网格布局
    private UIGrid itemGrid;
    //左边大界面
    private GameObject overviewPanel;
    //左边详细界面
    private GameObject detailPanel;

    //右边总览界面
    private TweenPosition overviewPanelTP;

    #endregion

    #region 初始化
    //绑定组件
    private void InitInspector()
    {
        // Every widget comes from a fixed slot of the inspector AttributeList. The prefab's lists
        // must keep this order, because moving an entry binds the wrong object to a field.
        AttributeList attrList = GetAttrList();

        m_SuiPianPanel = attrList.m_lstGameObj[0];
        m_MingHunPanel = attrList.m_lstGameObj[1];
        m_MingYuanPanel = attrList.m_lstGameObj[2];

        m_LockSeal = attrList.m_lstGameObj[4];

        m_Skill = attrList.m_lstGameObj[5];

        m_AlreadyGetBg = attrList.m_lstGameObj[6];

        m_CuiLianRoot = attrList.m_lstGameObj[7];
        m_CuiLianPrefab = attrList.m_lstGameObj[8];

        m_CombatParent = attrList.m_lstGameObj[10];
        m_CombatPrefab = attrList.m_lstGameObj[11];

        m_AttrList = attrList.m_lstGameObj[12];
        m_AttrListTr = m_AttrList.transform;

        m_SquareItem = attrList.m_lstGameObj[13];
        m_MingHunSkillRoot = attrList.m_lstGameObj[14];
        m_MingHunSkillItem = attrList.m_lstGameObj[15];
        // Only the curve and duration of these two tweens are used, as templates for the culture
        // slot pop animations.
        animationCurve = attrList.m_lstGameObj[16].GetComponent<TweenScale>();
        animationCurveRevert = attrList.m_lstGameObj[17].GetComponent<TweenScale>();

        m_ChuiLianAttrList = attrList.m_lstGameObj[18];
        m_ChuiLianAttrListTr = m_ChuiLianAttrList.transform;
        m_ChuiLianSquareItem = attrList.m_lstGameObj[19];

        m_SquareItemBg = attrList.m_lstGameObj[24];
        m_MaxLevelBg= attrList.m_lstGameObj[25];


        itemGrid = attrList.m_lstGameObj[26].GetComponent<UIGrid>();
        itemPrefab = attrList.m_lstGameObj[27];

        overviewPanelTP = attrList.m_lstGameObj[29].GetComponent<TweenPosition>();
        // When the overview slide finishes, TweenOver may make the guide character visible.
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
        m_ButtonEffectRoot2 = attrList.m_lstGameObj[52];

        m_LeftEffectRoot01 = attrList.m_lstGameObj[54];

        m_TabCenter = attrList.m_lstSprite[0];
        // The centre tab sprite also carries the rotation tween that ChangeTabCenterAni drives.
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

        //回到命盘按钮
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(TabCenterBtnClick));

        //命魂、命源选项按钮1
        m_OpenMingHunDeActiveBtn = attrList.m_lstUIButton[1];
        m_OpenMingYuanDeActiveBtn = attrList.m_lstUIButton[2];

        m_GoPreBtn = attrList.m_lstUIButton[3];
        m_GoNextBtn = attrList.m_lstUIButton[4];

        m_GoGoChallengeBtn = attrList.m_lstUIButton[5];

        m_MingHunCloseShowBtn = attrList.m_lstUIButton[6];
        m_MingYuanCloseShowBtn = attrList.m_lstUIButton[7];
        m_BreakOutBtn= attrList.m_lstUIButton[9];

        //关闭命魂技能界面按钮
        attrList.m_lstUIButton[10].onClick.Add(new EventDelegate(CloseMingHunShowBtnClick));
        //关闭命元技能界面按钮
        attrList.m_lstUIButton[11].onClick.Add(new EventDelegate(CloseMingYuanShowBtnClick));

        m_ChuiLianBtn = attrList.m_lstUIButton[12];
        //关闭详情界面按钮
        attrList.m_lstUIButton[15].onClick.Add(new EventDelegate(CloseDetailPanel));

        // Buttons 6 and 7 get the same close handlers as buttons 10 and 11, so either pair closes
        // the sub-panel. The IsCloseing flags keep a double press from closing twice.
        m_MingHunCloseShowBtn.onClick.Add(new EventDelegate(CloseMingHunShowBtnClick));
        m_MingYuanCloseShowBtn.onClick.Add(new EventDelegate(CloseMingYuanShowBtnClick));

        m_OpenMingHunDeActiveBtn.onClick.Add(new EventDelegate(OpenMingHunPanelDeActiveBtnClick));
        m_OpenMingYuanDeActiveBtn.onClick.Add(new EventDelegate(OpenMingYuanPanelDeActiveBtnClick));

        m_GoPreBtn.onClick.Add(new EventDelegate(GoPreBtnClick));
        m_GoNextBtn.onClick.Add(new EventDelegate(GoNextBtnClick));

        m_GoGoChallengeBtn.onClick.Add(new EventDelegate(GoChallengeBtnClick));

        m_BreakOutBtn.onClick.Add(new EventDelegate(BreakOutBtnClick));

        m_ChuiLianBtn.onClick.Add(new EventDelegate(ChuiLianBtnClick));

        // Hands the inspector's first animation curve to the destiny manager.
        GameManager.gameManager.TheDestinyManager.m_Curve = attrList.m_lstAnimCurve[0];
    }

    //检查解锁流程
    private void CheckUnlock()
    {
        // Starts the galaxy unlock coroutine for the pending UnlockId, then clears the id so a
        // later Awake does not start it again.
        var destinyManager = GameManager.gameManager.TheDestinyManager;
        if (destinyManager.IsUnlockingByType((int)DestinyTabType.Galaxy))
        {
            AddAndProcessCoroutine(destinyManager.UnlockGalaxy(destinyManager.UnlockId, (int)DestinyTabType.Galaxy));
            destinyManager.UnlockId = -1;
        }
    }

    //播放界面入场动画
    private void PlayEnterAni()
    {
        // overviewPanelTP stays null until InitInspector runs inside the load callback. Calls that
        // come from OnEnable or from events before that point do nothing.
        if (overviewPanelTP != null)
        {
            var natal = GameManager.gameManager.TheDestinyManager;
            //获取银河系解锁UE是否已经播放
            bool IsMovPlay = natal.GetGalaxyMovOpenState();
            //获取是否正在解锁
            bool Unlocking = natal.Unlocking;
            // Plays only after the intro movie has been seen and while no unlock runs.
            // ResetToBeginning makes every call replay the slide from the start.
            if (IsMovPlay && !Unlocking)
            {
                overviewPanelTP.ResetToBeginning();
                overviewPanelTP.PlayForward();
            }
        }
    }

    /// <summary>
    /// Acts only when the guide manager has a delayed show waiting.
    /// </summary>
    private void TweenOver()
    {
        if (GameManager.gameManager.GuideManager.DelayShow)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SetGuideBeautyVisible, true);
        }
    }

    //初始化天命Item
    private void InitItemGrid()
    {
        // Walks every destiny row in table order and creates a list entry only for Galaxy-class
        // rows, each named by its row id. Each entry gets UpdateDetailPanel as its click callback.
        // A duplicate id would make Dictionary.Add throw.
        List<FB_DestinyBase> destinyDB = FB_DestinyBaseProvider.Instance.ListData;
        for (int i = 0; i < destinyDB.Count; i++)
        {
            FB_DestinyBase dataById = destinyDB[i];
            if (dataById != null && dataById.Class == (int)DestinyType.Galaxy)
            {
                GameObject go = NGUITools.AddChild(itemGrid.gameObject, itemPrefab);
                go.name = dataById.Id.ToString();

                DestinyUI_NatalChartItem chartItem = new DestinyUI_NatalChartItem(go);
                chartItem.Init(dataById, UpdateDetailPanel);

                natalChartItemDic.Add(dataById.Id, chartItem);
            }
        }
        // Lays out the new children once, after all of them have been added.
        itemGrid.Reposition();
    }

    //显示命魂界面类型
    private void ShowUIOfCommonItem(int id)
    {
        // Opens the detail panel for a packed cache id: id/1000 selects the node and id%1000 picks
        // the panel. For example, 12003 selects node 12, and code 3 sets IsShowCuilianItemTips and
        // opens the temper panel, so the first locked culture slot shows its tip. Any other code
        // only selects the node.
        overviewPanel.SetActive(false);
        detailPanel.SetActive(true);
        detailPanel.GetComponent<TweenAlpha>().ResetToBeginning();
        detailPanel.GetComponent<TweenAlpha>().Play();
        CEventManager.Instance.FireEvent(EEventType.Event_DestinyHideTab, false);
        CurSelectId = id / 1000;
        // Setting the static select flag makes ClickSceneObj ignore scene clicks while the detail
        // panel is open.
        DestinyUI_NatalChartItem.select = true;
        // The dictionary must contain the node; the caller in Awake checks this first.
        natalChartItemDic[CurSelectId].OnClick();
        int type = id % 1000;
        switch (type)
        {
            case 0:
                UpdateDetailPanel();
                break;
            case 1:
                OpenMingHunPanelDeActiveBtnClick();
                UpDateRedPoint();
                // Code 1 also hides the culture root, which only the temper panel uses.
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
        }
    }

    #endregion

    #region 开关命魂界面
    /// <summary>
    /// Click callback of every list entry. It switches from the overview to the detail panel, takes
    /// the node from the static selected entry and lets UpDateRedPoint(true) choose which sub-panel
    /// to open.
    /// </summary>
    public void UpdateDetailPanel()
    {
        overviewPanel.SetActive(false);
        detailPanel.SetActive(true);
        detailPanel.GetComponent<TweenAlpha>().ResetToBeginning();
        detailPanel.GetComponent<TweenAlpha>().Play();
        CEventManager.Instance.FireEvent(EEventType.Event_DestinyHideTab, false);
        // The entry must already be set as the static selection before it calls back, or this line
        // throws.
        CurSelectId = DestinyUI_NatalChartItem.selectItem.itemId;
        UpDateRedPoint(true);
    }
    //关闭天命界面
    private void CloseDetailPanel()
    {
        // Returns to the overview. It shows the list, hides the detail panel and sets its alpha to
        // zero, resets the tab rotation, and clears the static select flag so scene clicks get
        // through again.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        LastSekectId2 = -1;
        overviewPanel.SetActive(true);
        detailPanel.SetActive(false);
        detailPanel.GetComponent<UIPanel>().alpha = 0;
        tweenRotation.ResetToBeginning();
        CEventManager.Instance.FireEvent(EEventType.Event_DestinyHideTab, true);
        DestinyUI_NatalChartItem.select = false;
        // A levelled node sends the camera back to the detail-return target with a FixedToFree
        // move. An unlevelled node goes to the free camera aimed at the node itself.
        if (GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(DestinyUI_NatalChartItem.selectItem.itemId) > 0)
        {
            GameManager.gameManager.TheDestinyManager.ChangeState(DestinyCamera.CameraState.FixedToFree);
            int backTargetId = GameManager.gameManager.TheDestinyManager.GetBackDetailParamId(2);
            GameManager.gameManager.TheDestinyManager.ChangeTarget(backTargetId, 3, -1);
        }
        else
        {
            GameManager.gameManager.TheDestinyManager.ChangeState(DestinyCamera.CameraState.Free);
            GameManager.gameManager.TheDestinyManager.ChangeTarget(DestinyUI_NatalChartItem.selectItem.itemId, 3, -1);
        }

        GameManager.gameManager.TheDestinyManager.SelectTarget(false);
        GameManager.gameManager.TheDestinyManager.UnselectNatalChart((int)ShowNatalChartItemType.Galaxy);
        GameManager.gameManager.TheDestinyManager.ChangeDestinyNatalChartDetail(false);
        // Culture slots are shrunk to zero so the next temper panel opening can pop them in again.
        ResetCuiLianItemScale();
        // Every list entry is refreshed, since levels or items may have changed while the detail
        // panel was open.
        foreach (var item in natalChartItemDic)
        {
            item.Value.UpdateItem();
        }
        CEventManager.Instance.FireEvent(EEventType.Event_DestinyInitRedPointFunc);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateItem);
    }

    #endregion

    #region 点击天命场景模型
    /// <summary>
    /// Handles a click on a scene model. Clicks are ignored during unlocks and while a detail panel
    /// is open. A galaxy id goes to its list entry. Otherwise the id is tried as a row id, then
    /// divided by 10; a Star-class row reopens the natal chart UI with a packed cache id, and
    /// anything else falls back to the default view.
    /// </summary>
    private void ClickSceneObj(int id)
    {
        if (GameManager.gameManager.TheDestinyManager.Unlocking)
        {
            return;
        }

        if (DestinyUI_NatalChartItem.select)
        {
            return;
        }

        if (natalChartItemDic.ContainsKey(id))
        {
            natalChartItemDic[id].OnClick();
        }
        else
        {
            int destinyBaseId = id;
            FB_DestinyBase destinyBase = FB_DestinyBaseProvider.Instance.GetDataById(destinyBaseId);
            if (destinyBase == null)
            {
                // Scene ids may carry one extra digit. For example, 1234 is retried as row 123
                // when row 1234 does not exist.
                destinyBaseId = id / 10;
                destinyBase = FB_DestinyBaseProvider.Instance.GetDataById(destinyBaseId);
            }
            if (destinyBase != null && destinyBase.Class == (int)DestinyType.Star)
            {
                int cashid = -1;
                int cashidType;
                // Type 1 maps to panel code 0, type 2 to code 1, and types 3 and 4 to code 2. For
                // example, row 50 with type 2 gives cashid 50001. A node that meets no condition
                // opens on code 0.
                if (DestinyUI_NatalChart.IsMeetCondition(destinyBaseId, out cashidType))
                {
                    //判断cashId
                    if (cashidType == 1)
                    {
                        cashid = destinyBaseId * 1000;
                    }
                    if (cashidType == 2)
                    {
                        cashid = destinyBaseId * 1000 + 1;
                    }
                    if (cashidType == 3 || cashidType == 4)
                    {
                        cashid = destinyBaseId * 1000 + 2;
                    }
                }
                else
                {
                    cashid = destinyBaseId * 1000;
                }
                // The chart UI is closed and shown again, and the cache id is added in the show
                // callback so the new instance picks it up. cashid is captured by that lambda.
                UIManager.CloseUI(UIInfo.TheNatalChartUI, false, false);
                DestinyUI.jumpId = 0;
                UIManager.ShowUI(UIInfo.TheNatalChartUI, (isSync, objArray) =>
                {
                    if (cashid != -1)
                    {
                        UIManager.AddCacheUIInfoToUI(UIInfo.TheNatalChartUI, cashid);
                    }
                });
            }
            else
            {
                DestinyUI_NatalChartItem selectItem = DestinyUI_NatalChartItem.selectItem;
                //没有选择命盘节点，点击有等级的命层节点
                if (selectItem == null && natalChartItemDic.ContainsKey(id) && natalChartItemDic[id].level > 0)
                {
                    natalChartItemDic[id].OnClick();
                    return;
                }
                //选择了有等级的命盘节点，点击有等级的节点
                if (selectItem != null && selectItem.level > 0 && natalChartItemDic.ContainsKey(id) && natalChartItemDic[id].level > 0)
                {
                    natalChartItemDic[id].OnClick();
                    return;
                }
                //其余情况回到默认视角
                if (selectItem != null)
                {
                    selectItem.Unselect();
                }
                // Falls back to the default camera view on the fixed target used for the galaxy
                // group, and drops the target selection.
                GameManager.gameManager.TheDestinyManager.ChangeTarget(10004, (int)ShowNatalChartItemType.Galaxy, -1);
                GameManager.gameManager.TheDestinyManager.ChangeState(DestinyCamera.CameraState.Default);
                GameManager.gameManager.TheDestinyManager.SelectTarget(false);
            }
        }
    }
    //用于UI界面满足条件则自动弹出升级框
    public static int IsMeetCondition()
    {
        // Overload that discards the task type. It returns the first galaxy node id that
        // qualifies, or -1.
        int cashidType;
        return IsMeetCondition(out cashidType);
    }
    /// <summary>
    /// Checks nothing until the galaxy function bit is open. It then walks the galaxy rows in list
    /// order, returns the first id whose per-node check passes, and leaves that node's type in
    /// mType. When nothing qualifies, both results are -1.
    /// </summary>
    public static int IsMeetCondition(out int mType)
    {
        #region 满足弹窗条件
        //判断是否开启星系界面
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpenType.FT_DestinyGalaxy))
        {
            //轮询弹出
            List<FB_DestinyBase> destinyDB = GameManager.gameManager.TheDestinyManager.GetDestinyBaseList((int)DestinyType.Galaxy);
            for (int i = 0; i < destinyDB.Count; i++)
            {
                if (IsMeetCondition(destinyDB[i].Id, out mType))
                {
                    return destinyDB[i].Id;
                }
            }
        }
        mType = -1;
        return -1;
        #endregion
    }

    public static bool IsMeetCondition(int id)
    {
        int mType;
        return IsMeetCondition(id, out mType);
    }
    //满足条件弹窗
    public static bool IsMeetCondition(int id, out int mType)
    {
        #region 解锁IF条件
        // Decides whether a node has something to do, in priority order, and reports it as mType:
        // 1 means it can be unlocked, 2 means the next level is affordable, 3 means a temper
        // attempt is affordable and not maxed, and 4 means a culture slot can be opened. The first
        // block applies only to the first node of a chain, recognised by row id-1 not existing.
        FB_DestinyBase prevDestinyBase = FB_DestinyBaseProvider.Instance.GetDataById(id - 1);
        if (prevDestinyBase == null)
        {
            // The first node of a chain needs its mission, the level limit and level 0, plus
            // either the manager's combat red flag or combat of at least AttributeLessId.
            FB_DestinyBase destinyBase1 = FB_DestinyBaseProvider.Instance.GetDataById(id);
            if (destinyBase1 != null && GameManager.gameManager.MissionManager.IsHaveMission(destinyBase1.MissionID) && GameManager.gameManager.PlayerDataPool.AttrData.Level >= destinyBase1.LevelLimit)
            {
                if (GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(id) <= 0)
                {
                    bool isCombatRedShow1 = GameManager.gameManager.TheDestinyManager.IsCombatRedShow(destinyBase1.Id);
                    if (isCombatRedShow1 || GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= destinyBase1.AttributeLessId)
                    {
                        mType = 1;
                        return true;
                    }
                }
            }
        }
        #endregion

        #region 升级IF条件
        // A later node at level 0 also needs the previous id to have a level above zero. At levels
        // above zero, upgrades, temper and culture are checked instead.
        int daoJiShiCount1 = GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(id);
        if (daoJiShiCount1 == 0)
        {
            FB_DestinyBase destinyBase2 = FB_DestinyBaseProvider.Instance.GetDataById(id);
            if (destinyBase2 != null && GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(id - 1) > 0 && GameManager.gameManager.PlayerDataPool.AttrData.Level >= destinyBase2.LevelLimit && GameManager.gameManager.MissionManager.IsHaveMission(destinyBase2.MissionID))
            {
                bool isCombatRedShow2 = GameManager.gameManager.TheDestinyManager.IsCombatRedShow(destinyBase2.Id);
                if (isCombatRedShow2 || GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= destinyBase2.AttributeLessId)
                {
                    mType = 1;
                    return true;
                }
            }
        }
        else
        {
            // The next level row's key is id*1000 + level + 1, so node 7 at level 3 reads row
            // 7004. Only that row's first cost item is checked.
            FB_DestinyBaseLevelUp destinyBaseLevelUp = FB_DestinyBaseLevelUpProvider.Instance.GetDataById(id * 1000 + daoJiShiCount1 + 1);
            if (destinyBaseLevelUp != null && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(destinyBaseLevelUp.GetCostItemIdList(0)) >= destinyBaseLevelUp.GetCostItemCountList(0))
            {
                mType = 2;
                return true;
            }

            FB_DestinyTemperBase destinyTemperBase = FB_DestinyTemperBaseProvider.Instance.GetDataById(id);
            if (destinyTemperBase != null && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(destinyTemperBase.CostItemId) >= destinyTemperBase.CostItemNum)
            {
                List<int> preData = GameManager.gameManager.TheDestinyManager.GetTemperData(id);
                if (preData != null)
                {
                    // Empty temper data means no attempt has been made yet, which counts as not
                    // maxed.
                    if (preData.Count == 0)
                    {
                        mType = 3;
                        return true;
                    }
                    else
                    {
                        for (int i = 0; i < preData.Count; i++)
                        {
                            // Any used attribute (id not -1) still below MaxPercent keeps temper
                            // available.
                            if (preData[i] < destinyTemperBase.MaxPercent && destinyTemperBase.GetAttrIdList(i) != -1)
                            {
                                mType = 3;
                                return true;
                            }
                        }
                    }
                }
            }

            FB_DestinyBase destinyBase3 = FB_DestinyBaseProvider.Instance.GetDataById(id);
            // Culture needs the node's skill function bit to be open. SkillOpenId -1 means the
            // node has no culture slots.
            if (destinyBase3 != null && destinyBase3.SkillOpenId != -1 && BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, destinyBase3.SkillOpenId))
            {
                List<int> cultureData = GameManager.gameManager.TheDestinyManager.GetCultureLevel(id);
                int currentTemperCount = GameManager.gameManager.TheDestinyManager.GetTemperTotalCount(id);
                if (cultureData != null)
                {
                    if (cultureData.Count > 0)
                    {
                        for (int i = 0; i < cultureData.Count; i++)
                        {
                            // A slot value of 0 means the slot is still locked. Slot i reads
                            // culture row id*1000 + i + 1, so slot 0 of node 7 is row 7001.
                            if (cultureData[i] == 0)
                            {
                                FB_DestinyCultureLevelUp culture = FB_DestinyCultureLevelUpProvider.Instance.GetDataById(id * 1000 + i + 1);
                                if (culture != null)
                                {
                                    // The right side of the OR reduces to "temper is not maxed". A
                                    // slot therefore qualifies when its temper total is reached or
                                    // more tempering is still possible, provided its cost item
                                    // count is covered.
                                    if (currentTemperCount >= culture.LimitTemperCount || (currentTemperCount < culture.LimitTemperCount && !GameManager.gameManager.TheDestinyManager.GetTemperIsMax(id)))
                                    {
                                        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(culture.CostItemId) >= culture.CostItemCount)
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
                        // With no culture data at all, every one of the five slots is treated as
                        // locked and tested.
                        for (int i = 0; i < 5; i++)
                        {
                            FB_DestinyCultureLevelUp culture = FB_DestinyCultureLevelUpProvider.Instance.GetDataById(id * 1000 + i + 1);
                            if (culture != null)
                            {
                                if (currentTemperCount >= culture.LimitTemperCount || (currentTemperCount < culture.LimitTemperCount && !GameManager.gameManager.TheDestinyManager.GetTemperIsMax(id)))
                                {
                                    if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(culture.CostItemId) >= culture.CostItemCount)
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
        }
        #endregion
        mType = -1;
        return false;
    }
    #endregion

    #region 上面横排LBUTTON功能
    /// <summary>
    /// Recomputes every red point and button flame for CurSelectId. It first switches them all off,
    /// then repeats the IsMeetCondition checks without early exit, so each group can light on its
    /// own. With isFirst it also opens the sub-panel that matches the highest-priority flag: unlock
    /// first, then level-up, then temper, otherwise the overview.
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

        //投入历练Roots
        if (m_RedPoint7_Pan != null && m_RedPoint7_Pan.activeSelf)
        {
            m_RedPoint7_Pan.SetActive(false);
        }

        // hasRedPoint means the unlock conditions other than combat hold. Combat only decides
        // whether m_RedPoint7_Pan is lit.
        bool hasRedPoint = false;
        bool mingHunRedPoint = false;
        bool mingYuanRedPoint = false;

        #region 投入历练Roots显示逻辑
        //解锁IF条件
        FB_DestinyBase prevDestinyBase = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId - 1);
        // Same first-of-chain test as IsMeetCondition, but hasRedPoint is set before the combat
        // check, so the overview still opens when combat falls short.
        if (prevDestinyBase == null)
        {
            FB_DestinyBase destinyBase1 = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
            if (destinyBase1 != null && GameManager.gameManager.MissionManager.IsHaveMission(destinyBase1.MissionID) && GameManager.gameManager.PlayerDataPool.AttrData.Level >= destinyBase1.LevelLimit)
            {
                if (GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId) <= 0)
                {
                    hasRedPoint = true;
                    bool isCombatRedShow1 = GameManager.gameManager.TheDestinyManager.IsCombatRedShow(CurSelectId);
                    if (!isCombatRedShow1)
                    {
                        if (GameManager.gameManager.PlayerDataPool.AttrData.CombatValue < destinyBase1.AttributeLessId)
                        {
                            if (m_RedPoint7_Pan != null && m_RedPoint7_Pan.activeSelf != false)
                            {
                                m_RedPoint7_Pan.SetActive(false);
                            }
                        }
                        else
                        {
                            if (m_RedPoint7_Pan != null && m_RedPoint7_Pan.activeSelf != true)
                            {
                                m_RedPoint7_Pan.SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        if (m_RedPoint7_Pan != null && m_RedPoint7_Pan.activeSelf != true)
                        {
                            m_RedPoint7_Pan.SetActive(true);
                        }
                    }
                }
            }
        }


        //升级IF条件
        int daoJiShiCount1 = GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId);
        // A later node at level 0 mirrors the unlock check, gated on the previous node having a
        // level.
        if (daoJiShiCount1 == 0)
        {
            FB_DestinyBase destinyBase2 = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
            if (destinyBase2 != null && GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId - 1) > 0 && GameManager.gameManager.PlayerDataPool.AttrData.Level >= destinyBase2.LevelLimit && GameManager.gameManager.MissionManager.IsHaveMission(destinyBase2.MissionID))
            {
                hasRedPoint = true;
                bool isCombatRedShow1 = GameManager.gameManager.TheDestinyManager.IsCombatRedShow(CurSelectId);
                if (!isCombatRedShow1)
                {
                    if (GameManager.gameManager.PlayerDataPool.AttrData.CombatValue < destinyBase2.AttributeLessId)
                    {
                        if (m_RedPoint7_Pan != null && m_RedPoint7_Pan.activeSelf != false)
                        {
                            m_RedPoint7_Pan.SetActive(false);
                        }
                    }
                    else
                    {
                        if (m_RedPoint7_Pan != null && m_RedPoint7_Pan.activeSelf != true)
                        {
                            m_RedPoint7_Pan.SetActive(true);
                        }
                    }
                }
                else
                {
                    if (m_RedPoint7_Pan != null && m_RedPoint7_Pan.activeSelf != true)
                    {
                        m_RedPoint7_Pan.SetActive(true);
                    }
                }
            }
        }
        else
        {
            #region 命魂界面显示逻辑
            // The level-up group (m_RedPoint3, 4 and 7 plus the first flame) lights when the first
            // cost item of row CurSelectId*1000 + level + 1 is covered.
            FB_DestinyBaseLevelUp destinyBaseLevelUp = FB_DestinyBaseLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + daoJiShiCount1 + 1);
            if (destinyBaseLevelUp != null && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(destinyBaseLevelUp.GetCostItemIdList(0)) >= destinyBaseLevelUp.GetCostItemCountList(0))
            {
                if (m_RedPoint3 != null)
                {
                    m_RedPoint3.SetActive(true);
                }
                if (m_RedPoint4 != null)
                {
                    m_RedPoint4.SetActive(true);
                }
                if (m_RedPoint7 != null)
                {
                    m_RedPoint7.SetActive(true);
                }

                if (m_ButtonEffectRoot1 != null)
                {
                    m_ButtonEffectRoot1.SetActive(true);
                }

                mingHunRedPoint = true;
            }
            #endregion

            #region 命元界面显示逻辑
            FB_DestinyTemperBase destinyTemperBase = FB_DestinyTemperBaseProvider.Instance.GetDataById(CurSelectId);
            List<int> destinyTemperBaseList = GameManager.gameManager.TheDestinyManager.GetTemperData(CurSelectId);
            if (destinyTemperBaseList != null)
            {
                // Written to the field rather than a local, so the result outlives this call.
                NotMaxTemper = destinyTemperBaseList.Count == 0;
                for (int i = 0; i < destinyTemperBaseList.Count; i++)
                {
                    if (destinyTemperBase != null && destinyTemperBaseList[i] < destinyTemperBase.MaxPercent && destinyTemperBase.GetAttrIdList(i) != -1)
                    {
                        NotMaxTemper = true;
                    }
                }
            }

            // The temper group also needs the cost item count. This is the only place that lights
            // m_RedPoint12 and the second flame.
            if (NotMaxTemper && destinyTemperBase != null && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(destinyTemperBase.CostItemId) >= destinyTemperBase.CostItemNum)
            {
                if (m_RedPoint5 != null)
                {
                    m_RedPoint5.SetActive(true);
                }
                if (m_RedPoint6 != null)
                {
                    m_RedPoint6.SetActive(true);
                }
                if (m_RedPoint12 != null)
                {
                    m_RedPoint12.SetActive(true);
                }
                if (m_ButtonEffectRoot2 != null)
                {
                    m_ButtonEffectRoot2.SetActive(true);
                }
                mingYuanRedPoint = true;
            }

            FB_DestinyBase destinyBase3 = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
            if (destinyBase3 != null && destinyBase3.SkillOpenId != -1 && BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, destinyBase3.SkillOpenId))
            {
                List<int> cultureData = GameManager.gameManager.TheDestinyManager.GetCultureLevel(CurSelectId);
                int currentTemperCount = GameManager.gameManager.TheDestinyManager.GetTemperTotalCount(CurSelectId);
                // Culture slots light only m_RedPoint5 and 6; they leave the flame and
                // m_RedPoint12 off.
                if (cultureData != null && cultureData.Count > 0)
                {
                    for (int i = 0; i < cultureData.Count; i++)
                    {
                        if (cultureData[i] == 0)
                        {
                            FB_DestinyCultureLevelUp culture = FB_DestinyCultureLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + i + 1);
                            if (culture != null)
                            {
                                if (currentTemperCount >= culture.LimitTemperCount || (currentTemperCount < culture.LimitTemperCount && !GameManager.gameManager.TheDestinyManager.GetTemperIsMax(CurSelectId)))
                                {
                                    if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(culture.CostItemId) >= culture.CostItemCount)
                                    {
                                        if (m_RedPoint5 != null)
                                        {
                                            m_RedPoint5.SetActive(true);
                                        }
                                        if (m_RedPoint6 != null)
                                        {
                                            m_RedPoint6.SetActive(true);
                                        }
                                        mingYuanRedPoint = true;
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
                        FB_DestinyCultureLevelUp culture = FB_DestinyCultureLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + i + 1);
                        if (culture != null)
                        {
                            if (currentTemperCount >= culture.LimitTemperCount || (currentTemperCount < culture.LimitTemperCount && !GameManager.gameManager.TheDestinyManager.GetTemperIsMax(CurSelectId)))
                            {
                                if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(culture.CostItemId) >= culture.CostItemCount)
                                {
                                    if (m_RedPoint5 != null)
                                    {
                                        m_RedPoint5.SetActive(true);
                                    }
                                    if (m_RedPoint6 != null)
                                    {
                                        m_RedPoint6.SetActive(true);
                                    }
                                    mingYuanRedPoint = true;
                                }
                            }
                        }
                    }
                }
            }
            #endregion
        }
        #endregion


        #region 界面大红点显示
        // When isFirst is set, an unlockable node always shows the overview. Otherwise level-up
        // comes first, then temper, and then the overview, which any non-negative level reaches.
        if (isFirst)
        {
            if (hasRedPoint)
            {
                OpenMingPanPanelDeActiveBtnClick();
            }
            else
            {
                if (mingHunRedPoint)
                {
                    MingHunUeOfRedPoint();
                }
                else
                {
                    if (mingYuanRedPoint)
                    {
                        MingYuanUeOfRedPoint();
                    }
                    else //都没有显示命盘界面
                    {
                        if (daoJiShiCount1 >= 0)
                        {
                            OpenMingPanPanelDeActiveBtnClick();
                        }
                    }
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Refreshes every list entry; the sub-panel red points are not touched.
    /// </summary>
    private void UpdatePageRedPoint()
    {
        foreach (var item in natalChartItemDic)
        {
            item.Value.UpdateItem();
        }
    }
    #endregion

    #region 显示界面
    //初始化界面
    private void InitPanel()
    {
        // One-time setup that runs inside the load callback after InitInspector. At least one
        // galaxy row must exist, since the first and last rows are read by index.
        GameObject go = NGUITools.AddChild(m_CombatParent, m_CombatPrefab);
        CombatList = this.CheckAndAddComp<CombatShow>(go);

        LimitTemperCountList = new List<int>();
        //获取数据List
        List<FB_DestinyBase> destinyBases = GameManager.gameManager.TheDestinyManager.GetDestinyBaseList((int)DestinyType.Galaxy);

        ChartFirstId = destinyBases[0].Id;
        ChartLastId = destinyBases[destinyBases.Count - 1].Id;

        tweenScale1_minghun = m_MingHunCloseShowBtn.GetComponent<TweenScale>();
        tweenScale1_mingyuan = m_MingYuanCloseShowBtn.GetComponent<TweenScale>();

        tweenAlpha_mingpan = m_SuiPianPanel.GetComponent<TweenAlpha>();
        m_MingPanUIPanel = m_SuiPianPanel.GetComponent<UIPanel>();

        ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_SquareItem);
        ChuiLianItemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_ChuiLianSquareItem);

        BitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowType.ItemShowTypeGalaxyTemper);

        Transform skillParentTr = m_MingHunSkillRoot.transform;
        // m_MingHunSkillRoot must have at least five children.
        for (int i = 0; i < 5; i++)
        {
            skillParentArr[i] = skillParentTr.GetChild(i).gameObject;
        }

        Transform cuilianRootTr = m_CuiLianRoot.transform;
        // Creates one culture slot per child of m_CuiLianRoot. More than five children would index
        // past the end of CuiLianAttr.
        for (int i = 0; i < cuilianRootTr.childCount; i++)
        {
            string spriteName = "";
            string iconName = "";

            GameObject go1 = GameObject.Instantiate(m_CuiLianPrefab, cuilianRootTr.GetChild(i));

            CuiLianAttr[i] = this.CheckAndAddComp<DestinyCuiLian>(go1);

            CuiLianAttr[i].SetStar(i);

            // Every slot uses the same background; only the name and icon vary by index.
            spriteName = "NC_CuiLianBg_houtian";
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
            CuiLianAttr[i].SetSprite(spriteName, iconName);
        }

        // Seeds the previous temper data with the current values, so the first
        // ShowChuiLianSubPanel compares against an unchanged baseline and shows no change.
        for (int i = 0; i < destinyBases.Count; i++)
        {
            GameManager.gameManager.TheDestinyManager.SetPreviousTemperData(destinyBases[i].Id, GameManager.gameManager.TheDestinyManager.GetTemperData(destinyBases[i].Id));
        }

        // The overview skill button is shown but cannot be clicked.
        m_Skill.gameObject.GetComponent<UIButton>().isEnabled = false;

        // Each flame copy stays under its root for the life of the panel; red points only toggle
        // the roots.
        GameObject.Instantiate(m_ButtonEffectPrefab, m_ButtonEffectRoot1.transform);
        GameObject.Instantiate(m_ButtonEffectPrefab, m_ButtonEffectRoot2.transform);
    }

    //切换3个键值对切换为显示界面
    private void SwitchPanel(int index)
    {
        // Index 1 is the overview, 2 the level-up panel and 3 the temper panel. Cases 2 and 3
        // refresh the panel they show. For case 1 the callers run ShowMingPanPanel themselves.
        switch (index)
        {
            //命盘界面
            case 1:
                m_SuiPianPanel.SetActive(true);
                m_MingHunPanel.SetActive(false);
                m_MingYuanPanel.SetActive(false);
                m_CuiLianRoot.SetActive(false);
                m_MingHunSkillRoot.SetActive(false);
                ResetCuiLianItemScale();
                break;
            //命魂界面
            case 2:
                m_SuiPianPanel.SetActive(false);
                m_MingYuanPanel.SetActive(false);
                m_MingHunPanel.SetActive(true);
                m_MingHunSkillRoot.SetActive(true);
                UIAnimationUtil.Animation_ShowDestiny(m_MingHunPanel, 700f, 0.4f);
                SetTweenScaleValue(tweenScale1_minghun);
                ShowMingHunPanel();
                break;
            //命元界面
            case 3:
                m_SuiPianPanel.SetActive(false);
                m_MingHunPanel.SetActive(false);
                m_MingYuanPanel.SetActive(true);
                m_MingHunSkillRoot.SetActive(false);
                ResetCuiLianItemScale();
                UIAnimationUtil.Animation_ShowDestiny(m_MingYuanPanel, 700f, 0.4f);
                SetTweenScaleValue(tweenScale1_mingyuan);
                ShowMingYuanPanel();
                // ShowCuiLianItem pops the culture slots in one after another, 0.1 s apart.
                ShowCuiLianItem();
                break;
        }
    }
    #endregion

    #region PC与手机区别交互
    /// <summary>
    /// 检测点击空白处退出
    /// </summary>
    private void CheckToClose()
    {
        // Editor and standalone builds check a left mouse press; other builds check touches. When
        // nothing but plain UI was hit and no input or item tip window is open,
        // UpDateRedPoint(true) refreshes the red points and reselects the sub-panel.
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool isEmpty = true;
                Vector3 pos = Input.mousePosition;
                RaycastHit[] hits;
                hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(pos));
                foreach (var hit in hits)
                {
                    // Only BoxCollider hits outside the UI_ALL layer count as real targets on the
                    // mouse path.
                    if (hit.collider.gameObject.GetComponent<BoxCollider>() != null)
                    {
                        if (hit.collider.gameObject.layer != LayerDefine.UI_ALL)
                        {
                            isEmpty = false;
                        }
                    }
                }

                if (UIManager.GetUIByUIInfo(UIInfo.CGUIInputNewUI) != null)
                {
                    isEmpty = false;
                }
                if (UIManager.GetUIByUIInfo(UIInfo.CommonItemTipsUI) != null)
                {
                    isEmpty = false;
                }

                if (isEmpty)
                {
                    UpDateRedPoint(true);
                }
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {
                bool isCanClick = true;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch touch = Input.GetTouch(i);
                    // Any touch that is moving, stationary or ending blocks the refresh, so only a
                    // touch that has just begun counts. On this path any BoxCollider hit blocks
                    // it, whatever its layer.
                    if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Stationary)
                    {
                        isCanClick = false;
                        break;
                    }

                    foreach (RaycastHit hit in Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(touch.position)))
                    {
                        if (hit.collider.gameObject.GetComponent<BoxCollider>() != null)
                        {
                            isCanClick = false;
                            break;
                        }
                    }

                    if (!isCanClick)
                    {
                        break;
                    }
                }

                if (UIManager.GetUIByUIInfo(UIInfo.CGUIInputNewUI) != null)
                {
                    isCanClick = false;
                }
                if (UIManager.GetUIByUIInfo(UIInfo.CommonItemTipsUI) != null)
                {
                    isCanClick = false;
                }
                // The touch path also waits while a paging transition is flagged.
                if (isCanClick && !IsShowingNextAndPreUE)
                {
                    UpDateRedPoint(true);
                }
            }
        }
    }
    #endregion

    #region UE
    /// <summary>
    /// Used when UpDateRedPoint picks the level-up panel. It hides all three panels, refreshes the
    /// overview and starts fading it in for one frame, then swaps to the level-up panel with its
    /// open animation.
    /// </summary>
    private IEnumerator ShowMingHunUE()
    {
        m_SuiPianPanel.SetActive(false);
        m_MingYuanPanel.SetActive(false);
        m_MingHunPanel.SetActive(false);

        m_MingPanUIPanel.alpha = 0;

        m_CuiLianRoot.SetActive(false);

        ShowMingPanPanel();
        m_SuiPianPanel.gameObject.SetActive(true);
        tweenAlpha_mingpan.ResetToBeginning();
        tweenAlpha_mingpan.PlayForward();

        ResetCuiLianItemScale();
        // Waits one frame between the overview refresh and the switch to the level-up panel.
        yield return null;
        m_SuiPianPanel.SetActive(false);
        ShowMingHunPanel();
        m_MingHunSkillRoot.SetActive(true);
        m_MingHunPanel.SetActive(true);
        UIAnimationUtil.Animation_ShowDestiny(m_MingHunPanel, 700f, 0.4f);
        SetTweenScaleValue(tweenScale1_minghun);
    }

    /// <summary>
    /// Same sequence for the temper panel, ending with the culture slots popping in.
    /// </summary>
    private IEnumerator ShowMingYuanUE()
    {
        m_SuiPianPanel.SetActive(false);
        m_MingYuanPanel.SetActive(false);
        m_MingHunPanel.SetActive(false);

        m_MingPanUIPanel.alpha = 0;

        m_CuiLianRoot.SetActive(false);

        ShowMingPanPanel();
        m_SuiPianPanel.gameObject.SetActive(true);
        tweenAlpha_mingpan.ResetToBeginning();
        tweenAlpha_mingpan.PlayForward();

        ResetCuiLianItemScale();

        yield return null;
        m_SuiPianPanel.SetActive(false);
        ShowMingYuanPanel();
        ShowCuiLianItem();
        m_MingYuanPanel.SetActive(true);
        UIAnimationUtil.Animation_ShowDestiny(m_MingYuanPanel, 700f, 0.4f);
        SetTweenScaleValue(tweenScale1_mingyuan);
    }
    #endregion

    #region 按钮打开
    //修改开关按钮显示状态
    private void SetSelectButtonState(int index)
    {
        // Each tab has an inactive button and an active sprite, and exactly one of the pair is
        // shown. Index 1 shows both tabs as inactive, 2 marks the level-up tab as active, and 3
        // the temper tab.
        switch (index)
        {
            //命盘
            case 1:
                m_OpenMingHunDeActiveBtn.gameObject.SetActive(true);
                m_OpenMingHunActiveBtn.gameObject.SetActive(false);

                m_OpenMingYuanDeActiveBtn.gameObject.SetActive(true);
                m_OpenMingYuanActiveBtn.gameObject.SetActive(false);
                break;
            //命魂
            case 2:
                m_OpenMingHunDeActiveBtn.gameObject.SetActive(false);
                m_OpenMingHunActiveBtn.gameObject.SetActive(true);

                m_OpenMingYuanDeActiveBtn.gameObject.SetActive(true);
                m_OpenMingYuanActiveBtn.gameObject.SetActive(false);
                break;
            //命元
            case 3:
                m_OpenMingHunDeActiveBtn.gameObject.SetActive(true);
                m_OpenMingHunActiveBtn.gameObject.SetActive(false);

                m_OpenMingYuanDeActiveBtn.gameObject.SetActive(false);
                m_OpenMingYuanActiveBtn.gameObject.SetActive(true);
                break;
        }
    }

    //设置翻页按钮是否可击打
    private void SetPreAndNextBtnState()
    {
        // Shows both paging buttons, then hides each one whose neighbouring row id does not exist.
        // This relies on neighbouring nodes having ids one apart.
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

    //打开界面按钮动画
    private void SetTweenScaleValue(TweenScale scale)
    {
        // onFinished is cleared first so restarts do not pile up callbacks. The curve rises to 1
        // at half time and falls back to 0, so after a 0.5 s delay the button dips towards 0.8 and
        // returns within 0.3 s. The coroutine then reconfigures the same tween after one second.
        scale.onFinished.Clear();
        scale.from = Vector3.one;
        scale.to = new Vector3(0.8f, 0.8f, 0.8f);
        scale.animationCurve = new AnimationCurve(new Keyframe(0, 0, 0, 0),
        new Keyframe(0.5f, 1, 0, 0),
        new Keyframe(1, 0, 0, 0));
        scale.duration = 0.3f;
        scale.delay = 0.5f;
        scale.ResetToBeginning();
        scale.Play();
        AddAndProcessCoroutine(ShowBreathCloseBtn(scale));
    }

    /// <summary>
    /// Turns the same tween into a 2 s loop that dips towards 0.9, starting after a 0.5 s delay.
    /// </summary>
    private IEnumerator ShowBreathCloseBtn(TweenScale scale)
    {
        yield return new WaitForSeconds(1);
        scale.from = Vector3.one;
        scale.to = new Vector3(0.9f, 0.9f, 0.9f);
        scale.animationCurve = new AnimationCurve(new Keyframe(0, 0, 0, 0),
        new Keyframe(0.5f, 1, 0, 0),
        new Keyframe(1, 0, 0, 0));
        scale.style = UITweener.Style.Loop;
        scale.duration = 2f;
        scale.delay = 0.5f;
        scale.ResetToBeginning();
        scale.Play();
    }

    #endregion

    #region 按钮协同
    //延迟显示命盘界面
    private IEnumerator DelayShowMingPanPanel(bool isMingYuan)
    {
        // When the temper panel is being left, the culture slots shrink first. After 0.2 s both
        // closing flags are cleared, the overview is refreshed and faded in, and only the tab
        // being closed flips back to its inactive look.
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
        tweenAlpha_mingpan.PlayForward();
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

    //总览按钮
    private void TabCenterBtnClick()
    {
        // Does nothing while the overview is already up.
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

    //关闭命魂技能界面
    private void CloseMingHunShowBtnClick()
    {
        // Guarded by IsCloseingMingHun until DelayShowMingPanPanel clears it.
        if (IsCloseingMingHun)
        {
            return;
        }

        ChangeTabCenterAni(3);
        IsCloseingMingHun = true;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIAnimationUtil.Animation_CloseDestiny(m_MingHunPanel, 700f, 0.4f, 0.3f);
        // The overview is made invisible at once; the delayed coroutine fades it back in.
        m_MingPanUIPanel.alpha = 0;
        AddAndProcessCoroutine(DelayShowMingPanPanel(true));
    }

    //关闭命元技能界面
    private void CloseMingYuanShowBtnClick()
    {
        if (IsCloseingMingYuan)
        {
            return;
        }
        IsCloseingMingYuan = true;
        ChangeTabCenterAni(2);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIAnimationUtil.Animation_CloseDestiny(m_MingYuanPanel, 700f, 0.4f, 0.3f);
        m_MingPanUIPanel.alpha = 0;
        AddAndProcessCoroutine(DelayShowMingPanPanel(false));
    }

    //打开命盘界面
    private void OpenMingPanPanelDeActiveBtnClick()
    {
        // Opens the overview without animation or sound. ShowMingPanPanel runs after SwitchPanel,
        // so openPanelType ends up as the overview.
        SwitchPanel(1);
        SetSelectButtonState(1);
        ShowMingPanPanel();
    }

    //打开命魂界面
    private void OpenMingHunPanelDeActiveBtnClick()
    {
        // The rotation is chosen before the switch because ChangeTabCenterAni reads which tab
        // sprites are active, and SetSelectButtonState changes them afterwards.
        ChangeTabCenterAni(4);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        // openPanelType still holds the panel being left at this point, so the temper slots shrink
        // only when coming from the temper panel.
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
    //解锁界面打开命魂界面
    private void MingHunUeOfRedPoint()
    {
        // Animated opening chosen by UpDateRedPoint. Unlike the button handler, it does not call
        // UpDateRedPoint, which is its caller.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        AddAndProcessCoroutine(ShowMingHunUE());
        SetSelectButtonState(2);
    }

    //打开命源界面
    private void OpenMingYuanPanelDeActiveBtnClick()
    {
        // Blocked with the function's locked tip until the temper function bit is open.
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpenType.FT_DestinyTemper))
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(FB_FunctionBaseProvider.Instance.GetDataById((int)FunctionOpenType.FT_DestinyTemper).LockedTipsID));
            return;
        }
        ChangeTabCenterAni(1);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SwitchPanel(3);
        SetSelectButtonState(3);
        UpDateRedPoint();
    }
    //解锁界面打开命源界面
    private void MingYuanUeOfRedPoint()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        AddAndProcessCoroutine(ShowMingYuanUE());
        SetSelectButtonState(3);
    }

    //切换到上一个节点
    private void GoPreBtnClick()
    {
        // Steps back one id, but not below ChartFirstId. It re-renders the open sub-panel for the
        // new node, then selects that node's list entry.
        if (gameObject == null)
        {
            return;
        }
        // IsNext false plays the half-turn forward; the next button passes true to play it in
        // reverse.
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

    //切换到下一个节点
    private void GoNextBtnClick()
    {
        if (gameObject == null)
        {
            return;
        }
        ChangeTabCenterAni(0, true);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Clamped at ChartLastId, so pressing next on the last node only replays the refresh.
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

    private void GoNextAndPreUE()
    {
        // Re-renders whichever sub-panel is open for the new CurSelectId. UpDateRedPoint(true) at
        // the end may then switch to another sub-panel if the new node has a higher-priority task.
        switch (openPanelType)
        {
            case OpenPanelType.MingPanPanel:
                ShowMingPanPanel();
                break;
            case OpenPanelType.MingHunPanel:
                ResetCuiLianItemScale();
                ShowMingHunPanel();
                m_MingPanUIPanel.alpha = 0;
                m_CuiLianRoot.SetActive(false);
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
                SetCuiLianRootState();
                ShowCuiLianItem();
                SetTweenScaleValue(tweenScale1_mingyuan);
                break;
        }
        UpDateRedPoint(true);
        IsShowingNextAndPreUE = false;
    }

    private int LastCount2;
    private int UeCount;
    private int UeCount2;
    /// <summary>
    /// Picks from and to angles for the centre tab rotation. UeCount (overview) and UeCount2
    /// (sub-panels) choose the angle window by parity, so consecutive page turns carry on around
    /// the circle. With UeCount even the overview turns from -45 to 135, with it odd from 135 to
    /// 315, and the counter then advances.
    /// </summary>
    private void ChangeTabCenterAni(int changeType, bool IsNext = false)
    {
        // Example: after a next press PreNext is true. A following previous press bumps both
        // counters here once, before the case code advances one of them again.
        if (PreNext != IsNext)
        {
            UeCount2++;
            UeCount++;
        }
        PreNext = IsNext;
        switch (changeType)
        {
            //翻页切换节点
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
            //打开命元界面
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
            //从命元回到命盘界面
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
                // Returning from the temper panel fixes UeCount2 at 1, so the next sub-panel
                // opening starts from a known parity.
                UeCount2 = 1;
                tweenRotation.PlayForward();
                tweenRotation.ResetToBeginning();
                break;
            //从命魂回到命盘界面
            case 3:
                tweenRotation.from = new Vector3(0, 0, 135);
                tweenRotation.to = new Vector3(0, 0, 0);
                tweenRotation.PlayReverse();
                tweenRotation.ResetToBeginning();
                break;
            //打开命魂界面
            case 4:
                if (m_OpenMingYuanActiveBtn.gameObject.activeSelf)
                {
                    // LastCount2 equals UeCount2 when no counter has changed since the previous
                    // call; the turn then goes from -90 back to 0.
                    if (LastCount2 == UeCount2)
                    {
                        tweenRotation.from = new Vector3(0, 0, -90);
                        tweenRotation.to = new Vector3(0, 0, 0);
                    }
                    else
                    {
                        if (UeCount2 % 2 == 1)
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

        // Remembered for the comparison in case 4 on the next call.
        LastCount2 = UeCount2;
    }

    //前往挑战按钮
    private void GoChallengeBtnClick()
    {
        // Sends a copy-scene request with the current node as the artifact id, without any local
        // checks.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        CG_RequestArtifactCopyScene info = new CG_RequestArtifactCopyScene();
        info.ArtifactId = CurSelectId;
        NetworkSystem.Instance.SendMessage(info);
    }

    //突破按钮
    private void BreakOutBtnClick()
    {
        // Level-up request. At level 0 a tip naming the node's copy scene is shown instead. A
        // missing next row means the node is at max level, and nothing happens. Short cost items
        // show a tip. The effects start locally before the request is sent.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int level = GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId);
        if (level == 0)
        {
            FB_DestinyBase destinyBase = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
            // Both the destiny row and its copy scene row must exist here.
            FB_CopySceneLimit d = FB_CopySceneLimitProvider.Instance.GetDataById(destinyBase.CopySceneID);
            MessageTipManager.ShowTips(160056, d.Name);
            return;
        }

        FB_DestinyBaseLevelUp destinyBaseLevelUp = FB_DestinyBaseLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + level + 1);

        if (destinyBaseLevelUp == null)
        {
            return;
        }
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(destinyBaseLevelUp.GetCostItemIdList(0)) < destinyBaseLevelUp.GetCostItemCountList(0))
        {
            MessageTipManager.ShowTips(160021);
            return;
        }

        // Row 0, the level row, always flashes. Attribute row i flashes only when next value i-1
        // is higher than the current one, using the arrays from the last ShowMingHunPanel.
        for (int i = 0; i < m_AttrListTr.childCount; i++)
        {
            Transform childTr = m_AttrListTr.GetChild(i);
            if (childTr.gameObject.activeSelf)
            {
                if (i > 0)
                {
                    if (i - 1 < nextAttrValue.Length && nextAttrValue[i - 1] > curAttrValue[i - 1])
                    {
                        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01", childTr.gameObject, 0, "BSkillEffect", 2000);
                    }
                }
                else
                {
                    EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01", childTr.gameObject, 0, "BSkillEffect", 2000);
                }

            }
        }

        // Reaching level 25, 50, 75 or 100 also flashes skill slot 1, 2, 3 or 4. Any other level
        // gets the plain level-up effect.
        switch (level + 1)
        {
            case 25:
                {
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tianming_07", m_LeftEffectRoot01, 0, "LevelUpEffect", 1500);
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tianming_014", skillParentArr[1], 0, "SkillEffect", 1500);
                }
                break;
            case 50:
                {
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tianming_07", m_LeftEffectRoot01, 0, "LevelUpEffect", 1500);
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tianming_014", skillParentArr[2], 0, "SkillEffect", 1500);
                }
                break;
            case 75:
                {
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tianming_07", m_LeftEffectRoot01, 0, "LevelUpEffect", 1500);
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tianming_014", skillParentArr[3], 0, "SkillEffect", 1500);
                }
                break;
            case 100:
                {
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tianming_07", m_LeftEffectRoot01, 0, "LevelUpEffect", 1500);
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tianming_014", skillParentArr[4], 0, "SkillEffect", 1500);
                }
                break;
            default:
                {
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tianming_06", m_LeftEffectRoot01, 0, "LevelUpEffect", 1500);
                }
                break;
        }
        CG_LevelUpDestiny info = new CG_LevelUpDestiny();
        info.tabId = CurSelectId;
        NetworkSystem.Instance.SendMessage(info);
    }

    //锤炼按钮
    private void ChuiLianBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Same level-0 tip pattern as the level-up button, with a different message, then the
        // temper cost check, then the request. Row CurSelectId must exist in the temper table.
        if (GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId) == 0)
        {
            FB_DestinyBase destinyBase = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
            FB_CopySceneLimit d = FB_CopySceneLimitProvider.Instance.GetDataById(destinyBase.CopySceneID);
            MessageTipManager.ShowTips(160057, d.Name);
            return;
        }
        FB_DestinyTemperBase destinyTemperBase = FB_DestinyTemperBaseProvider.Instance.GetDataById(CurSelectId);
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(destinyTemperBase.CostItemId) < destinyTemperBase.CostItemNum)
        {
            MessageTipManager.ShowTips(160031);
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(23035);
        CG_DestinyTemper info = new CG_DestinyTemper();
        info.TemperId = CurSelectId;
        NetworkSystem.Instance.SendMessage(info);
    }

    //开启对应培元界面
    private void PeiYuanBtnClick(int index)
    {
        //未解锁
        if (GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId) == 0)
        {
            FB_DestinyBase destinyBase = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
            FB_CopySceneLimit d = FB_CopySceneLimitProvider.Instance.GetDataById(destinyBase.CopySceneID);
            MessageTipManager.ShowTips(160058, d.Name);
            return;
        }

        //锤炼历练总次数是否满足
        var temperData = FB_DestinyCultureLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + index + 1);
        // A maxed temper blocks only slots whose temper total has not been reached; otherwise the
        // cost item check decides. The culture row key is node*1000 + index + 1, so slot 0 of node
        // 7 reads row 7001.
        if (GameManager.gameManager.TheDestinyManager.GetTemperIsMax(CurSelectId) && GameManager.gameManager.TheDestinyManager.GetTemperTotalCount(CurSelectId) < temperData.LimitTemperCount)
        {
            MessageTipManager.ShowTips(160034);
            return;
        }

        //是否有足够的物品解锁
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(temperData.CostItemId) < temperData.CostItemCount)
        {
            MessageTipManager.ShowTips(160035);
            return;
        }

        // The unlock effect plays first, and DelayUnLockCuiLianItem sends the request 0.5 s later.
        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TM_mingyuan_05", CuiLianAttr[index].gameObject, 0, "UnLockEffect", 1500);
        AddAndProcessCoroutine(DelayUnLockCuiLianItem(index));
    }

    /// <summary>
    /// CurSelectId is read when the wait ends, not when the button was pressed.
    /// </summary>
    private IEnumerator DelayUnLockCuiLianItem(int index)
    {
        yield return new WaitForSeconds(0.5f);
        CG_DestinyCulture info = new CG_DestinyCulture();
        info.CultureId = CurSelectId;
        info.CultureIndex = index;
        NetworkSystem.Instance.SendMessage(info);
    }

    private void CloseCommonItemTips()
    {
        UIManager.CloseUI(UIInfo.CommonItemTipsUI, true, false);
    }
    #endregion

    #region 天命面板
    //命盘界面
    private void ShowMingPanPanel()
    {
        // Renders the overview for CurSelectId. It sets openPanelType, the names, the description
        // and the first passive skill. It then shows either the unlocked look (combat and owned
        // background) or the locked look, with a hint in m_GetPath02 saying what the node still
        // needs.
        UpdateComabt();
        SetPreAndNextBtnState();
        openPanelType = OpenPanelType.MingPanPanel;

        FB_DestinyBase destinyBase = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);

        // When the row is missing, the method returns after the combat and paging refresh, with
        // openPanelType already set to the overview.
        if (destinyBase == null)
        {
            return;
        }

        m_GoGoChallengeBtn.gameObject.SetActive(false);
        List<FB_DestinyBase> destinyBases = GameManager.gameManager.TheDestinyManager.GetDestinyBaseList((int)DestinyType.Galaxy);
        if (destinyBases != null && destinyBases.Count > 0)
        {
            // Also hides paging at the list ends; SetPreAndNextBtnState above has already done so
            // by id.
            if (destinyBase.Id == destinyBases[0].Id)
            {
                m_GoPreBtn.gameObject.SetActive(false);
            }
            else if (destinyBase.Id == destinyBases[destinyBases.Count - 1].Id)
            {
                m_GoNextBtn.gameObject.SetActive(false);
            }
        }

        UIManager.SetLabel(m_LeftFragmentName, destinyBase.Name);
        UIManager.SetLabel(m_RightFragmentName, destinyBase.SubTitle);
        UIManager.SetLabel(m_FragmentDesc, StrDictionary.GetClientDictionaryString(destinyBase.DescId));

        //命魂被动技能
        int level = GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId);
        DestinySkill destinySkill = this.CheckAndAddComp<DestinySkill>(m_Skill);
        FB_DestinySkill destinySkillDB = FB_DestinySkillProvider.Instance.GetDataById(destinyBase.GetPassiveSkillList(0));
        FB_PassiveSkillBase passiveSkillDB = null;
        if (destinySkillDB != null)
        {
            passiveSkillDB = FB_PassiveSkillBaseProvider.Instance.GetDataById(destinySkillDB.PassiveSkillId);
        }
        if (passiveSkillDB != null)
        {
            // The skill is drawn locked while the node is at level 0.
            destinySkill.InitSkill(passiveSkillDB.Icon, level == 0, 0, CurSelectId, DestinySkillType.MingHunSkill);
            UIManager.SetLabel(m_SkillName, passiveSkillDB.Name);
            UIManager.SetLabel(m_SkillDesc, StrDictionary.GetClientDictionaryString(passiveSkillDB.SkillDescId));
        }

        if (level == 0)
        {
            m_CombatParent.gameObject.SetActive(false);
            m_LockSeal.gameObject.SetActive(true);
            m_GetPath01.gameObject.SetActive(true);
            m_GetPath02.gameObject.SetActive(true);
            m_PathName.gameObject.SetActive(true);
            m_AlreadyGetBg.SetActive(false);
            UIManager.SetLabel(m_GetPath01, destinyBase.Getpath);
            //还没有解锁
            FB_DestinyBase preBase = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId - 1);
            // For the first node of a chain, the hint depends first on the mission and then on the
            // level.
            if (preBase == null)
            {
                if (GameManager.gameManager.MissionManager.IsHaveMission(destinyBase.MissionID))
                {
                    if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= destinyBase.LevelLimit)
                    {
                        //战力显示
                        m_GoGoChallengeBtn.gameObject.SetActive(true);

                        // Hint 160054 or 160055 is chosen by whether combat reaches the node's
                        // AttributeLessId, and the formatted limit is passed in. Viewing this hint
                        // also clears the manager's combat red flag for the node.
                        long combatLimit = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId).AttributeLessId;
                        if (GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= combatLimit)
                        {
                            UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160054, GetCombatString(combatLimit)));
                        }
                        else
                        {
                            UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160055, GetCombatString(combatLimit)));
                        }
                        GameManager.gameManager.TheDestinyManager.SetCombatRedShow(CurSelectId, false);
                    }
                    else
                    {
                        // Level limits of 350 and above use a different string with 350
                        // subtracted, so a limit of 420 is passed as 70.
                        if (destinyBase.LevelLimit < 350)
                        {
                            UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160039, destinyBase.LevelLimit));
                        }
                        else
                        {
                            UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160040, destinyBase.LevelLimit - 350));
                        }
                    }
                }
                else
                {
                    int missionID = destinyBase.MissionID;
                    // Follows at most two PreMission links back from the node's mission, stopping
                    // early when a linked mission has slave logic. The hint then names the mission
                    // reached.
                    for (int k = 0; k < 2; k++)
                    {
                        FB_MissionLimit curMissionLimit = FB_MissionLimitProvider.Instance.GetDataById(missionID);
                        if (curMissionLimit != null && curMissionLimit.PreMission != -1)
                        {
                            FB_MissionBase preMission = FB_MissionBaseProvider.Instance.GetDataById(curMissionLimit.PreMission);
                            if (preMission != null)
                            {
                                missionID = curMissionLimit.PreMission;
                                //预解锁任务为从线任务，则需要下一个任务
                                if (preMission.LogicType == (int)MissionLogicType.MissionLogic_Slave)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    FB_MissionBase missionBase = FB_MissionBaseProvider.Instance.GetDataById(missionID);

                    if (missionBase != null)
                    {
                        // Main missions hint at the mission limit's LowLevel, and active missions
                        // at the mission name. Other types leave m_GetPath02 unchanged.
                        if (missionBase.MissionType == (int)MissionType.MainMission)
                        {
                            FB_MissionLimit missionLimit = FB_MissionLimitProvider.Instance.GetDataById(missionBase.LimitID);
                            UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160042, missionLimit.LowLevel));
                        }
                        else if (missionBase.MissionType == (int)MissionType.ActiveMission)
                        {
                            FB_MissionDictionary missionDictionary = FB_MissionDictionaryProvider.Instance.GetDataById(missionID);
                            if (missionDictionary != null)
                            {
                                UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160043, missionDictionary.MissionName));
                            }
                        }
                    }
                    else
                    {
                        //战力显示
                        if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= destinyBase.LevelLimit)
                        {
                            m_GoGoChallengeBtn.gameObject.SetActive(true);

                            long combatLimit = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId).AttributeLessId;
                            if (GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= combatLimit)
                            {
                                UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160054, GetCombatString(combatLimit)));
                            }
                            else
                            {
                                UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160055, GetCombatString(combatLimit)));
                            }
                            GameManager.gameManager.TheDestinyManager.SetCombatRedShow(CurSelectId, false);
                        }
                        else
                        {
                            if (destinyBase.LevelLimit < 350)
                            {
                                UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160039, destinyBase.LevelLimit));
                            }
                            else
                            {
                                UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160040, destinyBase.LevelLimit - 350));
                            }
                        }
                    }
                }
            }
            else
            {
                //还没有解锁
                if (GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId - 1) == 0)
                {
                    // For later nodes, a level-0 predecessor first sets a hint naming it; the
                    // checks below may overwrite that hint.
                    UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160038, preBase.Name));
                }

                // Once the level is reached, the mission decides. A missing mission row falls back
                // to the combat hint.
                if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= destinyBase.LevelLimit)
                {
                    if (GameManager.gameManager.MissionManager.IsHaveMission(destinyBase.MissionID))
                    {
                        //战力显示
                        m_GoGoChallengeBtn.gameObject.SetActive(true);

                        long combatLimit = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId).AttributeLessId;
                        if (GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= combatLimit)
                        {
                            UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160054, GetCombatString(combatLimit)));
                        }
                        else
                        {
                            UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160055, GetCombatString(combatLimit)));
                        }
                        GameManager.gameManager.TheDestinyManager.SetCombatRedShow(CurSelectId, false);
                    }
                    else
                    {
                        FB_MissionBase missionBase = FB_MissionBaseProvider.Instance.GetDataById(destinyBase.MissionID);

                        if (missionBase != null)
                        {
                            if (missionBase.MissionType == (int)MissionType.MainMission)
                            {
                                FB_MissionLimit missionLimit = FB_MissionLimitProvider.Instance.GetDataById(missionBase.LimitID);
                                UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160042, missionLimit.LowLevel));
                            }
                            else if (missionBase.MissionType == (int)MissionType.ActiveMission)
                            {
                                FB_MissionDictionary missionDictionary = FB_MissionDictionaryProvider.Instance.GetDataById(destinyBase.MissionID);
                                if (missionDictionary != null)
                                {
                                    UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160043, missionDictionary.MissionName));
                                }
                            }
                        }
                        else
                        {
                            //战力显示
                            m_GoGoChallengeBtn.gameObject.SetActive(true);

                            long combatLimit = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId).AttributeLessId;
                            if (GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= combatLimit)
                            {
                                UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160054, GetCombatString(combatLimit)));
                            }
                            else
                            {
                                UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160055, GetCombatString(combatLimit)));
                            }
                            GameManager.gameManager.TheDestinyManager.SetCombatRedShow(CurSelectId, false);
                        }
                    }
                }
                else
                {
                    //还没解锁
                    if (!GameManager.gameManager.MissionManager.IsHaveMission(destinyBase.MissionID - 1))
                    {
                        // Below the level limit, when the player lacks mission id-1, that
                        // mission's hint is used; otherwise the level hint is shown.
                        FB_MissionBase missionBase = FB_MissionBaseProvider.Instance.GetDataById(destinyBase.MissionID - 1);

                        if (missionBase != null)
                        {
                            if (missionBase.MissionType == (int)MissionType.MainMission)
                            {
                                FB_MissionLimit missionLimitDB = FB_MissionLimitProvider.Instance.GetDataById(missionBase.LimitID);
                                UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160042, missionLimitDB.LowLevel));
                            }
                            else if (missionBase.MissionType == (int)MissionType.ActiveMission)
                            {
                                FB_MissionDictionary missionDictionary = FB_MissionDictionaryProvider.Instance.GetDataById(preBase.MissionID - 1);
                                if (missionDictionary != null)
                                {
                                    UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160043, missionDictionary.MissionName));
                                }
                            }
                        }
                        else
                        {
                            if (destinyBase.LevelLimit < 350)
                            {
                                UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160039, destinyBase.LevelLimit));
                            }
                            else
                            {
                                UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160040, destinyBase.LevelLimit - 350));
                            }
                        }
                    }
                    else
                    {
                        if (destinyBase.LevelLimit < 350)
                        {
                            UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160039, destinyBase.LevelLimit));
                        }
                        else
                        {
                            UIManager.SetLabel(m_GetPath02, StrDictionary.GetClientDictionaryString(160040, destinyBase.LevelLimit - 350));
                        }
                    }
                }
            }
        }
        else
        {
            // For a levelled node, the lock seal and hints are hidden and combat and the owned
            // background are shown.
            m_LockSeal.gameObject.SetActive(false);
            m_CombatParent.gameObject.SetActive(true);
            m_GetPath01.gameObject.SetActive(false);
            m_GetPath02.gameObject.SetActive(false);
            m_PathName.gameObject.SetActive(false);
            m_AlreadyGetBg.SetActive(true);
        }
    }

    //命盘界面展示用
    private string GetCombatString(long combatNum)
    {
        // Examples: 123456789 becomes 123456789/100000 = 1234, then 1.234, formatted with three
        // decimals and wrapped by string 2003284. 1234567 becomes 12345/100 = 123.45 and is
        // wrapped by 2003285. Below 100000 the number is printed as it is.
        string combatText = null;
        if (combatNum >= 100000000)
        {
            combatText = string.Format("{0:N3}", combatNum / 100000 / 1000f);
            combatText = StrDictionary.GetClientDictionaryString(2003284, combatText);// "亿";
        }
        else if (combatNum >= 100000)
        {
            combatText = string.Format("{0:N2}", (int)(combatNum / 100) / 100f);
            combatText = StrDictionary.GetClientDictionaryString(2003285, combatText);// "万";
        }
        else
        {
            combatText = string.Format("{0}", combatNum);
        }
        return combatText;
    }
    #endregion

    #region 命魂面板

    //命魂界面
    private void ShowMingHunPanel(bool isLevelUp = false)
    {
        // Renders the level-up panel. It caches CurSelectId*1000+1 so the screen can reopen here,
        // reads the current and next level rows, and fills the attribute list, cost box, break-out
        // label, skill slots and gold progress bars.
        if (isLevelUp)
        {
            EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_djshiyong_01", m_SquareItem, 0, "ItemEffect", 1000);
        }
        UpdateComabt();
        SetPreAndNextBtnState();
        UIManager.AddCacheUIInfoToUI(UIInfo.TheNatalChartUI, CurSelectId * 1000 + 1);
        openPanelType = OpenPanelType.MingHunPanel;
        FB_DestinyBase destinyBase = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
        if (destinyBase == null)
        {
            return;
        }
        UIManager.SetLabel(m_LeftFragmentName, destinyBase.Name);
        int level = GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId);
        int tempLevel = level;
        // A level-0 node uses level 1 for the table lookups, while tempLevel keeps the real 0 for
        // lock and progress decisions.
        if (level == 0)
        {
            m_LockSeal.gameObject.SetActive(true);
            m_CombatParent.gameObject.SetActive(false);
            for (int i = 1; i < m_AttrListTr.childCount; i++)
            {
                GameObject go = m_AttrListTr.GetChild(i).gameObject;
                Transform child = go.transform;
                if (go.activeSelf)
                {
                    child.Find("NextRoot").gameObject.transform.localPosition = new Vector3(2000, 0, 0);
                }
            }
            level = 1;
        }
        else
        {
            m_LockSeal.gameObject.SetActive(false);
            m_CombatParent.gameObject.SetActive(true);
        }

        // New arrays on each call; a level row may hold at most five attributes.
        curAttrValue = new int[5];
        nextAttrValue = new int[5];

        FB_DestinyBaseLevelUp db1 = FB_DestinyBaseLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + level);
        if (db1 != null)
        {
            // The last attribute of the row is stored but gets no list row, because only indices
            // below count-1 update a child. Child i+1 shows attribute i.
            int count = db1.AttrValueListLength;
            for (int i = 0; i < count; i++)
            {
                curAttrValue[i] = db1.GetAttrValueList(i);
                //设置属性
                if (i < count - 1)
                {
                    Transform child = m_AttrListTr.GetChild(i + 1);
                    if (child != null)
                    {
                        // An attribute id of -1 hides its row.
                        if (db1.GetAttrIdList(i) == -1)
                        {
                            if (child.gameObject.activeSelf)
                            {
                                child.gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            string name = StrDictionary.GetClientDictionaryString(db1.GetAttrIdList(i));
                            UILabel nameLabel = child.GetChild(0).GetComponent<UILabel>();
                            UIManager.SetLabel(nameLabel, name);
                            UITool.AdjustLabelXSpace(nameLabel, "：");

                            if (!child.gameObject.activeSelf)
                            {
                                child.gameObject.SetActive(true);
                            }
                        }
                    }
                }
            }
        }

        bool exsitNext = false;
        // No next row means the node is at max level: the cost box and break-out button are hidden
        // and the max-level background is shown.
        FB_DestinyBaseLevelUp db2 = FB_DestinyBaseLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + level + 1);
        if (db2 != null)
        {
            // A next row exists at level 0 too, but exsitNext stays false, so no increments are
            // shown until the node is unlocked.
            if (tempLevel > 0)
            {
                exsitNext = true;
            }
            else
            {
                exsitNext = false;
            }

            for (int i = 0; i < db2.AttrValueListLength; i++)
            {
                nextAttrValue[i] = db2.GetAttrValueList(i);
            }

            m_SquareItem.gameObject.SetActive(true);
            m_BreakOutBtn.gameObject.SetActive(true);

            m_SquareItemBg.gameObject.SetActive(true);

            m_MingHunNeedLabel.gameObject.SetActive(true);
            m_MaxLevelBg.gameObject.SetActive(false);

            // The UIItemCtrl's CItem is reused when present and cleared before being refilled.
            Games.Item.CItem item = ItemCtrl.Item;
            if (item == null)
            {
                item = new Games.Item.CItem();
            }
            item.CleanUp();
            item.ItemId = db2.GetCostItemIdList(0);
            item.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(db2.GetCostItemIdList(0));
            ItemCtrl.SetNeedCount(db2.GetCostItemCountList(0));
            ItemCtrl.ChangeItem(item, BitNum);
            ItemCtrl.SetBtnOnClickNoneBtn();
        }
        else
        {
            exsitNext = false;
            m_SquareItem.gameObject.SetActive(false);
            m_BreakOutBtn.gameObject.SetActive(false);

            m_SquareItemBg.gameObject.SetActive(false);
            m_MingHunNeedLabel.gameObject.SetActive(false);
            m_MaxLevelBg.gameObject.SetActive(true);
        }

        // When level+1 is a multiple of AttrLevelLimit, the break-out text and the need label are
        // shown; otherwise the normal text is used and the need label hides.
        if ((level + 1) % (int)AttrRuleType.AttrLevelLimit == 0)
        {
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

        // NextRoot is hidden by moving it 2000 units to the right rather than by deactivating it.
        Transform LevelChild = m_AttrListTr.GetChild(0).transform;
        UIManager.SetLabel(LevelChild.Find("CurValue").GetComponent<UILabel>(), level.ToString());
        UIManager.SetLabel(LevelChild.Find("NextRoot/NextValue").GetComponent<UILabel>(), (level + 1).ToString());
        if (exsitNext)
        {
            LevelChild.Find("NextRoot").gameObject.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            LevelChild.Find("NextRoot").gameObject.transform.localPosition = new Vector3(2000, 0, 0);
        }

        for (int i = 1; i < m_AttrListTr.childCount; i++)
        {
            GameObject go = m_AttrListTr.GetChild(i).gameObject;
            Transform child = go.transform;
            if (go.activeSelf)
            {
                if (exsitNext)
                {
                    // When a next row exists, values are formatted by that row's attribute type
                    // and the label shows the difference. A value going from 120 to 150 reads as
                    // "+30" in that type's format.
                    UIManager.SetLabel(child.Find("CurValue").GetComponent<UILabel>(), UIManager.GetAttrValueTxt(curAttrValue[i - 1], (EPropertyType)db2.GetAttrIdList(i - 1)));
                    UIManager.SetLabel(child.Find("NextRoot/NextValue").GetComponent<UILabel>(), ("+" + UIManager.GetAttrValueTxt(nextAttrValue[i - 1] - curAttrValue[i - 1], (EPropertyType)db2.GetAttrIdList(i - 1))));
                }
                else
                {
                    UIManager.SetLabel(child.Find("CurValue").GetComponent<UILabel>(), UIManager.GetAttrValueTxt(curAttrValue[i - 1], (EPropertyType)db1.GetAttrIdList(i - 1)));
                }

                // The increment is hidden for attributes that do not grow.
                if (exsitNext && nextAttrValue[i - 1] > curAttrValue[i - 1])
                {
                    child.Find("NextRoot").gameObject.transform.localPosition = new Vector3(0, 0, 0);
                }
                else
                {
                    child.Find("NextRoot").gameObject.transform.localPosition = new Vector3(2000, 0, 0);
                }
            }
        }

        // For each skill slot up to AttrStarMax, the existing child is reused or a new one is
        // instantiated. A skill stays locked while tempLevel is below its UnLockLevel.
        for (int i = 0; i < (int)AttrRuleType.AttrStarMax; i++)
        {
            FB_DestinySkill destinySkillDB = FB_DestinySkillProvider.Instance.GetDataById(destinyBase.GetPassiveSkillList(i));
            if (destinySkillDB != null)
            {
                GameObject go;
                if (skillParentArr[i].transform.childCount > 0)
                {
                    go = skillParentArr[i].transform.GetChild(0).gameObject;
                }
                else
                {
                    go = GameObject.Instantiate(m_MingHunSkillItem, skillParentArr[i].transform);
                }

                FB_PassiveSkillBase smallSkillId = FB_PassiveSkillBaseProvider.Instance.GetDataById(destinySkillDB.PassiveSkillId);
                DestinySkill destinySkill = this.CheckAndAddComp<DestinySkill>(go);
                destinySkill.InitSkill(smallSkillId.Icon, (tempLevel < destinySkillDB.UnLockLevel), i, CurSelectId, DestinySkillType.MingHunSkill, true, destinySkillDB.UnLockLevel);
            }
        }

        //左上进度条
        int mingHunType = tempLevel / (int)AttrRuleType.AttrLevelLimit;
        // Example with a limit of 25: level 60 gives band 2 and a fill of (60-50)/25 = 0.4, so
        // bars 1 and 2 are full and bar 3 is 40% filled. Bands above 4 leave the bars as they
        // were.
        float mingHunProgress = (tempLevel - mingHunType * 25) / (float)(int)AttrRuleType.AttrLevelLimit;
        switch (mingHunType)
        {
            case 0:
                m_MHProgress01.fillAmount = mingHunProgress;
                m_MHProgress02.fillAmount = 0;
                m_MHProgress03.fillAmount = 0;
                m_MHProgress04.fillAmount = 0;
                break;
            case 1:
                m_MHProgress01.fillAmount = 1f;
                m_MHProgress02.fillAmount = mingHunProgress;
                m_MHProgress03.fillAmount = 0;
                m_MHProgress04.fillAmount = 0;
                break;
            case 2:
                m_MHProgress01.fillAmount = 1f;
                m_MHProgress02.fillAmount = 1f;
                m_MHProgress03.fillAmount = mingHunProgress;
                m_MHProgress04.fillAmount = 0;
                break;
            case 3:
                m_MHProgress01.fillAmount = 1f;
                m_MHProgress02.fillAmount = 1f;
                m_MHProgress03.fillAmount = 1f;
                m_MHProgress04.fillAmount = mingHunProgress;
                break;
            case 4:
                m_MHProgress01.fillAmount = 1f;
                m_MHProgress02.fillAmount = 1f;
                m_MHProgress03.fillAmount = 1f;
                m_MHProgress04.fillAmount = 1f;
                break;
        }
    }

    #endregion

    #region 命元面板
    private void RefreshLimitTemperCount()
    {
        // Reads culture rows node*1000+1 through node*1000+CultureLimit; every one of these rows
        // must exist.
        LimitTemperCountList.Clear();
        for (int i = 1; i <= (int)AttrRuleType.CultureLimit; i++)
        {
            LimitTemperCountList.Add(FB_DestinyCultureLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + i).LimitTemperCount);
        }
    }

    //命元界面
    private void ShowMingYuanPanel()
    {
        // Renders the temper panel. It refreshes combat, paging and the slot limits before the
        // temper list, which reads LimitTemperCountList through RefreshCuiLianItem.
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

        FB_DestinyBase destinyBase = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
        if (destinyBase == null)
        {
            return;
        }

        m_LockSeal.gameObject.SetActive(GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId) == 0);
        UIManager.SetLabel(m_LeftFragmentName, destinyBase.Name);
        // Called with isFirst true, so a plain opening shows no change arrows or effects.
        ShowChuiLianSubPanel(true, true);
        SetCuiLianRootState();

    }

    /// <summary>
    /// 里面有计算属性
    /// </summary>
    /// <param name="isFirst"></param>
    private void ShowChuiLianSubPanel(bool isFirst = true, bool CuiLianFirst = true)
    {
        // Renders the temper attribute list and the temper cost box for CurSelectId, then the
        // culture slots. It compares the previous snapshot with the current data to pick a change
        // code per attribute, then stores the current data as the new snapshot, so a later refresh
        // without a new attempt sees no change.
        UIManager.AddCacheUIInfoToUI(UIInfo.TheNatalChartUI, CurSelectId * 1000 + 2);

        FB_DestinyTemperBase destinyTemperBase = FB_DestinyTemperBaseProvider.Instance.GetDataById(CurSelectId);
        if (destinyTemperBase == null)
        {
            return;
        }

        // Arrows are cleared first; only a non-first call turns them back on.
        for (int i = 0; i < m_ChuiLianAttrListTr.childCount; i++)
        {
            m_ChuiLianAttrListTr.GetChild(i).gameObject.transform.Find("StateIcon").gameObject.SetActive(false);
        }

        changeDataTagArr = new int[(int)AttrRuleType.AttrStarMax];

        preDataList = GameManager.gameManager.TheDestinyManager.GetPreviousTemperData(CurSelectId);
        curDataList = GameManager.gameManager.TheDestinyManager.GetTemperData(CurSelectId);
        isSuccessfulList = GameManager.gameManager.TheDestinyManager.GetTemperIsSuccessfulList(CurSelectId);
        if (curDataList != null && curDataList.Count > 0)
        {
            if (isSuccessfulList != null && isSuccessfulList.Count > 0)
            {
                for (int i = 0; i < isSuccessfulList.Count; i++)
                {
                    // A success flag of 0 triggers the comparison; any other value gives code 4.
                    // Examples: previous 11000 and current 11500 give code 1, previous 11000 and
                    // current 10500 give code 2, and previous 8000 gives code 3. With no previous
                    // snapshot, a positive value gets 3 and zero gets 4.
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
                        else if (curDataList[i] > 0)
                        {
                            changeDataTagArr[i] = 3;
                        }
                        else
                        {
                            changeDataTagArr[i] = 4;
                        }
                    }
                    else
                    {
                        changeDataTagArr[i] = 4;
                    }
                }
            }

            bool effect = false;
            //有数据
            for (int i = 0; i < m_ChuiLianAttrListTr.childCount; i++)
            {
                GameObject go = m_ChuiLianAttrListTr.GetChild(i).gameObject;
                Transform child = go.transform;
                if (go.activeSelf && destinyTemperBase.GetAttrIdList(i) != -1)
                {
                    // per is the fraction of the full mark. For example, 7500 gives 0.75, which
                    // falls in FormatResult's 0.7 to 0.85 colour band and scales the attribute to
                    // 75% of its table value.
                    float curValue = curDataList[i];
                    float per = curValue / MaxValue;

                    string attrNameText = UITool.FormatAttrStr(StrDictionary.GetClientDictionaryString(destinyTemperBase.GetAttrIdList(i)), "：");
                    UIManager.SetLabel(child.Find("NameLabel").GetComponent<UILabel>(), FormatResult(per, attrNameText));                

                    string attrValueText = UIManager.GetAttrValueTxt((long)(per * destinyTemperBase.GetAttrValueList(i)), (EPropertyType)destinyTemperBase.GetAttrIdList(i));
                    UIManager.SetLabel(child.Find("CurValue").GetComponent<UILabel>(), FormatResult(per, attrValueText));


                    // The percentage text has two decimals, for example "(75.00%)".
                    StringBuilder strA = MyStrBuilder.Get();
                    strA.Append("(");
                    strA.Append(string.Format("{0:N2}", per * 100));
                    strA.Append("%)");

                    string tipTran = strA.ToString();
                    MyStrBuilder.Recycle(strA);

                    UIManager.SetLabel(child.Find("NextValue").GetComponent<UILabel>(), FormatResult(per, tipTran));



                    if (!isFirst)
                    {
                        UISprite up = child.Find("StateIcon").GetComponent<UISprite>();
                        // The arrow is shown only for values below MaxPercent, and only when this
                        // node was also the one rendered last time.
                        if (curValue < destinyTemperBase.MaxPercent && CurSelectId == LastSekectId)
                        {
                            if (!up.gameObject.activeSelf)
                            {
                                up.gameObject.SetActive(true);
                            }
                        }
                        else
                        {
                            if (up.gameObject.activeSelf)
                            {
                                up.gameObject.SetActive(false);
                            }
                        }

                        switch (changeDataTagArr[i])
                        {
                            case 1:
                                UIManager.SetSprite(up, "NC_AttrUp_gold", null);
                                effect = true;
                                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01", go.gameObject, 0, "AttrItemEffect", 1000);
                                break;
                            case 2:
                                UIManager.SetSprite(up, "NC_AttrUp_gray", null);
                                break;
                            case 3:
                                UIManager.SetSprite(up, "NC_AttrUp_green", null);
                                effect = true;
                                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01", go.gameObject, 0, "AttrItemEffect", 1000);
                                break;
                            case 4:
                                up.gameObject.SetActive(false);
                                break;
                        }

                        // The code-2 arrow is turned 270 degrees; the other arrows stay upright.
                        if (changeDataTagArr[i] == 2)
                        {
                            up.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 270));
                        }
                        else
                        {
                            up.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                        }
                    }
                }
            }
            // One panel-wide effect plays if any attribute got a code 1 or code 3 arrow.
            if (effect)
            {
                EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tianming_13_chuilian", m_LeftEffectRoot01, 0, "LevelUpEffect", 2000);
            }
        }
        else
        {
            //没有数据
            for (int i = 0; i < m_ChuiLianAttrListTr.childCount; i++)
            {
                // With no temper data yet, every visible row shows zero and the temper controls
                // are shown.
                GameObject go = m_ChuiLianAttrListTr.GetChild(i).gameObject;
                Transform child = go.transform;
                if (go.activeSelf)
                {
                    string attrNameText = UITool.FormatAttrStr(StrDictionary.GetClientDictionaryString(destinyTemperBase.GetAttrIdList(i)), "：");
                    UIManager.SetLabel(child.Find("NameLabel").GetComponent<UILabel>(), FormatResult(0f, attrNameText));

                    string attrValueText = UIManager.GetAttrValueTxt(0, (EPropertyType)destinyTemperBase.GetAttrIdList(i));
                    UIManager.SetLabel(child.Find("CurValue").GetComponent<UILabel>(), FormatResult(0f, attrValueText));

                    UIManager.SetLabel(child.Find("NextValue").GetComponent<UILabel>(), FormatResult(0f, "(0.00%)"));
                    child.Find("StateIcon").gameObject.SetActive(false);
                }
            }

            m_ChuiLianMaxIcon.gameObject.SetActive(false);
            ChuiLianItemCtrl.gameObject.SetActive(true);
            m_ChuiLianBtn.gameObject.SetActive(true);
            m_ChuiLianItemBg.gameObject.SetActive(true);
        }

        // A local that hides the field of the same name. It is true when no data exists or a used
        // attribute is below MaxPercent.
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
                    if (curDataList[i] < destinyTemperBase.MaxPercent && destinyTemperBase.GetAttrIdList(i) != -1)
                    {
                        NotMaxTemper = true;
                    }
                }
            }
            // When everything is maxed, the arrows, cost box, button and background are hidden and
            // the max icon is shown.
            if (!NotMaxTemper)
            {
                for (int i = 0; i < m_ChuiLianAttrListTr.childCount; i++)
                {
                    GameObject go = m_ChuiLianAttrListTr.GetChild(i).gameObject;
                    Transform child = go.transform;
                    if (go.activeSelf)
                    {
                        child.Find("StateIcon").gameObject.SetActive(false);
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
            // Null data counts as not maxed, but the controls keep their previous state.
            NotMaxTemper = true;
        }

        Games.Item.CItem item = ChuiLianItemCtrl.Item;
        if (item == null)
        {
            item = new Games.Item.CItem();
        }
        item.CleanUp();
        item.ItemId = destinyTemperBase.CostItemId;
        item.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(destinyTemperBase.CostItemId);
        ChuiLianItemCtrl.SetNeedCount(destinyTemperBase.CostItemNum);
        ChuiLianItemCtrl.ChangeItem(item, BitNum);
        ChuiLianItemCtrl.SetBtnOnClickNoneBtn();

        LastSekectId = CurSelectId;

        // Snapshot for the comparison on the next call.
        GameManager.gameManager.TheDestinyManager.SetPreviousTemperData(CurSelectId, curDataList);
        // NotMaxTemper is passed as RefreshCuiLianItem's max parameter.
        RefreshCuiLianItem(NotMaxTemper, CuiLianFirst);
    }

    /// <summary>
    /// Draws each culture slot for CurSelectId. A slot can be opened when the temper total reaches
    /// its limit or tempering can still continue (max false). Such slots show either the unlocked
    /// skill icon or the unlock state, with an effect and a red point. The other slots show
    /// progress towards their limit.
    /// </summary>
    private void RefreshCuiLianItem(bool max, bool isFirst = false, bool LevelUp = false)
    {
        if (!isFirst && !LevelUp)
        {
            EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_djshiyong_01", m_ChuiLianSquareItem, 0, "ItemEffect", 1000);
        }

        List<int> cultureData = GameManager.gameManager.TheDestinyManager.GetCultureLevel(CurSelectId);
        int currentTemperCount = GameManager.gameManager.TheDestinyManager.GetTemperTotalCount(CurSelectId);
        for (int i = 0; i < CuiLianAttr.Length; i++)
        {
            CuiLianAttr[i].SetSelectId(CurSelectId, i);
            // The condition reduces to count >= limit or !max.
            if (currentTemperCount >= LimitTemperCountList[i] || (currentTemperCount < LimitTemperCountList[i] && !max))
            {
                FB_DestinyCultureLevelUp cultureDB = FB_DestinyCultureLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + i + 1);
                // A slot value of 1 means unlocked. With empty culture data, every slot takes the
                // locked branch.
                if (cultureData.Count > 0 && cultureData[i] == 1)
                {
                    FB_PassiveSkillBase skillDB = FB_PassiveSkillBaseProvider.Instance.GetDataById(cultureDB.PassiveSkillId);
                    CuiLianAttr[i].SetAlreadyUnLock(skillDB.Icon);
                }
                else
                {
                    CuiLianAttr[i].SetUnLockState();
                    // AllowUnLock turns true once per slot object. The effect plays only when the
                    // current temper count exactly equals one of the slot limits.
                    if (!CuiLianAttr[i].AllowUnLock && !isFirst)
                    {
                        CuiLianAttr[i].AllowUnLock = true;
                        if (LimitTemperCountList.Contains(currentTemperCount))
                        {
                            EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TM_mingyuan_07", CuiLianAttr[i].gameObject, 0, "UnLockEffect", 1500);
                        }
                    }
                    if (isFirst && IsShowCuilianItemTips && ShowCuiLianItemIndex == -1)
                    {
                        ShowCuiLianItemIndex = i;
                    }
                    if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(cultureDB.CostItemId) >= cultureDB.CostItemCount)
                    {
                        CuiLianAttr[i].ShowRedPoint();
                    }
                }
            }
            else
            {
                if (i == 0)
                {
                    // Example: a limit of 10 and a count of 4 give 0.4.
                    CuiLianAttr[0].SetProgress(currentTemperCount / (float)LimitTemperCountList[0]);
                    if (!isFirst && currentTemperCount != 0)
                    {
                        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TM_mingyuan_06", CuiLianAttr[0].gameObject, 0, "UnLockEffect", 1500);
                    }
                }
                else
                {
                    // Slot i measures progress from the previous limit, so limits 10 and 30 with a
                    // count of 18 give (18-10)/20 = 0.4. The value is negative when the count has
                    // not yet reached the previous limit.
                    float progress = (currentTemperCount - LimitTemperCountList[i - 1]) / (float)(LimitTemperCountList[i] - LimitTemperCountList[i - 1]);
                    CuiLianAttr[i].SetProgress(progress);
                    if (!isFirst && currentTemperCount - LimitTemperCountList[i - 1] != 0 && progress > 0 && !LevelUp)
                    {
                        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TM_mingyuan_06", CuiLianAttr[i].gameObject, 0, "UnLockEffect", 1500);
                    }

                }
            }

        }

        //展示开启提示界面
        if (isFirst && IsShowCuilianItemTips && ShowCuiLianItemIndex != -1)
        {
            // Opens the tip of the first locked slot found, then clears the request.
            CuiLianAttr[ShowCuiLianItemIndex].OnSkillBtnClick();
            IsShowCuilianItemTips = false;
        }
    }

    /// <summary>
    /// UE
    /// </summary>
    private void ShowCuiLianItem()
    {
        // Pops slots 0 to 4 in order with delays 0.1 s apart, using the inspector's opening curve.
        ScaleOfCuiLianItem(CuiLianAttr[0].gameObject, 0f);
        ScaleOfCuiLianItem(CuiLianAttr[1].gameObject, 0.1f);
        ScaleOfCuiLianItem(CuiLianAttr[2].gameObject, 0.2f);
        ScaleOfCuiLianItem(CuiLianAttr[3].gameObject, 0.3f);
        ScaleOfCuiLianItem(CuiLianAttr[4].gameObject, 0.4f);
    }
    /// <summary>
    /// Adds a TweenScale when the slot has none, and rewrites it to go from zero to one on each
    /// call.
    /// </summary>
    private void ScaleOfCuiLianItem(GameObject go, float delayTime)
    {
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

    /// <summary>
    /// Reverse order, starting with slot 4, using the closing curve. From and to stay at zero to
    /// one, so the closing look comes from the shape of the curve.
    /// </summary>
    private void ShowCuiLianItemReverse()
    {
        ScaleOfCuiLianItemReverse(CuiLianAttr[4].gameObject, 0f);
        ScaleOfCuiLianItemReverse(CuiLianAttr[3].gameObject, 0.1f);
        ScaleOfCuiLianItemReverse(CuiLianAttr[2].gameObject, 0.2f);
        ScaleOfCuiLianItemReverse(CuiLianAttr[1].gameObject, 0.3f);
        ScaleOfCuiLianItemReverse(CuiLianAttr[0].gameObject, 0.4f);
    }
    private void ScaleOfCuiLianItemReverse(GameObject go, float delayTime)
    {
        TweenScale scale = go.GetComponent<TweenScale>();
        if (scale == null)
        {
            scale = go.AddComponent<TweenScale>();
        }
        scale.from = Vector3.zero;
        scale.to = Vector3.one;
        scale.animationCurve = animationCurveRevert.animationCurve;
        scale.style = UITweener.Style.Once;
        scale.duration = animationCurveRevert.duration;
        scale.delay = delayTime;
        scale.ResetToBeginning();
        scale.Play();
    }

    //隐藏培元子界面
    private void ResetCuiLianItemScale()
    {
        // The array entries must already have been filled by InitPanel before this runs.
        if (CuiLianAttr == null)
        {
            return;
        }
        for (int i = 0; i < CuiLianAttr.Length; i++)
        {
            CuiLianAttr[i].gameObject.transform.localScale = Vector3.zero;
        }
    }
    //隐藏培元的子界面
    private void SetCuiLianRootState()
    {
        // Shows the culture root when the node has a skill function id and that bit is open. A
        // missing row hides the root.
        FB_DestinyBase destinyBase = FB_DestinyBaseProvider.Instance.GetDataById(CurSelectId);
        if (destinyBase == null)
        {
            if (m_CuiLianRoot.activeSelf)
            {
                m_CuiLianRoot.SetActive(false);
            }
            return;
        }

        if (destinyBase.SkillOpenId != -1 && BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, destinyBase.SkillOpenId))
        {
            if (!m_CuiLianRoot.activeSelf)
            {
                m_CuiLianRoot.SetActive(true);
            }
        }
    }
    #endregion

    #region 右侧战力刷新
    //战力显示
    private void UpdateComabt()
    {
        // The combat figure is the sum over every temper row of attribute value * ratio * (temper
        // value / MaxValue), plus the current node's level-row attributes times their ratios. For
        // example, a temper attribute of 200 with ratio 5 at 5000 adds 200*5*0.5 = 500.
        float BaseAttrCombat = 0;

        List<FB_DestinyTemperBase> destinyTemperBases = FB_DestinyTemperBaseProvider.Instance.ListData;
        for (int i = 0; i < destinyTemperBases.Count; i++)
        {
            FB_DestinyTemperBase temperBase = FB_DestinyTemperBaseProvider.Instance.GetDataById(destinyTemperBases[i].Id);
            // Writes the curDataList field as it goes.
            curDataList = GameManager.gameManager.TheDestinyManager.GetTemperData(destinyTemperBases[i].Id);
            if (curDataList != null)
            {
                for (int k = 0; k < curDataList.Count; k++)
                {
                    if (temperBase.GetAttrIdList(k) != -1)
                    {
                        FB_AttrPowerBase attrPower = FB_AttrPowerBaseProvider.Instance.GetDataById(temperBase.GetAttrIdList(k));
                        if (attrPower != null)
                        {
                            BaseAttrCombat += temperBase.GetAttrValueList(k) * attrPower.Ratio * (curDataList[k] / MaxValue);
                        }
                    }
                }
            }
        }

        // Uses the real level, so at level 0 the key is id*1000; if that row is missing, only the
        // temper part counts.
        int level = GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(CurSelectId);

        //检测是否存在属性点
        FB_DestinyBaseLevelUp destinyBaseLevelUp = FB_DestinyBaseLevelUpProvider.Instance.GetDataById(CurSelectId * 1000 + level);
        if (destinyBaseLevelUp != null)
        {
            for (int i = 0; i < destinyBaseLevelUp.AttrValueListLength; i++)
            {
                FB_AttrPowerBase attrDB = FB_AttrPowerBaseProvider.Instance.GetDataById(destinyBaseLevelUp.GetAttrIdList(i));
                if (attrDB != null)
                {
                    // Each level attribute is truncated to a whole number before being added. The
                    // temper contributions keep their fractions until the final cast.
                    BaseAttrCombat += (long)(destinyBaseLevelUp.GetAttrValueList(i) * attrDB.Ratio);
                }
            }
        }

        if (CombatList != null)
        {
            CombatList.SetCombat((long)BaseAttrCombat);
        }
    }

    private string FormatResult(float value, string content)
    {
        // Wraps content in an NGUI colour tag chosen by the fraction. The bands are 0, above 0 and
        // under 0.25, 0.25 to 0.5, 0.5 to 0.7, 0.7 to 0.85, 0.85 to 1, and 1 or more, each with
        // its own colour. For example, 0.6 uses FC70FF.
        StringBuilder strBulider = MyStrBuilder.Get();
        if (value == 0)
        {
            strBulider.Append("[FBFFFF]");
            strBulider.Append(content);
            strBulider.Append("[-]");
        }
        if (value > 0 && value < 0.25f)
        {
            strBulider.Append("[5FFFB9]");
            strBulider.Append(content);
        }
        else if (value >= 0.25f && value < 0.5f)
        {
            strBulider.Append("[53C7FF]");
            strBulider.Append(content);
            strBulider.Append("[-]");
        }
        else if (value >= 0.5f && value < 0.7f)
        {
            strBulider.Append("[FC70FF]");
            strBulider.Append(content);
            strBulider.Append("[-]");
        }
        else if (value >= 0.7f && value < 0.85f)
        {
            strBulider.Append("[FAB76A]");
            strBulider.Append(content);
            strBulider.Append("[-]");
        }
        else if (value >= 0.85f && value < 1f)
        {
            strBulider.Append("[FF5D6B]");
            strBulider.Append(content);
            strBulider.Append("[-]");
        }
        else if (value >= 1)
        {
            strBulider.Append("[ECD77B]");
            strBulider.Append(content);
            strBulider.Append("[-]");
        }
        content = strBulider.ToString();
        MyStrBuilder.Recycle(strBulider);
        return content;
    }
    #endregion

}
