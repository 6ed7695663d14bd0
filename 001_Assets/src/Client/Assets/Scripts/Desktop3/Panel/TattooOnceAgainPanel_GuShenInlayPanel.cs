/*
 * Drives the sub-panel where the player inlays and removes diamonds in the equipment of one
 * GuShen. Awake caches the widgets and wires the tabs and buttons, OnEnable registers the data
 * events and builds the left equipment list, and OnStart picks a starting tab. Each pick flows
 * downward: the tab id selects the equipment list, and the chosen component selects the six slots
 * and a right-hand slot index. That index picks which bag diamonds are listed. Clicks send inlay
 * or removal requests, and the update events re-run the same refresh chain. GuShenData's
 * InlayGuShenId and InlayComponent are used once as starting targets and then reset to -1.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;

/// <summary>
/// 古神镶嵌
/// </summary>
public class GuShenInlayPanel : TattoSubPanelBase
{
    //GameObject
    private GameObject m_GuShenTabList;
    private GameObject m_LeftScrollView;
    /// <summary>
    /// The code reads the name of each child of this grid as a component number and looks rows up
    /// by that name.
    /// </summary>
    private UIGrid m_LeftGrid;
    private GameObject m_LeftInfo;
    private GameObject m_NoEquipLabel;

    /// <summary>
    /// Shown only while a component is selected and GuShenData has an equipped unit for it.
    /// </summary>
    private GuShenItemCtrl m_CenterGuShenItem;
    private GameObject m_BGEffectPoint;

    /// <summary>
    /// The six slot arrays share one slot index, 0 to 5. UpdateSelectListTip treats slots 0 to 2 as
    /// diamond type 1 and slots 3 to 5 as type 2.
    /// </summary>
    private GuShenDiamondItemCtrl[] m_DiamondCtrlList;
    private UILabel[] m_DiamondNameList;
    private UISprite[] m_DiamondTypeSprList;
    private GameObject[] m_DiamondBindList;
    private GameObject[] m_DiamondAddList;
    private GameObject[] m_DiamondRedPointList;
    private GameObject[] m_QualityEffectList;
    /// <summary>
    /// Filled from attribute-list entries 8 to 11 in SetAttributes.
    /// </summary>
    private GameObject[] m_QualityEffectPerfb;
    private GameObject m_DiamondList;
    private GameObject m_NoDiamondLabel;

    private GameObject m_SelectDiamondList;
    private UIScrollView m_SelectScrollView;
    private UIGrid m_SelectGrid;
    private GameObject m_DiamondInfo;

    //BaseData
    private List<SMDOldGodItemUnit> m_EquipList;
    /// <summary>
    /// Diamonds currently inlaid in the selected component, each carrying its own slot index.
    /// </summary>
    private List<SMDOldGodIndexUnit> m_DiamondIndexList;
    /// <summary>
    /// Maps a bag item id to how many bag entries have that id, counting only diamonds of the
    /// current god and of the type of the selected slot.
    /// </summary>
    private Dictionary<int, int> m_CanInlayDic;
    /// <summary>
    /// The keys of m_CanInlayDic, sorted with higher Step first, which sets the row order of the
    /// selection list.
    /// </summary>
    private List<int> m_CanInlayItemIdList;

    private GuShenData GuShenData
    {
        get
        {
            // Read fresh from the player data pool on every access, so the panel always works on
            // the current shared data.
            return GameManager.gameManager.PlayerDataPool.GuShenData;
        }
    }

    //PrivateData
    private int m_CurGuShenId;
    /// <summary>
    /// Zero means no component is selected; most refresh methods skip slot work unless this is
    /// above zero.
    /// </summary>
    private int m_CurComponent;
    /// <summary>
    /// The slot the selection list is built for, or -1 when no component is selected.
    /// </summary>
    private int m_RightIndex;
    /// <summary>
    /// Slot index taken from the last inlay update message; reset to -1 when the tab or component
    /// changes.
    /// </summary>
    private int m_LastSelectIndex;
    /// <summary>
    /// m_LeftGridUpdate asks FisrtClickGuShenTab to reposition the left grid once.
    /// m_AutoSelectComponent allows UpdateRightPanel to jump to another component; it is cleared by
    /// a manual component click and set again by an inlay update.
    /// </summary>
    private bool m_LeftGridUpdate, m_AutoSelectComponent;

    private string BG_EFFECT;
    private string EQUIP_EFFECT;
    private string EFFECT_EQUIP_COMMEN_BLUE;
    private string EFFECT_EQUIP_COMMEN_PURPLE;
    private string EFFECT_EQUIP_COMMEN_ORANGE;
    private string EFFECT_EQUIP_COMMEN_RED;
    private string EFFECT_EQUIP_COMMEN_GOLD;

    public override void Awake()
    {
        // The order matters: InitVariables allocates the arrays that SetAttributes fills, and the
        // labels below need the widgets SetAttributes found.
        InitVariables();
        SetAttributes();
        InitEquipEffect();
        OnInitGuShenList();

        UIManager.SetLabel(m_NoDiamondLabel.GetComponent<UILabel>(),
            StrDictionary.GetClientDictionaryString(26659));
        UIManager.SetLabel(m_NoEquipLabel.GetComponent<UILabel>(),
            StrDictionary.GetClientDictionaryString(26668));
        EffectManager.Instance.CreateEffect("WSUIeffect/" + BG_EFFECT, m_BGEffectPoint, 0, BG_EFFECT, -1);
        // Registers the events and picks the first tab right away from Awake rather than waiting
        // for a later call.
        OnEnable();     //保险
        OnStart();      //保险
    }

    public override void OnEnable()
    {
        // Each registration here has a matching removal in OnDisable with the same handler.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_GuShenEquipItemUpdate, EquipItemUpdate);
        CEventManager.Instance.RegisterEvent<int, int, int>(EEventType.Event_DiamondInlayUpdate, UpdateDiamondListByMessage);
        CEventManager.Instance.RegisterEvent<int, int, int>(EEventType.Event_DiamondInlayEffect, OnEquipSuccess);
        CEventManager.Instance.RegisterEvent(EEventType.Event_DiamondBagUpdate, UpdateSelectList);

        // Uses whatever m_CurGuShenId holds at this moment, which is 0 on the first call from
        // Awake.
        InitEquipList();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_GuShenEquipItemUpdate, EquipItemUpdate);
        CEventManager.Instance.UnRegisterEvent<int, int, int>(EEventType.Event_DiamondInlayUpdate, UpdateDiamondListByMessage);
        CEventManager.Instance.UnRegisterEvent<int, int, int>(EEventType.Event_DiamondInlayEffect, OnEquipSuccess);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DiamondBagUpdate, UpdateSelectList);
    }

    public void OnStart()
    {
        // Resetting the id first means OnGuShenTabClick will not ignore the chosen tab as "already
        // selected", unless the chosen id is itself 0.
        m_CurGuShenId = 0;
        FisrtClickGuShenTab();

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
    }

    #region 初始化

    private void InitVariables()
    {
        m_LeftGridUpdate = false;
        m_AutoSelectComponent = true;
        m_LastSelectIndex = -1;
        m_EquipList = new List<SMDOldGodItemUnit>();
        m_DiamondIndexList = new List<SMDOldGodIndexUnit>();
        m_CanInlayDic = new Dictionary<int, int>();
        m_CanInlayItemIdList = new List<int>();
        // Six slots are laid out as two rows of three; slot 4, for example, is in the second row.
        m_DiamondCtrlList = new GuShenDiamondItemCtrl[6];  //3*2
        m_QualityEffectList = new GameObject[6];
        m_DiamondNameList = new UILabel[6];
        m_DiamondTypeSprList = new UISprite[6];
        m_DiamondBindList = new GameObject[6];
        m_DiamondRedPointList = new GameObject[6];
        m_DiamondAddList = new GameObject[6];
        m_QualityEffectPerfb = new GameObject[4];

        EQUIP_EFFECT = "BG_UI_xingzhou_chuandai";
        BG_EFFECT = "BG_UI_Daoxin_01_fenwei";
        EFFECT_EQUIP_COMMEN_BLUE = "BG_UI_Gushen_01_Pinzhi_1";
        EFFECT_EQUIP_COMMEN_PURPLE = "BG_UI_Gushen_01_Pinzhi_2";
        EFFECT_EQUIP_COMMEN_ORANGE = "BG_UI_Gushen_01_Pinzhi_3";
        EFFECT_EQUIP_COMMEN_RED = "BG_UI_Gushen_01_Pinzhi_4";
        EFFECT_EQUIP_COMMEN_GOLD = "BG_UI_Gushen_01_Pinzhi_5";
    }

    private void SetAttributes()
    {
        // Depends on the fixed order of the attribute list: game objects 0 to 20 and buttons 1 to
        // 3 are each read from a set position.
        AttributeList mAttList = GetAttrList();
        List<GameObject> mGameObjList = mAttList.m_lstGameObj;
        m_GuShenTabList = mGameObjList[0];
        m_LeftScrollView = mGameObjList[1];
        m_LeftGrid = mGameObjList[2].GetComponent<UIGrid>();
        m_LeftInfo = mGameObjList[3];
        m_BGEffectPoint = mGameObjList[4];

        // Diamond
        for (int i = 0; i < m_DiamondCtrlList.Length; ++i)
        {
            // Container 5 must have at least six children, one per slot, in slot order.
            Transform diamondTran = mGameObjList[5].transform.GetChild(i);
            if (diamondTran == null)
            {
                continue;
            }
            Transform ItemTran = diamondTran.Find("GuShenDiamondItem");
            if (ItemTran != null)
            {
                m_DiamondCtrlList[i] = CheckAndAddComp<GuShenDiamondItemCtrl>(ItemTran.gameObject);
                m_DiamondCtrlList[i].IsShowStarRoot(false);
                m_DiamondCtrlList[i].SetNewTitle(false);
                m_DiamondCtrlList[i].SetStep(false);
            }
        }

        for (int i = 0; i < m_DiamondCtrlList.Length; ++i)
        {
            // Container 6 holds the quality-effect object and the Add button of each slot. The Add
            // button's parent name is later read as a 1-based slot number.
            Transform diamondTran = mGameObjList[6].transform.GetChild(i);
            if (diamondTran == null)
            {
                continue;
            }
            Transform ItemTran = diamondTran.Find("QualityEffect");
            if (ItemTran != null)
            {
                m_QualityEffectList[i] = ItemTran.gameObject;
            }
            ItemTran = diamondTran.Find("Add");
            if (ItemTran != null)
            {
                m_DiamondAddList[i] = ItemTran.gameObject;
                UIEventListener.Get(m_DiamondAddList[i]).onClick = OnInlayClick;
            }
        }

        for (int i = 0; i < m_DiamondNameList.Length; ++i)
        {
            // These child names are 1-based, so slot 0 looks up "Name1", "TypeSpr1", "Bind1" and
            // "RedPoint1".
            Transform ItemTran = mGameObjList[7].transform.Find("Name" + (i + 1).ToString());
            if (ItemTran != null)
            {
                m_DiamondNameList[i] = ItemTran.gameObject.GetComponent<UILabel>();
            }
            ItemTran = mGameObjList[7].transform.Find("TypeSpr" + (i + 1).ToString());
            if (ItemTran != null)
            {
                m_DiamondTypeSprList[i] = ItemTran.gameObject.GetComponent<UISprite>();
            }
            ItemTran = mGameObjList[7].transform.Find("Bind" + (i + 1).ToString());
            if (ItemTran != null)
            {
                m_DiamondBindList[i] = ItemTran.gameObject;
            }
            ItemTran = mGameObjList[7].transform.Find("RedPoint" + (i + 1).ToString());
            if (ItemTran != null)
            {
                m_DiamondRedPointList[i] = ItemTran.gameObject;
            }
        }

        for (int i = 0; i < m_QualityEffectPerfb.Length; ++i)
        {
            // Entries 8 to 11 are the four quality prefabs, so the named entries continue at 13.
            m_QualityEffectPerfb[i] = mGameObjList[8 + i];
        }

        m_NoDiamondLabel = mGameObjList[13];
        m_SelectDiamondList = mGameObjList[14];
        m_SelectScrollView = mGameObjList[15].GetComponent<UIScrollView>();
        m_SelectGrid = mGameObjList[16].GetComponent<UIGrid>();
        m_DiamondInfo = mGameObjList[17];

        m_NoEquipLabel = mGameObjList[18];

        m_DiamondList = mGameObjList[19];
        m_CenterGuShenItem = CheckAndAddComp<GuShenItemCtrl>(mGameObjList[20]);
        m_CenterGuShenItem.SetDefaultButtonClick();

        List<UIButton> mButtonList = mAttList.m_lstUIButton;
        Utils.RegistButtonOnClickEnvent(mButtonList[1], SuitBtnOnClick);
        Utils.RegistButtonOnClickEnvent(mButtonList[2], CompoundBtnOnClick);
        Utils.RegistButtonOnClickEnvent(mButtonList[3], DiamondBagOnClick);
    }

    private void OnInitGuShenList()
    {
        // Every tab child must contain an "InactiveBtn". The click handler takes the god id from
        // that button's parent name.
        for (int i = 0; i < m_GuShenTabList.transform.childCount; ++i)
        {
            Transform tempTran = m_GuShenTabList.transform.GetChild(i);
            if (tempTran != null)
            {
                UIEventListener.Get(tempTran.Find("InactiveBtn").gameObject).onClick = OnGuShenTabClick;
            }
        }

        UpdateGuShenTabRedPoint();
    }

    private void FisrtClickGuShenTab()
    {
        // The starting tab is picked in this order. First comes the one-shot InlayGuShenId, which
        // is then reset to -1. Next is the first tab whose level-up red point is on. Last is the
        // first tab, if its name parses. With tabs "1", "2" and "3" and a red point only on 2, tab
        // 2 is chosen.
        int guShenId = 0;

        if(GuShenData.InlayGuShenId > -1)
        {
            guShenId = GuShenData.InlayGuShenId;
            GuShenData.InlayGuShenId = -1;
        }
        else
        {
            for (int i = 0; i < m_GuShenTabList.transform.childCount; ++i)
            {
                Transform tempTran = m_GuShenTabList.transform.GetChild(i);
                int tempId = 0;
                if (int.TryParse(tempTran.name, out tempId))
                {
                    if (i == 0)
                    {
                        guShenId = tempId;
                    }

                    if (GuShenData.CheckLevelUpRedPoint(tempId))
                    {
                        guShenId = tempId;
                        break;
                    }
                }
            }
        }
        
        // 新界面手工先调用一次这个初始化就不会报错
		if (m_LeftGridUpdate)
		{
			// Applies a reposition requested by EquipItemUpdate before the tab click rebuilds the
			// list.
			m_LeftGrid.Reposition ();
			m_LeftGridUpdate = false;
		}
        Transform guTran = m_GuShenTabList.transform.Find(guShenId.ToString());
        if (guTran != null)
        {
            // Routed through the normal tab click so the state reset, list rebuild and tab
            // highlight all happen.
            OnGuShenTabClick(guTran.Find("InactiveBtn").gameObject);
        }
        else
        {
            // No tab matches the id, so only the center item is refreshed; it stays hidden unless
            // a component is already selected.
            UpdateCenterGuShenItem();
        }
    }

    private void UpdateGuShenTabState()
    {
        for (int i = 0; i < m_GuShenTabList.transform.childCount; ++i)
        {
            Transform tempTran = m_GuShenTabList.transform.GetChild(i);
            if (tempTran != null)
            {
                // int.Parse needs every tab name to be numeric. The current tab shows its
                // ActivityBtn and all other tabs show their InactiveBtn.
                tempTran.Find("ActivityBtn").gameObject.SetActive(int.Parse(tempTran.name) == m_CurGuShenId);
                tempTran.Find("InactiveBtn").gameObject.SetActive(int.Parse(tempTran.name) == m_CurGuShenId ? false : true);
            }
        }
    }

    private void UpdateCenterGuShenItem()
    {
        // Hidden first, so any path that finds no unit leaves it off.
        m_CenterGuShenItem.gameObject.SetActive(false);
        if(m_CurComponent > 0)
        {
            SMDOldGodItemUnit unit = GuShenData.GetEquipUnitByComponent(m_CurGuShenId, m_CurComponent);
            if(unit != null)
            {
                m_CenterGuShenItem.gameObject.SetActive(true);
                m_CenterGuShenItem.ChangeItem(unit);
            }
        }
    }

    private void InitEquipList()
    {
        // Rebuilds the left list for m_CurGuShenId, sorted with GuShenData.CompareToByComponent.
        m_EquipList.Clear();
        m_EquipList.AddRange(GuShenData.GetEquipListById(m_CurGuShenId));
        m_EquipList.Sort(GuShenData.CompareToByComponent);

        int index = 0;
        if (m_EquipList.Count == 0)
        {
            // No equipment: the component is cleared, so UpdateDiamondList hides the slots and
            // UpdateRightPanel leaves m_RightIndex at -1, which gives an empty selection list.
            m_NoEquipLabel.SetActive(true);
            m_LeftScrollView.gameObject.SetActive(false);
            m_CurComponent = 0;
            UpdateDiamondList();
            UpdateRightPanel();
        }
        else
        {
            m_NoEquipLabel.SetActive(false);
            m_LeftScrollView.gameObject.SetActive(true);
            for (int i = 0; i < m_EquipList.Count; ++i)
            {
                // Rows are reused or created by position from the m_LeftInfo template, and each
                // one gets the shared click handler.
                GameObject go = UITool.GetOrCreateGo(i, m_LeftGrid.transform, m_LeftInfo);
                CheckAndAddComp<GuShenInlayEquipInfo>(go).InitData(m_EquipList[i]);
                go.SetActive(true);
                UIEventListener.Get(go).onClick = OnEquipItemClick;
                ++index;
            }
        }
        // index holds the number of rows filled for this god and is passed to SetChildActiveFalse
        // along with the grid.
        UITool.SetChildActiveFalse(index, m_LeftGrid.transform);
        m_LeftGrid.Reposition();
        // Auto-selects a component after the rows exist, because the selection looks rows up by
        // name in the grid.
        FisrtClickEquipComponent();
        ReDiamondRedPoint();
    }

    private void FisrtClickEquipComponent()
    {
        // Same order as the tab choice. First comes the one-shot InlayComponent, reset to -1 after
        // use. Next is the first row with an inlay red point. Last is the first row, but only when
        // it is active.
        int component = 0;
        if(GuShenData.InlayComponent > -1)
        {
            component = GuShenData.InlayComponent;
            GuShenData.InlayComponent = -1;
        }
        else
        {
            for (int i = 0; i < m_LeftGrid.transform.childCount; ++i)
            {
                Transform tempTran = m_LeftGrid.transform.GetChild(i);
                int tempComponent = 0;
                if (int.TryParse(tempTran.name, out tempComponent))
                {
                    if (i == 0 && tempTran.gameObject.activeSelf)
                    {
                        component = tempComponent;
                    }
                    // The red-point check runs on every numerically named child, whether or not it
                    // is active.
                    if (GuShenData.CheckInlayRedPointByComponent(m_CurGuShenId, tempComponent))
                    {
                        component = tempComponent;
                        break;
                    }
                }
            }
        }
        
        Transform equipItemTrans = m_LeftGrid.transform.Find(component.ToString());
        if (equipItemTrans != null)
        {
            // If the found component is already current, OnEquipItemClick returns at once and
            // nothing is refreshed.
            OnEquipItemClick(equipItemTrans.gameObject);
        }
        else
        {
            // Nothing matched, for example component 0 on an empty list, so only the center item
            // is updated.
            UpdateCenterGuShenItem();
        }
    }

    private void UpdateEquipUnitState()
    {
        for (int i = 0; i < m_LeftGrid.transform.childCount; ++i)
        {
            Transform tempTran = m_LeftGrid.transform.GetChild(i);
            // Every child, hidden ones included, must have a numeric name because of int.Parse.
            CheckAndAddComp<GuShenInlayEquipInfo>(tempTran.gameObject).SetClickState(int.Parse(tempTran.name) == m_CurComponent);
        }
    }

    private void UpdateDiamondList()
    {
        // Puts the default text back into all six slot labels before any inlaid diamond overwrites
        // its own label.
        UpdateDiamondNameList();
        m_DiamondList.SetActive(m_CurComponent > 0);
        if (m_CurComponent > 0)
        {
            // Runs only when a component is selected, since slot data is looked up by component.
            RefreshDiamondList();
        }
    }

    private void RefreshDiamondList()
    {
        m_DiamondIndexList.Clear();
        m_DiamondIndexList.AddRange(GuShenData.GetDiamonIndexListByComponent(m_CurGuShenId, m_CurComponent));

        for (int i = 0; i < m_DiamondCtrlList.Length; ++i)
        {
            // All slots start hidden, so only slots that have an inlaid diamond reappear.
            m_DiamondCtrlList[i].gameObject.SetActive(false);
        }
        UnFireEffect();

        for (int i = 0; i < m_DiamondIndexList.Count; ++i)
        {
            SMDOldGodIndexUnit unit = m_DiamondIndexList[i];

            if (unit != null)
            {
                // The unit's own Index places it, so it must be 0 to 5 to fit the six-slot arrays.
                int tempIndex = unit.Index;
                GuShenDiamondItemCtrl ctrl = m_DiamondCtrlList[tempIndex];
                GameObject qualityObj = m_QualityEffectList[tempIndex];

                if (ctrl != null)
                {
                    // The control is renamed after its slot index.
                    ctrl.gameObject.name = tempIndex.ToString();
                    ctrl.gameObject.SetActive(true);
                    ctrl.IsShowBtn(true);
                    ctrl.ChangeItem(unit.Diamond);
                    ctrl.SetNewTitle(false);
                    ctrl.IsShowStarRoot(false);
                    ctrl.SetStep(false);
                    ctrl.IsShowTypeSpr(false);
                    ctrl.IsShowBind(false);
                }

                if (qualityObj != null)
                {
                    FB_OldGodDiamondBase diamondTable = FB_OldGodDiamondBaseProvider.Instance.GetDataById(unit.Diamond.Id);
                    // The slot label switches from the default text to the diamond's table name.
                    m_DiamondNameList[tempIndex].text = diamondTable.Name;

                    if (ctrl != null)
                    {
                        m_DiamondTypeSprList[tempIndex].gameObject.SetActive(true);
                        // Only item types 1 and 2 have a sprite chosen here.
                        if (ctrl.ItemBase.Type == 1)
                        {
                            UIManager.SetSprite(m_DiamondTypeSprList[tempIndex], "sign_Diamond_01");
                        }
                        else if (ctrl.ItemBase.Type == 2)
                        {
                            UIManager.SetSprite(m_DiamondTypeSprList[tempIndex], "sign_Diamond_02");
                        }
                    }

                    FireEffect((EEquipQuality)diamondTable.Quality, qualityObj);
                }
            }
        }
    }

    private void UpdateDiamondNameList()
    {
        for (int i = 0; i < m_DiamondNameList.Length; ++i)
        {
            // The text id moves by two per god and by one between the rows. For god 2 and slot 4:
            // 26651 + 2*2 + 4/3 = 26656.
            m_DiamondNameList[i].text = StrDictionary.GetClientDictionaryString(26651 + m_CurGuShenId * 2 + i / 3);
            m_DiamondTypeSprList[i].gameObject.SetActive(false);
            m_DiamondBindList[i].SetActive(false);
        }
    }

    private void UpdateRightPanel()
    {
        // Stays -1 when no component is selected, which makes UpdateSelectListTip show an empty
        // list.
        m_RightIndex = -1;
        if(m_CurComponent > 0)
        {
            // Slot choice, highest priority first: the first slot that can take a diamond, then
            // the first slot whose diamond can be changed. After that comes the auto-jump to
            // another component, then the slot of the last update message, then the slot tied to
            // the diamond bag, and finally slot 0.
            for (int i = 0; i < m_DiamondCtrlList.Length; ++i)
            {
                if(GuShenData.CheckCanInlayByIndex(m_CurGuShenId, m_CurComponent, i))
                {
                    m_RightIndex = i;
                    break;
                }
            }
            if(m_RightIndex < 0)
            {
                for (int i = 0; i < m_DiamondCtrlList.Length; ++i)
                {
                    if (GuShenData.CheckChangeInlayByIndex(m_CurGuShenId, m_CurComponent, i))
                    {
                        m_RightIndex = i;
                        break;
                    }
                }
            }//需要自动跳转包裹
            // Jumps to another component when nothing here can be acted on. This nesting stops
            // because OnEquipItemClick clears m_AutoSelectComponent before it calls back into this
            // method.
            if(m_AutoSelectComponent && m_RightIndex < 0 && GuShenData.CheckShowInlayIndexByComponent(m_CurGuShenId, m_CurComponent))
            {
                FisrtClickEquipComponent();
                return;
            }//选中上一次的配件位置
            if(m_RightIndex < 0 && m_LastSelectIndex >= 0)
            {
                m_RightIndex = m_LastSelectIndex;
            }//选中包裹操作的配件位置
            int tempIndex = GuShenData.GetShowIndexByDiamondBag(m_CurGuShenId);
            if (m_RightIndex < 0 && tempIndex >= 0)
            {
                m_RightIndex = tempIndex;
            }//都不满足就强制显示第一个
            if (m_RightIndex < 0)
            {
                m_RightIndex = 0;
            }
        }
        UpdateSelectListTip();
    }

    private void UpdateSelectListTip()
    {
        m_CanInlayDic.Clear();
        m_CanInlayItemIdList.Clear();
        if (m_RightIndex > -1)
        {
            int itemId;
            // The slot row sets the diamond type: slots 0 to 2 give type 1 and slots 3 to 5 give
            // type 2. For example, 4 / 3 + 1 = 2.
            int type = m_RightIndex / 3 + 1;
            FB_OldGodDiamondBase diamond;
            // Each bag entry adds one to its item id's count. Only entries whose table row matches
            // the current god and the slot type are counted.
            for (int i = 0; i < GuShenData.DiamondBagList.Count; ++i)
            {
                itemId = GuShenData.DiamondBagList[i].Id;
                diamond = FB_OldGodDiamondBaseProvider.Instance.GetDataById(itemId);
                if (diamond != null && diamond.GodId == m_CurGuShenId && diamond.Type == type)
                {
                    if (!m_CanInlayDic.ContainsKey(itemId))
                    {
                        m_CanInlayDic.Add(itemId, 1);
                    }
                    else
                    {
                        ++m_CanInlayDic[itemId];
                    }
                }
            }
            m_CanInlayItemIdList.AddRange(m_CanInlayDic.Keys);
            m_CanInlayItemIdList.Sort(CompareToDiamondSelect);
        }
        m_NoDiamondLabel.SetActive(m_CanInlayItemIdList.Count <= 0);
        m_SelectDiamondList.SetActive(m_CanInlayItemIdList.Count > 0);
        int index = 0;
        for (int i = 0; i < m_CanInlayItemIdList.Count; ++i)
        {
            int itemId = m_CanInlayItemIdList[i];
            // Rows are split by binding. For example, 5 entries of one id with 2 bound give a
            // bound row of 2 and then an unbound row of 3.
            int bindCount = GuShenData.GetDiamondBindCountById(itemId, true);
            int unBindCount = m_CanInlayDic[itemId] - bindCount;
            if (bindCount > 0)
            {
                GameObject go = UITool.GetOrCreateGo(index, m_SelectGrid.transform, m_DiamondInfo);
                CheckAndAddComp<GuShenDiamondSelectInfo>(go).OnInitData(itemId, bindCount, m_CurGuShenId, m_CurComponent, m_RightIndex, true);
                // A bound row and an unbound row share the item id as their name. The click
                // handler therefore reads the item id and bind flag from GuShenDiamondSelectInfo,
                // not from the name.
                go.name = m_CanInlayItemIdList[i].ToString();
                UIEventListener.Get(go).onClick = OnSelectDiamondItemClick;
                ++index;
            }
            if (unBindCount > 0)
            {
                GameObject go = UITool.GetOrCreateGo(index, m_SelectGrid.transform, m_DiamondInfo);
                CheckAndAddComp<GuShenDiamondSelectInfo>(go).OnInitData(itemId, unBindCount, m_CurGuShenId, m_CurComponent, m_RightIndex, false);
                go.name = m_CanInlayItemIdList[i].ToString();
                UIEventListener.Get(go).onClick = OnSelectDiamondItemClick;
                ++index;
            }
        }
        UITool.SetChildActiveFalse(index, m_SelectGrid.transform);
        m_SelectGrid.Reposition();
        // Stopping any SpringPanel and zeroing the position and clip offset returns the list to
        // its start after every rebuild.
        var springPanel = m_SelectScrollView.GetComponent<SpringPanel>();
        if (springPanel != null)
        {
            springPanel.enabled = false;
        }
        m_SelectScrollView.transform.localPosition = Vector3.zero;
        m_SelectScrollView.GetComponent<UIPanel>().clipOffset = Vector2.zero;
    }

    private void UnFireEffect()
    {

    }

    private void FireEffect(EEquipQuality quality, GameObject effectGo)
    {
      
    }

    private void InitEquipEffect()
    {
     
    }

    #endregion

    #region 功能函数

    private int CompareToDiamondSelect(int itemId1, int itemId2)
    {
        // Sorts by table Step in descending order. An id missing from the table compares as
        // smaller, and equal steps return 0, so List.Sort may leave those in any order.
        FB_OldGodDiamondBase diamondTable1 = FB_OldGodDiamondBaseProvider.Instance.GetDataById(itemId1);
        if (diamondTable1 == null) return -1;
        FB_OldGodDiamondBase diamondTable2 = FB_OldGodDiamondBaseProvider.Instance.GetDataById(itemId2);
        if (diamondTable2 == null) return 1;
        if (diamondTable1.Step != diamondTable2.Step)
        {
            if (diamondTable1.Step > diamondTable2.Step)
                return -1;
            else
                return 1;
        }
        return 0;
    }

    #endregion

    #region 事件

    private void EquipItemUpdate(int nGuShenId)
    {
        // Ignores updates for any god other than the one shown.
        if (nGuShenId != m_CurGuShenId) return;
        m_LeftGridUpdate = true;
        // Clearing the component lets the auto-selection in InitEquipList pick a row again, even
        // the same one, instead of being skipped as unchanged.
        m_CurComponent = 0;
        InitEquipList();
        UpdateGuShenTabRedPoint();      //更新角标页红点
    }

    private void UpdateDiamondListByMessage(int nGuShenId, int component, int index)
    {
        // Only a message for the shown god and component refreshes the slots.
        if (nGuShenId != m_CurGuShenId || component != m_CurComponent)
            return;
        // Re-enables the auto-jump, so UpdateRightPanel may move to another component when this
        // one has no slot left to act on.
        m_AutoSelectComponent = true;
        UpdateDiamondList();
        if (nGuShenId == m_CurGuShenId)
        {
            // Kept as a fallback slot for UpdateRightPanel.
            m_LastSelectIndex = index;
            UpdateRightPanel();     //刷新右侧镶嵌选择页
        }
        UpdateGuShenTabRedPoint();      //更新角标页红点
        ReEquipRedPoint();      //更新装备角标
        ReDiamondRedPoint();    //更新宝石页红点
    }

    private void OnEquipSuccess(int nGuShenId, int component, int index)
    {
        if (nGuShenId != m_CurGuShenId || component != m_CurComponent)
            return;
        // index goes straight into the six-slot array, so it must be 0 to 5.
        GameObject effObj = m_QualityEffectList[index];
        EffectManager.Instance.CreateEffect("WSUIeffect/" + EQUIP_EFFECT, effObj, 0, "WSUIeffect/" + EQUIP_EFFECT, 900);
    }

    private void UpdateSelectList()
    {
        // A bag change only rebuilds the list for the current m_RightIndex; it does not choose a
        // new slot.
        UpdateSelectListTip();
    }

    private void UpdateGuShenTabRedPoint()
    {
        for (int i = 0; i < m_GuShenTabList.transform.childCount; ++i)
        {
            Transform tempTran = m_GuShenTabList.transform.GetChild(i);
            if (tempTran != null)
            {
                // Each tab's red point comes from the inlay check for the god id parsed from the
                // tab's name.
                tempTran.Find("RedPoint").gameObject.SetActive(GuShenData.CheckInlayRedPointById(int.Parse(tempTran.name)));
            }
        }
    }

    private void ReDiamondRedPoint()
    {
        for (int i = 0; i < m_DiamondRedPointList.Length; ++i)
        {
            // Each of the six slot red points is set for the current god and component, and then
            // the Add buttons are refreshed.
            m_DiamondRedPointList[i].SetActive(GuShenData.CheckInlayIndexRedPointByIndex(m_CurGuShenId, m_CurComponent, i));
        }
        ReDiamondAddList();
    }

    private void ReEquipRedPoint()
    {
        for (int i = 0; i < m_LeftGrid.transform.childCount; ++i)
        {
            Transform tempTran = m_LeftGrid.transform.GetChild(i);
            if (tempTran != null)
            {
                // Each left row refreshes its own diamond display and red point from the shared
                // data.
                GuShenInlayEquipInfo ctrl = CheckAndAddComp<GuShenInlayEquipInfo>(tempTran.gameObject);
                ctrl.UpdateDiamondList();
                ctrl.SetRedPoint();
            }
        }
    }

    private void ReDiamondAddList()
    {
        for (int i = 0; i < m_DiamondAddList.Length; ++i)
        {
            // Whether a slot shows its Add button depends only on GuShenData for the current god,
            // component and slot.
            m_DiamondAddList[i].SetActive(GuShenData.CheckShowInlayAddByIndex(m_CurGuShenId, m_CurComponent, i));
        }
    }

    #endregion

    #region 相应控件的点击事件

    //角标
    private void OnGuShenTabClick(GameObject go)
    {
        // The button's parent name is the god id. Clicking the current tab does nothing; otherwise
        // the component and last slot are cleared so the new list starts fresh.
        int godId = 0;
        if (int.TryParse(go.transform.parent.name, out godId))
        {
            if (godId == m_CurGuShenId)
            {
                return;
            }
            m_CurGuShenId = godId;
            m_CurComponent = 0;
            m_LastSelectIndex = -1;
            InitEquipList();
            UpdateGuShenTabState();
        }
    }

    //装备
    public void OnEquipItemClick(GameObject go)
    {
       
        // The row's name is its component number. Clicking the current component skips all
        // refreshes and also skips the center item update at the end.
        int component = -1;
        if (int.TryParse(go.name, out component))
        {
            if (component == m_CurComponent) return;
            m_CurComponent = component;
            m_LastSelectIndex = -1;
            if(GuShenData.InlayDiamondIndex != -1)
            {
                GuShenData.InlayDiamondIndex = -1;
            }
            // A manual pick switches the auto-jump off, so UpdateRightPanel keeps the player's
            // component even when none of its slots can be acted on.
            m_AutoSelectComponent = false;
            UpdateDiamondList();
            UpdateEquipUnitState();
            UpdateRightPanel();
            ReDiamondRedPoint();
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        }
        UpdateCenterGuShenItem();
    }

    //镶嵌
    private void OnInlayClick(GameObject obj)
    {
        // The Add button's parent is named with a 1-based slot number, so "4" means slot 3.
        int index = 0;
        if (int.TryParse(obj.transform.parent.name, out index))
        {
            //如果已适配宝石，卸下宝石
            if (GuShenData.GetDiamondUnitByIndex(m_CurGuShenId, m_CurComponent, index - 1) != null)
            {
                // The slot already holds a diamond, so a removal request is sent.
                CG_UnInlayOldGod_Ask msg = new CG_UnInlayOldGod_Ask();
                msg.GodId = m_CurGuShenId;
                msg.Component = m_CurComponent;
                msg.Index = index - 1;
                NetworkSystem.Instance.SendMessage(msg);
            }
            //如果未适配宝石，镶嵌宝石
            else
            {
                // The slot is empty, so an inlay request is sent with only the god, component and
                // slot filled in.
                CG_InlayOldGod_Ask msg = new CG_InlayOldGod_Ask();
                msg.GodId = m_CurGuShenId;
                msg.Component = m_CurComponent;
                msg.Index = index - 1;
                NetworkSystem.Instance.SendMessage(msg);
            }
        }
    }

    //选择镶嵌的宝石
    private void OnSelectDiamondItemClick(GameObject obj)
    {
        // Inlays into m_RightIndex, which is already 0-based, using the item id and bind flag
        // stored on the clicked row.
        GuShenDiamondSelectInfo selectInfo = CheckAndAddComp<GuShenDiamondSelectInfo>(obj);
        if (selectInfo == null) return;
        CG_InlayOldGod_Ask msg = new CG_InlayOldGod_Ask();
        msg.GodId = m_CurGuShenId;
        msg.Component = m_CurComponent;
        msg.Index = m_RightIndex;
        msg.ItemId = selectInfo.m_ItemId;
        msg.IsBind = selectInfo.m_IsBind;
        NetworkSystem.Instance.SendMessage(msg);
    }

    //套装
    private void SuitBtnOnClick()
    {
        // Opens the suit info panel.
        UIManager.ShowUI(UIInfo.GuShenSuitInfoPanel);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
    }

    //合成
    private void CompoundBtnOnClick()
    {
        // The compose panel opens only when its function-open bit is set, but the click sound
        // plays either way. The callback sets the panel's tab after the panel is shown.
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen,
            (int)FunctionOpenTypeEnum.EFOT_DiamondComposePanel))
        { 
            UIManager.ShowUI(UIInfo.DiamondCompoundPanel, (bSuccess, param) =>
            {
                CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCompoundPanelActiveTab, 10);
            });
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
    }

    //宝石包
    private void DiamondBagOnClick()
    {
        // Opens the diamond bag panel.
        UIManager.ShowUI(UIInfo.GuShenDiamondBagPanel);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
    }

    #endregion
}
