/*
 * Drives the equipment stone-setting panel. It lists equipped items, shows the two holes of the
 * chosen item, shows the materials needed to activate or upgrade the selected hole, and shows the
 * per-hole and group bonus attributes. Selection state lives in
 * GameManager.gameManager.EquipSetStoneManager (CacheSelectEquip, CacheSelectHoleIndex,
 * CacheSelectEquipGuidBySwitchPanel), and most refresh methods read it there instead of taking
 * parameters. Events registered in OnEnable route outside changes into the refresh methods, and
 * the usual path is: select equipment, then ShowHoleList, then a hole pick, then
 * UpdateStoneEffect, which runs UpdateStoneInfo plus the two effect panels. InitInspector must run
 * first because every other method uses the widgets it binds, and the button handlers compare
 * material counts cached by UpdateStoneInfo before asking the manager to insert or upgrade.
 */
using System.Text;
using System.Collections.Generic;
using System.Linq;
using Games.Item;
using ILRuntime.Runtime.Intepreter;
using ProtoObject;
using Shark;
using UnityEngine;

public class EquipSetStoneUILogic : ComponentBase
{
    /// <summary>
    /// Scrollable equipment list. The grid holds one EquipSetStoneItem row per item from
    /// GetOnEquipList, in Compare order, and m_EquipItemObj is the row template handed to
    /// NGUITools.GetChild.
    /// </summary>
    UIScrollView m_EquipScrollView;
    UIGrid m_EquipGrid;
    GameObject m_EquipItemObj;
    
    // 孔列表
    GameObject m_HoleList;
    /// <summary>
    /// Shows the equipment currently chosen. ShowHoleList fills it and InitPanel empties it when
    /// there is no equipment.
    /// </summary>
    UIItemCtrl m_SelectEquipCtrl;
    
    /// <summary>
    /// Main material slot. UpdateStoneInfo fills it from the next level's config row, or empties it
    /// and shows m_CommonLock when there is no next level.
    /// </summary>
    UIItemCtrl m_StoneItemCtrl;
    
    /// <summary>
    /// At most one of these three buttons is made visible by UpdateStoneInfo, chosen by the
    /// selected hole's level: 0 shows activate, 1 to 14 shows level up, 15 or more shows full
    /// level.
    /// </summary>
    GameObject m_ActiveBtn;
    GameObject m_LevelUpBtn;
    GameObject m_FullLevelBtn;

    /// <summary>
    /// Secondary material slot, paired with m_SpecialLock the same way the main slot is paired with
    /// m_CommonLock.
    /// </summary>
    UIItemCtrl m_SpecialStoneCtrl;
    GameObject m_SpecialLock;
    GameObject m_CommonLock;
    
    /// <summary>
    /// m_NoEffectPanel and m_CurSuitPanel are always set to opposite states wherever this class
    /// changes them.
    /// </summary>
    GameObject m_NoEffectPanel;
    GameObject m_CurSuitPanel;
    GameObject m_LonelyStonePanel;
    GameObject m_LonelySuitPanel;
    
    // 孔的效果
    UILabel m_LonelyStoneAttr;
    UILabel m_LonelyStoneCur;
    UILabel m_LonelyStoneNext;
    
    /// <summary>
    /// Second attribute row of the hole display. It is hidden whenever SetSelectedStoneLonlyAttr
    /// receives no positive second value.
    /// </summary>
    UILabel m_LonelyStoneAttr1;
    UILabel m_LonelyStoneCur1;
    UILabel m_LonelyStoneNext1;

    UILabel m_LonolySuitTitle;
    UILabel m_LonolySuitStoneTitle;
    UILabel m_DiamondItemsTitle;
    
    GameObject m_LonelySuitEffectRoot;
    GameObject m_NextTitle;

    UILabel m_TitleName;
    
    StoneEffectItem m_StoneEffectItem;
    UIScrollView m_CurScrollView;

    /// <summary>
    /// One effect anchor per hole, indexed by hole number 0 or 1 in UpdateholeByInsertStone.
    /// </summary>
    GameObject[] m_EffectRoots = new GameObject[2];
    GameObject m_LevelUpEffect;

    /// <summary>
    /// Item display bit values computed once in Awake and passed to every ChangeItem call: the
    /// first for the equipment slot, the second for both material slots.
    /// </summary>
    private int equipItemBitNum;
    private int usedItemBitNum;

    /// <summary>
    /// Container created once in InitInspector and passed with every grid row lookup in
    /// UpdateOnEquipList.
    /// </summary>
    GameObject itemRoot01;

    int curId; // 消耗的图鉴碎片ID
    /// <summary>
    /// Held count and required count of the main material for the next level. UpdateStoneInfo
    /// writes them and both button handlers compare them, so the handlers see the values from the
    /// last refresh, not a fresh backpack read.
    /// </summary>
    int nCurCount;
    int nNeedCount;
    /// <summary>
    /// These start at -1, so the secondary-material check (-1 &lt; -1) passes until UpdateStoneInfo
    /// first writes them. They keep their last values when the hole has no next level.
    /// </summary>
    int nSpecialCurCount = -1;
    int nSpecialNeedCount = -1;
    int specialId; // 元魂ID

    /// <summary>
    /// Effect group name set in Awake. Every upgrade effect is created under it so
    /// OnShowHoleListEvent and ResetVar can remove them all at once.
    /// </summary>
    private string EFFECT_UP_WS;

    private TweenPosition m_Arrow1;
    private TweenPosition m_Arrow2;
    /// <summary>
    /// Holds the arrow position copied from the first tween to the second in
    /// SetSelectedStoneLonlyAttr.
    /// </summary>
    private Vector3 m_LastArrowPos = Vector3.zero;

    GameObject m_BGEffectPoint;
    GameObject m_BGEffect01;

