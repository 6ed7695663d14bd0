/*
 * Runs a two-tab panel that turns materials into star-soul rewards. The pool tab lists every pool
 * entry, owned units first, and the mine tab lists unlocked units; both share one grid whose row
 * names carry the selected ID. Tab and row clicks set CurSelectId and CurUseNum. SetSoulItem and
 * SetGetHunJiangItem then redraw cost and reward and cache the counts that the confirm handlers
 * compare. A confirm either asks to buy the shortfall or starts the effect and stamps m_PlayTime,
 * and Update sends the CG_HunJiangJuHun_Ask 2.3 seconds later, while the selection is also packed
 * into the UI cache so OnShow can reopen the same tab and row.
 */
using Games.Item;
using Games.LogicObj;
using Games.Operation;
using Games.Skill;
using Shark;
using System.Text;
using UnityEngine;
using System.Collections.Generic;
using Gap;
using System;

/// <summary>
/// Awake must run before any handler, since every handler reads the references InitInspector fills
/// in.
/// </summary>
public class StarSoulJvHunPanel : ComponentBase
{
    /// <summary>
    /// Read through GameManager on every access rather than stored, so SoulFreeCount, SoulLeftCount
    /// and the unit list reflect the pool at the moment each handler runs.
    /// </summary>
    StarSoulData m_HunJiangData { get { return GameManager.gameManager.PlayerDataPool.StarSoulData; } }

    //左侧相关
    private UIScrollView m_SoulScrollView = null;            // 拖动接口
    private UIGrid m_SoulGrid = null;                        // 列表
    private UICenterOnChild m_SoulUnitCenter = null;    // 移动中心限定
    private GameObject m_SoulUnit = null;                   // 列表预设
    private Transform m_SoulBtn = null;                     // 魂将池切换按钮
    private Transform m_MyBtn = null;                       // 我的魂将切换按钮
    private GameObject m_MyBtnRedPoint = null;              // 我的红点
    private UIButton m_YokeBtn = null;                      // 契约按钮
    private GameObject m_SoulItemPanel = null;              // 剧魂容器
    private GameObject m_SoulItem = null;                   // 魂将碎片预设
    private UIItemCtrl m_SoulItemCtrl = null;               // 魂将碎片控件
    private GameObject m_CountPanel = null;                 // 数量选择面板
    private UILabel m_CountLabel = null;                    // 数量标题
    private UILabel m_NumLabel = null;                      // 数量
    private NumBoardUI m_NumBoard = null;                   // 数字板
    private GameObject m_SoulPoolBtn = null;                // 剧魂按钮
    private GameObject m_FreeMySoulBtn = null;              // 剧魂按钮（我的魂将） 
    private GameObject m_FreeMySoulBtnRedPoint = null;      // 免费剧魂红点
    private GameObject m_MySoulBtn = null;                  // 继续剧魂按钮
    // 右侧相关
    private GameObject m_HunJiangItem = null;               // 魂将奖励预设
    private UIItemCtrl m_HunJiangItemCtrl = null;           // 魂将奖励控件
    private UILabel m_HunJiangName = null;                  // 魂将名称
    // 遮罩
    private GameObject m_MaskBtn = null;                    // 遮罩控制
    // 契约面板
    private YokeInfoPanel m_YokeInfoPanel = null;           // 契约面板
    // 剧魂动画
    private GameObject m_SoulEffectPrefab = null;           // 剧魂动画预制体
    private GameObject m_SoulBgEffectPrefab = null;         // 剧魂特效预制体
    private Transform m_SoulEffectParent = null;            // 剧魂动画容器
    /// <summary>
    /// Created once in InitInspector and only toggled afterwards by SetSoulEffect.
    /// </summary>
    private GameObject m_SoulEffect = null;                 // 剧魂特效
    // 战斗中的魂将列表
    private GameObject[] m_RaceEffectPrefab = new GameObject[3];// 不同职业的特效预制体
    private Transform m_BtnRaceEffectParent = null;         // 不同职业按钮容器
    private GameObject[] m_BtnRaceEffect = new GameObject[3];   // 色不同职业的按钮高特效
    // 文字描述
    private UILabel m_LeftLabel = null;                     // 文字描述
    private UILabel m_TipRightLabel = null;                 // 棋魂之力
    private UILabel m_UnlockYokeTipsLabel = null;           // 已解锁契约位
    private UILabel m_LockYokeTipsLabel = null;             // 待解锁契约位
    private UILabel m_FreeTimeLabel = null;                 // 剩余次数
    private UILabel m_UnlockCountLabel = null;              // 魂将解锁材料不足数
    private UILabel m_ItemNameLabel = null;                 // 道具名字

    /// <summary>
    /// On the pool tab this holds a pool-entry ID and on the mine tab a unit ID, because the two
    /// FillListInfo overloads name rows by different IDs; each lookup that uses it picks its table
    /// by IsHave.
    /// </summary>
    private int CurSelectId = -1;           // 当前选择的魂将Id
    private bool IsHave = false;            // map的“我的魂将”界面是否显示
    /// <summary>
    /// Kept between 1 and a cap (SoulLeftCount on the mine tab, MaxSoulPoolCount on the pool tab);
    /// SetSoulPanelPage resets it to 1 on every tab change.
    /// </summary>
    private int CurUseNum = 1;              // 当前选择魂将使用数量
    /// <summary>
    /// Written only by SetSoulItem and read by CanSoulNow and CanSoulMyNow, so the confirm check
    /// uses the counts shown at the last redraw.
    /// </summary>
    private int CurMyCount = -1;            // 当前玩家拥有的材料数量
    private int CurUseCount = -1;           // 当前需要的材料使用数量
    private int CurSelectYokeId = -1;   // 选中的契约ID
    /// <summary>
    /// Upper bound for CurUseNum on the pool tab, applied by the add, max and number-board paths
    /// alike.
    /// </summary>
    private readonly int MaxSoulPoolCount = 999; // 魂将界面最大选择数量
    /// <summary>
    /// Table rows in provider order; m_SoulOrderList is the sorted copy that FillListInfo lays out.
    /// </summary>
    private List<FB_HunJiangJuHun> m_ShowSoulList = new List<FB_HunJiangJuHun>();
    private List<FB_HunJiangJuHun> m_SoulOrderList = new List<FB_HunJiangJuHun>();
    /// <summary>
    /// Same pairing for the mine tab: filtered unit rows, then the sorted copy laid out in the
    /// grid.
    /// </summary>
    private List<FB_StarSoulUnitBase> m_ShowMyList = new List<FB_StarSoulUnitBase>();
    private List<FB_StarSoulUnitBase> m_OrderList = new List<FB_StarSoulUnitBase>();
    private List<FB_HunJiangJiBanBase> m_HunJiangYokeList = new List<FB_HunJiangJiBanBase>();
    private List<FB_HunJiangJiBanBase> m_NewHunJiangYokeList = new List<FB_HunJiangJiBanBase>();
    private int m_AllInBattleNum = 0;
    private int m_UnlockYokeNum = 0;
    /// <summary>
    /// Price quoted by CanSoulNow or CanSoulMyNow; it must survive until the dialog calls
    /// SetIsYuanBaoEnough, which checks money against it.
    /// </summary>
    private int m_YuanBaoCount = 0;
    /// <summary>
    /// Passed to ChangeItem for the material slot; m_BitNum2 is passed for the reward slot.
    /// </summary>
    private int m_BitNum; // ItemShowType10700转Int32
    private int m_BitNum2;  // ItemShowType2001转Int32,

    /// <summary>
    /// Both tween roots are animated once in Awake.
    /// </summary>
    private GameObject m_RightTweenRoot;
    private GameObject m_LeftTweenRoot;

