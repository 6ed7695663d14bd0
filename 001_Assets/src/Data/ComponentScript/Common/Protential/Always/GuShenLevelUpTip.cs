/*
 * Runs a strengthening screen for items grouped under numbered tabs. A tab click rebuilds the item
 * grid. An item click fills the attribute panel and the experience bar. The level-up buttons send
 * a request to the server. The success event, handled only while the component is enabled,
 * refreshes the selected item and sets ShowExpProgress, so Update animates the bar frame by frame
 * from the shown experience and level toward the new ones. When the animation reaches its target
 * in auto mode, it sends the next request, so auto strengthening loops through request, reply and
 * animation until money runs out, the top level is reached or the player stops it.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GuShenLevelUpTip : ComponentBase
{
    #region Data

    /// <summary>
    /// Reads the pool's data object on every access. The selection hints it holds,
    /// LevelUpSelectGuShenId and LevelUpSelectComponent, are read by this screen and then reset to
    /// -1.
    /// </summary>
    private GuShenData GuShenData
    {
        get { return GameManager.gameManager.PlayerDataPool.GuShenData; }
    }
    
    #endregion
    
    
    #region editor
    
    /// <summary>
    /// None of these editor fields are serialized by this class. InitInspector fills them by fixed
    /// position from the attribute lists, so the positions must match the prefab.
    /// </summary>
    private GameObject m_GuShenTabList;
    //页签
    
    private UIGrid m_Grid;
    //装备列表
    
    private UIScrollView m_ScrollView;
    //装备列表容器
    
    private GameObject m_InfoPrefab;
    //预制体
    
    private GameObject m_NoEquipLabel;
    //无装备文本
    
    private GuShenItemCtrl m_ItemCtrl;
    //装备图标
    private GameObject m_ItemEffect;//升级光效
    
    
    private GameObject m_LevelEffect;//强化光效
    
    private GameObject m_AttrPanel;
    //属性面板
    
    private UISprite m_CostIcon;
    //升级提示消耗图标{强化需要的材料}
    
    private UILabel m_CostLabel;
    //升级提示文本字样{强化需要的材料当前数量与需要的数量}
    
    private UILabel m_LevelCurrent;
    //升级提示文本字样{强化当前等级}
    
    private UILabel m_LevelNext;
    //升级提示文本字样{强化下一等级}
    
    private GameObject m_LevelArrow;
    //升级提示箭头{强化等级层级划分标志}
    
    private GameObject[] m_AttrList;
    //可隐藏的属性部分
    
    private GameObject[] m_AttrArrowList;
    //属性红色小箭头
    
    private GameObject[] m_AttrEffectList;
    //属性强化光效{要设置到具体的位置}
    
    private UILabel[] m_AttrCurrentList;
    //属性当前值
    
    private UILabel[] m_AttrNextList;
    //属性下一等级值
    
    private UILabel[] m_AttrNameList;
    //属性名字
    
    private UIProgressBar m_ExpProgressBar;
    //经验进度条{消耗材料，增加经验使用}
    
    private UISprite m_CurExpSprite;
    //当前强化等级的颜色{黄色、白色......}
    
    private GameObject m_ExpEffect;
    //经验光效{要设置到具体的材料图标位置处}
    
    private GameObject m_ExpEffectPrefab;
    //经验光效预制体
    
    private Transform m_ProgressBarEffect;
    //进度条终点光效节点
    
    private UIGrid m_ItemStarLevel;
    //装备升星相关
    
    private UILabel m_ExpValue;
    //升级数据图标右上方的数据{由经验进度条驱动}
    
    private GameObject m_RedPoint;
    //红点
    
    private GameObject m_StrengthenBtn;
    //单次强化按钮
    private GameObject m_UnStrengthenBtn; //弃用  保留序列化对象
    /// <summary>
    /// Shown while auto strengthening is off and swapped with m_AutoLevelUpStopBtn by the start and
    /// stop handlers.
    /// </summary>
    private GameObject m_AutoLevelUpStartBtn;
    //连续强化按钮
    private GameObject m_AutoLevelUpStopBtn;
    /// <summary>
    /// ShowLevelUpEffect spawns the button glow here only when auto mode is off, so the glow does
    /// not repeat on every automatic level.
    /// </summary>
    private GameObject m_BtnEffectPoint; //自动强化举出 用于所有强化按钮上的光效
    private UILabel m_InfoLabel;//我的强化材料标签
    /// <summary>
    /// These two UIButtons are enabled and disabled, while the GameObject fields above are shown
    /// and hidden. ShowAttrPanel recalculates both from the cost and the next level.
    /// </summary>
    private UIButton m_LevelUpBtn;
    private UIButton m_AutoLevelUpBtn;

    #endregion
    
    #region init
    
    /// <summary>
    /// Starts at 0. OnGuShenTabClick returns early when the clicked tab's id equals this value, so
    /// only a change of tab rebuilds the list.
    /// </summary>
    private int m_CurGuShenId;//当前古神id {1,2,3}
    
    /// <summary>
    /// While true, the single-strengthen button stays disabled, and each finished bar animation
    /// sends another request.
    /// </summary>
    private bool bIsAuto;//自动强化标志
    /// <summary>
    /// Position in m_UnitList of the highlighted entry, or -1 when none. The previous highlight is
    /// switched off through SetClickState before a new one is set.
    /// </summary>
    private int m_LastIndex;//强化物品 网格索引
    
    /// <summary>
    /// Set by ShowAttrPanel. It is reused by OnLevelUpSuccess and by the end of the bar animation
    /// to refresh the same entry.
    /// </summary>
    private int CurIndex;//记录当前强化物品  索引 避免循环外循环
    
    /// <summary>
    /// Sent as the component in each request. It is also used as a 1-based index into OldLevelList
    /// and NewLevelList. A tab change resets it to 0, which makes ShowLevelUpEffect skip the level
    /// comparison.
    /// </summary>
    private int CurComponent;//记录当前强化物品  component  避免循环外循环
    
    /// <summary>
    /// ConfirmLevelUp sends nothing while this is null, so no request goes out before an item has
    /// been shown.
    /// </summary>
    private SMDOldGodItemUnit CurItem;//记录当前强化物品 避免循环外循环
    
    /// <summary>
    /// 当前等级表
    /// </summary>
    private List<int> OldLevelList;
    
    /// <summary>
    /// 更新等级表
    /// </summary>
    private List<int> NewLevelList;
  
    /// <summary>
    /// Filled in grid order by InitEquipList. Grid children are named by the same position, so
    /// OnItemClick can turn a clicked object's name back into an index here.
    /// </summary>
    private List<GuShenLevelUpInfo> m_UnitList;//组件列表
    
    /// <summary>
    /// Keeps only the first grid object found for each component. It is used to pick the item
    /// selected when the list is built.
    /// </summary>
    private Dictionary<int, GameObject> m_ComponentDic;//component --- GameObject

    /// <summary>
    /// Unfiltered equipment of the current tab sorted by component. OnLevelUpSuccess searches it
    /// for the component named in the reply.
    /// </summary>
    private List<SMDOldGodItemUnit> m_EquipList;//装备列表
    
    /// <summary>
    /// Returned by GetSortedList itself, so the caller holds this member list, which is cleared and
    /// refilled on the next call.
    /// </summary>
    private List<SMDOldGodItemUnit> m_SortItemUnitList;
    private List<SMDOldGodItemUnit> m_MaxLevelList;

   
    //特效名称
    private string m_EffectName1;
    private string m_EffectName2;
    private string m_EffectName3;
    private string m_ExpBarEffectName;//进度条光效名称
    
    /// <summary>
    /// Old values are what the bar currently shows and advance each frame. The Now and Need values
    /// are the targets. All stay -1 until UpdateExpData first runs.
    /// </summary>
    private int m_OldExp;//动画变动值 经验
    private int m_NowExp;
    private int m_OldNeedExp;//动画变动值 需求经验值
    private int m_NeedExp;
    private int m_OldLevel;//动画变动值 等级
    private int m_NowLevel;
    /// <summary>
    /// Experience units per second. Each animated frame adds max(1, Convert.ToInt32(m_Speed *
    /// deltaTime)). UpdateExpData sets it to three times the level cost, so a level fills in about
    /// a third of a second. For example, a cost of 600 gives 1800, and at deltaTime 0.016 that adds
    /// 29 per frame, about 21 frames per level.
    /// </summary>
    private float m_Speed;//动画速度

    /// <summary>
    /// Set by OnLevelUpSuccess. Cleared by UpdateExpData and by a tab change, which stops the
    /// animation in Update.
    /// </summary>
    private bool ShowExpProgress;//经验动画驱动
    
    /// <summary>
    /// Instanced once under the bar's end node in OnInitGuShenList. It is shown whenever the bar
    /// value is above zero.
    /// </summary>
    private GameObject m_ExpEffectObj;
    
    private UICommonTitle m_title;
    
    
    /// <summary>
    /// The five slots of each array match the rows Attr0 to Attr4 that InitInspector looks up. The
    /// -1 values mark "nothing selected" and "no animation data yet".
    /// </summary>
    private void InitVariables()
    {
        m_AttrEffectList = new GameObject[5];
        m_AttrArrowList = new GameObject[5];
        m_AttrList = new GameObject[5];
        m_AttrCurrentList = new UILabel[5];
        m_AttrNextList = new UILabel[5];
        m_AttrNameList = new UILabel[5];
        
        m_LastIndex = -1;
        CurIndex = -1;
        CurComponent = -1;

        OldLevelList = new List<int>();
        NewLevelList = new List<int>();

        m_UnitList = new List<GuShenLevelUpInfo>();
        m_ComponentDic = new Dictionary<int, GameObject>();
        m_EquipList = new List<SMDOldGodItemUnit>();
        m_SortItemUnitList = new List<SMDOldGodItemUnit>();
        m_MaxLevelList = new List<SMDOldGodItemUnit>();

        
        m_EffectName1 = "WS_UI_jinengshengji_anniu";
        m_EffectName2 = "WS_UI_shuxingtisheng_01_small_tip";
        m_EffectName3 = "BG_UI_JieYuan_Up_01";
        m_ExpBarEffectName = "WS_UI_jindutiao_01";
        
        m_OldExp = -1;
        m_NowExp = -1;
        m_OldNeedExp = -1;
        m_NeedExp = -1;
        m_OldLevel = -1;
        m_NowLevel = -1;
        // Used only until UpdateExpData sets the speed from the level cost.
        m_Speed = 1000;
    }

    /// <summary>
    /// Wires widgets by fixed position: goList holds objects at indices 0 to 20, then labels,
    /// sprites and buttons each in their own list. It also adds the click handlers for the single,
    /// start-auto and stop-auto buttons at button positions 0, 1 and 2.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attr = GetAttrList();

        List<GameObject> goList = attr.m_lstGameObj;
        m_Grid = goList[0].GetComponent<UIGrid>();
        m_ItemCtrl = CheckAndAddComp<GuShenItemCtrl>(goList[1]);
        m_ItemCtrl.SetDefaultButtonClick();
        m_ItemStarLevel = goList[2].GetComponent<UIGrid>();
        m_ExpProgressBar = goList[3].GetComponent<UIProgressBar>();
        m_NoEquipLabel = goList[4];

        m_AttrPanel = goList[5];
        
        Transform attrTran = goList[6].transform;
        // Each attribute row is found by the name Attr0 to Attr4 under goList[6]. A found row must
        // contain ArrowSp, Effect, NameLabel, CurrentValue and NextValue children.
        m_LevelCurrent = attrTran.Find("Level/CurrentValue").GetComponent<UILabel>();
        m_LevelNext = attrTran.Find("Level/NextValue").GetComponent<UILabel>();
        m_LevelArrow = attrTran.Find("Level/ArrowSp").gameObject;
        m_LevelEffect = attrTran.Find("Level/Effect").gameObject;
        for (int i = 0; i < m_AttrList.Length; i++)
        {
            Transform tran = attrTran.Find("Attr" + i);
            if (tran != null)
            {
                m_AttrList[i] = tran.gameObject;
                m_AttrArrowList[i] = tran.Find("ArrowSp").gameObject;
                m_AttrEffectList[i] = tran.Find("Effect").gameObject;
                m_AttrNameList[i] = tran.Find("NameLabel").GetComponent<UILabel>();
                m_AttrCurrentList[i] = tran.Find("CurrentValue").GetComponent<UILabel>();
                m_AttrNextList[i] = tran.Find("NextValue").GetComponent<UILabel>();
            }
        }

        m_ScrollView = goList[7].GetComponent<UIScrollView>();
        m_InfoPrefab = goList[8];
        m_StrengthenBtn = goList[9];
        m_UnStrengthenBtn = goList[10];
        m_AutoLevelUpStartBtn = goList[11];
        m_AutoLevelUpStopBtn = goList[12];
        m_BtnEffectPoint = goList[13];
        
        m_RedPoint = goList[14];

        m_ItemEffect = goList[15];
        m_ExpEffect = goList[16];
        m_ExpEffectPrefab = goList[17];
        m_ProgressBarEffect = goList[18].transform;

        m_GuShenTabList = goList[19];
        
        m_title = CheckAndAddComp<UICommonTitle>(goList[20]);
        
        m_title.Init(661, true, false, MONEYTYPE.MONEYTYPE_RMB, MONEYTYPE.MONEYTYPE_JADE,
            MONEYTYPE.MONEYTYPE_GUSHENJINGHUA, MONEYTYPE.MONEYTYPE_NONE);

        
        List<UILabel> labelList = attr.m_lstLabel;
        m_InfoLabel = labelList[0];
        m_CostLabel = labelList[1];
        m_ExpValue = labelList[2];
        List<UISprite> spriteList = attr.m_lstSprite;
        m_CurExpSprite = spriteList[0];
        m_CostIcon = spriteList[1];
        List<UIButton> btnList = attr.m_lstUIButton;
        m_LevelUpBtn = btnList[0];
        m_AutoLevelUpBtn = btnList[1];
        btnList[0].onClick.Add(new EventDelegate(OnLevelUpBtnClick));
        btnList[1].onClick.Add(new EventDelegate(OnStartAutoLevelUpBtnClick));
        btnList[2].onClick.Add(new EventDelegate(OnStopAutoLevelUpBtnClick));
    }
    
    /// <summary>
    /// The order matters. The arrays must exist before InitInspector fills them. The widgets must
    /// be wired before OnInitGuShenList, which opens a tab and immediately writes to them.
    /// </summary>
    public override void Awake()
    {
        InitVariables();
        InitInspector();
        OnInitGuShenList();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Registered on enable and removed on disable, so replies that arrive while the screen is
    /// hidden are not applied to it.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<GC_OldGodItemLevelUp_Ret>(EEventType.Event_GuShenLevelUpSuccess,
            OnLevelUpSuccess);
    }

    /// <summary>
    /// Only the experience bar animation runs per frame; it does nothing unless ShowExpProgress is
    /// set.
    /// </summary>
    public override void Update()
    {
        UpdateExpBarEffect();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<GC_OldGodItemLevelUp_Ret>(EEventType.Event_GuShenLevelUpSuccess,
            OnLevelUpSuccess);
    }

    /// <summary>
    /// 初始化古神页签按钮
    /// </summary>
    private void OnInitGuShenList()
    {
        m_ExpEffectObj = Instantiate(m_ExpEffectPrefab, m_ProgressBarEffect);
        m_InfoLabel.text  = StrDictionary.GetClientDictionaryString(26618);
        // Each tab child needs an InactiveBtn child. OnGuShenTabClick reads the tab id from that
        // button's parent name.
        for (int i = 0; i < m_GuShenTabList.transform.childCount; i++)
        {
            Transform tran = m_GuShenTabList.transform.GetChild(i);
            if (!tran)
                continue;
            UIEventListener.Get(tran.Find("InactiveBtn").gameObject).onClick = OnGuShenTabClick;
        }

        UpdateGuShenTabRedPoint();
        // A pending LevelUpSelectGuShenId wins and is used up. Otherwise the first tab whose name
        // parses as an int is chosen, replaced by the first tab with a level-up red point. For
        // example, with tabs "1", "2" and "3" and a red point only on "2", tab 2 opens.
        int tabIndex = 0;
        if (GuShenData.LevelUpSelectGuShenId > -1)
        {
            tabIndex = GuShenData.LevelUpSelectGuShenId;
            GuShenData.LevelUpSelectGuShenId = -1;
        }
        else
        {
            for (int i = 0; i < m_GuShenTabList.transform.childCount; i++)
            {
                Transform tran = m_GuShenTabList.transform.GetChild(i);
                int id = 0;
                if (int.TryParse(tran.name, out id))
                {
                    if (i == 0)
                        tabIndex = id;
                    
                    if (GuShenData.CheckLevelUpRedPoint(id))
                    {
                        tabIndex = id;
                        break;
                    }
                }
            }
        }

        // The tab is looked up by a child name equal to the id. If no child has that name, no tab
        // is opened.
        Transform tran1 = m_GuShenTabList.transform.Find(tabIndex.ToString());
        if (tran1)
            OnGuShenTabClick(tran1.Find("InactiveBtn").gameObject);
    }

    /// <summary>
    /// 更新界面数据
    /// </summary>
    private void InitContent()
    {
        // Resets the panel to the non-auto state before rebuilding the list. UpdateUnitRedPoint
        // comes after InitEquipList because it walks the freshly filled m_UnitList.
        m_LevelNext.gameObject.SetActive(false);
        m_LevelArrow.SetActive(false);
        HideAttrListGo();
        m_StrengthenBtn.SetActive(true);
        m_AutoLevelUpStartBtn.SetActive(true);
        m_UnStrengthenBtn.SetActive(false);
        m_AutoLevelUpStopBtn.SetActive(false);
        ShowStarLevel(0);

        InitEquipList();
        UpdateUnitRedPoint();
    }

    /// <summary>
    /// 隐藏属性相关Go
    /// </summary>
    private void HideAttrListGo()
    {
        for (int i = 0; i < m_AttrList.Length; i++)
        {
            m_AttrList[i].SetActive(false);
        }

        for (int i = 0; i < m_AttrArrowList.Length; i++)
        {
            m_AttrArrowList[i].SetActive(false);
        }
    }

    /// <summary>
    /// 初始化组件列表
    /// </summary>
    private void InitEquipList()
    {
        // Grid children are reused by position, and extra ones are created from m_InfoPrefab. Each
        // child is renamed to its list position so clicks can be mapped back to m_UnitList.
        List<SMDOldGodItemUnit> itemUnitList = GetSortedList();//获取排好序的item列表
        int curComponent = 0;
        m_ComponentDic.Clear();
        m_UnitList.Clear();

        // With no qualifying items, the panel is hidden, both buttons are disabled, the bar reads
        // 0/0 and every grid child from index 0 is hidden.
        if (itemUnitList.Count == 0)
        {
            m_NoEquipLabel.SetActive(true);
            m_AttrPanel.SetActive(false);
            m_LevelUpBtn.isEnabled = false;
            m_AutoLevelUpBtn.isEnabled = false;
            m_RedPoint.SetActive(false);
            m_ExpValue.text = "0/0";
            m_ItemCtrl.gameObject.SetActive(false);
            m_ExpProgressBar.Set(0, true);
            m_ExpEffectObj.SetActive(false);
            UITool.SetChildActiveFalse(0,m_Grid.transform);
            return;
        }

        m_ItemCtrl.gameObject.SetActive(true);
        m_NoEquipLabel.SetActive(false);
        m_AttrPanel.SetActive(true);
        m_LevelUpBtn.isEnabled = true;
        m_AutoLevelUpBtn.isEnabled = true;
        
        for (int i = 0; i < itemUnitList.Count; i++)
        {
            SMDOldGodItemUnit unit = itemUnitList[i];
            GameObject go = UITool.GetOrCreateGo(i, m_Grid.transform, m_InfoPrefab);
            go.name = i.ToString();
            go.SetActive(true);
            UIEventListener.Get(go).onClick = OnItemClick;
            GuShenLevelUpInfo levelInfo = CheckAndAddComp<GuShenLevelUpInfo>(go);
            if (levelInfo == null)
                continue;
            FB_OldGodItemBase config =
                FB_OldGodItemBaseProvider.Instance.GetDataById(unit.Id);
            if (config == null)
                continue;
            if (!m_ComponentDic.ContainsKey(config.Component))
            {
                m_ComponentDic.Add(config.Component, go);
            }

            levelInfo.InitData(unit);
            m_UnitList.Add(levelInfo);
            if (i == 0)
                curComponent = config.Component;
        }

        // Hides grid children left over from a tab that had more items.
        UITool.SetChildActiveFalse(itemUnitList.Count, m_Grid.transform);
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();
        // A pending component hint from the data pool selects that component's item. OnItemClick
        // clears the hint after scrolling to it. Otherwise the first sorted item is selected.
        if (GuShenData.LevelUpSelectComponent != -1)
        {
            OnItemClick(m_ComponentDic[GuShenData.LevelUpSelectComponent]);
        }
        else
        {
            OnItemClick(m_ComponentDic[curComponent]);
        }
    }

    /// <summary>
    /// 装备排序
    /// </summary>
    /// <returns>已经排好序的装备列表</returns>
    private List<SMDOldGodItemUnit> GetSortedList()
    {
        // Sorts the tab's equipment by component, then keeps only components accepted by
        // IsEGuShenComponent that have a current level-up config. Items with a next level come
        // first and maxed items go last, each group keeping component order. For example,
        // components 1, 2 and 3 with 2 maxed give the order 1, 3, 2.
        m_EquipList.Clear();
        m_SortItemUnitList.Clear();
        m_MaxLevelList.Clear();

        m_EquipList.AddRange(GuShenData.GetEquipListById(m_CurGuShenId));
        m_EquipList.Sort(GuShenData.CompareToByComponent);
        
        // Both lists start as the same snapshot of strength levels by component. ShowLevelUpEffect
        // plays level effects only once NewLevelList gets ahead of OldLevelList.
        OldLevelList.Clear();
        NewLevelList.Clear();
        OldLevelList.AddRange(GuShenData.GetStrengthenLevelListById(m_CurGuShenId));
        NewLevelList.AddRange(GuShenData.GetStrengthenLevelListById(m_CurGuShenId));
        
        for (int i = 0; i < m_EquipList.Count; i++)
        {
            SMDOldGodItemUnit unit = m_EquipList[i];
            FB_OldGodItemBase config = FB_OldGodItemBaseProvider.Instance.GetDataById(unit.Id);
            if (config != null && GuShenData.IsEGuShenComponent(config.Component))
            {
                int levelUpId = GuShenData.GetLevelUpIdByBaseConfig(config);
                if (FB_OldGodItemLevelUpProvider.Instance.GetDataById(levelUpId) != null)
                {
                    if (FB_OldGodItemLevelUpProvider.Instance.GetDataById(levelUpId + 1) != null)
                    {
                        m_SortItemUnitList.Add(unit);
                    }
                    else
                    {
                        m_MaxLevelList.Add(unit);
                    }
                }
             
            }
        }
        
        m_SortItemUnitList.AddRange(m_MaxLevelList);
        return m_SortItemUnitList;
    }

    /// <summary>
    /// 展示属性功能
    /// </summary>
    /// <param name="index">网格逻辑脚本索引</param>
    private void ShowAttrPanel(int index)
    {
        // Shows the item at a position in m_UnitList: the level, the cost, the current and next
        // attributes, and the button state. It also stores the animation targets m_NowExp,
        // m_NeedExp and m_NowLevel without touching the Old values.
        if (index < 0 || index >= m_UnitList.Count)
            return;
        CurIndex = index;
        if (m_UnitList[CurIndex].CurUnit == null)
            return;

        CurItem = m_UnitList[CurIndex].CurUnit;
        if (CurItem == null) return;
        FB_OldGodItemBase config = FB_OldGodItemBaseProvider.Instance.GetDataById(CurItem.Id);
        if (config == null) return;
        CurComponent = config.Component;//记录所选component
        // The next level's config is read at levelUpId + 1, so consecutive ids are treated as
        // consecutive levels here and in the other methods.
        int currentLevel = GuShenData.GetStrengthenLevelByComponent(m_CurGuShenId, CurComponent);
        int levelUpId = GuShenData.GetLevelUpIdByBaseConfig(config);
        FB_OldGodItemLevelUp currentLevelUpConfig = FB_OldGodItemLevelUpProvider.Instance.GetDataById(levelUpId);
        if (currentLevelUpConfig == null) return;
        
        m_ItemCtrl.ChangeItem(CurItem);
        m_ItemCtrl.SetNewTitle(false);
        m_ItemCtrl.IsShowStarRoot(false);
        m_ItemCtrl.ShowQualityEffect(false);
        ShowStarLevel(CurItem.StarCount);

        m_UnitList[index].RefreshLevelLabel(currentLevel, false);
        m_LevelCurrent.text = currentLevel.ToString();
        HideAttrListGo();

        // If the player has less than PerTimeMoneyCost, auto mode stops and the owned amount is
        // tinted with an NGUI color tag. For example, having 30 of 50 gives
        // "[FF5D6B]30[-][53C7FF]/50[-]".
        UIManager.SetSprite(m_CostIcon, Utils.GetMoneyIcon((MONEYTYPE)currentLevelUpConfig.MoneyType), null);
        bool costEnough = true;
        long haveAmount = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(currentLevelUpConfig.MoneyType);
        int needAmount = currentLevelUpConfig.PerTimeMoneyCost;
        if (haveAmount < needAmount)
        {
            OnStopAutoLevelUpBtnClick();
            m_CostLabel.text = string.Format("[FF5D6B]{0}[-][53C7FF]/{1}[-]", haveAmount, needAmount);
            costEnough = false;
        }else
        {
            m_CostLabel.text = string.Format("[53C7FF]{0}[-][53C7FF]/{1}[-]", haveAmount, needAmount);
        }
        
        // Current attributes are written first. InitAttrAfter then fills the next-level columns of
        // the same rows.
        InitAttrBefore(currentLevelUpConfig);

        FB_OldGodItemLevelUp nextLevelUpconfig = FB_OldGodItemLevelUpProvider.Instance.GetDataById(levelUpId + 1);

        bool bCanLevelUp;
        // At the top level, auto mode stops, the arrows and next values are hidden, and the cost
        // label shows only the needed amount.
        if (nextLevelUpconfig == null)
        {
            bCanLevelUp = false;
            OnStopAutoLevelUpBtnClick();
            for (int i = 0; i < m_AttrArrowList.Length; i++)
            {
                m_AttrArrowList[i].SetActive(false);
            }

            for (int i = 0; i < m_AttrNextList.Length; i++)
            {
                m_AttrNextList[i].gameObject.SetActive(false);
            }

            m_CostLabel.text = string.Format("[53C7FF]{0}[-]", needAmount);
            m_LevelNext.gameObject.SetActive(false);
            m_LevelArrow.gameObject.SetActive(false);
            m_UnitList[index].RefreshLevelLabel(currentLevel, true);
        }
        else
        {
            bCanLevelUp = true;
            m_LevelNext.gameObject.SetActive(true);
            m_LevelNext.text = (currentLevel + 1).ToString();
            m_LevelArrow.GetComponent<TweenPosition>().ResetToBeginning();
            m_LevelArrow.SetActive(true);
            InitAttrAfter(nextLevelUpconfig);
            
            // These are targets for the bar animation. The experience comes from the data pool and
            // the amount per level is the current config's MoneyCost.
            m_NowExp = GuShenData.GetStrengthenExpByComponent(m_CurGuShenId, CurComponent);//记录最新经验值
            m_NeedExp = currentLevelUpConfig.MoneyCost;
            m_NowLevel = currentLevel;//记录最新等级
        }

        // The red point and the auto button need both enough money and a next level. The single
        // button is also kept disabled while auto mode runs.
        m_RedPoint.SetActive(costEnough & bCanLevelUp);
        if (bIsAuto == false)
        {
            m_LevelUpBtn.isEnabled = (costEnough && bCanLevelUp);
        }
        else
        {
            m_LevelUpBtn.isEnabled = false;
        }
        m_AutoLevelUpBtn.isEnabled = (costEnough && bCanLevelUp);
    }

    /// <summary>
    /// 展示升级品质
    /// </summary>
    /// <param name="_star"></param>
    private void ShowStarLevel(int _star = 0)
    {
        // Shows the first _star children of the star grid. With 0, all are hidden.
        for (int i = 0; i < m_ItemStarLevel.transform.childCount; i++)
        {
            m_ItemStarLevel.transform.GetChild(i).gameObject.SetActive(i < _star);
        }
        
        m_ItemStarLevel.Reposition();
    }
    
    /// <summary>
    /// 当前属性
    /// </summary>
    private void InitAttrBefore(FB_OldGodItemLevelUp levelupData)
    {
        // Rows are filled compactly: entries with a negative id or value are skipped and take no
        // row. For example, entries (5,100), (-1,0) and (7,20) fill rows 0 and 1. The id serves
        // both as a dictionary string id and as an EPropertyType.
        int index = 0;
        for (int i = 0; i < levelupData.BaseAttrIdListLength; i++)
        {
            int attrId = levelupData.GetBaseAttrIdList(i);
            int attrValue = levelupData.GetBaseAttrValueList(i);

            if (attrId <= -1 || attrValue <= -1)
                continue;
            
            m_AttrList[index].SetActive(true);
            m_AttrNameList[index].gameObject.SetActive(true);
            m_AttrNameList[index].text = GuShenData.FormatStringAttrName(StrDictionary.GetClientDictionaryString(attrId)) + ":";
            UIManager.SetLabel(m_AttrCurrentList[index], UIManager.GetAttrValueTxt(attrValue, (EPropertyType) attrId));
            index++;
        }
    }
        
    /// <summary>
    /// 下一级属性
    /// </summary>
    private void InitAttrAfter(FB_OldGodItemLevelUp levelUpNext)
    {
        // Uses the same skipping rule as InitAttrBefore, so a next value lands on the row of the
        // matching current value when both configs skip the same entries.
        int index = 0;
        for (int i = 0; i < levelUpNext.BaseAttrIdListLength; i++)
        {
            int attrId = levelUpNext.GetBaseAttrIdList(i);
            int attrValue = levelUpNext.GetBaseAttrValueList(i);

            if (attrId <= -1 || attrValue <= -1)
                continue;
            
            m_AttrArrowList[index].GetComponent<TweenPosition>().ResetToBeginning();
            m_AttrArrowList[index].SetActive(true);
            m_AttrNextList[index].gameObject.SetActive(true);
            UIManager.SetLabel(m_AttrNextList[index], UIManager.GetAttrValueTxt(attrValue, (EPropertyType) attrId));
            index++;
        }
    }

    /// <summary>
    /// 经验进度条，强化材料 等级演示
    /// </summary>
    private void UpdateExpBarEffect()
    {
        // The sound plays on every animated frame. While the shown level is below the target,
        // crossing m_OldNeedExp resets experience to 0, raises the level and plays the effects.
        // For example, level 3 at 400/500 moving to level 4 at 100/600 runs to 500, switches to
        // level 4 at 0, then stops at 100.
        if (!ShowExpProgress)
            return;

        GameManager.gameManager.SoundManager.PlaySoundEffect(22023);
        
        //升级动画表现
        bool bNeedToLevelUp = m_OldLevel < m_NowLevel;
        m_OldExp += Mathf.Max(1,Convert.ToInt32(m_Speed * Time.deltaTime));
        
        if(bNeedToLevelUp && m_OldExp >= m_OldNeedExp)
        {
            m_OldExp = 0;
            m_OldLevel++;
            m_OldNeedExp = m_NeedExp;
            m_Speed = m_NeedExp * 3f;
            ShowLevelUpEffect();
            if (m_OldLevel >= m_NowLevel)
                bNeedToLevelUp = false;  
        }
        
        // The label shows m_NeedExp, the target level's cost, even while the bar still animates
        // the old level.
        float newValue = (float)m_OldExp / (float)(m_OldNeedExp);
        newValue = Mathf.Clamp01(newValue);
        m_ExpProgressBar.Set(newValue);
        UIManager.SetLabel(m_ExpValue, m_OldExp + "/" + m_NeedExp);
        m_ExpEffectObj.SetActive(newValue>float.Epsilon);
        
        // Once the shown level and experience reach the target, UpdateExpData snaps the bar to the
        // stored data. In auto mode the next request is sent, which continues the loop.
        if(bNeedToLevelUp == false && m_OldExp >= m_NowExp)
        {
            UpdateExpData(CurIndex);
            if (bIsAuto == true)
            {
                ConfirmLevelUp();
            }
        }
    }
    
    /// <summary>
    /// 刷新经验值与等级
    /// </summary>
    /// <param name="index">当前图标的网格逻辑脚本索引</param>
    private void UpdateExpData(int index)
    {
        // Stops the animation and sets both the old and target values to the stored data, so
        // nothing is pending. At the top level the bar is full and shows a dictionary string.
        // Otherwise, for example, experience 150 with cost 600 gives 0.25, the label "150/600" and
        // a speed of 1800. With a cost of 0 the bar is left as it was.
        if (index < 0 || index >= m_UnitList.Count)
            return;
        
        if (m_UnitList[index].CurUnit == null)
            return;
        
        FB_OldGodItemBase config =
            FB_OldGodItemBaseProvider.Instance.GetDataById(m_UnitList[index].CurUnit.Id);
        if (config == null)
            return;
        int levelUpId = GuShenData.GetLevelUpIdByBaseConfig(config);
        FB_OldGodItemLevelUp currentLevelUpConfig = FB_OldGodItemLevelUpProvider.Instance.GetDataById(levelUpId);
        if (currentLevelUpConfig == null)
            return;
        
        ShowExpProgress = false;
        if (FB_OldGodItemLevelUpProvider.Instance.GetDataById(levelUpId + 1) == null)
        {
            m_ExpProgressBar.Set(1, true);
            m_ExpValue.text = StrDictionary.GetClientDictionaryString(1663014);
            m_ExpEffectObj.SetActive(true);
            return;
        }
        
        //记录老的经验值 和等级
        m_OldExp = GuShenData.GetStrengthenExpByComponent(m_CurGuShenId, config.Component);
        m_NowExp = GuShenData.GetStrengthenExpByComponent(m_CurGuShenId, config.Component);
        m_OldNeedExp = currentLevelUpConfig.MoneyCost;
        m_NeedExp = currentLevelUpConfig.MoneyCost;
        m_OldLevel = GuShenData.GetStrengthenLevelByComponent(m_CurGuShenId, config.Component);
        m_NowLevel = GuShenData.GetStrengthenLevelByComponent(m_CurGuShenId, config.Component);
        
        //刷新经验值
        if (m_NeedExp != 0)
        {
            float progress = (float)m_NowExp / (float)m_NeedExp;
            m_ExpProgressBar.value = progress;
            m_ExpValue.text = m_NowExp + "/" + m_NeedExp;
            m_Speed = currentLevelUpConfig.MoneyCost * 3f;
            m_ExpEffectObj.SetActive(progress>float.Epsilon);
        }
    }

    /// <summary>
    /// 播放等级特效
    /// </summary>
    private void ShowLevelUpEffect()
    {
        // The button glow plays only outside auto mode. The level effects play only when
        // NewLevelList is above OldLevelList, and OldLevelList is then updated so each gain plays
        // once.
        if (!bIsAuto)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/" + m_EffectName1, m_BtnEffectPoint, 0, m_EffectName1,2000);
        }
        if (CurComponent <= 0)
            return;
        int oldLevel = OldLevelList[CurComponent - 1];
        int newLevel = NewLevelList[CurComponent - 1];
        if(newLevel > oldLevel)
        {
            OldLevelList[CurComponent - 1] = newLevel;
            EffectManager.Instance.CreateEffect("WSUIeffect/" + m_ExpBarEffectName, m_ExpEffect, 0, m_ExpBarEffectName,1000);
            EffectManager.Instance.CreateEffect("WSUIeffect/" + m_EffectName2, m_LevelEffect, 0, m_EffectName2,1000);
            EffectManager.Instance.CreateEffect("WSUIeffect/" + m_EffectName3, m_ItemEffect, 0, m_EffectName3,1000);
            
            if(CurItem == null)
                return;
            FB_OldGodItemBase config =
                FB_OldGodItemBaseProvider.Instance.GetDataById(CurItem.Id);
            if (config == null)
                return;
            
            // An attribute effect plays on every row that InitAttrBefore made active.
            for (int i = 0; i < m_AttrList.Length; i++)
            {
                if (m_AttrList[i].activeSelf)
                {
                    EffectManager.Instance.CreateEffect("WSUIeffect/" + m_EffectName2, m_AttrEffectList[i], 0, m_EffectName2,1000);
                }
            }
        }
    }
    
    #endregion
    
    #region Refresh

    /// <summary>
    /// 刷新组件列表红点
    /// </summary> 
    private void UpdateUnitRedPoint()
    {
        // Each entry's red point is set when a next-level config exists and owned money covers
        // PerTimeMoneyCost. bIsMaxLevel holds the next-level check.
        for (int i = 0; i < m_UnitList.Count; i++)
        {
            GuShenLevelUpInfo info = m_UnitList[i];
            if (info == null)
                continue;
            SMDOldGodItemUnit unit = info.CurUnit;
            if (unit == null)
                continue;
            FB_OldGodItemBase config = FB_OldGodItemBaseProvider.Instance.GetDataById(unit.Id);
            if (config == null)
                continue;
            int levelUpId = GuShenData.GetLevelUpIdByBaseConfig(config);
            FB_OldGodItemLevelUp levelUpConfig = FB_OldGodItemLevelUpProvider.Instance.GetDataById(levelUpId);
            if (levelUpConfig == null)
                continue;
            bool bIsMaxLevel = FB_OldGodItemLevelUpProvider.Instance.GetDataById(levelUpId + 1) != null;
            long haveAmount = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(levelUpConfig.MoneyType);
            int needAmount = levelUpConfig.PerTimeMoneyCost;
            bool bEnough = haveAmount >= needAmount;
            info.SetRedPoint(bIsMaxLevel && bEnough);
        }
    }

    /// <summary>
    /// 刷新等级
    /// </summary>
    /// <param name="EquipLevel"></param>
    private void UpdateEffect(int EquipLevel)
    {
        // Stores the server's new level for the selected component, which ShowLevelUpEffect
        // compares against OldLevelList.
        NewLevelList[CurComponent - 1] = EquipLevel;
    }
    
    /// <summary>
    /// 刷新页签当前状态
    /// </summary>
    private void UpdateGuShenTabState()
    {
        // Each tab child's name must be an integer id. The active and inactive buttons are swapped
        // by comparing it with m_CurGuShenId.
        for (int i = 0; i < m_GuShenTabList.transform.childCount; i++)
        {
            Transform tran = m_GuShenTabList.transform.GetChild(i);
            if (!tran)
                continue;
            tran.Find("ActivityBtn").gameObject.SetActive(int.Parse(tran.name) == m_CurGuShenId);
            tran.Find("InactiveBtn").gameObject.SetActive(int.Parse(tran.name) != m_CurGuShenId);
        }
    }

    /// <summary>
    /// 刷新页签红点
    /// </summary>
    private void UpdateGuShenTabRedPoint()
    {
        for (int i = 0; i < m_GuShenTabList.transform.childCount; i++)
        {
            Transform tran = m_GuShenTabList.transform.GetChild(i);
            if (!tran)
                continue;
            // The red point of each tab comes from CheckLevelUpRedPoint for that tab's id,
            // whatever tab is open.
            tran.Find("RedPoint").gameObject.SetActive(GuShenData.CheckLevelUpRedPoint(int.Parse(tran.name)));
        }
    }
    #endregion
    
    #region Response
    
    /// <summary>
    /// 升级成功
    /// </summary>
    /// <param name="vMsg"></param>
    private void OnLevelUpSuccess(GC_OldGodItemLevelUp_Ret vMsg)
    {
        // Tab red points refresh for any tab. The rest runs only when the reply's component is the
        // selected one. ShowAttrPanel stores the new targets and UpdateEffect records the new
        // level before ShowExpProgress starts the animation, so the first level crossing already
        // sees the new level.
        if(vMsg == null)
            return;
        
        UpdateGuShenTabRedPoint();
        if (vMsg.GodId != m_CurGuShenId)
            return;
        
        for (int i = 0; i < m_EquipList.Count; i++)
        {
            SMDOldGodItemUnit unit = m_EquipList[i];
            if (unit == null)
                continue;

            FB_OldGodItemBase config = FB_OldGodItemBaseProvider.Instance.GetDataById(unit.Id);
            if (config == null)
                continue;
            if (vMsg.Component != config.Component)
                continue;
            
            if (config.Component != CurComponent)
                break;

            ShowAttrPanel(CurIndex);
            UpdateUnitRedPoint();
            UpdateEffect(vMsg.Level); 
            ShowExpProgress = true;
            return;
        }
    }

    
    /// <summary>
    /// 古神页签点击
    /// </summary>
    private void OnGuShenTabClick(GameObject go)
    {
        // Reads the tab id from the parent name. CurComponent and the animation are reset. The
        // previous highlight is cleared before InitEquipList clears m_UnitList.
        int index = 0;
        if (int.TryParse(go.transform.parent.name, out index))
        {
            if (index == m_CurGuShenId)
                return;
            m_CurGuShenId = index;
            CurComponent = 0;
            ShowExpProgress = false;

            if (m_LastIndex >=0)
            {
                m_UnitList[m_LastIndex].SetClickState();
                m_LastIndex = -1;
            }
            
            InitContent();
            UpdateGuShenTabState();
        }
    }
    
    /// <summary>
    /// 强化按钮点击
    /// </summary>
    public void OnLevelUpBtnClick()
    {
        // Only sends the request; all visible feedback follows from the success event.
        ConfirmLevelUp();
    }
    
    
    /// <summary>
    /// 组件点击
    /// </summary>
    public void OnItemClick(GameObject go)
    {
        // Stops auto mode first, so choosing another item ends the loop. With a pending component
        // hint, the list scrolls 90 units per position. ShowAttrPanel sets the targets, then
        // UpdateExpData snaps the bar to them and cancels any animation.
        OnStopAutoLevelUpBtnClick();
        int index = -1;
        if (int.TryParse(go.name, out index))
        {
            if (index <0 || index >= m_UnitList.Count)
            {
                return;
            }
            if (m_LastIndex >=0 )
            {
                m_UnitList[m_LastIndex].SetClickState();
            }
            if (GuShenData.LevelUpSelectComponent != -1)
            {
                UIManager.SetScrollViewOffset(m_ScrollView, index*90 , true, 0.0f);
                GuShenData.LevelUpSelectComponent = -1;
            }
            m_UnitList[index].SetClickState();
            m_LastIndex = index;
            ShowAttrPanel(index);
            UpdateExpData(index);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        }
    }

    /// <summary>
    /// 开始自动升级
    /// </summary>
    public void OnStartAutoLevelUpBtnClick()
    {
        // Sends the first request right away. Later requests come from UpdateExpBarEffect when
        // each animation ends.
        bIsAuto = true;
        m_LevelUpBtn.isEnabled = false;
        m_AutoLevelUpStartBtn.gameObject.SetActive(false);
        m_AutoLevelUpStopBtn.gameObject.SetActive(true);
        ConfirmLevelUp();
    }
    
    /// <summary>
    /// 停止自动升级
    /// </summary>
    public void OnStopAutoLevelUpBtnClick()
    {
        // Re-enables the single button without conditions; ShowAttrPanel recalculates it from the
        // cost and the next level when it runs.
        bIsAuto = false;
        m_LevelUpBtn.isEnabled = true;
        m_AutoLevelUpStartBtn.gameObject.SetActive(true);
        m_AutoLevelUpStopBtn.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// 强化请求
    /// </summary>
    private void ConfirmLevelUp()
    {
        // Sends the open tab's id and CurComponent. The outcome arrives through
        // Event_GuShenLevelUpSuccess, which OnLevelUpSuccess handles.
        if(CurItem == null)
            return;
        
        CG_OldGodItemLevelUp_Ask vMsg = new CG_OldGodItemLevelUp_Ask();
        vMsg.GodId = m_CurGuShenId;
        vMsg.Component = CurComponent;
        NetworkSystem.Instance.SendMessage(vMsg);
    }

    #endregion
}
