/*
 * Drives the panel where the player browses ShenShou units, views a unit's five equipment slots,
 * attributes and skills, selects or unselects units up to a purchasable cap, and opens a bag view
 * to equip items. Awake binds widgets by position from the attribute list, wires clicks, clones
 * the slot effects, picks the first unit to show and registers data events. Most paths end in the
 * same refresh over CurId: InitLeftList, InitEquipPanel, InitAttrPanel and UpdateRedPoint, all
 * reading ShenShouData from the player data pool. Select, unequip and cap requests only send
 * network messages, and the event handlers registered in HandelOnEnable redraw the panel when data
 * changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class ShenShouUnitUILogic : ComponentBase
{
    //控件
    private GameObject ShenShouUnit;
    private UIGrid UnitList;
    private UIScrollView ScrollView;
    /// <summary>
    /// Main-panel slot controls. Index i shows the equipment whose table Component equals i + 1, so
    /// slot 0 holds component 1 and slot 4 holds component 5.
    /// </summary>
    ShenShouItemCtrl[] EquipList = new ShenShouItemCtrl[5];
    private GrayUISprite Icon;
    private UILabel SelectCount;
    private GameObject FullSelectBg;
    private GameObject UnFullSelectBg;
    private UILabel EquipDesc;
    private Transform ActiveAttrList;
    private Transform InActiveAttrList;
    private UIGrid SkillList;
    private GameObject SkillUnit;
    private UIButton SelectBtn;
    private GameObject UnSelectBtn;
    private GameObject BagRedPoint;
    private GameObject SelectRedPoint;

    private GameObject AddSelectCountPanel;
    private UILabel AddSelectDesc;
    private UIItemCtrl AddSelectItem;
    private UIButton AddSelectBtn;

    private GameObject BagPanel;
    /// <summary>
    /// Bag-view copy of the five slots with the same index-to-component rule as EquipList. Their
    /// SetItem callback is OnSelectCompoent rather than OnNullBtnClick.
    /// </summary>
    private ShenShouItemCtrl[] BagEquipList = new ShenShouItemCtrl[5];
    private GrayUISprite BagIcon;
    private UILabel BagDesc;
    private WrapScrollViewContent BagItemList;
    private GameObject BagItemUnit;
    private UIScrollView QualityScrollView;
    private Transform QualityMaskList;
    private UILabel BagQuality;
    private GameObject SelectQualityPanel;
    private Transform StarMaskList;
    private UIScrollView StarScrollView;
    private UILabel BagStarCount;
    private GameObject SelectStartCountPanel;
    private UIButton QuickUnEquipBtn;

    // 穿戴特效
    private GameObject EquipEffectPrefab;
    /// <summary>
    /// Parents for the per-slot equipped effects. Awake clones EquipEffectPrefab under each one, so
    /// InitBind must bind all five entries first.
    /// </summary>
    private Transform[] EquipEffectParent = new Transform[5];
    private Transform SelectEffectParent;
    private GameObject ActiveEffectPrefab;

    // 背包特效
    private GameObject BagEquipEffectPrefab;
    private GameObject BagquipEffectNormalPrefab = new GameObject();
    /// <summary>
    /// Each bag slot parent receives two clones, a highlight effect and a normal effect.
    /// ShowBagEffect and ShowBagActiveEffect keep at most one of each pair switched on.
    /// </summary>
    private Transform[] BagEquipEffectParent = new Transform[5];
    private Transform BagSelectEffectParent;
    private Transform BagActiveEffectParent;
    private GameObject BagActiveEffectPrefab;
    private GameObject ActiveEffect;
    private GameObject BagActiveEffect;
    AttributeList m_attrlist;
    private GameObject m_qualityArrow;
    private GameObject m_qualityArrowOpened;
    private GameObject m_starArrow;
    private GameObject m_starArrowOpened;
    
    //数据
    private int CurId = -1;
    /// <summary>
    /// Bag filters parsed from the clicked option's name. Any value of 0 or below disables that
    /// filter in ResetBagItemPanel, and ShowBagPanel resets both to -1.
    /// </summary>
    private int QualityMask = -1;
    private int StarMask = -1;
    
    /// <summary>
    /// Component number of the bag slot last clicked through OnSelectCompoent. When above 0,
    /// SortBagItem lifts items of that component to the top. It starts at -1, and ShowBagPanel does
    /// not reset it.
    /// </summary>
    private int CurSelectComponent = -1;
    /// <summary>
    /// Filtered and sorted bag contents, rebuilt from ShenShouBagList on each ResetBagItemPanel
    /// call.
    /// </summary>
    private List<SMDShenShouItem> BagList = new List<SMDShenShouItem>();
    private GameObject[] EquipEffect = new GameObject[5];
    private GameObject[] BagEquipEffect = new GameObject[5];
    private GameObject[] BagEquipEffectNormal = new GameObject[5];
    /// <summary>
    /// Read from the player data pool on every access, so handlers see whatever the pool holds when
    /// they run.
    /// </summary>
    private ShenShouData ShenShouData{get{return GameManager.gameManager.PlayerDataPool.ShenShouData;}}
    /// <summary>
    /// Index of the last unit handled by OnShenShouUnitBtnClick, used to ignore repeat clicks.
    /// OnEnable resets it to -1 so a click on the same unit is processed again.
    /// </summary>
    private int m_lastSelectShenShouIndex = -1;
    int m_BitNum = 0;
    UIButton m_addSelectCountBtn;
    /// <summary>
    /// Set-up order matters here. InitBind fills the widget fields that InitClick and the effect
    /// loops read. InitLeftList must create the unit buttons before one is looked up by name and
    /// clicked. Awake also registers events and calls Start itself.
    /// </summary>
    public override void Awake()
    {
        // Display flag bits passed to AddSelectItem.ChangeItem when ShowAddSelectPanel shows the
        // unlock item.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(8001); // 物品显示属性 战魂等级

        InitBind();
        InitClick();
        //装备激活特效
        for (int i=0; i<EquipEffect.Length; ++i)
        {
            // Each slot gets its own inactive copy of the effect, and InitEquipPanel switches the
            // copies on for filled slots.
            EquipEffect[i] = UnityEngine.Object.Instantiate(EquipEffectPrefab, EquipEffectParent[i].transform) as GameObject;
            EquipEffect[i].SetActive(false);
        }
        // One shared effect under the select anchor, restarted by OnSelectorUnSelect when a unit
        // becomes selected.
        ActiveEffect = UnityEngine.Object.Instantiate(ActiveEffectPrefab, SelectEffectParent) as GameObject;
        ActiveEffect.SetActive(false);
        for (int i = 0; i < BagEquipEffect.Length; ++i)
        {
            BagEquipEffect[i] = UnityEngine.Object.Instantiate(BagEquipEffectPrefab, BagEquipEffectParent[i].transform) as GameObject;
            BagEquipEffect[i].SetActive(false);
            BagEquipEffectNormal[i] = UnityEngine.Object.Instantiate(BagquipEffectNormalPrefab, BagEquipEffectParent[i].transform) as GameObject;
            BagEquipEffectNormal[i].SetActive(false);
        }
        // Switched on by OnEquipOrUnEquip when the bag slots go from incomplete to fully equipped.
        BagActiveEffect = UnityEngine.Object.Instantiate(BagActiveEffectPrefab, BagSelectEffectParent) as GameObject;
        
        BagActiveEffect.SetActive(false);

        //设置初始数据
        CurId = GetInitCurId();
        InitLeftList();
        // Falls back to the first button if no child carries CurId as its name. The click handler
        // then parses that button's name back into CurId.
        GameObject willShowGo = UnitList.transform.GetChild(0).gameObject;
        var trans = UnitList.transform.Find(CurId.ToString());
        if(trans != null)
        {
            willShowGo = trans.gameObject;
        }
        // Sets CurId, highlights the button and runs the first equip, attribute and red-point
        // refresh.
        OnShenShouUnitBtnClick(willShowGo);

        HandelOnEnable();
        // Start is private and is called here at the end of Awake, after the events are
        // registered.
        Start();
    }

    private void Start() 
    {
        BagPanel.SetActive(false);

        // Reopens the add-count panel when the cached UI value ends in 1.
        // OnShowAddSelectCountBtnClick stores 11 for this, and 11 % 10 is 1.
        if(UIManager.GetCacheUIInfo() % 10 == 1)
        {
            OnShowAddSelectCountBtnClick(null);
        }

    }
    /// <summary>
    /// Registered once from Awake. Each pair has a matching UnRegisterEvent in OnDestroy, so both
    /// lists must change together.
    /// </summary>
    void HandelOnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_AddorDeleteShenShouItem, OnAddorDeleteShenShouItem);
        CEventManager.Instance.RegisterEvent<long, bool, int>(EEventType.Event_EquipShenShouItem, OnEquipOrUnEquip);
        CEventManager.Instance.RegisterEvent(EEventType.Event_QuickUnEquipShenShou, OnQuickUnEquip);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SelectShenShou, OnSelectorUnSelect);
        CEventManager.Instance.RegisterEvent(EEventType.Event_AddShenShouSelectCount, OnAddShenShouMaxSelectCount);
        // The add-count panel can also be opened by event. The handler takes the same GameObject
        // parameter as the button click and ignores it.
        CEventManager.Instance.RegisterEvent<GameObject>(EEventType.Event_ShowAddShenShouSelectCountPanel,OnShowAddSelectCountBtnClick);
    }

    /// <summary>
    /// Handle of the delayed RefreshEquipAfterSelect coroutine, kept so a unit switch or OnDisable
    /// can stop it.
    /// </summary>
    UnityEngine.Coroutine m_UnitEffectCor = null;
    public override void OnEnable()
    {
        // Clearing the last index lets a click on the current unit run again. The right side is
        // redrawn for CurId from current data.
        m_lastSelectShenShouIndex = -1;
        ActiveEffect.SetActive(false);
        InitEquipPanel();
        InitAttrPanel();
        UpdateRedPoint();
    }

    public override void OnDisable()
    {
        // Stops a pending delayed equip refresh so it does not run while the panel is hidden.
        if(m_UnitEffectCor != null)
        {
            StartCoroutineManager.inst.StopCor(m_UnitEffectCor);
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_AddorDeleteShenShouItem, OnAddorDeleteShenShouItem);
        CEventManager.Instance.UnRegisterEvent<long, bool, int>(EEventType.Event_EquipShenShouItem, OnEquipOrUnEquip);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_QuickUnEquipShenShou, OnQuickUnEquip);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SelectShenShou, OnSelectorUnSelect);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_AddShenShouSelectCount, OnAddShenShouMaxSelectCount);
        CEventManager.Instance.UnRegisterEvent<GameObject>(EEventType.Event_ShowAddShenShouSelectCountPanel,OnShowAddSelectCountBtnClick);
        ActiveEffect.SetActive(false);
    }

    

    void InitClick()
    {
        List<UIButton> arrayBtn = m_attrlist.m_lstUIButton;
        // Buttons are taken by position in the attribute list. Index 1 is also kept in
        // m_addSelectCountBtn because ResetSelectCount hides it once the cap reaches 10.
        m_addSelectCountBtn = arrayBtn[1];
        UIEventListener.Get(m_addSelectCountBtn.gameObject).onClick = OnShowAddSelectCountBtnClick;
        UIEventListener.Get(arrayBtn[2].gameObject).onClick = OnSkillBtnClick;
        UIEventListener.Get(arrayBtn[3].gameObject).onClick = OnSelectBtnClick;
        UIEventListener.Get(arrayBtn[4].gameObject).onClick = OnUnSelectBtnClick;
        UIEventListener.Get(arrayBtn[5].gameObject).onClick = OnShowBagBtnClick;
        UIEventListener.Get(arrayBtn[6].gameObject).onClick = OnQuickUnEquipBtnClick;
	    
        UIEventListener.Get(arrayBtn[7].gameObject).onClick = OnCloseAddSelectBtnClick;
        UIEventListener.Get(arrayBtn[8].gameObject).onClick = OnAddSelectCountBtnClick;

        UIEventListener.Get(arrayBtn[9].gameObject).onClick = OnCloseBagPanelBtnClick;        
        UIEventListener.Get(arrayBtn[10].gameObject).onClick = OnShowQualityBtnClick;
        // Six quality options and four star options are wired by child position, and each child's
        // name is parsed as the filter value. The Find("-1") calls in ShowBagPanel expect one
        // child named -1 in each list.
        for (int i =0;i< 6;i++)
        {
            UIEventListener.Get(QualityMaskList.GetChild(i).gameObject).onClick = OnQualityBtnClick;
        }
        UIEventListener.Get(arrayBtn[11].gameObject).onClick = OnCloseQualityBtnClick;
        UIEventListener.Get(arrayBtn[12].gameObject).onClick = OnShowStarCountBtnClick;
        for(int i = 0;i< 4;i++)
        {
            UIEventListener.Get(StarMaskList.GetChild(i).gameObject).onClick = OnStarCountBtnClick;
        }
        UIEventListener.Get(arrayBtn[13].gameObject).onClick = OnCloseStarCountBtnClick;
        UIEventListener.Get(arrayBtn[14].gameObject).onClick = OnGetPathBtnClick;
    }
    void InitBind()
    {
        // Indices refer to the order of objects in the attribute list, and several positions are
        // not read here. Inserting or removing an entry there shifts every later binding.
        m_attrlist = GetAttrList();
        List<GameObject> arrayGo = m_attrlist.m_lstGameObj;

        ShenShouUnit = arrayGo[0];
        UnitList = arrayGo[1].GetComponent<UIGrid>();
        ScrollView = arrayGo[2].GetComponent<UIScrollView>();
	    
        EquipList[0] = CheckAndAddComp<ShenShouItemCtrl>(arrayGo[3]);
        EquipList[1] = CheckAndAddComp<ShenShouItemCtrl>(arrayGo[4]);
        EquipList[2] = CheckAndAddComp<ShenShouItemCtrl>(arrayGo[5]);
        EquipList[3] = CheckAndAddComp<ShenShouItemCtrl>(arrayGo[6]);
        EquipList[4] = CheckAndAddComp<ShenShouItemCtrl>(arrayGo[7]);
        Icon = arrayGo[8].GetComponent<GrayUISprite>();
        SelectCount = arrayGo[9].GetComponent<UILabel>();
        FullSelectBg = arrayGo[10];
        UnFullSelectBg = arrayGo[11];
        EquipDesc = arrayGo[12].GetComponent<UILabel>();
        ActiveAttrList = arrayGo[13].transform;
        InActiveAttrList = arrayGo[14].transform;
        SkillList = arrayGo[15].GetComponent<UIGrid>();
        SkillUnit = arrayGo[16];
        SelectBtn = arrayGo[17].GetComponent<UIButton>();
        UnSelectBtn = arrayGo[18];
        BagRedPoint = arrayGo[19];
        SelectRedPoint = arrayGo[20];

        AddSelectCountPanel = arrayGo[21];
        AddSelectDesc = arrayGo[22].GetComponent<UILabel>();
        AddSelectItem = CheckAndAddComp<UIItemCtrl>(arrayGo[23]);
        AddSelectBtn = arrayGo[24].GetComponent<UIButton>();

        BagPanel = arrayGo[25];
        BagEquipList[0] = CheckAndAddComp<ShenShouItemCtrl>(arrayGo[26]);
        BagEquipList[1] = CheckAndAddComp<ShenShouItemCtrl>(arrayGo[27]);
        BagEquipList[2] = CheckAndAddComp<ShenShouItemCtrl>(arrayGo[28]);
        BagEquipList[3] = CheckAndAddComp<ShenShouItemCtrl>(arrayGo[29]);
        BagEquipList[4] = CheckAndAddComp<ShenShouItemCtrl>(arrayGo[30]);
        BagIcon = arrayGo[31].GetComponent<GrayUISprite>();
        
        BagDesc = arrayGo[32].GetComponent<UILabel>();

        BagItemList = CheckAndAddComp<WrapScrollViewContent>(arrayGo[33]); 
        BagItemUnit = arrayGo[34];
        QualityScrollView = arrayGo[35].GetComponent<UIScrollView>();
        QualityMaskList = arrayGo[36].transform;
        BagQuality = arrayGo[37].GetComponent<UILabel>();
        SelectQualityPanel = arrayGo[38];
        StarMaskList = arrayGo[39].transform;
        StarScrollView = arrayGo[40].GetComponent<UIScrollView>();
        BagStarCount = arrayGo[41].GetComponent<UILabel>();
        SelectStartCountPanel = arrayGo[42];
        QuickUnEquipBtn = arrayGo[43].GetComponent<UIButton>();

        // Effect prefabs and their parents are bound here and cloned in Awake after InitBind
        // returns.
        EquipEffectPrefab = arrayGo[44];

        EquipEffectParent[0] = arrayGo[45].transform;
        EquipEffectParent[1] = arrayGo[46].transform;
        EquipEffectParent[2] = arrayGo[47].transform;
        EquipEffectParent[3] = arrayGo[48].transform;
        EquipEffectParent[4] = arrayGo[49].transform;

        SelectEffectParent = arrayGo[50].transform;
        ActiveEffectPrefab = arrayGo[52];

        BagEquipEffectParent[0] = arrayGo[54].transform;
        BagEquipEffectParent[1] = arrayGo[55].transform;
        BagEquipEffectParent[2] = arrayGo[56].transform;
        BagEquipEffectParent[3] = arrayGo[57].transform;
        BagEquipEffectParent[4] = arrayGo[58].transform;

        BagSelectEffectParent = arrayGo[59].transform;
        BagActiveEffectParent = arrayGo[61].transform;
        BagActiveEffectPrefab = arrayGo[62];

        m_qualityArrow = arrayGo[63];
        m_qualityArrowOpened = arrayGo[64];
        m_starArrow = arrayGo[65];
        m_starArrowOpened = arrayGo[66];

        BagEquipEffectPrefab = arrayGo[70];

        BagquipEffectNormalPrefab = arrayGo[75];
    }

    /// <summary>
    /// 增加或者删除了战魂时调用
    /// </summary>
    void OnAddorDeleteShenShouItem()
    {
        // The bag list is rebuilt only while the bag view is open. The left list keeps its scroll
        // position because bResetPos is false.
        if (BagPanel.activeSelf)
        {
            ResetBagItemPanel();
        }
        InitLeftList(false);
        InitEquipPanel();
        InitAttrPanel();
        UpdateRedPoint();
    }

    /// <summary>
    /// 穿上或者脱下战魂
    /// </summary>
    /// <param name="lGuid"></param>
    /// <param name="isUnEquip"></param>
    /// <param name="component"></param>
    void OnEquipOrUnEquip(long lGuid, bool isUnEquip, int component = -1)
    {
        // 背包的装备界面
        if (BagPanel.activeSelf)
        {
            // Computed before the refresh below, so it records whether all five bag slots held
            // items before this change. False means at least one slot was empty.
            bool isEffect = true;
            for(int i =0; i< BagEquipList.Length; i++)
            {
                if(BagEquipList[i].Item == null)
                {
                    isEffect = false;
                    break;
                }
            }

            // Equipping into a known slot plays a one-off effect on that slot. Component is
            // 1-based, so component 3 targets BagEquipList[2]. Unequips and a component of -1 or 0
            // skip it.
            if(isUnEquip == false && component > 0)
            {              
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_zs_02", BagEquipList[component-1].gameObject, 0, "WS_UI_zs_02");              
            }

            // With isEvent true, the slot effects show at once and the bag icon's gray state is
            // left for ShowBagActiveEffect.
            ResetBagEquipPanel(true, component);
            ResetBagItemPanel();
            if (isEffect == false)
            {
                // Going from an incomplete set to five or more equipped items counts as
                // completion. The sound plays, BagActiveEffect restarts by being toggled off and
                // on, and the icon is un-grayed after a delay.
                if (ShenShouData.GetShenShouUnitById(CurId) != null && ShenShouData.GetShenShouUnitById(CurId).Equipment.Count >= 5)
                {
                    GameManager.gameManager.SoundManager.PlaySoundEffect(23021);

                    BagActiveEffect.SetActive(false);
                    BagActiveEffect.SetActive(true);

                    StartCoroutineManager.inst.StartCoroutine(ShowBagActiveEffect());
                }
            }
        }

        // Runs whether or not the bag view is open, so the main panel and left list stay in step.
        InitLeftList(false);
        InitEquipPanel();
        InitAttrPanel();
        UpdateRedPoint();
    }
    IEnumerator ShowBagActiveEffect()
    {
        // Waits before swapping every bag slot from the highlight effect to the normal one and
        // clearing the bag icon's gray.
        yield return new WaitForSeconds(0.396f);
        BagIcon.ClearGray();
        for (int i = 0; i < BagEquipEffect.Length; i++)
        {
            BagEquipEffect[i].SetActive(false);
            BagEquipEffectNormal[i].SetActive(true);
        }
    }
    void OnQuickUnEquip()
    {
        // Same refresh as an add or delete, but the bag view is not touched.
        InitLeftList(false);
        InitEquipPanel();
        InitAttrPanel();
        UpdateRedPoint();
    }

    /// <summary>
    /// 选中或者取消选中战魂
    /// </summary>
    void OnSelectorUnSelect()
    {
        InitLeftList(false);
        InitAttrPanel();
        UpdateRedPoint();
        // The list and attributes refresh right away. When CurId has become selected, the combat
        // power delay is set to 0.5 seconds, ActiveEffect restarts and the equip panel refreshes
        // 0.2 seconds later. An unselect refreshes the equip panel at once.
        if(ShenShouData.IsSelect(CurId))
        {
            // 界面切换延时更换战魂
            GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.5f;
            // Toggling off and then on restarts the effect even if it was already active.
            ActiveEffect.SetActive(false);
            ActiveEffect.SetActive(true);
            // The handle lets OnShenShouUnitBtnClick and OnDisable cancel the delayed refresh.
            m_UnitEffectCor = StartCoroutineManager.inst.StartCoroutine(RefreshEquipAfterSelect());
        }
        else
        {
            InitEquipPanel();
        }
    }

    IEnumerator RefreshEquipAfterSelect()
    {
        yield return new WaitForSeconds(0.2f);
        InitEquipPanel();
    }

    /// <summary>
    /// 增加了战魂的选中数量
    /// </summary>
    void OnAddShenShouMaxSelectCount()
    {
        // Only the count label and the red points depend on the cap, so the rest of the panel is
        // not redrawn.
        ResetSelectCount();
        UpdateRedPoint();
        MessageTipManager.ShowTips(7118);
    }


    #region 左侧栏
    public void OnShenShouUnitBtnClick(GameObject go)
    {
        // Button names hold unit ids set by InitLeftList. A name that does not parse is ignored.
        int index = -1;
        if (!int.TryParse(go.name, out index))
        {
            return;
        }
        
        // A second click on the unit already shown does nothing.
        if(m_lastSelectShenShouIndex == index)
        {
            return;
        }
        m_lastSelectShenShouIndex = index;

        if (m_UnitEffectCor != null)
        {
            StartCoroutineManager.inst.StopCor(m_UnitEffectCor);
        }

        // Every button is reset to its inactive background before the clicked one is highlighted,
        // so only one shows ActivitytBg.
        ClearAllButton();
        go.transform.Find("ActivitytBg").gameObject.SetActive(true);
        go.transform.Find("InActivityBg").gameObject.SetActive(false);
     
        CurId = index;
        InitEquipPanel();
        InitAttrPanel();
        UpdateRedPoint();
    }

    /// <summary>
    /// Button click path. It plays the sound and then does the same work as OnShenShouUnitBtnClick,
    /// which Awake calls directly without sound.
    /// </summary>
    public void OnShenShouUnitBtnSound(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        OnShenShouUnitBtnClick(go);
    }

    public void OnSelectBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
	    
        // Checks run in order. An already selected unit returns silently, a full selection list
        // shows a tip, and a unit that CanSelect rejects returns silently. Passing all three sends
        // the request, and the panel redraws in OnSelectorUnSelect when Event_SelectShenShou is
        // raised.
        if(ShenShouData.IsSelect(CurId))
        {
            return;
        }

        // With a cap of 4 and four units selected, 4 >= 4 blocks the request.
        if(ShenShouData.ShenShouSelectList.Count >= ShenShouData.ShenShouSelectCount)
        {
            MessageTipManager.ShowTips(7105);
            return;
        }

        if (!ShenShouData.CanSelect(CurId))
        {
            return;
        }

        CG_SelectShenShou_Ask msg = new CG_SelectShenShou_Ask();
        msg.Id = CurId;
        NetworkSystem.Instance.SendMessage(msg);
    }

    public void OnUnSelectBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        if (!ShenShouData.IsSelect(CurId))
        {
            return;
        }

        // Same request type as selecting, marked with IsUnSelect.
        CG_SelectShenShou_Ask msg = new CG_SelectShenShou_Ask();
        msg.Id = CurId;
        msg.IsUnSelect = true;
        NetworkSystem.Instance.SendMessage(msg);
    }
    
    public void OnSkillBtnClick(GameObject go)
    {
        // Skill buttons are named by skill id in InitSkillList.
        int index = -1;
        if (!int.TryParse(go.name, out index))
        {
            return;
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        // The tip position is converted into the first UIRoot's space, then moved 32 units toward
        // the horizontal centre and 32 up. A button at x = 200 gives a tip at x = 168.
        Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
        if (pos.x > 0)
        {
            pos.x -= 32;
        }
        else
        {
            pos.x += 32;
        }
        pos.y += 32;
        // No tip is shown if the id has no skill row.
        FB_ShenShouSkill data = FB_ShenShouSkillProvider.Instance.GetDataById(index);
        if (data == null)
        {
            return;
        }
        Singleton<TipsManager>.Instance.ShowCommonSkillTips(SkillTipType.PassiveSkill, pos, data.PassiveSkillId);
    }

    /// <summary>
    /// 显示可扩展战魂的面板
    /// </summary>
    /// <param name="go"></param>
    public void OnShowAddSelectCountBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        ShowAddSelectPanel();

        UIManager.AddCacheUIInfo(11);
    }
    #endregion

    #region 右侧界面
    public void OnShowBagBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        ShowBagPanel();
    }

    public void OnQuickUnEquipBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        // For a selected unit, a confirmation box opens first and QucikUnEquip runs from its OK
        // callback. Otherwise the request goes out at once.
        if(ShenShouData.IsSelect(CurId))
        {
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(7100), null,
                QucikUnEquip);
            return;
        }

        QucikUnEquip();
    }

    void QucikUnEquip()
    {
        // A unit with no record returns without sending a request.
        SMDShenShouUnit shenShouUnit = ShenShouData.GetShenShouUnitById(CurId);
        if(shenShouUnit == null || 
            shenShouUnit.Equipment.Count < 0)
        {
            return;
        }

        int unEquipCount = shenShouUnit.Equipment.Count;
        // All equipped items return to the bag, so the total must fit in 800. A bag of 797 with 4
        // equipped items gives 801, so a tip is shown instead of sending the request.
        if(ShenShouData.ShenShouBagList.Count + unEquipCount > 800)
        {
            MessageTipManager.ShowTips(7108);
            return;
        }
        CG_QuickUnEquipShenShouItem_Ask msg = new CG_QuickUnEquipShenShouItem_Ask();
        msg.Id = shenShouUnit.Id;
        NetworkSystem.Instance.SendMessage(msg);
    }
    #endregion

    void ClearAllButton()
    {
        // Every unit button is reset to the inactive background, and callers then highlight one.
        for (int i = 0; i < UnitList.transform.childCount; ++i)
        {
            UnitList.transform.GetChild(i).Find("ActivitytBg").gameObject.SetActive(false);
            UnitList.transform.GetChild(i).Find("InActivityBg").gameObject.SetActive(true);
        }
    }

    void InitLeftList(bool bResetPos= true)
    {
        // Buttons are reused by position and cloned only when the grid has fewer children than
        // config rows. The index advances together with i.
        int index = 0;
        int targetIndex = 0;
        List<FB_ShenShouBase> data = FB_ShenShouBaseProvider.Instance.ListData;
        for (int i = 0; i < data.Count; i++)
        {           
            GameObject go = null;
            if (index < UnitList.transform.childCount)
            {
                go = UnitList.transform.GetChild(index).gameObject;
            }
            if (go == null)
            {
                go = UnityEngine.Object.Instantiate(ShenShouUnit, UnitList.transform) as GameObject;
            }
            // Remembers the grid position of CurId so the scroll can be moved to it.
            if(CurId == data[i].ID)
            {
                targetIndex = index;
            }
            // The name is the unit id, which the click handlers and Awake's Find rely on.
            go.name = data[i].ID.ToString();
            index++;

            UIEventListener.Get(go).onClick = OnShenShouUnitBtnSound;
            ResetShenShouUnit(go.transform, data[i]);
        }
        // Only the first build repositions; refreshes pass false so the user's scroll position
        // stays. The offset is targetIndex times 94, so index 4 gives 376.
        if(bResetPos)
        {
            UnitList.Reposition();
            UIManager.SetScrollViewOffset(ScrollView, targetIndex * 94);
            ScrollView.RestrictWithinBounds(true);
        }
    }

    /// <summary>
    /// 刷新左侧战魂的item
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="vData"></param>
    void ResetShenShouUnit(Transform trans, FB_ShenShouBase vData)
    {
        if (vData == null)
        {
            return;
        }

        // The icon's gray state, which of Active or InActive is shown, and which child gets the
        // name and combat power all follow CanSelect. The Select marker follows IsSelect.
        bool canSelect = ShenShouData.CanSelect(vData.ID);
        bool isSelect = ShenShouData.IsSelect(vData.ID);
	    
        var tempTrans = trans.Find("Icon");
        if (tempTrans != null)
        {
            GrayUISprite sprite = tempTrans.GetComponent<GrayUISprite>();
            if (sprite != null)
            {
                UIManager.SetSprite(sprite, vData.Icon);
                if (canSelect)
                {
                    sprite.ClearGray();
                }
                else
                {
                    sprite.SetGray();
                }
            }         
        }

        // Whichever of Active or InActive is shown gets the labels. ActivitytBg, when present, is
        // filled too; when it is absent, the same child is filled a second time.
        Transform buttonTrans = null;
        tempTrans = trans.Find("Active");
        if (tempTrans != null)
        {
            tempTrans.gameObject.SetActive(canSelect);
            if(canSelect)
            {
                buttonTrans = tempTrans;
            }
        }
        tempTrans = trans.Find("InActive");
        if (tempTrans != null)
        {
            tempTrans.gameObject.SetActive(!canSelect);
            if(!canSelect)
            {
                buttonTrans = tempTrans;
            }
        }
        if(buttonTrans != null)
        {
            tempTrans = buttonTrans.Find("Name");
            if (tempTrans != null)
            {
                UIManager.SetLabel(tempTrans.GetComponent<UILabel>(), vData.Name);
            }
            tempTrans = buttonTrans.Find("CombatPower");
            if (tempTrans != null)
            {
                UIManager.SetLabel(tempTrans.GetComponent<UILabel>(),ShenShouData.GetCombatValue(vData.ID).ToString());
            }
        }
        tempTrans = trans.Find("ActivitytBg");
        if (tempTrans != null)
        {
            buttonTrans = tempTrans;
        }
        if (buttonTrans != null)
        {
            tempTrans = buttonTrans.Find("Name");
            if (tempTrans != null)
            {
                UIManager.SetLabel(tempTrans.GetComponent<UILabel>(), vData.Name);
            }
            tempTrans = buttonTrans.Find("CombatPower");
            if (tempTrans != null)
            {
                UIManager.SetLabel(tempTrans.GetComponent<UILabel>(), ShenShouData.GetCombatValue(vData.ID).ToString());
            }
        }
            tempTrans = trans.Find("Select");
        if (tempTrans != null)
        {
            tempTrans.gameObject.SetActive(isSelect);
        }
    }

    /// <summary>
    /// Walks the config rows once, collecting units with red points, the first configured id and
    /// the first selected id. The last red point wins, then the first selected unit, then the first
    /// row. For example, rows 1 to 5 with red points on 2 and 4 and unit 3 selected give 4. With no
    /// red points they give 3, and with neither they give 1. With no rows the result is -1.
    /// </summary>
    int GetInitCurId()
    {
        int firstId = -1;

        List<int> redPointShowIds = new List<int>();
        int firstSelectShenShouId = -1;

        List<FB_ShenShouBase> shenShouBaseData = FB_ShenShouBaseProvider.Instance.ListData;
        for(int i = 0; i < shenShouBaseData.Count; ++i)
        {
            // 存储小红点内容
            if (ShenShouData.CanShowShenShouUnitRedPoint(shenShouBaseData[i].ID))
            {
                redPointShowIds.Add(shenShouBaseData[i].ID);
            }

            // 存储第一个Id
            if (firstId < 0)
            {
                firstId = shenShouBaseData[i].ID;
            }

            // 存储选中的Id,取第一个
            if(firstSelectShenShouId < 0 && ShenShouData.ShenShouSelectList.Contains(shenShouBaseData[i].ID))
            {
                firstSelectShenShouId = shenShouBaseData[i].ID;
            }
        }
        // 优先选中最后一个小红点
        if (redPointShowIds.Count > 0)
        {
            return redPointShowIds[redPointShowIds.Count - 1];
        }
        else if(firstSelectShenShouId > 0)  // 没有小红点，选中第一个已选中的
        {
            return firstSelectShenShouId;
        }
        else    // 没小红点，没有选中，默认选中第一个
        {
            return firstId;
        }
    }

    #region 装备界面
    /// <summary>
    /// Fills the five slots for CurId by scanning the unit's equipment for the item whose table
    /// Component is the slot index + 1. Equipment with no table row, or with a component outside 1
    /// to 5, never shows. With no unit record, every slot gets null.
    /// </summary>
    void InitEquipPanel()
    {
        bool canSelect = ShenShouData.CanSelect(CurId);
        bool isSelect = ShenShouData.IsSelect(CurId);
        SMDShenShouUnit shenShouUnit = ShenShouData.GetShenShouUnitById(CurId); 
        FB_ShenShouBase shenShouData = FB_ShenShouBaseProvider.Instance.GetDataById(CurId);
        // Without a config row for CurId, nothing is refreshed, including the icon and the
        // effects.
        if (shenShouData == null)
        {
            return;
        }
        for (int i = 0; i < EquipList.Length; ++i)
        {
            SMDShenShouItem shenShouItem = null;
            if(shenShouUnit != null)
            {
                for (int j = 0; j < shenShouUnit.Equipment.Count; ++j)
                {
                    SMDShenShouItem tempItem = shenShouUnit.Equipment[j];
                    FB_ShenShouEquipBase equipData = FB_ShenShouEquipBaseProvider.Instance.GetDataById(tempItem.Id);
                    if(equipData != null && equipData.Component > 0 && equipData.Component - 1 == i)
                    {
                        shenShouItem = tempItem;
                        break;
                    }
                }
            }
            // Empty slots route clicks to OnNullBtnClick, which opens the bag view.
            EquipList[i].SetItem(shenShouItem, CurId, i + 1, OnNullBtnClick);
            EquipList[i].IsShowBtn(true);
            EquipList[i].IsEquiped(true);
            EquipEffect[i].SetActive(shenShouItem != null);
        }
        UIManager.SetSprite(Icon, shenShouData.Icon);
        if (canSelect)
        {
            Icon.ClearGray();
        }
        else
        {
            Icon.SetGray();
        }
        UIManager.SetLabel(EquipDesc, ChatTool.SetTextColor(ColorManager.UITextColor[0],
            StrDictionary.GetClientDictionaryString(7102)));

        ResetSelectCount();
        // Enabled only when the unit has at least one equipped item.
        QuickUnEquipBtn.isEnabled = shenShouUnit != null && shenShouUnit.Equipment.Count > 0;

        if(isSelect)
        {
            // The group is cleared first so only one icon effect exists. The effect path ends with
            // CurId, so unit 3 loads WS_UI_Zshz_03.
            EffectManager.Instance.RemoveByGroupName("ShenShouUnitIconEffect");
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_Zshz_0" + CurId.ToString(), SelectEffectParent.gameObject, 0, "ShenShouUnitIconEffect");
        }
        else
        {
            EffectManager.Instance.RemoveByGroupName("ShenShouUnitIconEffect");
        }
    }

    void OnNullBtnClick(int nComponent)
    {
        ShowBagPanel();
    }

    void ResetSelectCount()
    {
        // Shows the selected count over the cap, for example 3/6. A cap of 10 or more switches to
        // the full background and hides the add-count button, matching the cap checks in
        // OnAddSelectCountBtnClick and ShowAddSelectPanel.
        UIManager.SetLabel(SelectCount, ShenShouData.ShenShouSelectList.Count + "/" + ShenShouData.ShenShouSelectCount);
        bool isFullSelect = ShenShouData.ShenShouSelectCount >= 10;
        FullSelectBg.SetActive(isFullSelect);
        UnFullSelectBg.SetActive(!isFullSelect);
        m_addSelectCountBtn.gameObject.SetActive(!isFullSelect);
    }

    /// <summary>
    /// Draws attributes into the active list when CurId is selected and into the inactive list
    /// otherwise. Rows run up to the parent's child count or AttrIdListLength, whichever is
    /// smaller, and each row looks up the child Attr1, Attr2 and so on by name.
    /// </summary>
    void InitAttrPanel()
    {
        FB_ShenShouBase shenShouData = FB_ShenShouBaseProvider.Instance.GetDataById(CurId);
        if (shenShouData == null)
        {
            return;
        }
        SMDShenShouUnit shenShouUnit = ShenShouData.GetShenShouUnitById(CurId);
        bool isSelect = ShenShouData.IsSelect(CurId);
        ActiveAttrList.gameObject.SetActive(isSelect);
        InActiveAttrList.gameObject.SetActive(!isSelect);
        Transform parent = isSelect ? ActiveAttrList : InActiveAttrList;
        for (int i = 0; i < parent.childCount; ++i)
        {
            if(i >= shenShouData.AttrIdListLength)
            {
                break;
            }
            Transform attrTrans = parent.Find("Attr" + (i + 1));
            if (attrTrans == null)
            {
                continue;
            }
            int propId = shenShouData.GetAttrIdList(i);
            // A negative attribute id hides that row.
            attrTrans.gameObject.SetActive(propId >= 0);
            if(propId >= 0)
            {
                // The equipment bonus is appended in green only when it is positive. Base 120 with
                // bonus 35 shows 120+35, and with bonus 0 shows 120. Selected units use the
                // brighter colours.
                int addValue = ShenShouData.GetEquipmentAttr(shenShouUnit, propId);
                string valueStr = null;
                if(isSelect)
                {
                    UIManager.SetLabel(attrTrans.GetComponent<UILabel>(), "[FBFFFF]" + StrDictionary.GetClientDictionaryString(propId));
                    valueStr = ChatTool.SetTextColor("[FBFFFF]", shenShouData.GetAttrValueList(i).ToString());
                    if(addValue > 0)
                    {
                        valueStr += ChatTool.SetTextColor("[5FFFB9]", "+" + addValue);
                    }
                }
                else
                {
                    UIManager.SetLabel(attrTrans.GetComponent<UILabel>(), "[818181]" + StrDictionary.GetClientDictionaryString(propId));
                    valueStr = ChatTool.SetTextColor("[818181]", shenShouData.GetAttrValueList(i).ToString());
                    if(addValue > 0)
                    {
                        valueStr += ChatTool.SetTextColor("[29895F]", "+" + addValue);
                    }
                }
                Transform valueTrans = attrTrans.transform.Find("Value");
                if (valueTrans != null)
                {
                    UIManager.SetLabel(valueTrans.GetComponent<UILabel>(), valueStr);
                }
            }
        }

        InitSkillList();
        UpdateSelectBtn();
    }

    /// <summary>
    /// Skill buttons are reused by position. Ids below 0, or ids without a skill row, are skipped
    /// without using a button. Buttons past the last one used are hidden before the grid
    /// repositions.
    /// </summary>
    void InitSkillList()
    {
        bool isSelect = ShenShouData.IsSelect(CurId);
        FB_ShenShouBase shenShouData = FB_ShenShouBaseProvider.Instance.GetDataById(CurId);
        if (shenShouData == null)
        {
            return;
        }
        int index = 0;
        for (int i = 0; i < shenShouData.SkillListLength; ++i)
        {
            int skillId = shenShouData.GetSkillList(i);
            if(skillId < 0)
            {
                continue;
            }
            FB_ShenShouSkill skillData = FB_ShenShouSkillProvider.Instance.GetDataById(skillId);
            if(skillData == null)
            {
                continue;
            }
            GameObject go = null;
            if (index < SkillList.transform.childCount)
            {
                go = SkillList.transform.GetChild(index).gameObject;
            }
            if (go == null)
            {
                go = UnityEngine.Object.Instantiate(SkillUnit, SkillList.transform) as GameObject;
            }
            index++;
            go.SetActive(true);

            // The name carries the skill id that OnSkillBtnClick reads back.
            go.name = skillId.ToString();
            UIEventListener.Get(go).onClick = OnSkillBtnClick;

            Transform tempTrans = go.transform.Find("Icon");
            if(tempTrans != null)
            {
                GrayUISprite icon = tempTrans.GetComponent<GrayUISprite>();
                if(icon != null)
                {
                    FB_PassiveSkillBase passiveSkillData = FB_PassiveSkillBaseProvider.Instance.GetDataById(skillData.PassiveSkillId);
                    if(passiveSkillData != null)
                    {
                        UIManager.SetSkillIcon(icon, passiveSkillData.Icon, 0);
                    }

                    // Icons stay gray until the unit is selected.
                    if (isSelect)
                    {
                        icon.ClearGray();
                    }
                    else
                    {
                        icon.SetGray();
                    }
                }
            }
            tempTrans = go.transform.Find("Level");
            if (tempTrans != null)
            {
                UIManager.SetLabel(tempTrans.GetComponent<UILabel>(), "Lv." + skillData.Level);
            }
        }

        for(int i = index; i < SkillList.transform.childCount; ++i)
        {
            SkillList.transform.GetChild(i).gameObject.SetActive(false);
        }
        SkillList.Reposition();
    }

    /// <summary>
    /// Only one of the select and unselect buttons is shown, and CanSelect enables the select
    /// button. Its red point needs an unselected, enabled unit and a free slot: 2 of 3 selected
    /// shows it, 3 of 3 does not.
    /// </summary>
    void UpdateSelectBtn()
    {
        bool isSelect = ShenShouData.IsSelect(CurId);
        SelectBtn.gameObject.SetActive(!isSelect);
        UnSelectBtn.SetActive(isSelect);
        if(!isSelect)
        {
            SelectBtn.isEnabled = ShenShouData.CanSelect(CurId);
        }
        SelectRedPoint.SetActive(!isSelect && SelectBtn.isEnabled && ShenShouData.ShenShouSelectList.Count < ShenShouData.ShenShouSelectCount);
    }

    public void OnAddSelectCountBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // The required item and count come from the unlock row keyed by 3000 plus the current cap,
        // so cap 6 reads row 3006. The request goes out only if the bag holds enough of that item,
        // and then the panel closes. The label refreshes in OnAddShenShouMaxSelectCount when
        // Event_AddShenShouSelectCount is raised.
        if(ShenShouData.ShenShouSelectCount >= 10)
        {
            return;
        }
        int packageId = 3000 + ShenShouData.ShenShouSelectCount;
        FB_PackageUnlock packageUnlock = FB_PackageUnlockProvider.Instance.GetDataById(packageId);
        if (packageUnlock == null)
        {
            return;
        }

        if(GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(packageUnlock.ItemID) < packageUnlock.ItemNum)
        {
            return;
        }

        CG_AddShenShouSelectCount_Ask msg = new CG_AddShenShouSelectCount_Ask();
        NetworkSystem.Instance.SendMessage(msg);
        OnCloseAddSelectBtnClick(gameObject);
    }


    public void OnCloseAddSelectBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        // Closes with the shared animation helper and passes OnAddSelectPanelClose, which
        // deactivates the panel.
        UIAnimationUtil.CommonCloseUI(AddSelectCountPanel, OnAddSelectPanelClose);
    }

    /// <summary>
    /// At a cap of 10 only a tip is shown. Otherwise the panel pops up and is filled from unlock
    /// row 3000 plus the cap.
    /// </summary>
    void ShowAddSelectPanel()
    {
        if (ShenShouData.ShenShouSelectCount >= 10)
        {
            MessageTipManager.ShowTips(7109);
            return;
        }
        UIAnimationUtil.AddPopUIAnimation(2, AddSelectCountPanel, false);
        int packageId = 3000 + ShenShouData.ShenShouSelectCount;
        FB_PackageUnlock packageUnlock = FB_PackageUnlockProvider.Instance.GetDataById(packageId);
        if(packageUnlock == null)
        {
            return;
        }

        // Reuses the control's existing item object when it has one, clearing it before the new id
        // is set.
        Games.Item.CItem item = AddSelectItem.Item;
        if (item == null)
        {
            item = new Games.Item.CItem();
        }
        item.CleanUp();

        item.ItemId = packageUnlock.ItemID;
        AddSelectItem.m_ShowGetPath = true;
        AddSelectItem.ChangeItem(item, m_BitNum);
        AddSelectItem.SetBtnOnClickNoneBtn();

        int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(item.ItemId);
        string countStr;
        // Too few items paints the owned count in the quality colour at index 5, for example 2/5.
        // Enough items shows the count plain and enables the button.
        if (itemCount < packageUnlock.ItemNum)
        {
            countStr = ChatTool.SetTextColor(ColorManager.ItemQualityColor[5], itemCount.ToString());
        }
        else
        {
            countStr = itemCount.ToString();
        }
        // The builder comes from a pool and is returned after use.
        System.Text.StringBuilder strb = MyStrBuilder.Get();
        strb.Append(countStr);
        strb.Append("/");
        strb.Append(packageUnlock.ItemNum);
        string count = strb.ToString();
        MyStrBuilder.Recycle(strb);

        AddSelectItem.SetCountLabel(count);
        FB_CommonItem itemData = FB_CommonItemProvider.Instance.GetDataById(packageUnlock.ItemID);
        if (itemData != null)
        {
            UIManager.SetLabel(AddSelectDesc, ChatTool.SetTextColor(ColorManager.UITextColor[0],
                StrDictionary.GetClientDictionaryString(7101, itemData.Name, packageUnlock.ItemNum)));
        }

        AddSelectBtn.isEnabled = itemCount >= packageUnlock.ItemNum;
    }
    #endregion
    void OnAddSelectPanelClose()
    {
        AddSelectCountPanel.SetActive(false);
    }
    #region 背包界面
    /// <summary>
    /// 战魂界面 点击部位
    /// </summary>
    /// <param name="nComponent"></param>
    public void OnSelectCompoent(int nComponent)
    {
        // Called from a bag slot click. Re-sorting puts items of this component first.
        CurSelectComponent = nComponent;
        ResetBagItemPanel();
    }
    public void OnShowQualityBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        SelectQualityPanel.SetActive(true);
        m_qualityArrow.SetActive(false);
        m_qualityArrowOpened.SetActive(true);
        QualityScrollView.ResetPosition();
    }

    public void OnQualityBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        int index = -1;
        // The option's name is the quality value. A name that does not parse yields 0, which
        // ResetBagItemPanel treats as no filter.
        int.TryParse(go.name, out index);
        QualityMask = index;
        ResetBagItemPanel();
        Transform labelTrans = go.transform.Find("Label");
        if (labelTrans != null)
        {
            // The header text is copied from the clicked option's own label.
            UIManager.SetLabel(BagQuality, labelTrans.GetComponent<UILabel>().text);
        }
        SelectQualityPanel.SetActive(false);
        m_qualityArrow.SetActive(true);
        m_qualityArrowOpened.SetActive(false);
    }
    public void OnCloseQualityBtnClick(GameObject go)
    {
        SelectQualityPanel.SetActive(false);
        m_qualityArrow.SetActive(true);
        m_qualityArrowOpened.SetActive(false);
    }

    public void OnShowStarCountBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        SelectStartCountPanel.SetActive(true);
        m_starArrow.SetActive(false);
        m_starArrowOpened.SetActive(true);
        StarScrollView.ResetPosition();
    }
    public void OnStarCountBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        int index = -1;
        // Same scheme as OnQualityBtnClick, but filtering on the item's StarCount.
        int.TryParse(go.name, out index);
        StarMask = index;
        ResetBagItemPanel();
        Transform labelTrans = go.transform.Find("Label");
        if (labelTrans != null)
        {
            UIManager.SetLabel(BagStarCount, labelTrans.GetComponent<UILabel>().text);
        }
        SelectStartCountPanel.SetActive(false);
        m_starArrow.SetActive(true);
        m_starArrowOpened.SetActive(false);
    }
    public void OnCloseStarCountBtnClick(GameObject go)
    {
        SelectStartCountPanel.SetActive(false);
        m_starArrow.SetActive(true);
        m_starArrowOpened.SetActive(false);
    }

    public void OnCloseBagPanelBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        // Slot effects are switched off at once. Clearing m_isShowingEquipBag lets ShowBagPanel
        // open the view again.
        UIAnimationUtil.CommonCloseUI(BagPanel, OnCloseBagPanel);       
        for(int i = 0; i < BagEquipEffect.Length;++i)
        {
            BagEquipEffect[i].SetActive(false);
            BagEquipEffectNormal[i].SetActive(false);
        }
        m_isShowingEquipBag = false;
    }

    public void OnGetPathBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        UIManager.ShowUI(231, WorldBossUILogic.OnItemBtnClick, 6);
    }

    void InitBagItemList()
    {
        // Makes sure the list holds at least 800 item children, cloning BagItemUnit for any
        // shortfall. Existing children are kept, and ResetBagItemPanel then fills every child.
        for (int i = 0; i < 800; ++i)
        {
            GameObject go = null;
            if (i < BagItemList.transform.childCount)
            {
                go = BagItemList.transform.GetChild(i).gameObject;
            }
            if (go == null)
            {
                go = UnityEngine.Object.Instantiate(BagItemUnit, BagItemList.transform) as GameObject;
            }

        }
    }
    /// <summary>
    /// Blocks reopening while the bag view is shown. ShowBagPanel sets it and
    /// OnCloseBagPanelBtnClick clears it.
    /// </summary>
    bool m_isShowingEquipBag = false;
    void ShowBagPanel()
    {
        if(m_isShowingEquipBag)
        {
            return;
        }
        m_isShowingEquipBag = true;

        UIAnimationUtil.AddPopUIAnimation(1, BagPanel, false);
        // Both filters reset to no filter. The header labels copy the text of the option named -1
        // in each list.
        QualityMask = -1;
        StarMask = -1;
        UIManager.SetLabel(BagQuality, QualityMaskList.Find("-1").Find("Label").GetComponent<UILabel>().text);
        UIManager.SetLabel(BagStarCount, StarMaskList.Find("-1").Find("Label").GetComponent<UILabel>().text);
        // Children must exist before ResetBagItemPanel runs, because it only fills existing
        // children.
        InitBagItemList();
        // False delays the slot effects by 0.1 seconds and un-grays the icon right away when the
        // unit can be selected.
        ResetBagEquipPanel(false);
        ResetBagItemPanel();
        SelectQualityPanel.SetActive(false);
        m_qualityArrow.SetActive(true);
        m_qualityArrowOpened.SetActive(false);
        SelectStartCountPanel.SetActive(false);
        m_starArrow.SetActive(true);
        m_starArrowOpened.SetActive(false);
        UIManager.SetLabel(BagDesc, ChatTool.SetTextColor(ColorManager.UITextColor[0],
            StrDictionary.GetClientDictionaryString(7102)));
    }

    void ResetBagItemPanel()
    {
        // With no config row for CurId, the list is left as it was.
        FB_ShenShouBase shenShouBase = FB_ShenShouBaseProvider.Instance.GetDataById(CurId);
        if(shenShouBase == null)
        {
            return;
        }
        BagList.Clear();
        for (int i = 0; i < ShenShouData.ShenShouBagList.Count; ++i)
        {
            SMDShenShouItem tempItem = ShenShouData.ShenShouBagList[i];
            FB_ShenShouEquipBase equipData = FB_ShenShouEquipBaseProvider.Instance.GetDataById(tempItem.Id);
            // Keeps items whose component is 0 or more and that pass both filters, where a mask of
            // 0 or below matches everything. For example, QualityMask 4 with StarMask -1 keeps
            // every quality-4 item.
            if (equipData.Component>=0)
            {
                if (QualityMask <= 0 || QualityMask == equipData.Quality)
                {
                    if (StarMask <= 0 || StarMask == tempItem.StarCount)
                    {
                        BagList.Add(tempItem);
                    }
                }
            }


        }
        BagList.Sort(SortBagItem);
        // Every child is set, with null past the end of BagList, so entries left from a longer
        // earlier list are cleared.
        for (int i = 0; i < BagItemList.transform.childCount; ++i)
        {
            SMDShenShouItem tempItem = null;
            if (i < BagList.Count)
            {
                tempItem = BagList[i];
            }
            ShenShouItemCtrl ctrl = CheckAndAddComp<ShenShouItemCtrl>(BagItemList.transform.GetChild(i).gameObject);
            if (ctrl != null)
            {              
                // Bag entries get slot number -1 and no callback, unlike the equipped slots, which
                // get 1 to 5. SetSelectComponent passes the clicked slot to each entry.
                ctrl.SetItem(tempItem, CurId, -1, null);
                ctrl.IsShowBtn(true);
                ctrl.IsEquiped(false);
                ctrl.SetSelectComponent(CurSelectComponent);
                ctrl.SetEquipDoubleClick();
            }
        }
        BagItemList.ResetPosition();
    }

    /// <summary>
    /// Items without a table row go last. Next, the selected component comes first when
    /// CurSelectComponent is above 0. Then come higher quality, more stars, higher level and
    /// finally the lower component number. For example, quality 5 sorts before quality 4, and at
    /// equal quality a 3-star item comes before a 2-star one.
    /// </summary>
    int SortBagItem(SMDShenShouItem vItem1, SMDShenShouItem vItem2)
    {
        FB_ShenShouEquipBase baseData1 = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vItem1.Id);
        if (baseData1 == null)
        {
            return 1;
        }
        FB_ShenShouEquipBase baseData2 = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vItem2.Id);
        if (baseData2 == null)
        {
            return -1;
        }

        // Decides only when exactly one of the two items has the selected component. Otherwise the
        // comparison falls through to quality.
        if(CurSelectComponent > 0)
        {
            if (baseData1.Component != baseData2.Component)
            {
                if (baseData1.Component == CurSelectComponent)
                {
                    return -1;
                }
                else if (baseData2.Component == CurSelectComponent)
                {
                    return 1;
                }
            }
        }

        if (baseData1.Quality != baseData2.Quality)
        {
            return baseData1.Quality > baseData2.Quality ? -1 : 1;
        }

        if (vItem1.StarCount != vItem2.StarCount)
        {
            return vItem1.StarCount > vItem2.StarCount ? -1 : 1;
        }

        if (vItem1.Level != vItem2.Level)
        {
            return vItem1.Level > vItem2.Level ? -1 : 1;
        }

        if (baseData1.Component != baseData2.Component)
        {
            return baseData1.Component > baseData2.Component ? 1 : -1;
        }

        return 0;
    }

    /// <summary>
    /// isEvent is true when called from OnEquipOrUnEquip: slot effects appear at once, and a
    /// selectable unit's icon keeps its gray state for ShowBagActiveEffect to clear. False, from
    /// ShowBagPanel, delays the effects by 0.1 seconds and clears the gray at once. component is
    /// the 1-based slot to highlight.
    /// </summary>
    void ResetBagEquipPanel(bool isEvent = false, int component = -1)
    {
        bool canSelect = ShenShouData.CanSelect(CurId);
        bool isSelect = ShenShouData.IsSelect(CurId);
        SMDShenShouUnit shenShouUnit = ShenShouData.GetShenShouUnitById(CurId);
        FB_ShenShouBase shenShouData = FB_ShenShouBaseProvider.Instance.GetDataById(CurId);
        if (shenShouData == null)
        {
            return;
        }
        for (int i = 0; i < BagEquipList.Length; ++i)
        {
            SMDShenShouItem shenShouItem = null;
            if (shenShouUnit != null)
            {
                for (int j = 0; j < shenShouUnit.Equipment.Count; ++j)
                {
                    SMDShenShouItem tempItem = shenShouUnit.Equipment[j];
                    FB_ShenShouEquipBase equipData = FB_ShenShouEquipBaseProvider.Instance.GetDataById(tempItem.Id);
                    if (equipData != null && equipData.Component > 0 && equipData.Component - 1 == i)
                    {
                        shenShouItem = tempItem;
                        break;
                    }
                }
            }
            BagEquipList[i].SetItem(shenShouItem, CurId, i + 1, OnSelectCompoent);
            BagEquipList[i].IsShowBtn(true);
            BagEquipList[i].IsEquiped(true);
            BagEquipList[i].SetUnEquipDoubleClick();
        }
        UIManager.SetSprite(BagIcon, shenShouData.Icon);
        if (canSelect)
        {
            if (!isEvent)
            {
                BagIcon.ClearGray();
            }
        }
        else
        {
            BagIcon.SetGray();
        }
        // The completion effect is hidden on each redraw. OnEquipOrUnEquip switches it on again
        // after this call when the set completes.
        BagActiveEffect.SetActive(false);
        if(!isEvent)
        {
            AddAndProcessCoroutine(ShowEffect(component));
        }
        else
        {
            ShowBagEffect(component);
        }
    }
    void OnCloseBagPanel()
    {
        BagPanel.SetActive(false);
    }
    IEnumerator ShowEffect(int equipId = -1)
    {
  
        yield return new WaitForSeconds(0.1f);
        ShowBagEffect(equipId);
    }
    /// <summary>
    /// A component below 0 shows the normal effect on every filled slot. A positive component shows
    /// the highlight on its slot (component 3 gives index 2) and the normal effect on the rest. 0
    /// matches no index, so every filled slot shows normal. Empty slots show neither.
    /// </summary>
    void ShowBagEffect(int component = -1)
    {
        int childIndex = component-1;
        bool isShow = false;
        bool isFalse = component < 0;
        for (int i = 0; i < BagEquipList.Length; ++i)
        {
            isShow = BagEquipList[i].Item != null;
            if (isFalse)
            {
                BagEquipEffectNormal[i].SetActive(isShow);
                BagEquipEffect[i].SetActive(false);
            }
            else if (childIndex == i)
            {
                BagEquipEffect[i].SetActive(isShow);
                BagEquipEffectNormal[i].SetActive(false);
            }
            else
            {
                BagEquipEffect[i].SetActive(false);
                BagEquipEffectNormal[i].SetActive(isShow);
            }          
        }
    }
    #endregion

    /// <summary>
    /// Walks the unit buttons from last to first. An unselected unit that CanActiveShenShou flags
    /// for a count hint gets a dot whenever a slot is free. Other activatable units each claim a
    /// free slot through toBeSelectCount. For example, with a cap of 5, 3 selected and three such
    /// units at the bottom, the last two get dots and the third does not, since 3 + 2 is not below
    /// 5. Selected units get a dot from CanUpdateEquip.
    /// </summary>
    void UpdateRedPoint()
    {
        int toBeSelectCount = 0;    // 战魂满了，消耗背包物品选中的倒计数，后面选中的战魂提示一键强化
        bool curShowAll = false;    // 当前选中的
        for (int i = UnitList.transform.childCount - 1; i >= 0; --i)
        {
            Transform childTrans = UnitList.transform.GetChild(i);
            int curId = -1;
            if(int.TryParse(childTrans.name, out curId))
            {
                bool tempRedPoint = false;
                bool needShowNumRedPoint = false;
                if(!ShenShouData.IsSelect(curId))
                {
                    if(ShenShouData.CanActiveShenShou(curId, out needShowNumRedPoint))
                    {
                        if(needShowNumRedPoint)
                        {
                            if(ShenShouData.ShenShouSelectList.Count < ShenShouData.ShenShouSelectCount)
                            {
                                tempRedPoint = true;
                            }
                        }
                        else if(toBeSelectCount + ShenShouData.ShenShouSelectList.Count < ShenShouData.ShenShouSelectCount)
                        {
                            tempRedPoint = true;
                            if (curId == CurId)
                            {
                                curShowAll = tempRedPoint;     // 一键强化小红点，选中的才需要显示
                            }
                            toBeSelectCount++;
                        }
                    }
                }
                else
                {
                    tempRedPoint = ShenShouData.CanUpdateEquip(curId);
                    if(curId == CurId)
                    {
                        curShowAll = tempRedPoint;     // 一键强化小红点，选中的才需要显示
                    }
                }
                Transform redPointTrans = childTrans.Find("RedPoint");
                if (redPointTrans != null)
                {
                    redPointTrans.gameObject.SetActive(tempRedPoint);
                }
            }
        }

        // When curShowAll was not set from the current unit's list dot, the bag dot is worked out
        // again from CurId alone. An unselected unit counts only when CanActiveShenShou reports no
        // count hint.
        bool curShowEquipUpdate = false;        // 单个升级
        bool needShowSingleSelectBtn = false;   // 单个选中
        if (!curShowAll)
        {
            if(ShenShouData.IsSelect(CurId))
            {
                curShowEquipUpdate = ShenShouData.CanUpdateEquip(CurId);
            }
            else if(ShenShouData.CanActiveShenShou(CurId, out needShowSingleSelectBtn))
            {
                curShowEquipUpdate = !needShowSingleSelectBtn;
            }
        }

        // The bag button's dot shows when either check passed for CurId.
        BagRedPoint.SetActive(curShowAll || curShowEquipUpdate);
    }
}