    /// <summary>
    /// Parent for the item effect that SetSoulEffect spawns on each call.
    /// </summary>
    private GameObject m_ItemEffect01;

    /// <summary>
    /// Indexed by a unit's Race and joined with its Quality to form the race sprite name, so Race
    /// must stay within 0 to 2.
    /// </summary>
    private string[] m_RaceName;

    /// <summary>
    /// Resets all state and recreates the lists and effect arrays. It must run before
    /// InitInspector, which writes into m_RaceEffectPrefab and m_BtnRaceEffect; in the other order
    /// those entries would be replaced by empty arrays.
    /// </summary>
    private void InitVariables()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(10700);
        m_BitNum2 = Utils.GetBitNumOfItemShowTypeList(2001);
        m_RaceEffectPrefab = new GameObject[3];
        m_BtnRaceEffect = new GameObject[3];
        CurSelectId = -1;
        IsHave = false;
        CurUseNum = 1;
        CurMyCount = -1;
        CurUseCount = -1;
        CurSelectYokeId = -1;
        m_ShowSoulList = new List<FB_HunJiangJuHun>();
        m_SoulOrderList = new List<FB_HunJiangJuHun>();
        m_ShowMyList = new List<FB_StarSoulUnitBase>();
        m_OrderList = new List<FB_StarSoulUnitBase>();
        m_HunJiangYokeList = new List<FB_HunJiangJiBanBase>();
        m_NewHunJiangYokeList = new List<FB_HunJiangJiBanBase>();
        m_AllInBattleNum = 0;
        m_UnlockYokeNum = 0;
        m_YuanBaoCount = 0;
        m_RaceName = new string[] { "ren_", "mo_", "yao_" };
    }

    /// <summary>
    /// Pulls every widget from the attribute lists by fixed index, so the slot numbers here must
    /// match the order set on the prefab; a mismatched slot surfaces as a wrong widget or a null
    /// component.
    /// </summary>
    private void InitInspector()
    {
        AttributeList tAttrList = this.GetAttrList();

        List<GameObject> tList = tAttrList.m_lstGameObj;
        List<UILabel> tLabelList = tAttrList.m_lstLabel;
        List<UIButton> tBtnList = tAttrList.m_lstUIButton;

        m_SoulScrollView = tList[25].GetComponent<UIScrollView>();
        m_SoulGrid = tList[0].GetComponent<UIGrid>();
        m_SoulUnitCenter = m_SoulGrid.gameObject.GetComponent<UICenterOnChild>();
        m_SoulUnitCenter.Recenter();
        m_SoulUnit = tList[1];
        m_SoulBtn = tList[2].transform;
        // Only child 0 of each tab root is clickable; OnPageBtnClick tells the tabs apart by that
        // child's parent, which is why the roots are kept as transforms.
        UIEventListener.Get(m_SoulBtn.GetChild(0).gameObject).onClick = PageBtnOnClick;
        m_MyBtn = tList[3].transform;
        UIEventListener.Get(m_MyBtn.GetChild(0).gameObject).onClick = PageBtnOnClick;
        m_MyBtnRedPoint = tList[30];
        m_YokeBtn = tList[4].GetComponent<UIButton>();
        m_YokeBtn.onClick.Add(new EventDelegate(OnOpenYokeInfoPanelBtnClick));
        m_SoulItemPanel = tList[5];
        m_SoulItem = tList[6];
        // Each item slot gets its own UIItemCtrl, whose Item object SetSoulItem and
        // SetGetHunJiangItem clear and reuse.
        m_SoulItemCtrl = CheckAndAddComp<UIItemCtrl>(m_SoulItem, true);
        m_CountPanel = tList[7];
        m_CountLabel = tList[8].GetComponent<UILabel>();
        m_NumLabel = tList[9].GetComponent<UILabel>();
        m_NumBoard = CheckAndAddComp<NumBoardUI>(tList[10], true);
        m_NumBoard.gameObject.SetActive(false);
        m_SoulPoolBtn = tList[26];
        m_FreeMySoulBtn = tList[27];
        m_FreeMySoulBtnRedPoint = tList[28];
        m_MySoulBtn = tList[29];
        m_HunJiangItem = tList[11];
        m_HunJiangItemCtrl = CheckAndAddComp<UIItemCtrl>(m_HunJiangItem, true);
        m_HunJiangName = tList[12].GetComponent<UILabel>();
        m_MaskBtn = tList[16];
        m_MaskBtn.SetActive(false);
        m_YokeInfoPanel = CheckAndAddComp<YokeInfoPanel>(tList[17], true);
        m_SoulEffectPrefab = tList[13];
        m_SoulBgEffectPrefab = tList[14];
        m_SoulEffectParent = tList[15].transform;
        m_SoulEffect = GameObject.Instantiate<GameObject>(m_SoulEffectPrefab, m_SoulEffectParent);
        m_SoulEffect.SetActive(false);
        // The background effect is parented under the same container, but no reference to it is
        // kept.
        GameObject.Instantiate<GameObject>(m_SoulBgEffectPrefab, m_SoulEffectParent);
        m_RaceEffectPrefab[0] = tList[31];
        m_RaceEffectPrefab[1] = tList[32];
        m_RaceEffectPrefab[2] = tList[33];
        m_BtnRaceEffectParent = tList[34].transform;
        // One button effect per race prefab, created hidden; the loop length follows the
        // three-slot array built in InitVariables.
        for (int i = 0; i < m_RaceEffectPrefab.Length; i++)
        {
            m_BtnRaceEffect[i] = GameObject.Instantiate<GameObject>(m_RaceEffectPrefab[i], m_BtnRaceEffectParent);
            m_BtnRaceEffect[i].SetActive(false);
        }
        m_LeftTweenRoot = tList[36];
        m_RightTweenRoot = tList[37];
        m_ItemEffect01 = tList[38];

        m_LeftLabel = tLabelList[0];
        m_TipRightLabel = tLabelList[1];
        m_UnlockYokeTipsLabel = tLabelList[2];
        m_LockYokeTipsLabel = tLabelList[3];
        m_FreeTimeLabel = tLabelList[4];
        m_UnlockCountLabel = tLabelList[5];
        m_ItemNameLabel = tLabelList[6];

        // Handlers are bound by slot: 3 is the pool-tab confirm, 8 the free draw on the mine tab
        // and 9 the paid draw on the mine tab.
        tBtnList[0].onClick.Add(new EventDelegate(OnItemCountBtnClick));
        tBtnList[1].onClick.Add(new EventDelegate(OnSubBtnClick));
        tBtnList[2].onClick.Add(new EventDelegate(OnAddBtnClick));
        tBtnList[3].onClick.Add(new EventDelegate(CanSoulNow));
        tBtnList[4].onClick.Add(new EventDelegate(OnSoulEffectCloseBtnClick));
        tBtnList[5].onClick.Add(new EventDelegate(OnHelpBtnClick));
        tBtnList[7].onClick.Add(new EventDelegate(OnMaxBtnClick));
        tBtnList[8].onClick.Add(new EventDelegate(OnMySoulBtnClick));
        tBtnList[9].onClick.Add(new EventDelegate(CanSoulMyNow));
    }

    public override void Awake()
    {
        // Order matters: state first, then widget lookup, then OnEnable, which registers the
        // events and calls OnShow to pick the first tab and row.
        this.InitVariables();
        this.InitInspector();
        this.OnEnable();
        // 动画
        UIAnimationUtil.Animation_6(m_RightTweenRoot, 280, 0.3f);
        UIAnimationUtil.Animation_6(m_LeftTweenRoot, -200, 0.3f);
        this.CreateUpdateTimer(UpdateTimerType.FRAME);
    }
    public override void OnEnable()
    {
        // Number-board choices and soul-info updates arrive as events, and both handlers end in a
        // SetSoulItem redraw.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ChoseNumBoard, UpdateNumBoardWrite);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateHunJiangSoulInfo, UpdateSoulInfo);
        // 初始逻辑
        this.OnShow();
    }
    public override void OnDisable()
    {
        // Removes the same two handlers; OnDestroy calls this too, so they are gone once the panel
        // is destroyed.
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ChoseNumBoard, UpdateNumBoardWrite);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateHunJiangSoulInfo, UpdateSoulInfo);
    }

    /// <summary>
    /// Game time at which the draw effect started, or -1 when no request is pending; m_BFree picks
    /// which request Update sends.
    /// </summary>
    private float m_PlayTime = -1;
    private bool m_BFree = false;

    public override void Update()
    {
        // Sends the pending request once 2.3 seconds of game time have passed since m_PlayTime,
        // then resets it to -1 so it fires once. Example: an effect started at 10.0 sends on the
        // first frame at or after 12.3.
        if (m_PlayTime <= 0) return;
        if (m_PlayTime + 2.3f <= Time.time)
        {
            if (m_BFree)
            {
                MySoulBtnClick();
            }
            else
            {
                SoulBtnClick();
            }
            m_PlayTime = -1;
        }
    }
    public override void OnDestroy()
    {
        this.OnDisable();
    }

    /// <summary>
    /// 面板初始化
    /// </summary>
    public void OnShow()
    {
        // The cached value packs three fields: tab in the last two digits, button in the next
        // three, ID above that. Example: 1200204 gives tab 4, button 2 (mine tab) and ID 12, the
        // value OnUnitBtnClick writes for row 12 on the mine tab.
        int tCacheValue = UIManager.GetCacheUIInfo();
        int tShowTab = tCacheValue % 100;
        int tShowBtn = tCacheValue % 100000 / 100;
        int tShowID = tCacheValue / 100000;
        // Only tab value 4 belongs to this panel; any other value falls through to the default tab
        // rule below.
        if (tShowTab == 4)
        {
            // The cache receives -1 before the page switches; selecting a row afterwards writes a
            // fresh encoded value.
            UIManager.AddCacheUIInfo(-1);
            if (tShowBtn == 2)
            {
                OnPageBtnClick(m_MyBtn.GetChild(0).gameObject);
            }
            else
            {
                OnPageBtnClick(m_SoulBtn.GetChild(0).gameObject);
            }
            if (tShowID > 0)
            {
                int tID = -1;
                // Scans rows in order. A row whose name does not parse or is negative, such as a
                // hidden pooled row named "-1", ends the search, leaving the default row that
                // OnPageBtnClick chose.
                for (int i = 0; i < m_SoulGrid.transform.childCount; i++)
                {
                    if (!int.TryParse(m_SoulGrid.transform.GetChild(i).gameObject.name, out tID) || tID < 0)
                        return;
                    if (tID == tShowID)
                    {
                        OnUnitBtnClick(m_SoulGrid.transform.GetChild(i).gameObject);
                        break;
                    }
                }
            }
        }
        else
        {
            // Opens the mine tab when free draws remain and the player owns at least one unit, the
            // same test SetSoulItem uses for that tab's red point.
            if (m_HunJiangData.SoulFreeCount > 0 && m_HunJiangData.StarSoulList.Count > 0)
            {
                OnPageBtnClick(m_MyBtn.GetChild(0).gameObject);
                return;
            }
            OnPageBtnClick(m_SoulBtn.GetChild(0).gameObject);
        }
    }

    private void SetDefaultUnit()
    {
        // If row 0 is a hidden placeholder named "-1", OnUnitBtnClick ignores it and nothing is
        // selected.
        OnUnitBtnClick(m_SoulGrid.transform.GetChild(0).gameObject);
        SetSoulUnitPosition(0);
    }

    private void SetSoulList()
    {
        // Copies every pool-table entry without filtering and passes them to the ordering step.
        m_ShowSoulList.Clear();
        foreach (KeyValuePair<int, FB_HunJiangJuHun> item in FB_HunJiangJuHunProvider.Instance.GetData())
        {
            m_ShowSoulList.Add(item.Value);
        }
        SetSoulListOrder(m_ShowSoulList);
    }

    private void SetSoulListOrder(List<FB_HunJiangJuHun> vList)
    {
        // Splits entries by whether the player owns their unit: owned ones first, sorted by
        // CompareSoulUnlockUnit, then the rest sorted by CompareSoulLockUnit. Owned entries
        // therefore always sit above unowned ones, whatever the comparers return.
        m_SoulOrderList.Clear();

        List<FB_HunJiangJuHun> tFindList = new List<FB_HunJiangJuHun>();
        for (int i = 0; i < vList.Count; i++)
        {
            if (m_HunJiangData.GetHunJiangUnit(vList[i].UnitId) != null)
            {
                tFindList.Add(vList[i]);
            }
        }
        if (tFindList.Count > 0)
        {
            tFindList.Sort((FB_HunJiangJuHun x, FB_HunJiangJuHun y) => { return m_HunJiangData.CompareSoulUnlockUnit(x, y); });
            m_SoulOrderList.AddRange(tFindList);
        }

        List<FB_HunJiangJuHun> tFindList2 = new List<FB_HunJiangJuHun>();
        for (int i = 0; i < vList.Count; i++)
        {
            if (m_HunJiangData.GetHunJiangUnit(vList[i].UnitId) == null)
            {
                tFindList2.Add(vList[i]);
            }
        }
        if (tFindList2.Count > 0)
        {
            tFindList2.Sort((FB_HunJiangJuHun x, FB_HunJiangJuHun y) => { return m_HunJiangData.CompareSoulLockUnit(x, y); });
            m_SoulOrderList.AddRange(tFindList2);
        }

        FillListInfo(m_SoulOrderList);
    }

    private void FillListInfo(List<FB_HunJiangJuHun> vSoulList)
    {
        // Reuses grid children by position and instantiates the row prefab only when the list
        // outgrows them, then hides surplus rows and names them "-1". Example: 5 existing rows and
        // 3 entries leave rows 3 and 4 hidden as "-1". Row names carry the pool-entry ID, which
        // every click and lookup parses back.
        int real = 0;
        for (int i = 0; i < vSoulList.Count; i++)
        {
            FB_HunJiangJuHun tData = vSoulList[i];
            GameObject tGo = null;
            if (real < m_SoulGrid.transform.childCount)
            {
                tGo = m_SoulGrid.transform.GetChild(real).gameObject;
            }
            if (tGo == null)
            {
                tGo = Instantiate<GameObject>(m_SoulUnit, m_SoulGrid.transform);
            }
            // The click handler is assigned, not added, so reused rows never stack up handlers
            // across rebuilds.
            UIEventListener.Get(tGo).onClick = OnUnitBtnSound;
            real++;

            tGo.name = tData.ID.ToString();
            tGo.SetActive(true);
            SetSoulUnit(tGo.transform, tData);

        }
        for (int j = real; j < m_SoulGrid.transform.childCount; j++)
        {
            Transform tTrans = m_SoulGrid.transform.GetChild(j);
            tTrans.gameObject.SetActive(false);
            tTrans.name = "-1";
        }
        // Layout runs after all activations have changed, and the scroll view then returns to its
        // start.
        m_SoulGrid.Reposition();
        m_SoulScrollView.ResetPosition();
    }

    private void SetMyList()
    {
        // Keeps only units flagged IsShowOnUI that the player has unlocked, then sorts them with
        // CompareUnlockUnit.
        m_ShowMyList.Clear();
        foreach (KeyValuePair<int, FB_StarSoulUnitBase> item in FB_StarSoulUnitBaseProvider.Instance.GetData())
        {
            if (item.Value.IsShowOnUI == false)
            {
                continue;
            }
            if (m_HunJiangData.IsHunJiangUnLock(item.Value.ID))
            {
                m_ShowMyList.Add(item.Value);
            }
        }
        SetMyListOrder(m_ShowMyList);
    }

    private void SetMyListOrder(List<FB_StarSoulUnitBase> vMyList)
    {
        m_OrderList.Clear();

        if (vMyList.Count > 0)
        {
            vMyList.Sort((FB_StarSoulUnitBase x, FB_StarSoulUnitBase y) => { return m_HunJiangData.CompareUnlockUnit(x, y); });
            m_OrderList.AddRange(vMyList);
        }

        FillListInfo(m_OrderList);
    }

    private void FillListInfo(List<FB_StarSoulUnitBase> vMyList)
    {
        // Same pooling as the pool-entry overload, but rows are named by unit ID, so on this tab
        // CurSelectId is a unit ID.
        int real = 0;
        for (int i = 0; i < vMyList.Count; i++)
        {
            FB_StarSoulUnitBase tData = vMyList[i];
            GameObject tGo = null;
            if (real < m_SoulGrid.transform.childCount)
            {
                tGo = m_SoulGrid.transform.GetChild(real).gameObject;
            }
            if (tGo == null)
            {
                tGo = Instantiate<GameObject>(m_SoulUnit, m_SoulGrid.transform);
            }
            UIEventListener.Get(tGo).onClick = OnUnitBtnSound;
            real++;

            tGo.name = tData.ID.ToString();
            tGo.SetActive(true);
            SetSoulUnit(tGo.transform, tData);

        }
        for (int j = real; j < m_SoulGrid.transform.childCount; j++)
        {
            Transform tTrans = m_SoulGrid.transform.GetChild(j);
            tTrans.gameObject.SetActive(false);
            tTrans.name = "-1";
        }
        m_SoulGrid.Reposition();
        m_SoulScrollView.ResetPosition();
    }

    private void SetSoulUnit(Transform trans, FB_HunJiangJuHun vData)
    {
        // Fills a row from the pool entry's unit. If the entry or its unit is missing, the row
        // keeps whatever an earlier fill drew. Each part is found by child name and skipped when
        // absent.
        if (vData == null)
        {
            return;
        }
        FB_StarSoulUnitBase tBase = FB_StarSoulUnitBaseProvider.Instance.GetDataById(vData.UnitId);
        if (tBase == null)
        {
            return;
        }

        Transform tIsNeedTrans = trans.Find("IsNeed");
        if (tIsNeedTrans != null)
        {
            // The IsNeed marker appears only on pool rows and is driven by IsShowSoulUnitNeed.
            tIsNeedTrans.gameObject.SetActive(m_HunJiangData.IsShowSoulUnitNeed(vData.UnitId));
        }
        Transform tMidTrans = trans.Find("Name");
        if (tMidTrans != null)
        {
            UILabel tUnitLabel = tMidTrans.GetComponent<UILabel>();
            UIManager.SetLabel(tUnitLabel, tBase.Name);
            UIManager.SetLabelColorByQuality(tUnitLabel, tBase.Quality);
        }
        tMidTrans = trans.Find("Race");
        if (tMidTrans != null)
        {
            // Sprite name is the race prefix plus quality; for example Race 1 with Quality 5 gives
            // "mo_5".
            UIManager.SetSprite(tMidTrans.GetComponent<UISprite>(), m_RaceName[tBase.Race] + tBase.Quality);
            Transform tStarTrans = tMidTrans.GetChild(0);
            for (int i = 0; i < tStarTrans.childCount; i++)
            {
                // Lights only the star child at index Quality - 4: Quality 5 lights child 1, and
                // any Quality below 4 lights none.
                tStarTrans.GetChild(i).gameObject.SetActive(tBase.Quality - 4 == i ? true : false);
            }
        }
        tMidTrans = trans.Find("HunJiang");
        if (tMidTrans != null)
        {
            UIManager.SetItemIcon(tMidTrans.GetComponent<UISprite>(), tBase.ItemIcon);
        }
        tMidTrans = trans.Find("QualityIcon");
        if (tMidTrans != null)
        {
            String tIconName = Utils.GetItemQualityContent(tBase.Quality);
            UIManager.SetSprite(tMidTrans.GetComponent<UISprite>(), tIconName);
        }
        tMidTrans = trans.Find("StarNum");
        if (tMidTrans != null)
        {
            // Pool rows hide the level label, while mine-tab rows show it.
            tMidTrans.gameObject.SetActive(false);
        }
    }

    private void SetSoulUnit(Transform trans, FB_StarSoulUnitBase vData)
    {
        // Same layout as the pool overload, except that IsNeed is always hidden and StarNum shows
        // the unit's current level from GetStarSoulLevel.
        if (vData == null)
        {
            return;
        }
        UILabel tMidLabel = null;
        Transform tIsNeedTrans = trans.Find("IsNeed");
        if (tIsNeedTrans != null)
        {
            tIsNeedTrans.gameObject.SetActive(false);
        }
        Transform tMidTrans = trans.Find("Name");
        if (tMidTrans != null)
        {
            tMidLabel = tMidTrans.GetComponent<UILabel>();
            UIManager.SetLabel(tMidLabel, vData.Name);
            UIManager.SetLabelColorByQuality(tMidLabel, vData.Quality);
        }
        tMidTrans = trans.Find("Race");
        if (tMidTrans != null)
        {
            UIManager.SetSprite(tMidTrans.GetComponent<UISprite>(), m_RaceName[vData.Race] + vData.Quality);
            Transform tStarTrans = tMidTrans.GetChild(0);
            for (int i = 0; i < tStarTrans.childCount; i++)
            {
                tStarTrans.GetChild(i).gameObject.SetActive(vData.Quality - 4 == i ? true : false);
            }
        }
        tMidTrans = trans.Find("HunJiang");
        if (tMidTrans != null)
        {
            UIManager.SetItemIcon(tMidTrans.GetComponent<UISprite>(), vData.ItemIcon);
        }
        tMidTrans = trans.Find("QualityIcon");
        if (tMidTrans != null)
        {
            String tIconName = Utils.GetItemQualityContent(vData.Quality);
            UIManager.SetSprite(tMidTrans.GetComponent<UISprite>(), tIconName);
        }
        tMidTrans = trans.Find("StarNum");
        if (tMidTrans != null)
        {
            tMidTrans.gameObject.SetActive(true);
            int tUnitLevel = m_HunJiangData.GetStarSoulLevel(vData.ID);
            tMidLabel = tMidTrans.GetComponent<UILabel>();
            if (tMidLabel != null)
                UIManager.SetLabel(tMidLabel, tUnitLevel.ToString());
        }
    }

    private void SetButtonSelect(Transform trans, bool bSelect)
    {
        // Toggles the Select and UnSelect children under a row's Button child as a pair; missing
        // nodes are skipped.
        Transform tTrans = trans.Find("Button");
        if (tTrans != null)
        {
            Transform tSelectTrans = tTrans.Find("Select");
            if (tSelectTrans != null)
            {
                tSelectTrans.gameObject.SetActive(bSelect);
            }
            tSelectTrans = tTrans.Find("UnSelect");
            if (tSelectTrans != null)
            {
                tSelectTrans.gameObject.SetActive(!bSelect);
            }
        }
    }

    private void ClearAllButtonSelect()
    {
        // Clears every grid child, hidden placeholders included.
        for (int i = 0; i < m_SoulGrid.transform.childCount; i++)
        {
            Transform tTrans = m_SoulGrid.transform.GetChild(i);
            SetButtonSelect(tTrans, false);
        }
    }

    private void SetSoulUnitPosition(int nIndex)
    {
    }

    // 选择时自动移动
    private void SetSoulUnitCenterOn(GameObject go, int nId)
    {
        // Centers the scroll view on the chosen row only when the grid has at least three rows and
        // the row is not among the first two; in the other cases the centering component is
        // switched off instead.
        if (m_SoulGrid.transform.childCount < 3)
        {
            m_SoulUnitCenter.enabled = false;
            return;
        }
        bool tbCenterOn = true;
        for (int i = 0; i < m_SoulGrid.transform.childCount; i++)
        {
            if (m_SoulGrid.transform.GetChild(i).gameObject.name == nId.ToString() && i < 2)
            {
                tbCenterOn = false;
                m_SoulUnitCenter.enabled = false;
                break;
            }
        }
        if (tbCenterOn)
        {
            m_SoulUnitCenter.CenterOn(go.transform);
        }
    }

    private void SetSoulPanelPage()
    {
        // Rebuilds the list for the current tab, then reads row 0's name. A real ID selects it and
        // shows the cost, reward and contract controls, while "-1" (no visible rows) shows the
        // placeholder labels instead.
        CurUseNum = 1;
        if (IsHave)
        {
            SetPageBtnTrue(m_MyBtn);
            SetPageBtnFalse(m_SoulBtn);
            SetMyList();
        }
        else
        {
            SetPageBtnTrue(m_SoulBtn);
            SetPageBtnFalse(m_MyBtn);
            SetSoulList();
        }
        int tId = -1;
        if (!int.TryParse(m_SoulGrid.transform.GetChild(0).gameObject.name, out tId))
        {
            return;
        }
        if (tId != -1)
        {
            CurSelectId = tId;
            m_YokeBtn.gameObject.SetActive(true);
            m_LeftLabel.gameObject.SetActive(false);
            m_SoulItemPanel.SetActive(true);
            m_CountPanel.SetActive(true);
            m_TipRightLabel.gameObject.SetActive(false);
            m_HunJiangItem.SetActive(true);
            m_HunJiangName.gameObject.SetActive(true);
        }
        else
        {
            CurSelectId = -1;
            m_YokeBtn.gameObject.SetActive(false);
            m_LeftLabel.gameObject.SetActive(true);
            m_SoulItemPanel.SetActive(false);
            m_CountPanel.SetActive(false);
            m_TipRightLabel.gameObject.SetActive(true);
            m_HunJiangItem.SetActive(false);
            m_HunJiangName.gameObject.SetActive(false);
            m_UnlockCountLabel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Expects ActivityBtn and InactiveBtn children under the tab root and flips them as a pair, as
    /// does SetPageBtnTrue below.
    /// </summary>
    private void SetPageBtnFalse(Transform vTras)
    {
        Transform tActivityBtnTras = vTras.Find("ActivityBtn");
        Transform tInActivityBtnTras = vTras.Find("InactiveBtn");
        tActivityBtnTras.gameObject.SetActive(false);
        tInActivityBtnTras.gameObject.SetActive(true);
    }

    private void SetPageBtnTrue(Transform vTras)
    {
        Transform tActivityBtnTras = vTras.Find("ActivityBtn");
        Transform tInActivityBtnTras = vTras.Find("InactiveBtn");
        tActivityBtnTras.gameObject.SetActive(true);
        tInActivityBtnTras.gameObject.SetActive(false);
    }

    private void SetSoulItem()
    {
        // Redraws the material slot and the have/need text and stores CurMyCount and CurUseCount
        // for the confirm handlers. Example: 10 per draw with CurUseNum 3 needs 30; holding 12
        // shows "12" in one color and "/30" in another, while holding 40 shows "40/30" in a single
        // color. Nothing is drawn when no row is selected.
        if (CurSelectId < 0) return;
        if (m_HunJiangData.SoulFreeCount > 0 && m_HunJiangData.StarSoulList.Count > 0)
        {
            m_MyBtnRedPoint.SetActive(true);
        }
        else
        {
            m_MyBtnRedPoint.SetActive(false);
        }
        m_UnlockCountLabel.gameObject.SetActive(false);
        string tSoulNumber = null;
        // On the mine tab the cost comes from the unit's JuHunItemId and JuHunItemCount; on the
        // pool tab it comes from the entry's ItemId and ItemCount.
        if (IsHave)
        {
            m_SoulPoolBtn.SetActive(false);
            m_FreeMySoulBtn.SetActive(true);
            m_MySoulBtn.SetActive(true);
            string tFreeTime = null;
            if (m_HunJiangData.SoulFreeCount > 0)
            {
                m_FreeMySoulBtnRedPoint.SetActive(true);
                // The same dictionary string is used both ways; only the coloring of the free
                // count differs by whether any draws remain.
                tFreeTime = StrDictionary.GetClientDictionaryString(2001108, "[042845FF]" + m_HunJiangData.SoulFreeCount + "[-]");
            }
            else
            {
                m_FreeMySoulBtnRedPoint.SetActive(false);
                tFreeTime = StrDictionary.GetClientDictionaryString(2001108, ChatTool.SetTextColor(ColorManager.ItemQualityColor[5], m_HunJiangData.SoulFreeCount.ToString()));
            }
            UIManager.SetLabel(m_FreeTimeLabel, tFreeTime);
            FB_StarSoulUnitBase tStarSoulItem = FB_StarSoulUnitBaseProvider.Instance.GetDataById(CurSelectId);
            // A missing unit row returns before the count labels at the end are set.
            if (tStarSoulItem == null) { return; }
            int tSoulItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(tStarSoulItem.JuHunItemId);
            CurMyCount = tSoulItemCount;
            CurUseCount = tStarSoulItem.JuHunItemCount * CurUseNum;
            CItem tSoulItem = m_SoulItemCtrl.Item;
            // The control's existing CItem is cleared and reused; a new one is made only when the
            // control has none yet.
            if (tSoulItem == null)
            {
                tSoulItem = new CItem();
            }
            tSoulItem.CleanUp();
            tSoulItem.ItemId = tStarSoulItem.JuHunItemId;
            m_SoulItemCtrl.ChangeItem(tSoulItem, m_BitNum);
            m_SoulItemCtrl.SetBtnOnClickNoneBtn();
            if (tSoulItemCount < tStarSoulItem.JuHunItemCount * CurUseNum)
            {
                StringBuilder tStr = MyStrBuilder.Get();
                tStr.Append("/");
                tStr.Append(tStarSoulItem.JuHunItemCount * CurUseNum);
                String tStr2 = tStr.ToString();
                MyStrBuilder.Recycle(tStr);
                tSoulNumber = ChatTool.SetTextColor(ColorManager.ItemQualityColor[5], tSoulItemCount.ToString())
                              + ChatTool.SetTextColor(ColorManager.ItemQualityColor[2], tStr2);
            }
            else
            {
                StringBuilder tStr = MyStrBuilder.Get();
                tStr.Append(tSoulItemCount);
                tStr.Append("/");
                tStr.Append(tStarSoulItem.JuHunItemCount * CurUseNum);
                String tStr2 = tStr.ToString();
                MyStrBuilder.Recycle(tStr);
                tSoulNumber = ChatTool.SetTextColor(ColorManager.ItemQualityColor[2], tStr2);
            }
            FB_CommonItem tCommonItem = FB_CommonItemProvider.Instance.GetDataById(tStarSoulItem.JuHunItemId);
            if (tCommonItem != null)
            {
                UIManager.SetLabel(m_ItemNameLabel, tCommonItem.Name);
            }
        }
        else
        {
            m_SoulPoolBtn.SetActive(true);
            m_FreeMySoulBtn.SetActive(false);
            m_MySoulBtn.SetActive(false);
            FB_HunJiangJuHun tSoulInfo = FB_HunJiangJuHunProvider.Instance.GetDataById(CurSelectId);
            if (tSoulInfo == null) { return; }
            int tSoulItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(tSoulInfo.ItemId);
            CurMyCount = tSoulItemCount;
            CurUseCount = tSoulInfo.ItemCount * CurUseNum;
            CItem tSoulItem = m_SoulItemCtrl.Item;
            if (tSoulItem == null)
            {
                tSoulItem = new CItem();
            }
            tSoulItem.CleanUp();
            tSoulItem.ItemId = tSoulInfo.ItemId;
            m_SoulItemCtrl.ChangeItem(tSoulItem, m_BitNum);
            m_SoulItemCtrl.SetBtnOnClickNoneBtn();
            if (tSoulItemCount < tSoulInfo.ItemCount * CurUseNum)
            {
                StringBuilder tStr = MyStrBuilder.Get();
                tStr.Append("/");
                tStr.Append(tSoulInfo.ItemCount * CurUseNum);
                String tStr2 = tStr.ToString();
                MyStrBuilder.Recycle(tStr);
                tSoulNumber = ChatTool.SetTextColor(ColorManager.ItemQualityColor[5], tSoulItemCount.ToString())
                              + ChatTool.SetTextColor(ColorManager.ItemQualityColor[2], tStr2);
            }
            else
            {
                StringBuilder tStr = MyStrBuilder.Get();
                tStr.Append(tSoulItemCount);
                tStr.Append("/");
                tStr.Append(tSoulInfo.ItemCount * CurUseNum);
                String tStr2 = tStr.ToString();
                MyStrBuilder.Recycle(tStr);
                tSoulNumber = ChatTool.SetTextColor(ColorManager.ItemQualityColor[2], tStr2);
            }
            // For a pool entry whose unit is not owned yet, shows how many unlock items are still
            // missing: unlock param 1 is the required count and param 0 the item ID. Example: 50
            // required with 20 held shows 30; zero or less switches to the other message.
            if (m_HunJiangData.GetHunJiangUnit(tSoulInfo.UnitId) == null)
            {
                FB_StarSoulUnitBase tSoulBase = FB_StarSoulUnitBaseProvider.Instance.GetDataById(tSoulInfo.UnitId);
                if (tSoulBase != null)
                {
                    m_UnlockCountLabel.gameObject.SetActive(true);
                    int tHas = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(tSoulBase.GetUnLockParamList(0));
                    int tLack = tSoulBase.GetUnLockParamList(1) - tHas;
                    if (tLack > 0)
                    {
                        UIManager.SetLabel(m_UnlockCountLabel, StrDictionary.GetClientDictionaryString(2001091, tLack.ToString()));
                    }
                    else
                    {
                        UIManager.SetLabel(m_UnlockCountLabel, StrDictionary.GetClientDictionaryString(2001092));
                    }
                }
            }
            FB_CommonItem tCommonItem = FB_CommonItemProvider.Instance.GetDataById(tSoulInfo.ItemId);
            if (tCommonItem != null)
            {
                UIManager.SetLabel(m_ItemNameLabel, tCommonItem.Name);
            }
        }
        UIManager.SetLabel(m_CountLabel, CurUseNum.ToString());
        UIManager.SetLabel(m_NumLabel, tSoulNumber);
    }

    private void SetGetHunJiangItem()
    {
        // Sets the reward slot. The item ID depends on the unit's UnLockType, and the count is
        // CurUseNum times GetItemNum, taken from the unit on the mine tab and from the pool entry
        // on the pool tab.
        if (CurSelectId < 0) return;
        if (IsHave)
        {
            FB_StarSoulUnitBase tSoulUnitBase = FB_StarSoulUnitBaseProvider.Instance.GetDataById(CurSelectId);
            if (tSoulUnitBase == null) { return; }
            CItem tHunJiangItem = m_HunJiangItemCtrl.Item;
            if (tHunJiangItem == null)
            {
                tHunJiangItem = new CItem();
            }
            tHunJiangItem.CleanUp();
            // Type 2 rewards the unlock item. Type 3 rewards the level row's CostItemId, keyed as
            // unit ID times 100 plus level; for example unit 12 at level 3 reads row 1203. Other
            // types leave ItemId as CleanUp left it.
            if (tSoulUnitBase.UnLockType == 2)
            {
                tHunJiangItem.ItemId = tSoulUnitBase.GetUnLockParamList(0);
            }
            else if (tSoulUnitBase.UnLockType == 3)
            {
                int tUnitLevel = m_HunJiangData.GetStarSoulLevel(CurSelectId);
                FB_StarSoulUnitLevel tSoulUnitLevel = FB_StarSoulUnitLevelProvider.Instance.GetDataById(CurSelectId * 100 + tUnitLevel);
                tHunJiangItem.ItemId = tSoulUnitLevel.CostItemId;
            }
            tHunJiangItem.ItemCount = CurUseNum * tSoulUnitBase.GetItemNum;
            m_HunJiangItemCtrl.ChangeItem(tHunJiangItem, m_BitNum2);
            m_HunJiangItemCtrl.SetBtnOnClickNoneBtn();
            // The count label is written directly as well as through ItemCount, and the name label
            // is hidden.
            m_HunJiangItemCtrl.m_ItemCount.gameObject.SetActive(true);
            m_HunJiangItemCtrl.m_ItemCount.text = (CurUseNum * tSoulUnitBase.GetItemNum).ToString();
            m_HunJiangItemCtrl.m_ItemName.gameObject.SetActive(false);
            UIManager.SetLabelColorByQuality(m_HunJiangName, tSoulUnitBase.Quality);
            UIManager.SetLabel(m_HunJiangName, tSoulUnitBase.Name);
        }
        else
        {
            FB_HunJiangJuHun tSoulInfo = FB_HunJiangJuHunProvider.Instance.GetDataById(CurSelectId);
            if (tSoulInfo == null) { return; }
            FB_StarSoulUnitBase tSoulUnitBase = FB_StarSoulUnitBaseProvider.Instance.GetDataById(tSoulInfo.UnitId);
            if (tSoulUnitBase == null) { return; }
            CItem tHunJiangItem = m_HunJiangItemCtrl.Item;
            if (tHunJiangItem == null)
            {
                tHunJiangItem = new CItem();
            }
            tHunJiangItem.CleanUp();
            if (tSoulUnitBase.UnLockType == 2)
            {
                tHunJiangItem.ItemId = tSoulUnitBase.GetUnLockParamList(0);
            }
            else if (tSoulUnitBase.UnLockType == 3)
            {
                int tUnitLevel = m_HunJiangData.GetStarSoulLevel(tSoulInfo.UnitId);
                FB_StarSoulUnitLevel tSoulUnitLevel = FB_StarSoulUnitLevelProvider.Instance.GetDataById(tSoulInfo.UnitId * 100 + tUnitLevel);
                tHunJiangItem.ItemId = tSoulUnitLevel.CostItemId;
            }
            tHunJiangItem.ItemCount = CurUseNum * tSoulInfo.GetItemNum;
            m_HunJiangItemCtrl.ChangeItem(tHunJiangItem, m_BitNum2);
            m_HunJiangItemCtrl.SetBtnOnClickNoneBtn();
            m_HunJiangItemCtrl.m_ItemCount.gameObject.SetActive(true);
            m_HunJiangItemCtrl.m_ItemCount.text = (CurUseNum * tSoulInfo.GetItemNum).ToString();
            m_HunJiangItemCtrl.m_ItemName.gameObject.SetActive(false);
            UIManager.SetLabelColorByQuality(m_HunJiangName, tSoulUnitBase.Quality);
            UIManager.SetLabel(m_HunJiangName, tSoulUnitBase.Name);
        }
    }

    private void SetSoulEffect(bool bShow)
    {
        // Shows or hides the mask and the draw effect together. The item effect is spawned on
        // every call, opening and closing alike, and the sound starts or stops with the flag.
        m_MaskBtn.SetActive(bShow);
        m_SoulEffect.SetActive(bShow);
        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_djshiyong_01", m_ItemEffect01, 0, "m_ItemEffect01", 1000, null);
        if (bShow)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(23023, 1f);
        }
        else
        {
            GameManager.gameManager.SoundManager.StopSoundEffect(23023);
        }
    }

    private void UpdateNumBoardWrite(int nNum)
    {
        // Clamps a number-board value to the range 1 through the tab's cap, then redraws. The tip
        // fires whenever input reaches the cap, including when it is exactly equal. Example:
        // SoulLeftCount 5 and input 8 give 5 with a tip; SoulLeftCount 0 clamps to 0, and the
        // lower bound then raises it to 1.
        if (IsHave)
        {
            if(nNum >= m_HunJiangData.SoulLeftCount)
            {
                nNum = m_HunJiangData.SoulLeftCount;
                MessageTipManager.ShowTips(2001097);
            }
        }
        else
        {
            if (nNum >= MaxSoulPoolCount)
            {
                nNum = MaxSoulPoolCount;
                MessageTipManager.ShowTips(2001098);
            }
        }
        if(nNum <= 1)
        {
            nNum = 1;
        }
        CurUseNum = nNum;
        m_CountLabel.text = CurUseNum + "";
        SetSoulItem();
        SetGetHunJiangItem();
    }

    private void UpdateSoulInfo()
    {
        // Only the cost side is redrawn on a soul-info event; the reward slot stays as it was.
        SetSoulItem();
    }

    //魂将单元按钮逻辑
    private void OnUnitBtnClick(GameObject go)
    {
        // Rejects rows whose name is not a non-negative number, so hidden "-1" rows do nothing. It
        // then redraws highlight, cost and reward, centers the row and writes the selection into
        // the UI cache for OnShow.
        int nId = -1;
        if (!int.TryParse(go.name, out nId))
        {
            return;
        }
        if (nId < 0)
        {
            return;
        }
        CurSelectId = nId;
        ClearAllButtonSelect();
        SetButtonSelect(go.transform, true);
        SetSoulItem();
        SetGetHunJiangItem();

        if (IsHave)
        {
            SetSelectItemState();
        }
        SetSoulUnitCenterOn(go, nId);
        int tIsHave = IsHave ? 2 : 1;
        // Encodes tab 4, button 1 or 2, and the ID: ID 12 on the mine tab gives 4 + 200 + 1200000
        // = 1200204. IDs must stay below 21475 for the product to fit in an int.
        UIManager.AddCacheUIInfo(4 + tIsHave * 100 + CurSelectId * 100000);
    }

    private void OnUnitBtnSound(GameObject go)
    {
        // Grid rows are wired to this handler so user clicks play a sound; code-driven selection
        // calls OnUnitBtnClick directly and stays silent.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        OnUnitBtnClick(go);
    }

    //魂将按钮选中状态
    private void SetSelectItemState()
    {
        // Colors each row's StarNum label: the selected row gets one color and every other row,
        // hidden ones included, the other. It is only called on the mine tab, where StarNum is
        // visible.
        for (int i = 0; i < m_SoulGrid.transform.childCount; i++)
        {
            Transform tTrans = m_SoulGrid.transform.GetChild(i);
            int nId = -1;
            if (int.TryParse(tTrans.name, out nId))
            {
                Transform tTempTrans = tTrans.transform.Find("StarNum");
                string tColor = CurSelectId == nId ? "[2d303cff]" : "[FBFFFFff]";
                UIManager.SetLabelColor(tTempTrans.GetComponent<UILabel>(), tColor);
            }
        }
    }

    private void PageBtnOnClick(GameObject vGo)
    {
        // Sound wrapper for the tab buttons; OnShow calls OnPageBtnClick directly and stays
        // silent.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        OnPageBtnClick(vGo);
    }

    /// <summary>
    /// Tab选择页按钮
    /// </summary>
    private void OnPageBtnClick(GameObject vObj)
    {
        // The tab is chosen by the clicked object's parent; any other parent keeps the current
        // IsHave. The rebuild and the first-row selection that follow also reset CurUseNum to 1.
        GameObject tGoTmp = vObj.transform.parent.gameObject;
        if (tGoTmp.transform == m_SoulBtn)
        {
            IsHave = false;
        }
        else if (tGoTmp.transform == m_MyBtn)
        {
            IsHave = true;
        }
        SetSoulPanelPage();
        SetDefaultUnit();
    }

    /// <summary>
    /// 加剧魂数量按钮
    /// </summary>
    private void OnAddBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // Adds one up to the tab's cap; once the cap is reached, a tip shows and the count stays
        // unchanged.
        if (IsHave)
        {
            if (CurUseNum >= m_HunJiangData.SoulLeftCount)
            {
                MessageTipManager.ShowTips(2001097);
                return;
            }
        }
        else
        {
            if (CurUseNum >= MaxSoulPoolCount)
            {
                MessageTipManager.ShowTips(2001098);
                return;
            }
        }
        CurUseNum++;
        SetSoulItem();
        SetGetHunJiangItem();
    }

    /// <summary>
    /// 剧魂数量减少
    /// </summary>
    private void OnSubBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // Stops at 1 and shows a tip instead of going lower.
        if (CurUseNum == 1)
        {
            MessageTipManager.ShowTips(2001099);
            return;
        }
        CurUseNum--;
        SetSoulItem();
        SetGetHunJiangItem();
    }

    /// <summary>
    /// 最大数量按钮
    /// </summary>
    private void OnMaxBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // Mine tab: SoulLeftCount, or 1 when none remain. Pool tab: as many whole draws as the
        // held materials cover, clamped to 1 through 999. Example: 95 held at 10 per draw gives 9;
        // 5 held gives 0, which is raised to 1.
        if (IsHave)
        {
            if (m_HunJiangData.SoulLeftCount < 1)
            {
                CurUseNum = 1;
            }
            else
            {
                CurUseNum = m_HunJiangData.SoulLeftCount;
            }
        }
        else
        {
            FB_HunJiangJuHun tSoulInfo = FB_HunJiangJuHunProvider.Instance.GetDataById(CurSelectId);
            if (tSoulInfo == null) { return; }
            int tSoulItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(tSoulInfo.ItemId);
            int tCurUseCount = tSoulItemCount / tSoulInfo.ItemCount;
            if (tCurUseCount > MaxSoulPoolCount)
            {
                CurUseNum = MaxSoulPoolCount;
            }
            else if (tCurUseCount < 1)
            {
                CurUseNum = 1;
            }
            else
            {
                CurUseNum = tCurUseCount;
            }
        }
        SetSoulItem();
        SetGetHunJiangItem();
    }

    /// <summary>
    /// 设置当前领取或使用魂将标题
    /// </summary>
    private void OnItemCountBtnClick()
    {
        // Opens the number board at a fixed position, bound to the count label and starting from
        // the current count; values arriving on Event_ChoseNumBoard are clamped by
        // UpdateNumBoardWrite.
        m_NumBoard.transform.localPosition = new Vector3(-108, 158, 0);
        m_NumBoard.gameObject.SetActive(true);
        m_NumBoard.mLabel = m_CountLabel;
        m_NumBoard.Num = CurUseNum;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
    }

    /// <summary>
    /// 领取魂将请求
    /// </summary>
    private void CanSoulNow()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        FB_ShopItem tShopItem = null;

        // Pool-tab confirm. With enough materials, or when StarSoulSoul is set, it starts the draw
        // at once; otherwise it quotes the shortfall price and lets SetIsYuanBaoEnough handle
        // acceptance. Example: needing 30 while holding 26 at PayGold 20 quotes 80.
        FB_HunJiangJuHun tSoulItem = FB_HunJiangJuHunProvider.Instance.GetDataById(CurSelectId);
        if (tSoulItem == null)
        {
            return;
        }
        tShopItem = FB_ShopItemProvider.Instance.GetDataById(tSoulItem.ShopItemId);
        if (tShopItem == null)
        {
            return;
        }
        // Compares the counts cached by the last SetSoulItem, not a fresh bag read.
        if (CurMyCount < CurUseCount)
        {
            if (GameManager.gameManager.StarSoulSoul)
            {
                OnSoulBtnClick();
            }
            else
            {
                m_YuanBaoCount = (CurUseCount - CurMyCount) * tShopItem.PayGold;
                MessageBoxLogic.OpenOptionOkCancelBox(StrDictionary.GetClientDictionaryString(2001100, new object[] { m_YuanBaoCount, CurUseCount - CurMyCount }), null, SetIsYuanBaoEnough, null, StrDictionary.GetClientDictionaryString(2001101));
                GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
            }
        }
        else
        {
            OnSoulBtnClick();
        }
    }

    /// <summary>
    /// 领取我的魂将请求
    /// </summary>
    private void OnMySoulBtnClick()
    {
        // Free draw on the mine tab. It needs at least one free draw and at least two open bag
        // slots, then starts the effect with m_BFree set so that Update sends the free request.
        if (m_HunJiangData.SoulFreeCount < 1)
        {
            MessageTipManager.ShowTips(2001303);
            return;
        }
        if(GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() < 2)
        {
            MessageTipManager.ShowTips(11624);
            return;
        }
        SetSoulEffect(true);
        m_BFree = true;
        m_PlayTime = Time.time;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
    }

    /// <summary>
    /// 发送将魂将数量传入剧魂池
    /// </summary>
    void MySoulBtnClick()
    {
        // Sends a free request for exactly one draw of the selected unit, whatever CurUseNum
        // holds; CurUseNum only gates whether anything is sent.
        if (CurSelectId < 0 || CurUseNum < 1) return;
        Shark.CG_HunJiangJuHun_Ask tAsk = new Shark.CG_HunJiangJuHun_Ask();
        tAsk.Have = true;
        tAsk.Id = CurSelectId;
        tAsk.Count = 1;
        tAsk.Free = true;
        NetworkSystem.Instance.SendMessage(tAsk);
    }

    /// <summary>
    /// 我的魂将加魂前的数量检测
    /// </summary>
    private void CanSoulMyNow()
    {
        // Paid draw on the mine tab. It checks remaining draws and bag space before any cost, then
        // follows the same prompt rule as CanSoulNow, using StarSoulMySoul and the unit's shop
        // item.
        if (m_HunJiangData.SoulLeftCount < 1)
        {
            MessageTipManager.ShowTips(2001102);
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() < 2)
        {
            MessageTipManager.ShowTips(11624);
            return;
        }
        FB_ShopItem tShopItem = null;
        FB_StarSoulUnitBase tSoulInfo = FB_StarSoulUnitBaseProvider.Instance.GetDataById(CurSelectId);
        if (tSoulInfo == null)
        {
            return;
        }
        tShopItem = FB_ShopItemProvider.Instance.GetDataById(tSoulInfo.ShopItemId);
        if (tShopItem == null)
        {
            return;
        }
        if (CurMyCount < CurUseCount)
        {
            if (GameManager.gameManager.StarSoulMySoul)
            {
                OnSoulBtnClick();
            }
            else
            {
                m_YuanBaoCount = (CurUseCount - CurMyCount) * tShopItem.PayGold;
                MessageBoxLogic.OpenOptionOkCancelBox(StrDictionary.GetClientDictionaryString(2001103, new object[] { m_YuanBaoCount, CurUseCount - CurMyCount }), null, SetIsYuanBaoEnough, null, StrDictionary.GetClientDictionaryString(2001104));
                GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
            }
        }
        else
        {
            OnSoulBtnClick();
        }
    }

    private void SetIsYuanBaoEnough(System.Object vObj)
    {
        // Accept callback of the price dialog. If money of type 1 is below the quoted price, it
        // opens another UI by ID and stops. Otherwise a non-null argument is stored as the tab's
        // flag, which CanSoulMyNow or CanSoulNow read to skip the dialog, and the draw starts.
        if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(1) < m_YuanBaoCount)
        {
            UIManager.ShowUI(281);
            return;
        }
        if (vObj != null)
        {
            if (IsHave)
            {
                bool isChoose = Convert.ToBoolean(vObj);
                GameManager.gameManager.StarSoulMySoul = isChoose;
            }
            else
            {
                bool isChoose = Convert.ToBoolean(vObj);
                GameManager.gameManager.StarSoulSoul = isChoose;
            }
        }
        OnSoulBtnClick();
    }

    /// <summary>
    /// 剧魂事件会话框回调函数
    /// </summary>
    private void OnSoulBtnClick()
    {
        // Starts the paid draw: effect on, m_BFree cleared and the timer stamped; the request
        // itself goes out later from Update.
        SetSoulEffect(true);
        m_BFree = false;
        m_PlayTime = Time.time;
    }

    /// <summary>
    /// 发送将魂将数量传入剧魂池
    /// </summary>
    void SoulBtnClick()
    {
        // Sends the paid request with the tab, selection and count read at send time, 2.3 seconds
        // after the confirm.
        if (CurSelectId < 0 || CurUseNum < 1) return;
        Shark.CG_HunJiangJuHun_Ask tAsk = new Shark.CG_HunJiangJuHun_Ask();
        tAsk.Have = IsHave;
        tAsk.Id = CurSelectId;
        tAsk.Count = CurUseNum;
        tAsk.Free = false;
        NetworkSystem.Instance.SendMessage(tAsk);
    }

    private void OnSoulEffectCloseBtnClick()
    {
        // Closing during a pending draw does not cancel it. m_PlayTime becomes 1, so Update's test
        // 1 + 2.3 <= Time.time holds once the game clock passes 3.3 seconds, and the request goes
        // out on the next frame.
        if (m_PlayTime > 0)
            m_PlayTime = 1;
        SetSoulEffect(false);
    }

    //打开契约面板
    void OnOpenYokeInfoPanelBtnClick()
    {
        // The contract panel is given a unit ID: CurSelectId on the mine tab, or the matching
        // entry's UnitId on the pool tab. The loop has no break, so each entry with that ID
        // triggers OnShow.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        UIAnimationUtil.AddPopUIAnimation(2, m_YokeInfoPanel.gameObject, false);
        if (IsHave)
        {
            m_YokeInfoPanel.OnShow(CurSelectId);
        }
        else
        {
            List<FB_HunJiangJuHun> tList = FB_HunJiangJuHunProvider.Instance.ListData;
            for (int i = 0; i < tList.Count; i++)
            {
                if (tList[i].ID == CurSelectId)
                {
                    m_YokeInfoPanel.OnShow(tList[i].UnitId);
                }
            }
        }
    }

    private void OnHelpBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        // The dictionary text stores line breaks as a literal backslash-n, which is converted to a
        // real newline before display.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(2001106).Replace("\\n", "\n")
            , StrDictionary.GetClientDictionaryString(2001107));
    }
}