    /// <summary>
    /// Binds every widget by its position in the inspector-configured AttributeList, registers the
    /// three button handlers and prepares the hole children. All later methods depend on these
    /// bindings, so it must run before any refresh.
    /// </summary>
    void InitInspector()
    {
        //AttributeList 在Inspecter上配置
        AttributeList attrList = GetAttrList ();

        List<GameObject> goList = attrList.m_lstGameObj;
        List<UILabel> lbl = attrList.m_lstLabel;
        List<UIButton> btn = attrList.m_lstUIButton;

        // Indexes here are fixed positions in the inspector lists. Inserting or reordering entries
        // there shifts every binding below, and an index beyond a list's length throws.
        m_EquipScrollView = goList [0].GetComponent<UIScrollView> ();
        m_EquipGrid = goList [1].GetComponent<UIGrid> ();
        m_EquipItemObj = goList [2];
        m_HoleList = goList[3];
        m_SelectEquipCtrl = CheckAndAddComp<UIItemCtrl>(goList[4]);
        m_StoneItemCtrl = CheckAndAddComp<UIItemCtrl>(goList[5]);
        m_ActiveBtn = goList[9];
        m_LevelUpBtn = goList[10];
        m_FullLevelBtn = goList[11];
        m_SpecialStoneCtrl = CheckAndAddComp<UIItemCtrl>(goList[12]);
        m_SpecialLock = goList[16];
        m_CommonLock = goList[17];
        m_NoEffectPanel = goList[18];
        m_CurSuitPanel = goList[19];
        m_LonelyStonePanel = goList[20];
        m_LonelySuitPanel = goList[21];
        m_LonelySuitEffectRoot = goList[26];
        m_NextTitle = goList[27];
        m_StoneEffectItem = CheckAndAddComp<StoneEffectItem>(goList[28].gameObject);
        m_CurScrollView = goList[29].GetComponent<UIScrollView>();
        m_EffectRoots[0] = goList[30];
        m_EffectRoots[1] = goList[31];
        m_LevelUpEffect = goList[32];
        m_Arrow1 = goList[33].GetComponent<TweenPosition>();
        m_Arrow2 = goList[34].GetComponent<TweenPosition>();
        m_BGEffectPoint = goList[35];
        m_BGEffect01 = goList[36];

        m_LonolySuitTitle = lbl[0];
        m_LonolySuitStoneTitle = lbl[1];
        m_TitleName = lbl[2];

        m_LonelyStoneAttr = lbl[3];
        m_LonelyStoneCur = lbl[4];
        m_LonelyStoneNext = lbl[5];
        
        m_LonelyStoneAttr1 = lbl[6];
        m_LonelyStoneCur1 = lbl[7];
        m_LonelyStoneNext1 = lbl[8];

        m_DiamondItemsTitle = lbl[9];
        
        // Buttons at positions 1 to 3 are wired. Their handlers rely on counts cached by
        // UpdateStoneInfo and on the hole selection made by ShowHoleList.
        btn[1].onClick.Add(new EventDelegate(ActiveBtnOnClcik));
        btn[2].onClick.Add(new EventDelegate(LevelUpBtnOnClick));
        btn[3].onClick.Add(new EventDelegate(LookAllBtnOnClick));

        // Created only when absent, so a repeated InitInspector call keeps the same container.
        if(itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        // Ensures every hole child carries a HoleItem before later code fetches children 0 and 1
        // directly.
        for (int i = 0; i < m_HoleList.transform.childCount; i ++)
        {
            CheckAndAddComp<HoleItem>(m_HoleList.transform.GetChild(i).gameObject);
        }

        //设置装备背景特效
        NGUITools.AddChild(m_BGEffectPoint, m_BGEffect01);
    }
    
    /// <summary>
    /// Computes the bit values and the effect group name before InitInspector. It then calls
    /// OnEnable and Start itself, so events are registered, the equipment list is built and a
    /// pending panel-switch selection is applied as soon as the component wakes.
    /// </summary>
    public override void Awake()
    {
        equipItemBitNum = Utils.GetBitNumOfItemShowTypeList(ItemShowTypeList.ItemPackage);
        usedItemBitNum = Utils.GetBitNumOfItemShowTypeList(ItemShowTypeList.QiLingPackage);
        
        EFFECT_UP_WS = "EFFECT_UP_WS";

        InitInspector();
        
        OnEnable();
        Start();
    }

    /// <summary>
    /// Reapplies an equipment selection remembered across a panel switch; any guid above 0 counts.
    /// UsedBtnOpt_QiLing resets the cache to -1 afterwards, so the remembered selection is used
    /// once.
    /// </summary>
    void Start()
    {
        if (GameManager.gameManager.EquipSetStoneManager.CacheSelectEquipGuidBySwitchPanel > 0)
        {
            UsedBtnOpt_QiLing(GameManager.gameManager.EquipSetStoneManager.CacheSelectEquipGuidBySwitchPanel);
        }
    }

    /// <summary>
    /// Each registration here has a matching UnRegisterEvent in OnDisable with the same type
    /// arguments and handler, so the two lists must be changed together. It ends by rebuilding the
    /// equipment list and the default selection through UpdateByToggle.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<EquipSetStoneItem>(EEventType.Event_SetEquipAllFales, SetEquipSetStoneAllFales);
        
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetHoleSelectAllFasle, SetHoleSelectAllFasle);
        CEventManager.Instance.RegisterEvent<CItem>(EEventType.Event_ShowHoleList, OnShowHoleListEvent);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateEquipByInsertStone, UpdateEquipByInsertStone);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateholeByInsertStone, UpdateholeByInsertStone);
        CEventManager.Instance.RegisterEvent<EquipSetStone, bool>(EEventType.Event_UpdateStoneEffect, UpdateStoneEffect);
        
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_UsedBtnOpt_QiLing_Set1, UsedBtnOpt_QiLing);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, UpdateStoneInfo);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UseBtnOpt_QiLingItem_Set1, UseBtnOpt_QiLingItem);
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_UpadeEquipSlotStoneList, UpadeEquipSlotStoneList);
        
        UpdateByToggle();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<EquipSetStoneItem>(EEventType.Event_SetEquipAllFales, SetEquipSetStoneAllFales);
        
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetHoleSelectAllFasle, SetHoleSelectAllFasle);
        CEventManager.Instance.UnRegisterEvent<CItem>(EEventType.Event_ShowHoleList, OnShowHoleListEvent);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateEquipByInsertStone, UpdateEquipByInsertStone);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateholeByInsertStone, UpdateholeByInsertStone);
        CEventManager.Instance.UnRegisterEvent<EquipSetStone, bool>(EEventType.Event_UpdateStoneEffect, UpdateStoneEffect);
        
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_UsedBtnOpt_QiLing_Set1, UsedBtnOpt_QiLing);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, UpdateStoneInfo);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UseBtnOpt_QiLingItem_Set1, UseBtnOpt_QiLingItem);
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_UpadeEquipSlotStoneList, UpadeEquipSlotStoneList);
    }

    /// <summary>
    /// Unregisters the handlers first so no event reaches this panel while the manager's data is
    /// cleared. It then removes any upgrade effects still in the group.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
        GameManager.gameManager.EquipSetStoneManager.ClearData();
        ResetVar();
    }

    /// <summary>
    /// Selects the equipment row with the given guid and opens its holes with a default hole
    /// choice. It is used for the panel-switch selection in Start and for the guid event. It
    /// returns without touching the cache when the grid has no rows.
    /// </summary>
    void UsedBtnOpt_QiLing(long lGuid)
    {
        if (m_EquipGrid.transform.childCount == 0)
        {
            return;
        }

        EquipSetStoneItem item = null;
        
        // Deselects each row up to and including the match. When the loop ends, item is the
        // matching row, or the last row if no guid matched.
        for (int i = 0; i < m_EquipGrid.transform.childCount; i++)
        {
            GameObject go = m_EquipGrid.transform.GetChild(i).gameObject;
            item = CheckAndAddComp<EquipSetStoneItem>(go);
            item.SetSelectFalse();
            
            if (item.EquipItem.ItemGuid == lGuid)
            {
                break;
            }
        }

        if (item == null)
        {
            return;
        }

        // Clears every row's selection and scrolls the list so the chosen row is inside the
        // visible area, then marks that row selected.
        SetEquipSetStoneAllFales(item);
        item.SetSelectTrue();
        int equipComponent = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(lGuid);
        List<EquipSetStone> listSetStone = GameManager.gameManager.PlayerDataPool.GetEquipSuitStone(equipComponent);
        GameManager.gameManager.EquipSetStoneManager.CacheSelectEquip = item.EquipItem;
        // Holes are shown only when the component has stone data. The hole choice below prefers
        // hole 0 if it shows a red point, then hole 1, otherwise hole 0, so hole children 0 and 1
        // and list entries 0 and 1 must exist.
        if (listSetStone != null && listSetStone.Count > 0)
        {
            ShowHoleList(item.EquipItem);
            HoleItem item0 = CheckAndAddComp<HoleItem>(m_HoleList.transform.GetChild(0).gameObject);
            HoleItem item1 = CheckAndAddComp<HoleItem>(m_HoleList.transform.GetChild(1).gameObject);
            if (item0.IsRedPoint)
            {
                // This routine tests the chosen hole's Level, while the other two selection
                // routines test its Id. A positive value first shows the no-effect panel, and
                // UpdateStoneEffect then recomputes both effect panels from the manager's cached
                // hole.
                if (listSetStone[0].Level > 0)
                {
                    m_NoEffectPanel.SetActive(true);
                    m_CurSuitPanel.SetActive(false);
                    UpdateStoneEffect(listSetStone[0], false);
                }
                else
                {
                    UpdateStoneEffect(listSetStone[0], true);
                }
            }
            else if (item1.IsRedPoint)
            {
                if (listSetStone[1].Level > 0)
                {
                    m_NoEffectPanel.SetActive(true);
                    m_CurSuitPanel.SetActive(false);
                    UpdateStoneEffect(listSetStone[1], false);
                }
                else
                {
                    UpdateStoneEffect(listSetStone[1], true);
                }
            }
            else
            {
                if (listSetStone[0].Id > 0)
                {
                    m_NoEffectPanel.SetActive(true);
                    m_CurSuitPanel.SetActive(false);
                    UpdateStoneEffect(listSetStone[0], false);
                }
                else
                {
                    UpdateStoneEffect(listSetStone[0], true);
                }
            }
        }
        // Reached unless the grid is empty, so a remembered panel-switch guid is consumed even
        // when its component has no stone data.
        GameManager.gameManager.EquipSetStoneManager.CacheSelectEquipGuidBySwitchPanel = -1;
    }

    /// <summary>
    /// Selects the first equipment row whose component, read from the item's equip attribute table,
    /// equals the first component the manager reports for this stone id. A result of -1 means no
    /// such component, and then nothing happens. Unlike UsedBtnOpt_QiLing, it does not scroll the
    /// list and does not clear the panel-switch cache.
    /// </summary>
    void UseBtnOpt_QiLingItem(int nStoneId)
    {
        var nComponent = GameManager.gameManager.EquipSetStoneManager.GetFirstComponentByStoneId(nStoneId);
        if (nComponent != -1)
        {
            if (m_EquipGrid.transform.childCount == 0)
            {
                return;
            }

            EquipSetStoneItem item = null;

            // Deselects rows until the match, leaving item on the match, or on the last row when
            // no component matches.
            for (int i = 0; i < m_EquipGrid.transform.childCount; i++)
            {
                GameObject go = m_EquipGrid.transform.GetChild(i).gameObject;
                item = CheckAndAddComp<EquipSetStoneItem>(go);
                item.SetSelectFalse();

                var stoneSetItem = item.EquipItem.GetEquipAttrTab;
                if (stoneSetItem.Component == nComponent)
                {
                    break;
                }
            }

            if (item == null)
            {
                return;
            }

            item.SetSelectTrue();
            var listSetStone = GameManager.gameManager.PlayerDataPool.GetEquipSuitStone(nComponent);
            GameManager.gameManager.EquipSetStoneManager.CacheSelectEquip = item.EquipItem;
            if (listSetStone != null && listSetStone.Count > 0)
            {
                ShowHoleList(item.EquipItem);
                HoleItem item0 = CheckAndAddComp<HoleItem>(m_HoleList.transform.GetChild(0).gameObject);
                HoleItem item1 = CheckAndAddComp<HoleItem>(m_HoleList.transform.GetChild(1).gameObject);
                if (item0.IsRedPoint)
                {
                    if (listSetStone[0].Id > 0)
                    {
                        m_NoEffectPanel.SetActive(true);
                        m_CurSuitPanel.SetActive(false);
                        UpdateStoneEffect(listSetStone[0], false);
                    }
                    else
                    {
                        UpdateStoneEffect(listSetStone[0], true);
                    }
                }
                else if (item1.IsRedPoint)
                {
                    if (listSetStone[1].Id > 0)
                    {
                        m_NoEffectPanel.SetActive(true);
                        m_CurSuitPanel.SetActive(false);
                        UpdateStoneEffect(listSetStone[1], false);
                    }
                    else
                    {
                        UpdateStoneEffect(listSetStone[1], true);
                    }
                }
                else
                {
                    if (listSetStone[0].Id > 0)
                    {
                        m_NoEffectPanel.SetActive(true);
                        m_CurSuitPanel.SetActive(false);
                        UpdateStoneEffect(listSetStone[0], false);
                    }
                    else
                    {
                        UpdateStoneEffect(listSetStone[0], true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Default selection after the list is rebuilt. It selects the first grid row, which is the
    /// first item in Compare order, and shows its holes with the same hole preference as the other
    /// selection routines.
    /// </summary>
    void DoOneTroubleOperation()
    {
        if (m_EquipGrid.transform.childCount == 0)
        {
            return;
        }
        
        GameObject go = m_EquipGrid.transform.GetChild(0).gameObject;
        EquipSetStoneItem item = CheckAndAddComp<EquipSetStoneItem>(go);
        item.SetSelectTrue();

        int equipComponent =
            GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(item.EquipItem.ItemGuid);
        List<EquipSetStone> listSetStone = GameManager.gameManager.PlayerDataPool.GetEquipSuitStone(equipComponent);
        GameManager.gameManager.EquipSetStoneManager.CacheSelectEquip = item.EquipItem;
        if (listSetStone != null && listSetStone.Count > 0)
        {
            ShowHoleList(item.EquipItem);
            HoleItem item0 = CheckAndAddComp<HoleItem>(m_HoleList.transform.GetChild(0).gameObject);
            HoleItem item1 = CheckAndAddComp<HoleItem>(m_HoleList.transform.GetChild(1).gameObject);
            if (item0.IsRedPoint)
            {
                if (listSetStone[0].Id > 0)
                {
                    m_NoEffectPanel.SetActive(true);
                    m_CurSuitPanel.SetActive(false);
                    UpdateStoneEffect(listSetStone[0], false);
                }
                else
                {
                    UpdateStoneEffect(listSetStone[0], true);
                }
            }
            else if (item1.IsRedPoint)
            {
                if (listSetStone[1].Id > 0)
                {
                    m_NoEffectPanel.SetActive(true);
                    m_CurSuitPanel.SetActive(false);
                    UpdateStoneEffect(listSetStone[1], false);
                }
                else
                {
                    UpdateStoneEffect(listSetStone[1], true);
                }
            }
            else
            {
                if (listSetStone[0].Id > 0)
                {
                    m_NoEffectPanel.SetActive(true);
                    m_CurSuitPanel.SetActive(false);
                    UpdateStoneEffect(listSetStone[0], false);
                }
                else
                {
                    UpdateStoneEffect(listSetStone[0], true);
                }
            }
        }
    }

    //谁触发谁更新
    private void UpdateEquipByInsertStone()
    {
        // Only the row for the cached selected equipment reloads its stone data; every other row
        // just refreshes its red point. CacheSelectEquip must be set before this event fires,
        // because its ItemGuid is read for every row.
        CItem nItem = GameManager.gameManager.EquipSetStoneManager.CacheSelectEquip;
        for (int i = 0; i < m_EquipGrid.transform.childCount; i++)
        {
            GameObject go = m_EquipGrid.transform.GetChild(i).gameObject;
            EquipSetStoneItem EquipSetStoneItem = CheckAndAddComp<EquipSetStoneItem>(go);
            if (EquipSetStoneItem.EquipItem.ItemGuid == nItem.ItemGuid)
            {
                EquipSetStoneItem.UpdateByInsertStone(nItem);
            }
            else
            {
                EquipSetStoneItem.UpdateRedPoint();
            }
        }
    }

    /// <summary>
    /// Clears the selection on every row, then scrolls the list so the given row is visible. The
    /// row's index in the grid and the grid's cell height fix its position, and 554 and the offsets
    /// 564 and 10 set the visible band used here.
    /// </summary>
    void SetEquipSetStoneAllFales(EquipSetStoneItem item)
    {
        if (m_EquipGrid.transform.childCount == 0)
        {
            return;
        }
        
        for (int i = 0; i < m_EquipGrid.transform.childCount; i++)
        {
            GameObject go = m_EquipGrid.transform.GetChild(i).gameObject;
            EquipSetStoneItem subItem = CheckAndAddComp<EquipSetStoneItem>(go);
            subItem.SetSelectFalse();
        }

        // Row top relative to the current clip. Example: cellHeight 100, item.index 6 and
        // clipOffset.y 0 give 600, which is above 554 - 100 = 454, so the first branch runs and
        // sets clipOffset.y to 454 - 600 = -146 and localPosition.y to 7 * 100 - 564 = 136.
        float index = item.index * m_EquipGrid.cellHeight + m_EquipScrollView.GetComponent<UIPanel>().clipOffset.y;

        // After either branch, localPosition.y equals -clipOffset.y - 10. This keeps the panel's
        // clip and the scroll view's position moving together, and both lines must change as a
        // pair. Rows already inside the band leave both untouched.
        if (index > 554f - m_EquipGrid.cellHeight)
        {
            m_EquipScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0f, 554f - m_EquipGrid.cellHeight - item.index * m_EquipGrid.cellHeight);
            m_EquipScrollView.transform.localPosition = new Vector3(0f, (item.index + 1) * m_EquipGrid.cellHeight - 564f, 0f);
        }
        else if (index < 0f)
        {
            m_EquipScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0f, -item.index * m_EquipGrid.cellHeight);
            m_EquipScrollView.transform.localPosition = new Vector3(0f, item.index * m_EquipGrid.cellHeight - 10f, 0f);
        }
    }
    
    /// <summary>
    /// Rebuilds the rows first, because InitPanel chooses between the empty state and a default
    /// selection from the grid's child count.
    /// </summary>
    void UpdateByToggle()
    {
        UpdateOnEquipList();
        InitPanel();
    }

    /// <summary>
    /// With no equipment rows, it empties the equipment slot, both holes and both material slots,
    /// and hides every action button. Otherwise it selects the first row.
    /// </summary>
    private void InitPanel()
    {
        if(m_EquipGrid.transform.childCount == 0)
        {
            m_SelectEquipCtrl.ChangeItem(null, equipItemBitNum);

            // Both holes are reset with null data, true as the third argument and 0 as the
            // component.
            CheckAndAddComp<HoleItem>(m_HoleList.transform.GetChild(0).gameObject).InitHole(null, 0, true, 0);
            CheckAndAddComp<HoleItem>(m_HoleList.transform.GetChild(1).gameObject).InitHole(null, 1, true, 0);

            m_StoneItemCtrl.ChangeItem(null, usedItemBitNum);
            m_CommonLock.SetActive(false);
            m_SpecialStoneCtrl.ChangeItem(null, usedItemBitNum);
            m_SpecialLock.SetActive(false);
            m_ActiveBtn.SetActive(false);
            m_LevelUpBtn.SetActive(false);
            m_FullLevelBtn.SetActive(false);

            m_DiamondItemsTitle.text = "";
            
            // UpdateLonelyStoneEffect returns at once for null. UpdateLonelySuitEffect(null) shows
            // the no-effect panel and hides the suit panels and the current suit list.
            UpdateLonelyStoneEffect(null);
            UpdateLonelySuitEffect(null);
        }
        else
        {
            DoOneTroubleOperation();
        }
    }

    private void UpdateOnEquipList()
    {
        // Hides the grid's existing rows, then takes one row per listed item through
        // NGUITools.GetChild and initialises it with the item and its position. That position
        // later drives the scroll math in SetEquipSetStoneAllFales.
        NGUITools.HideChildren(m_EquipGrid, itemRoot01, 0);
        List<CItem> equipList = GetOnEquipList();
        if (equipList != null && equipList.Count != 0)
        {
            for (int i = 0; i < equipList.Count; i++)
            {
                GameObject go = NGUITools.GetChild(m_EquipGrid.gameObject, itemRoot01, m_EquipItemObj);
                EquipSetStoneItem subItem = CheckAndAddComp<EquipSetStoneItem>(go);
                subItem.InitEquipSetStone(equipList[i], i);
            }
        }
        // Reposition lays the rows out. ResetPosition moves the scroll view back to its start, so
        // any earlier scroll offset is lost on each rebuild.
        m_EquipGrid.Reposition();
        m_EquipScrollView.ResetPosition();
    }

    /// <summary>
    /// Refreshes every row in place and marks as selected only the row whose guid matches.
    /// </summary>
    private void UpadeEquipSlotStoneList(long lGuid)
    {
        var equipList = GetOnEquipList();
        // This runs only when the filtered list still has as many items as the grid has rows.
        // Otherwise nothing changes and the rows keep their old data until UpdateOnEquipList runs.
        if (equipList.Count ==  m_EquipGrid.transform.childCount)
        {
            for (int i = 0; i < m_EquipGrid.transform.childCount; i++)
            {
                GameObject go = m_EquipGrid.transform.GetChild(i).gameObject;
                EquipSetStoneItem subItem = CheckAndAddComp<EquipSetStoneItem>(go);
                subItem.InitEquipSetStone(equipList[i], i);
                subItem.SetSelectFalse();
                if (subItem.EquipItem.ItemGuid == lGuid)
                {
                    subItem.SetSelectTrue();
                }
            }
        }
    }

    /// <summary>
    /// Builds a new list of the equipment pack's items, leaving out component 10, and sorts it with
    /// Compare. It returns an empty list, never null, when the pack list is null or empty.
    /// </summary>
    private List<CItem> GetOnEquipList()
    {
        List<CItem> onEquipList = new List<CItem>();
        
        List<CItem> equipList = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
        if (equipList != null && equipList.Count != 0)
        {
            for (int i = 0; i < equipList.Count; i++)
            {
                CItem subItem = equipList[i];
                    
                // Every component kept here indexes Compare's sortIndex array, so it must lie in 0
                // to 11.
                if (subItem.GetEquipAttrTab.Component != 10)
                {
                    onEquipList.Add(subItem);
                }
            }

            if (onEquipList != null && onEquipList.Count != 0)
            {
                onEquipList.Sort((CItem x, CItem y) => { return Compare(x, y); });
            }
        }

        return onEquipList;
    }


    /// <summary>
    /// Orders items by a fixed slot rank from sortIndex, indexed by component, except that items
    /// whose two holes are not both at level 15 come before items whose two holes both are.
    /// Components outside 0 to 11 would throw on the array lookup.
    /// </summary>
    public int Compare(CItem x, CItem y)
    {
        // 武器 帽子 衣服 腰带 靴子 戒指 翅膀 项链 手镯 符印 书 领域
        int[] sortIndex = new[] { 0, 2, 7, 1, 6, 4, 3, 5, 8, 9, 10, 11 };
        int nComponentX = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(x.ItemGuid);
        int nComponentY = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(y.ItemGuid);
        
        var topLevel = 15;

        // These manager checks run for both holes of both items on every comparison, so sorting n
        // items makes several calls per compared pair.
        EquipSetStoneManager.CheckCanSetStone(x, 0);
        EquipSetStoneManager.CheckCanSetStone(x, 1);

        EquipSetStoneManager.CheckCanSetStone(y, 0);
        EquipSetStoneManager.CheckCanSetStone(y, 1);
        EquipSetStoneManager.CheckEquipSlotStone(x);
        EquipSetStoneManager.CheckEquipSlotStone(y);

        var listSetStoneX = GameManager.gameManager.PlayerDataPool.GetEquipSuitStone(nComponentX);
        var listSetStoneY = GameManager.gameManager.PlayerDataPool.GetEquipSuitStone(nComponentY);
        // Falls back to slot rank when either side has fewer than two stone entries, since both
        // holes are read below.
        if (listSetStoneX == null || listSetStoneX.Count < 2 || listSetStoneY == null || listSetStoneY.Count < 2)
        {
            return sortIndex[nComponentX] - sortIndex[nComponentY];
        }
        
        // Example: X holes at levels 15 and 14, Y holes at 15 and 15. X is not full and Y is, so
        // the result is -1 and X sorts first whatever their slots.
        if ((listSetStoneX[0].Level != topLevel || listSetStoneX[1].Level != topLevel) && (listSetStoneY[0].Level == topLevel && listSetStoneY[1].Level == topLevel))
        {
            return -1;
        }

        if ((listSetStoneY[0].Level != topLevel || listSetStoneY[1].Level != topLevel) && (listSetStoneX[0].Level == topLevel && listSetStoneX[1].Level == topLevel))
        {
            return 1;
        }
        
        // Example: X is component 2 and Y is component 1. sortIndex gives 7 - 2 = 5, a positive
        // result, so X sorts after Y.
        return sortIndex[nComponentX] - sortIndex[nComponentY];
    }
    
    //谁触发谁更新
    private void UpdateholeByInsertStone(int nType)
    {
        int holeIndex = GameManager.gameManager.EquipSetStoneManager.CacheSelectHoleIndex;
        EquipSetStone equipStone = GameManager.gameManager.EquipSetStoneManager.GetEquipSetStone();
        if (equipStone != null)
        {
            List<EquipSetStone> equipStoneList = GameManager.gameManager.PlayerDataPool.GetEquipSuitStone(equipStone.EquipComponent);
            // The hole is drawn locked whenever the manager's CheckCanSetStone(-1) is false.
            CheckAndAddComp<HoleItem>(m_HoleList.transform.GetChild(holeIndex).gameObject).InitHole(equipStone, holeIndex, !GameManager.gameManager.EquipSetStoneManager.CheckCanSetStone(-1), equipStone.EquipComponent);

            // For nType 1, it plays the effect named for the selected side and also redraws the
            // other hole from the component's list, which must hold two entries. Other nType
            // values redraw only the selected hole.
            if (nType == 1 && holeIndex == 0)
            {
                DoUpEffect(m_EffectRoots[holeIndex], "WS_UI_qiling_z_01", 2000);

                CheckAndAddComp<HoleItem>(m_HoleList.transform.GetChild(1).gameObject).InitHole(equipStoneList[1], 1, !GameManager.gameManager.EquipSetStoneManager.CheckCanSetStone(-1), equipStone.EquipComponent);
            }
            else if (nType == 1 && holeIndex == 1)
            {
                DoUpEffect(m_EffectRoots[holeIndex], "WS_UI_qiling_y_01", 2000);
                
                CheckAndAddComp<HoleItem>(m_HoleList.transform.GetChild(0).gameObject).InitHole(equipStoneList[0], 0, !GameManager.gameManager.EquipSetStoneManager.CheckCanSetStone(-1), equipStone.EquipComponent);
            }
        }
    }

    /// <summary>
    /// Deselects every hole child, not just the first two.
    /// </summary>
    private void SetHoleSelectAllFasle()
    {
        for (int i = 0; i < m_HoleList.transform.childCount; i++)
        {
            GameObject go = m_HoleList.transform.GetChild(i).gameObject;
            HoleItem item = CheckAndAddComp<HoleItem>(go);
            item.SetSelectFalse();
        }
    }
    
    private void OnShowHoleListEvent(CItem vItem)
    {
        // Removes effects in the upgrade group before redrawing, so an effect started for one
        // equipment does not stay over the holes of another.
        EffectManager.Instance.RemoveByGroupName(EFFECT_UP_WS);
        
        ShowHoleList(vItem);
    }
    
    /// <summary>
    /// Shows the equipment in the top slot with its click disabled, draws each of its holes locked
    /// or unlocked per CheckCanSetStone for that item and hole, then picks a default hole by
    /// simulating its click and recording its index in the manager.
    /// </summary>
    private void ShowHoleList(CItem vItem)
    {
        m_SelectEquipCtrl.ChangeItem(vItem, equipItemBitNum);
        m_SelectEquipCtrl.SetNoneBtnOnClick();
        int nComponent = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(vItem.ItemGuid);
        
        var equipStoneList = GameManager.gameManager.PlayerDataPool.GetEquipSuitStone(nComponent);
        // Draws one hole per stone entry, so the hole list needs at least as many children as
        // entries. The list returned for the component must not be null.
        for (int i = 0; i < equipStoneList.Count; i++)
        {
            GameObject go = m_HoleList.transform.GetChild(i).gameObject;
            CheckAndAddComp<HoleItem>(go).InitHole(equipStoneList[i], i, !EquipSetStoneManager.CheckCanSetStone(vItem, i), nComponent);
        }
        
        //默认选择
        if (equipStoneList.Count > 0)
        {
            // The default pick prefers hole 0 when it shows a red point, then hole 1, otherwise
            // hole 0. Both hole children must exist once any entry exists.
            HoleItem item0 = CheckAndAddComp<HoleItem>(m_HoleList.transform.GetChild(0).gameObject);
            HoleItem item1 = CheckAndAddComp<HoleItem>(m_HoleList.transform.GetChild(1).gameObject);
            if (item0.IsRedPoint)
            {
                item0.ItemBtnOnClcik();
                GameManager.gameManager.EquipSetStoneManager.CacheSelectHoleIndex = 0;
            }
            else if (item1.IsRedPoint)
            {
                GameManager.gameManager.EquipSetStoneManager.CacheSelectHoleIndex = 1;
                item1.ItemBtnOnClcik();
            }
            else
            {
                GameManager.gameManager.EquipSetStoneManager.CacheSelectHoleIndex = 0;
                item0.ItemBtnOnClcik();   
            }
        }
    }

    /// <summary>
    /// Refreshes the materials and buttons, then the hole's own attributes, then the group bonus.
    /// The first two read the selected stone from the manager's cache, and the last reads the given
    /// hole data.
    /// </summary>
    private void UpdateStoneEffect(EquipSetStone vHoleData, bool isActive)
    {
        UpdateStoneInfo();
        UpdateLonelyStoneEffect(vHoleData);
        UpdateLonelySuitEffect(vHoleData);
    }

    /// <summary>
    /// Looks up the config rows for the selected component, the selected hole index as stone type
    /// and the current and next level. It fills the material slots and cached counts from the
    /// next-level row, then enables and shows the buttons by lock state and level. It returns at
    /// once when no stone or no equipment is selected.
    /// </summary>
    private void UpdateStoneInfo()
    {
        EquipSetStone equipStone = GameManager.gameManager.EquipSetStoneManager.GetEquipSetStone();
        if (equipStone == null || GameManager.gameManager.EquipSetStoneManager.CacheSelectEquip == null)
        {
            return;
        }
        int nComponent = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(GameManager.gameManager.EquipSetStoneManager.CacheSelectEquip.ItemGuid);
        int nType = GameManager.gameManager.EquipSetStoneManager.CacheSelectHoleIndex;
        FB_EquipSetStone stoneSet = null;
        FB_EquipSetStone stoneSetNext = null;
        // Scans in list order. The current-level row may be overwritten by later matches, but the
        // scan stops at the first next-level row, so a current-level row placed after it is not
        // seen.
        var stoneSetList = FB_EquipSetStoneProvider.Instance.ListData;
        for (int i = 0; i < stoneSetList.Count; i++)
        {
            if (stoneSetList[i].EquipType == nComponent && stoneSetList[i].StoneType == nType && stoneSetList[i].Level == equipStone.Level)
            {
                stoneSet = stoneSetList[i];
            }
            else if (stoneSetList[i].Level == equipStone.Level + 1 && stoneSetList[i].EquipType == nComponent && stoneSetList[i].StoneType == nType)
            {
                stoneSetNext = stoneSetList[i];
                break;
            }
        }

        // One lock test decides whether both action buttons are clickable. It does not decide
        // which of them is visible.
        bool canSetStone = GameManager.gameManager.EquipSetStoneManager.CheckCanSetStone(-1);
        
        // 主材料
        if (stoneSetNext != null)
        {
            // With a next level, entry 0 of the level-up item and count lists is the main material
            // and entry 1 the secondary one. Held counts come from the backpack.
            m_CommonLock.SetActive(false);
            curId = stoneSetNext.GetLevelUpItemIdList(0);
            nCurCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(curId);
            nNeedCount = stoneSetNext.GetLevelUpItemCountList(0);
            
            CItem item = new CItem();
            item.ItemId = stoneSetNext == null ? stoneSet.GetLevelUpItemIdList(0) : stoneSetNext.GetLevelUpItemIdList(0);
            item.ItemCount = nCurCount;
            item.ItemUseCount = nNeedCount;
            
            m_StoneItemCtrl.SetNeedCount(nNeedCount);
            m_StoneItemCtrl.ChangeItem(item, usedItemBitNum);
            m_StoneItemCtrl.SetBtnOnClickNoneBtn();
            
            // 辅助材料
            m_CommonLock.SetActive(false);
            specialId = stoneSetNext.GetLevelUpItemIdList(1);
            nSpecialCurCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(specialId);
            nSpecialNeedCount = stoneSetNext.GetLevelUpItemCountList(1);
            // A required secondary count of 0 or less hides that slot behind its lock. The counts
            // are still cached, so the click check compares the held count against that value.
            if (nSpecialNeedCount > 0)
            {
                m_SpecialLock.SetActive(false);
                
                CItem specialItem = new CItem();
                specialItem.ItemId = stoneSetNext == null ? stoneSet.GetLevelUpItemIdList(1) : stoneSetNext.GetLevelUpItemIdList(1);
                specialItem.ItemCount = nSpecialCurCount;
                specialItem.ItemUseCount = nSpecialNeedCount;
            
                m_SpecialStoneCtrl.SetNeedCount(nSpecialNeedCount);
                m_SpecialStoneCtrl.ChangeItem(specialItem, usedItemBitNum);
                m_SpecialStoneCtrl.SetBtnOnClickNoneBtn();
                
                m_SpecialLock.SetActive(false);
            }
            else
            {
                m_SpecialStoneCtrl.ChangeItem(null, usedItemBitNum);
                m_SpecialLock.SetActive(true);
            }
        }
        else
        {
            // No next level, either because the hole is at the top or because no row is
            // configured: both slots are emptied and locked, and the cached counts keep their
            // previous values.
            m_StoneItemCtrl.ChangeItem(null, usedItemBitNum);
            m_CommonLock.SetActive(true);
            m_SpecialStoneCtrl.ChangeItem(null, usedItemBitNum);
            m_SpecialLock.SetActive(true);
        }

        m_ActiveBtn.GetComponent<UIButton>().isEnabled = canSetStone;
        m_LevelUpBtn.GetComponent<UIButton>().isEnabled = canSetStone;
        
        // Example: level 0 shows only the activate button, level 7 only level up, and level 15 or
        // higher only the full-level label button.
        if (equipStone.Level == 0)
        {
            m_ActiveBtn.SetActive(true);
            m_LevelUpBtn.SetActive(false);
            m_FullLevelBtn.SetActive(false);
        }
        else if (equipStone.Level < 15)
        {
            m_ActiveBtn.SetActive(false);
            m_LevelUpBtn.SetActive(true);
            m_FullLevelBtn.SetActive(false);
        }
        else
        {
            m_ActiveBtn.SetActive(false);
            m_LevelUpBtn.SetActive(false);
            m_FullLevelBtn.SetActive(true);
        }
    }
    
    /// <summary>
    /// Shows the selected hole's own attributes in one of three layouts: only the next level before
    /// activation, only the current level at the top, or current values plus the increase in
    /// between. Null input leaves every label untouched.
    /// </summary>
    private void UpdateLonelyStoneEffect(EquipSetStone vHoleData)
    {
        if (vHoleData == null)
        {
            return;
        }
        
        m_LonelyStoneNext.gameObject.SetActive(false);

        bool canSetStone = GameManager.gameManager.EquipSetStoneManager.CheckCanSetStone(-1);
        int nComponent = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(GameManager.gameManager.EquipSetStoneManager.CacheSelectEquip.ItemGuid);
        int nType = GameManager.gameManager.EquipSetStoneManager.CacheSelectHoleIndex;
        // Config rows come from the manager's selected stone level, while vHoleData only sets the
        // colour and the next-title visibility. Callers pass the same hole, so the two levels
        // agree.
        EquipSetStone equipStone = GameManager.gameManager.EquipSetStoneManager.GetEquipSetStone();
        // 升级1属性表
        FB_EquipSetStone stoneSet = GameManager.gameManager.EquipSetStoneManager.GetEquipSlotSetAttrData(nComponent, nType, equipStone.Level); // 这才是升级前
        FB_EquipSetStone stoneSetNext = GameManager.gameManager.EquipSetStoneManager.GetEquipSlotSetAttrData(nComponent, nType, equipStone.Level + 1); // 这才是升级后



        // Quality colour is taken for the level after vHoleData's. A locked hole or level 0 uses
        // the fixed grey tag instead and hides the next title, and level 15 also hides it.
        string color = GameManager.gameManager.EquipSetStoneManager.GetQualityColor(vHoleData.Level + 1);
        if(!canSetStone || vHoleData.Level == 0)
        {
            color = "[818181ff]";
            m_NextTitle.SetActive(false);
        }
        else
        {
            if(vHoleData.Level == 15)
            {
                m_NextTitle.SetActive(false);
            }
            else
            {
                m_NextTitle.SetActive(true);
            }
        }

        UIManager.SetLabelColor(m_LonelyStoneAttr, color);
        UIManager.SetLabelColor(m_LonelyStoneCur, color);
        UIManager.SetLabelColor(m_LonelyStoneAttr1, color);
        UIManager.SetLabelColor(m_LonelyStoneCur1, color);

        m_TitleName.text = StrDictionary.GetClientDictionaryString(1662433);

        // Not yet activated: there is no current row, so the next row's values are shown as the
        // values to gain, without an increase label.
        if (stoneSet == null && stoneSetNext != null)
        {
            m_TitleName.text = StrDictionary.GetClientDictionaryString(1662431);
            m_DiamondItemsTitle.text = StrDictionary.GetClientDictionaryString(1662443);

            // The second attribute shows only when the row has more than one id and the second id
            // is non-negative. Otherwise the second line shows AttrAdd as a percentage, with
            // attribute id -1.
            if (stoneSetNext.AttrIDListLength > 1 && stoneSetNext.GetAttrIDList(1) >=0)
            {
                SetSelectedStoneLonlyAttr(canSetStone, 
                    stoneSetNext.GetAttrIDList(0), stoneSetNext.GetAttrValueList(0), -1,
                    stoneSetNext.GetAttrIDList(1), stoneSetNext.GetAttrValueList(1));
            }
            else
            {
                SetSelectedStoneLonlyAttr(canSetStone,
                    stoneSetNext.GetAttrIDList(0), stoneSetNext.GetAttrValueList(0), -1,
                    -1,stoneSetNext.AttrAdd);
            }
        }
        else if (stoneSet != null && stoneSetNext == null)
        {
            // Top level: only current values are shown. next0 stays -1, so no increase labels
            // appear.
            m_DiamondItemsTitle.text = StrDictionary.GetClientDictionaryString(1662444);

            if (stoneSet.AttrIDListLength > 1 && stoneSet.GetAttrIDList(1) >=0)
            {
                SetSelectedStoneLonlyAttr(canSetStone, 
                    stoneSet.GetAttrIDList(0), stoneSet.GetAttrValueList(0), -1,
                    stoneSet.GetAttrIDList(1), stoneSet.GetAttrValueList(1));
            }
            else
            {
                SetSelectedStoneLonlyAttr(canSetStone,
                    stoneSet.GetAttrIDList(0), stoneSet.GetAttrValueList(0), -1,
                    -1,stoneSet.AttrAdd);
            }
        }
        else if (stoneSet != null && stoneSetNext != null)
        {
            // Both rows exist: next values are passed so the increase from current to next can be
            // shown. The two-attribute form is used only when both rows have a valid second id.
            m_TitleName.text = StrDictionary.GetClientDictionaryString(1662432);
            m_DiamondItemsTitle.text = StrDictionary.GetClientDictionaryString(1662444);

            if (stoneSet.AttrIDListLength > 1 && stoneSet.GetAttrIDList(1) >=0 && stoneSetNext.AttrIDListLength > 1 && stoneSetNext.GetAttrIDList(1) >=0)
            {
                SetSelectedStoneLonlyAttr(canSetStone, 
                    stoneSet.GetAttrIDList(0), stoneSet.GetAttrValueList(0), stoneSetNext.GetAttrValueList(0),
                    stoneSet.GetAttrIDList(1), stoneSet.GetAttrValueList(1), stoneSetNext.GetAttrValueList(1));
            }
            else
            {
                SetSelectedStoneLonlyAttr(canSetStone,
                    stoneSet.GetAttrIDList(0), stoneSet.GetAttrValueList(0), stoneSetNext.GetAttrValueList(0),
                    -1,stoneSet.AttrAdd, stoneSetNext.AttrAdd);
            }
        }
    }
    
    //设置孔属性显示
    private void SetSelectedStoneLonlyAttr(bool unlocked, int attr0, int cur0, int next0 = -1, int attr1= -1, int cur1 = -1, int next1 = -1)
    {
        // Writes the hole attribute labels. A two-character name gets filler text in an NGUI
        // colour tag inserted between its characters, and every name ends with a full-width colon.
        var nameA0 = StrDictionary.GetClientDictionaryString(attr0);
        if (nameA0.Length == 2)    
        {
            nameA0 = nameA0[0] + "[00000000]哈哈[-]" + nameA0[1] + "：";
        }
        else
        {
            nameA0 = nameA0 + "：";
        }
        m_LonelyStoneAttr.text = nameA0;
        // The attribute id is cast to the property type, which chooses how the value is formatted.
        m_LonelyStoneCur.text = UIManager.GetAttrValueTxt(cur0, (Shark.EPropertyType)attr0);
        
        // The increase label appears only when a next value exists and the hole is unlocked.
        // Example: cur0 100 and next0 150 give "+" followed by the formatted 50.
        if(next0 >= 0 && unlocked)
        {
            m_LonelyStoneNext.gameObject.SetActive(true);
            m_LonelyStoneNext.text = "+" +  UIManager.GetAttrValueTxt((next0 - cur0), (Shark.EPropertyType)attr0);
        }
        else
        {
            m_LonelyStoneNext.gameObject.SetActive(false);    
        }

        // The second row is shown only for a positive cur1, so the default -1 and a zero AttrAdd
        // both hide all three of its labels.
        if (cur1 > 0)
        {
            m_LonelyStoneAttr1.gameObject.SetActive(true);
            m_LonelyStoneCur1.gameObject.SetActive(true);
            if (attr1 >= 0)
            {
                var nameA1 = StrDictionary.GetClientDictionaryString(attr1);
                if (nameA1.Length == 2)
                {
                    nameA1 = nameA1[0] + "[00000000]哈哈[-]" + nameA1[1] + "：";
                }
                else
                {
                    nameA1 = nameA1 + "：";
                }
                m_LonelyStoneAttr1.text = nameA1;
                m_LonelyStoneCur1.text = UIManager.GetAttrValueTxt(cur1, (Shark.EPropertyType)attr1);
                
                if(next1 >= 0 && unlocked)
                {
                    m_LonelyStoneNext1.gameObject.SetActive(true);
                    m_LonelyStoneNext1.text = "+" + UIManager.GetAttrValueTxt(next1 - cur1, (Shark.EPropertyType)attr1);
                }
                else
                {
                    m_LonelyStoneNext1.gameObject.SetActive(false);    
                }
            }
            else
            {
                // AttrAdd is stored in hundredths of a percent. Example: 250 becomes "2.50", then
                // trims to "2.5%"; 300 becomes "3.00", trims to "3." and then "3%". An increase
                // from 250 to 400 shows "+1.5%".
                m_LonelyStoneAttr1.text = StrDictionary.GetClientDictionaryString(2070001) + "：";
                m_LonelyStoneCur1.text = (cur1 / 100.0f).ToString("f2").TrimEnd('0').TrimEnd('.') + "%";
                if(next1 >= 0 && unlocked)
                {
                    m_LonelyStoneNext1.gameObject.SetActive(true);
                    m_LonelyStoneNext1.text =  "+" +  ((next1 - cur1) / 100.0f).ToString("f2").TrimEnd('0').TrimEnd('.') + "%";
                }
                else
                {
                    m_LonelyStoneNext1.gameObject.SetActive(false);    
                }
            }
        }
        else
        {
            m_LonelyStoneAttr1.gameObject.SetActive(false);
            m_LonelyStoneCur1.gameObject.SetActive(false);
            m_LonelyStoneNext1.gameObject.SetActive(false);
        }

        // Both arrow tweens are stopped, the second arrow is moved to the first one's position,
        // and both are restarted, so they run from the same point after each refresh.
        m_Arrow1.enabled = false;
        m_Arrow2.enabled = false;
        m_LastArrowPos = m_Arrow1.transform.localPosition;
        m_Arrow2.transform.localPosition = m_LastArrowPos;
        m_Arrow1.enabled = true;
        m_Arrow2.enabled = true;
    }
    
    /// <summary>
    /// Shows the group bonus for the given hole using the current tier, its level and the next tier
    /// reported by the manager. With null input, or when neither tier exists, it shows the
    /// no-effect panel, hides the suit panels and hides the current suit list.
    /// </summary>
    private void UpdateLonelySuitEffect(EquipSetStone vHoleData)
    {
        FB_EquipSetStoneGroupAttr nextTabData = null;
        int lev = 0;
        FB_EquipSetStoneGroupAttr tabData = null;

        if (vHoleData != null)
        {
            (tabData, lev, nextTabData) = GameManager.gameManager.EquipSetStoneManager.GetSuitedTab(vHoleData.EquipComponent, vHoleData.HoleIndex);
        }

        bool canSetStone = GameManager.gameManager.EquipSetStoneManager.CheckCanSetStone(-1);
        if (tabData != null || nextTabData != null)
        {
            m_NoEffectPanel.SetActive(false);
            m_CurSuitPanel.SetActive(true);

            // The next-tier panel is hidden and the cached tip cleared when the next tier is not
            // exactly one level above the current one, or when the manager says the group cannot
            // be activated. vHoleData is non-null here, because a tier can only be set from it.
            if ((nextTabData != null && nextTabData.Level != lev + 1) || (!GameManager.gameManager.EquipSetStoneManager.CheckCanActiveGroupAttr(vHoleData.EquipComponent, vHoleData.HoleIndex)))
            {
                m_LonolySuitStoneTitle.text = "";
                m_LonelySuitPanel.SetActive(false);
                GameManager.gameManager.EquipSetStoneManager.CacheTipMessage = string.Empty;
            }
            else
            {
                if (nextTabData != null)
                {
                    m_LonelySuitPanel.SetActive(true);
                    m_LonolySuitStoneTitle.text = StrDictionary.GetClientDictionaryString(2070009);
                    // The third argument marks the entries as locked when the hole cannot take a
                    // stone.
                    UpdateActiveSuitEffect(nextTabData, true, !canSetStone);
                }
                else
                {
                    m_LonelySuitPanel.SetActive(false);
                    m_LonolySuitStoneTitle.text = "";
                }
            }

            // The current suit list is drawn whenever any tier exists, with canSetStone passed as
            // its unlocked flag.
            UpdateCurSuitEffect(vHoleData, canSetStone);
        }
        else
        {
            m_NoEffectPanel.SetActive(true);
            m_CurSuitPanel.SetActive(false);
            m_LonelySuitPanel.SetActive(false);
            
            UpdateCurSuitEffect(null, true);
        }
    }
    
    /// <summary>
    /// Fills the suit panel from one group tier: a coloured level title, one label per attribute,
    /// and marker sprites shown only for an unlocked next tier. It also stores a tip message in the
    /// manager built from the group name and a next-or-current string.
    /// </summary>
    private void UpdateActiveSuitEffect(FB_EquipSetStoneGroupAttr tabData, bool next, bool locked)
    {
        m_LonelySuitPanel.SetActive(true);
        // A locked tier uses the fixed grey tag; otherwise the colour is chosen by the tier's
        // quality, which must be a valid key of ColorManager.EquipSetStoneColor.
        string color = locked ? "[818181]" : ColorManager.EquipSetStoneColor[tabData.Quality];
        GameManager.gameManager.EquipSetStoneManager.CacheTipMessage = EquipSetStoneManager.GetNameOfGroup(tabData.StoneType, tabData.EquipType) + StrDictionary.GetClientDictionaryString(next ? 1662437 : 1662435);        
        m_LonolySuitTitle.text = color + StrDictionary.GetClientDictionaryString(1662430, tabData.Level);
        var labels = m_LonelySuitEffectRoot.GetComponentsInChildren<UILabel>();
        var sprites =  m_LonelySuitEffectRoot.GetComponentsInChildren<UISprite>();
        foreach(UISprite sp in sprites)
        {
            sp.gameObject.SetActive(next && !locked);
        }
        // Labels are matched to attributes by position among the root's child labels, so the root
        // needs at least as many labels as the tier has attributes. Extra labels keep their old
        // text.
        for (int i = 0; i < tabData.AttrIDListLength; i++)
        {
            labels[i].text
                = color + StrDictionary.GetClientDictionaryString(tabData.GetAttrIDList(i)) + "+" +
                      UIManager.GetAttrValueTxt(tabData.GetAttrValueList(i), (Shark.EPropertyType)tabData.GetAttrIDList(i));
        }
    }
    
    
    /// <summary>
    /// Shows the current suit list for a stone and resets its scroll position, or hides the list
    /// for null.
    /// </summary>
    private void UpdateCurSuitEffect(EquipSetStone vStone, bool haveUnlocked)
    {
        if (m_StoneEffectItem != null)
        {
            if (vStone != null)
            {
                m_StoneEffectItem.gameObject.SetActive(true);
                m_StoneEffectItem.InitStoneEffect(vStone, haveUnlocked);
                m_CurScrollView.ResetPosition();
            }
            else
            {
                m_StoneEffectItem.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Creates a named effect from the WSUIeffect folder under the given object, in the upgrade
    /// group, for the given time (2000 by default).
    /// </summary>
    private void DoUpEffect(GameObject go, string name, int time = 2000)
    {
        StringBuilder builder = new StringBuilder();
        builder.Remove(0, builder.Length);
        builder.Append("WSUIeffect/").Append(name);
        EffectManager.Instance.CreateEffect(builder.ToString(), go, 0, EFFECT_UP_WS, time);
    }

    /// <summary>
    /// Removes any remaining upgrade effects and clears the group name. It runs last in OnDestroy,
    /// so the name is no longer needed afterwards.
    /// </summary>
    void ResetVar()
    {
        EffectManager.Instance.RemoveByGroupName(EFFECT_UP_WS);
        EFFECT_UP_WS = null;
    }

    /// <summary>
    /// Activates the selected hole after checks run in a fixed order: a hole must be selected, the
    /// hole must be unlocked, and there must be enough main material and then enough secondary
    /// material. The first failing check shows its tip and stops. The material counts are the ones
    /// cached by the last UpdateStoneInfo.
    /// </summary>
    void ActiveBtnOnClcik()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(23017);

        bool isClick = false;
        for (int i = 0; i < m_HoleList.transform.childCount; i++)
        {
            GameObject go = m_HoleList.transform.GetChild(i).gameObject;
            HoleItem item = CheckAndAddComp<HoleItem>(go);
            if (item.IsSelect)
            {
                isClick = item.IsSelect;
                break;
            }
        }
        
        if (!isClick)
        {
            MessageTipManager.ShowTips(4401);
            return;
        }

        if (!GameManager.gameManager.EquipSetStoneManager.CheckCanSetStone(-1))
        {
            // The tip receives the cached hole index as its argument.
            MessageTipManager.ShowTips(2003181, GameManager.gameManager.EquipSetStoneManager.CacheSelectHoleIndex);
            return;
        }
        
        if (nCurCount < nNeedCount)
        {
            MessageTipManager.ShowTips(1662440, FB_CommonItemProvider.Instance.GetDataById(curId).Name);
            return;
        }

        if (nSpecialCurCount < nSpecialNeedCount)
        {
            MessageTipManager.ShowTips(1662440,
                FB_CommonItemProvider.Instance.GetDataById(specialId).Name);
            return;
        }

        // The manager performs the insertion. The panel is refreshed afterwards through the
        // registered events, not here.
        GameManager.gameManager.EquipSetStoneManager.OnInsertHole();
    }

    /// <summary>
    /// Asks the manager to upgrade the selected hole after checking only the cached material
    /// counts. The lock and hole checks are left to the button's enabled state, which
    /// UpdateStoneInfo sets from CheckCanSetStone(-1).
    /// </summary>
    void LevelUpBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(23017);
        if (nCurCount < nNeedCount)
        {
            MessageTipManager.ShowTips(1662440, FB_CommonItemProvider.Instance.GetDataById(curId).Name);
            return;
        }
        if (nSpecialCurCount < nSpecialNeedCount)
        {
            MessageTipManager.ShowTips(1662440,
                FB_CommonItemProvider.Instance.GetDataById(specialId).Name);
            return;
        }
        GameManager.gameManager.EquipSetStoneManager.LevelUp();
    }

    /// <summary>
    /// Opens the overview UI only when some equipped item has at least one hole that can take a
    /// stone; otherwise it shows a tip.
    /// </summary>
    void LookAllBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        if (GetEquipStoneList())
        {
            UIManager.ShowUI(210);
        }
        else
        {
            MessageTipManager.ShowTips(1662441);
        }
    }

    /// <summary>
    /// Returns true at the first listed equipment that matches a group's component and has a hole
    /// passing CheckCanSetStone. Each group is matched against the first equipment with that
    /// component only, and false means no group qualified.
    /// </summary>
    bool GetEquipStoneList()
    {
        var dict = GameManager.gameManager.EquipSetStoneManager.GetStoneDict();
        List<CItem> equipList = GetOnEquipList();
        foreach (KeyValuePair<int, List<EquipSetStone>> pair in dict)
        {
            if (pair.Value != null && pair.Value.Count >= 1)
            {
                for (int i = 0; i < equipList.Count; i++)
                {
                    // A group's component is read from its first entry, so each group is assumed
                    // to hold the holes of a single component.
                    if (equipList[i] != null && equipList[i].IsEquipMent() && equipList[i].GetEquipAttrTab.Component == pair.Value[0].EquipComponent)
                    {
                        for (int j = 0; j < pair.Value.Count; j++)
                        {
                            if (EquipSetStoneManager.CheckCanSetStone(equipList[i], pair.Value[j].HoleIndex))
                            {
                                return true;
                            }
                        }
                        // Stops at the first equipment with the group's component even when none
                        // of its holes qualify, and moves on to the next group.
                        break;
                    }
                }
            }
        }

        return false;
    }
}
