/*
 * Runs a gem CuiLian panel with three parts. A two-level menu on the left lists the equipped
 * points, sorted by equip-point value, and under the opened point it lists that point's inlaid
 * gems of level 4 or higher. The middle shows the selected gem's current and next percentage and
 * the cost item, and the right side shows current and next attributes from the DiamondCuiLian
 * table. Clicking a point builds its sub menu, auto-selects the first gem and refreshes the middle
 * and right through InitMid and InitRightAttr, both of which read the shared m_MainDiaIndex and
 * m_SubDiaId. The button sends a request; the success event plays an effect and refreshes, and red
 * points come from InlayData.CanCuiLian.
 */
using Lib.Core;
using Games.Item;
using Shark;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Event handlers are registered in OnEnable and removed in OnDisable, and OnDestroy also calls
/// OnDisable, so each registration is paired with a removal.
/// </summary>
public class DiamondCuiLianLogic : ComponentBase
{
    private UIScrollView m_Scroll;
    private UIGrid m_MainGrid;
    private UIGrid m_SubGrid;

    private GameObject m_MainType;
    private GameObject m_SubType;

    private UIItemCtrl m_Item1;
    private UIItemCtrl m_Item2;
    private UIItemCtrl m_Item3;

    private GameObject m_NoDiaTips;
    private GameObject m_CurrentAttr;
    private GameObject m_NextAttr;
    private GameObject m_CuiLianBtn;

    private GameObject m_CuiLianRedPoint;

    private UILabel[] m_CurrentID;
    private UILabel[] m_CurrentValue;

    private UILabel[] m_NextID;
    private UILabel[] m_NextValue;

    private GameObject itemRoot01;
    private GameObject itemRoot02;

    private GameObject m_CenterObj;
    private GameObject m_RightObj;
    private GameObject m_MaxIcon;

    private GameObject m_EffectRoot;

    /// <summary>
    /// Show-type bit values looked up once in Awake; the two gem slots are drawn with m_bitNum1 and
    /// the cost-item slot with m_bitNum2.
    /// </summary>
    private int m_bitNum1 = -1;
    private int m_bitNum2 = -1;

    private int m_DiaType = -1;
    private int m_DiaLevel = -1;
    private int m_CuiLianCount = -1;

    /// <summary>
    /// Slot index of the selected gem inside the equip point's slot arrays; -1 means nothing is
    /// selected, which InitMid and InitRightAttr turn into the locked, empty state.
    /// </summary>
    private int m_SubDiaId = -1;
    /// <summary>
    /// Holds an equip-point value, not a menu position: InitPanel leaves it at the last sorted
    /// point, and InitSubGrid sets it to the point that was opened.
    /// </summary>
    private int m_MainDiaIndex = -1;//宝石背包对应主菜单条目

    List<EEquipPoint> vEquipPoint;
    private InlayData m_inlayData;
    DiaCuiLianTag m_MainTagItem;
    CuiLianSubTag m_SubTagItem;

    /// <summary>
    /// Cleared and refilled by InitPanel and InitSubGrid. A main tag's Index is its position in the
    /// sorted list, while a sub tag's Index is its slot index.
    /// </summary>
    List<DiaCuiLianTag> m_MainTypeList;
    List<CuiLianSubTag> m_SubTypeList;

    private int nPoint = -1; //nPoint 装备位置

    /// <summary>
    /// Set by InitMid when the backpack holds at least the next level's cost; the button click and
    /// the button red point both read it.
    /// </summary>
    private bool bIsEnough = false;

    private List<CItem> m_equipList;

    Vector3 m_SurOraPos; //submenu初始位置
    Vector3 m_ScrOraPos; //scrollview初始位置

    SpringPanel m_scrollViewSpringPanel;

    // Use this for initialization
    public override void Awake()
    {
        // Reads the show-type bits before InitSpec and OnEnable, because InitMid, which OnEnable
        // reaches, passes them to every ChangeItem call.
        m_bitNum1 = Utils.GetBitNumOfItemShowTypeList(15201);
        m_bitNum2 = Utils.GetBitNumOfItemShowTypeList(15202);
        m_inlayData = GameManager.gameManager.PlayerDataPool.InlayData;
        InitSpec();
        // Called directly so the menu is built and the events are registered as soon as the
        // widgets are bound.
        OnEnable();
    }

    public override void OnEnable()
    {
        InitPanel();
        InitMid();
        InitRightAttr();
        CEventManager.Instance.RegisterEvent(EEventType.Event_DiamondCuiLianSuccess, CuiLianSuccess);
        CEventManager.Instance.RegisterEvent(EEventType.Event_DiamondCuiLianRedPoint, UpdateRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_DiamondCuiLianMain, InitPanel);
    }
    /// <summary>
    /// Drops the main selection and the slot and point indexes so the next enable starts with a
    /// collapsed menu and locked slots.
    /// </summary>
    public override void OnDisable()
    {
        m_MainTagItem = null;
        m_SubGrid.gameObject.SetActive(false);
        m_MainDiaIndex = -1;
        m_SubDiaId = -1;
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DiamondCuiLianSuccess, CuiLianSuccess);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DiamondCuiLianRedPoint, UpdateRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DiamondCuiLianMain, InitPanel);
    }
    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// Binds widgets by fixed position in the attribute list: 0 scroll view, 1–2 grids, 3–4 tag
    /// templates, 5–7 item slots, 8 tips, 9–10 attribute panels, 11 button, 12–15 current rows,
    /// 16–19 next rows, 20 effect root, 21 max icon. The prefab must keep this order.
    /// </summary>
    private void InitSpec()
    {
        vEquipPoint = new List<EEquipPoint>();
        m_MainTypeList = new List<DiaCuiLianTag>();
        m_SubTypeList = new List<CuiLianSubTag>();
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }
        AttributeList vAttrs = GetAttrList();
        m_Scroll = vAttrs.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_scrollViewSpringPanel = m_Scroll.GetComponent<SpringPanel>();

        m_MainGrid = vAttrs.m_lstGameObj[1].GetComponent<UIGrid>();
        m_SubGrid = vAttrs.m_lstGameObj[2].GetComponent<UIGrid>();

        m_MainType = vAttrs.m_lstGameObj[3];
        m_SubType = vAttrs.m_lstGameObj[4];
        m_Item1 = this.CheckAndAddComp<UIItemCtrl>(vAttrs.m_lstGameObj[5].transform.Find("SquareItemBig").gameObject);
        m_Item2 = this.CheckAndAddComp<UIItemCtrl>(vAttrs.m_lstGameObj[6].transform.Find("SquareItemBig").gameObject);
        m_Item3 = this.CheckAndAddComp<UIItemCtrl>(vAttrs.m_lstGameObj[7].transform.Find("SquareItemBig").gameObject);

        m_NoDiaTips = vAttrs.m_lstGameObj[8];
        m_CurrentAttr = vAttrs.m_lstGameObj[9];

        m_NextAttr = vAttrs.m_lstGameObj[10];

        m_CuiLianBtn = vAttrs.m_lstGameObj[11];
        m_CuiLianRedPoint = m_CuiLianBtn.transform.Find("RedPoint").gameObject;
        m_CurrentID = new UILabel[4];
        m_CurrentValue = new UILabel[4];

        m_NextID = new UILabel[4];
        m_NextValue = new UILabel[4];
        // Each row object holds an id label (Label1) and a value label (Label2); row 0 of each
        // side is used for the percentage and rows 1–3 for attributes.
        for (int i = 0; i < m_CurrentValue.Length; ++i)
        {
            m_CurrentID[i] = vAttrs.m_lstGameObj[12 + i].transform.Find("Label1").GetComponent<UILabel>();
            m_CurrentValue[i] = vAttrs.m_lstGameObj[12 + i].transform.Find("Label2").GetComponent<UILabel>();
            m_NextID[i] = vAttrs.m_lstGameObj[16 + i].transform.Find("Label1").GetComponent<UILabel>();
            m_NextValue[i] = vAttrs.m_lstGameObj[16 + i].transform.Find("Label2").GetComponent<UILabel>();
        }
        m_EffectRoot = vAttrs.m_lstGameObj[20];
        m_MaxIcon = vAttrs.m_lstGameObj[21];

        m_CuiLianBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnCuiLianBtnOnClick));
        m_equipList = GameManager.gameManager.PlayerDataPool.EquipPack.ItemList;
        m_SurOraPos = m_SubGrid.transform.localPosition;
        m_ScrOraPos = m_Scroll.transform.position;
    }
    /// <summary>
    /// Collects the Component point of each equipped item except EEQUIP_Main; these points become
    /// the main menu entries.
    /// </summary>
    private void InitVariables()
    {
        m_MainTagItem = null;
        vEquipPoint.Clear();
        List<CItem> ItemList = GameManager.gameManager.PlayerDataPool.EquipPack.ItemList;
        for (int i = 0; i < ItemList.Count; ++i)
        {
            if (ItemList[i].m_vEquipInfo.Component != (int)EEquipPoint.EEQUIP_Main)
            {
                vEquipPoint.Add((EEquipPoint)GameManager.gameManager.PlayerDataPool.EquipPack.ItemList[i].m_vEquipInfo.Component);
            }
        }
    }
    private void InitPanel()
    {
        InitVariables();
        m_MainTypeList.Clear();
        m_SubTypeList.Clear();
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        // Moves the existing main tags under itemRoot01 so that GetChild below can reuse them as
        // the list is rebuilt.
        NGUITools.HideChildren(m_MainGrid, itemRoot01, 0);
        vEquipPoint.Sort((EEquipPoint x, EEquipPoint y) => { return SortMain(x, y); });
        for (var i = 0; i < vEquipPoint.Count; i++)
        {
            var point = vEquipPoint[i];
            var mainTypeItem = NGUITools.GetChild(m_MainGrid.gameObject, itemRoot01.gameObject, m_MainType);
            var diamondType = this.CheckAndAddComp<DiaCuiLianTag>(mainTypeItem);
            diamondType.SetName(MainTypeName((EEquipPoint)point));
            m_MainDiaIndex = (int)point;
            // The object name carries the equip-point number, and MainTypeOnClick parses it back
            // with int.Parse to build the sub menu.
            mainTypeItem.name = ((int)point).ToString();
            diamondType.Index = i;
            diamondType.Selected = false;
            diamondType.SetBgState(false);

            diamondType.IsSingle = false;
            if (diamondType.IsSingle)
            {
                diamondType.m_arrow.SetActive(false);
            }

            m_MainTypeList.Add(diamondType);
            m_MainTypeList[i].Index = i;
            UIEventListener.Get(mainTypeItem).onClick = MainTypeOnClick;
        }

        m_MainGrid.Reposition();
        m_Scroll.ResetPosition();

        // Main red points are refreshed here, so an Event_DiamondCuiLianMain rebuild also updates
        // them.
        UpdateRedPoint();
    }

    /// <summary>
    /// Gives an ascending order by enum value, so the menu lists points from the lowest value to
    /// the highest.
    /// </summary>
    private int SortMain(EEquipPoint point1, EEquipPoint point2)
    {
        return (int)point1 - (int)point2;
    }

    /// <summary>
    /// Handles a main-tag click in three cases. Clicking the open tag collapses it and returns
    /// early. Clicking the same tag while it is collapsed reopens its existing sub grid without
    /// rebuilding it. Clicking another tag deselects the old one and builds a new sub grid from the
    /// clicked object's name.
    /// </summary>
    void MainTypeOnClick(GameObject go)
    {
        m_SubDiaId = -1;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (go == null)
            return;

        // Collapse case: the background stays highlighted, the sub grid is hidden and the gem
        // selection is cleared before the grid is laid out again.
        if (m_MainTagItem != null && m_MainTagItem.Selected && (m_MainTagItem.gameObject == go)&&!m_MainTagItem.IsSingle)
        {
            m_MainTagItem.Selected = false;
            m_MainTagItem.SetBgState(true);
            m_SubGrid.gameObject.SetActive(false);
            SetSubNull();
            m_MainGrid.Reposition();
            SpringScroll(true);
            return;
        }
        else
        {
            // Clears the gem selection and locks the middle and right panels before any expansion;
            // after this m_SubTagItem is null on every path that continues.
            SetSubNull();
        }

        if (m_MainTagItem != null && (m_MainTagItem.gameObject == go) && !m_MainTagItem.IsSingle)
        {
            m_MainTagItem.Selected = true;
            m_MainTagItem.SetBgState(true);
            m_SubGrid.gameObject.SetActive(true);
            ShiftMainDiamondTypeItemPosit(m_MainTagItem, true);

        }
        else//需要展开新的二级菜单
        {

            if (m_MainTagItem != null)
            {
                m_MainTagItem.Selected = false;
                m_MainTagItem.SetBgState(false);
                if (!m_MainTagItem.IsSingle){
                    m_SubGrid.gameObject.SetActive(false);
                }
            }

            m_MainTagItem = this.CheckAndAddComp<DiaCuiLianTag>(go);


            m_MainTagItem.Selected = true;
            m_MainTagItem.SetBgState(true);
            m_MainGrid.Reposition();

            if (!m_MainTagItem.IsSingle)
            {
                m_SubGrid.gameObject.SetActive(true);
                InitSubGrid(int.Parse(go.name));
                ShiftMainDiamondTypeItemPosit(m_MainTagItem, true);
            }
        }

        // Because SetSubNull has cleared m_SubTagItem, the first listed gem is auto-selected and
        // its slot index becomes m_SubDiaId before the panels refresh. If the sub list is empty,
        // the panels stay locked.
        if (m_MainTagItem != null)
        {
            SpringScroll(false);
            if (m_SubTagItem == null)
            {
                if (m_SubTypeList.Count > 0)
                {
                    m_SubTagItem = m_SubTypeList[0];
                    m_SubDiaId = m_SubTagItem.Index;
                    m_SubTagItem.Selected = true;
                }
                UpdataInit();
            }

            UpdateSubRedPoint();
        }
    }
    //单二级菜单设置
    void SetSubNull()
    {
        if (m_SubTagItem != null)
        {
            m_SubTagItem.SetBgState(false);
             m_SubDiaId = -1;
            m_SubTagItem = null;
        }

        UpdataInit();
    }

    private void UpdataInit(){
        InitMid();
        InitRightAttr();
    }

    /// <summary>
    /// Only scrolls when m_MainDiaIndex is above 5. Expanding springs to a fixed y of 203;
    /// otherwise the target y is (m_MainDiaIndex − 1) × cellHeight, so point 7 with a cell height
    /// of 80 gives 480.
    /// </summary>
    void SpringScroll(bool bExpand)
    {
        if (m_MainDiaIndex > 5)
        {
            if (bExpand)
            {
                var targetPos = new Vector3(0, 203, 0);
                SpringPanel.Begin(m_Scroll.gameObject, targetPos, 10);
            }
            else
            {
                var targetPos = new Vector3(0, (m_MainDiaIndex - 1) * m_MainGrid.cellHeight, 0);
                SpringPanel.Begin(m_Scroll.gameObject, targetPos, 10);
            }
            
        }
    }

    /// <summary>
    /// Springs the scroll view down by (Index − 3 + 1) cells when the selected tag's Index is 4 or
    /// more, so an Index of 5 moves it three main-grid cells.
    /// </summary>
    void CheckExpand()
    {
        var preOffset = 3 * m_SubGrid.cellHeight / 22;
        var targetPos = m_Scroll.transform.localPosition - new Vector3(0, preOffset, 0);
        if (m_MainTagItem != null)
        {
            if (m_MainTagItem.Index >= 4)
            {
                var offsetIndex = (m_MainTagItem.Index - 3) + 1;
                SpringPanel.Begin(m_Scroll.gameObject, m_Scroll.transform.localPosition + new Vector3(0, offsetIndex * m_MainGrid.cellHeight), 5);
            }
        }
        
    }

    /// <summary>
    /// 展开左侧菜单时纵移Menu位置整体
    /// </summary>
    void ShiftMainDiamondTypeItemPosit(DiaCuiLianTag vTypeItem, bool bExpand)
    {
        // Both grids are laid out again before the offset is added, so the shift starts from the
        // grid layout rather than stacking on an earlier shift.
        m_SubGrid.Reposition();
        m_MainGrid.Reposition();
        if (bExpand)
        {
            Transform mainTF = m_MainGrid.transform;
            // Pushes every main tag below the selected one down by the sub grid's child count ×
            // its cell height + 6; for example, 3 children with a cell height of 60 give a shift
            // of 186.
            for (int i = m_MainTagItem.Index + 1; i < mainTF.childCount; ++i)
            {
                mainTF.GetChild(i).localPosition += new Vector3(0, -1 * m_SubGrid.transform.childCount * m_SubGrid.cellHeight - 6);
            }
        }
    }

    /// <summary>
    /// Builds the sub menu for one equip point; -1 is ignored. Each gem slot whose item and gem
    /// table entries exist and whose gem level is at least 4 gets a reused sub tag.
    /// </summary>
    void InitSubGrid(int vPoint)
    {
        if (vPoint == -1) return;
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }
        NGUITools.HideChildren(m_SubGrid, itemRoot02, 0);
        m_SubTypeList.Clear();
        // The slot list is filtered by VIP level before tags are built, so a zeroed slot is looked
        // up with id 0.
        List<int> DiaidList = GetDiaListByVip(vPoint);
        m_MainDiaIndex = vPoint;

        for (int j = 0; j < DiaidList.Count; j++)
        {
            FB_CommonItem ib = FB_CommonItemProvider.Instance.GetDataById(DiaidList[j]);
            if (ib != null)
            {
                FB_DiamondBase dd = FB_DiamondBaseProvider.Instance.GetDataById(ib.Id);
                if (dd != null && dd.DiamondLevel >= 4)
                {
                    var mainTypeItem = NGUITools.GetChild(m_SubGrid.gameObject, itemRoot02.gameObject, m_SubType);
                    var diamondType = this.CheckAndAddComp<CuiLianSubTag>(mainTypeItem);
                    UIEventListener.Get(mainTypeItem).onClick = SubTypeOnClick;

                    diamondType.SetName(ib.Name);
                    // Index keeps the slot position j even when earlier slots are skipped; if only
                    // slots 0 and 2 qualify, the tags get Index 0 and 2, which InitMid uses to
                    // index the slot arrays.
                    diamondType.Index = j;
                    m_SubTypeList.Add(diamondType);
                }
            }
        }

        // Places the sub grid one cell below the selected main tag; ShiftMainDiamondTypeItemPosit
        // then moves the tags below it out of the way.
        m_SubGrid.transform.localPosition = m_MainTagItem.transform.localPosition - new Vector3(0, (m_SubGrid.cellHeight), 0);
        m_SubGrid.Reposition();

        if (m_MainTagItem != null)
        {
            UpdateSubRedPoint();
        }
    }
    List<int> GetDiaListByVip(int point)
    {
        List<int> Dialist = new List<int>();
        // The ids are copied into a new list, so zeroing entries here leaves the inlay data
        // unchanged. Indexes 3 and 4 are written, so the slot array needs at least five entries.
        List<int> list = m_inlayData.m_Data[point].SlotArray;
        Dialist.Clear();
        Dialist.AddRange(list);
        // VIP 4 zeroes slots 3 and 4, VIP 5 or 6 zeroes only slot 4, and VIP 7 or more keeps all
        // slots.
        if (GameManager.gameManager.PlayerDataPool.VipLvl < 5)
        {
            Dialist[3] = 0;
            Dialist[4] = 0;
        }
        else if (GameManager.gameManager.PlayerDataPool.VipLvl >= 5 && GameManager.gameManager.PlayerDataPool.VipLvl < 7)
        {
            Dialist[4] = 0;
        }

        return Dialist;
    }

    void SubTypeOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (go == null)
            return;

        //已选中则取消之前的选项并显示现在的视图
        if (m_SubTagItem != null && m_SubTagItem.Selected && (m_SubTagItem.gameObject == go))
        {
            m_SubTagItem.Selected = true;
                return;
            
        }
        if (m_SubTagItem != null && (m_SubTagItem.gameObject == go))
        {
            m_SubTagItem.Selected = true;
        }
        else
        {
            if (m_SubTagItem != null)
            {
                m_SubTagItem.Selected = false;
            }
            m_SubTagItem = this.CheckAndAddComp<CuiLianSubTag>(go);
            m_SubTagItem.Selected = true;
            m_SubDiaId = m_SubTagItem.Index;
        }
        InitMid();
        InitRightAttr();
        UpdateCuiBtnRedPoint();
    }

    /// <summary>
    /// Fills the three item slots. If no gem is selected, all three are cleared and locked.
    /// Otherwise both gem slots show the selected gem, and the cost slot shows the next level's
    /// cost item with the held and needed counts. bIsEnough is reset first, so it is only true when
    /// the next level exists and the held count covers its cost.
    /// </summary>
    void InitMid()
    {
        bIsEnough = false;
        if (m_SubDiaId < 0)
        {
            m_Item1.ChangeItem(null, m_bitNum1);
            m_Item1.SetLock(true);

            m_Item2.ChangeItem(null, m_bitNum1);
            m_Item2.SetLock(true);

            m_Item3.ChangeItem(null, m_bitNum2);
            m_Item3.SetLock(true);
            return;
        }
        m_Item1.ChangeItem(null, m_bitNum1);
        m_Item1.SetLock(false);

        m_Item2.ChangeItem(null, m_bitNum1);
        m_Item2.SetLock(false);

        m_Item3.ChangeItem(null, m_bitNum2);
        m_Item3.SetLock(false);

        // The CuiLian id selects the table row: the current level uses id, the next level uses id
        // + 1.
        int cuilianid = m_inlayData.GetCuiLianID(m_MainDiaIndex, m_SubDiaId);
        int cuiliancount = m_inlayData.GetCuiLianList(m_MainDiaIndex)[m_SubDiaId];
        int diaid = m_inlayData.GetDiamondList(m_MainDiaIndex)[m_SubDiaId];

        CItem item1 = new CItem();
        item1.ItemId = diaid;
        m_Item1.ChangeItem(item1, m_bitNum1);

        // The first slot shows the next percentage and the second the current one, at 5% per
        // count: a count of 2 gives 15% and 10%.
        m_Item1.m_MoneyDesc.text = (cuiliancount + 1) * 5 + "%";
        m_Item1.m_MoneyDesc.gameObject.SetActive(true);
        m_Item1.m_Bind.SetActive(true);
        m_Item1.SetBtnOnClickNoneBtnAndNoneGetPath();

        CItem item2 = new CItem();
        item2.ItemId = diaid;
        m_Item2.ChangeItem(item2, m_bitNum1);
        m_Item2.m_MoneyDesc.text = cuiliancount * 5 + "%";
        m_Item2.m_MoneyDesc.gameObject.SetActive(true);
        m_Item2.m_Bind.SetActive(true);
        m_Item2.SetBtnOnClickNoneBtnAndNoneGetPath();

        // A missing row for id + 1 means the gem cannot go further, so the cost slot and the first
        // slot are cleared and locked.
        FB_DiamondCuiLian data = FB_DiamondCuiLianProvider.Instance.GetDataById(cuilianid + 1);
        if (data != null)
        {
            FB_CommonItem commonitem = FB_CommonItemProvider.Instance.GetDataById(data.CostItemId);
            int itemcount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data.CostItemId);
            if (commonitem != null)
            {
                if (itemcount >= data.CostItemNum)
                {
                    bIsEnough = true;
                }
                CItem item3 = new CItem();
                item3.ItemId = commonitem.Id;
                item3.BindFlag = true;
                item3.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(commonitem.Id);
                m_Item3.SetNeedCount(data.CostItemNum);
                m_Item3.ChangeItem(item3, m_bitNum2);
                m_Item3.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
        }
        else
        {
            m_Item3.ChangeItem(null, m_bitNum2);
            m_Item3.SetLock(true);

            m_Item1.ChangeItem(null, m_bitNum2);
            m_Item1.SetLock(true);
        }
    }

    /// <summary>
    /// Shows the current and next attribute columns, or the no-gem tips when no slot is selected.
    /// Row 0 of each column holds the percentage at 5% per count; rows 1 and up hold the attributes
    /// from the table row.
    /// </summary>
    private void InitRightAttr()
    {
        if (m_SubDiaId < 0)
        {
            m_CurrentAttr.gameObject.SetActive(false);
            m_NextAttr.gameObject.SetActive(false);
            m_CuiLianBtn.gameObject.SetActive(false);
            m_NoDiaTips.gameObject.SetActive(true);
            return;
        }
        else
        {
            m_CurrentAttr.gameObject.SetActive(true);
            m_NextAttr.gameObject.SetActive(true);
            m_CuiLianBtn.gameObject.SetActive(true);
            m_NoDiaTips.gameObject.SetActive(false);
        }

        int mLevel = m_inlayData.GetCuiLianID(m_MainDiaIndex, m_SubDiaId);
        int oCuiLianCount = m_inlayData.m_Data[m_MainDiaIndex].CuiLianArray[m_SubDiaId];

        FB_DiamondCuiLian CurrentData = FB_DiamondCuiLianProvider.Instance.GetDataById(mLevel);
        FB_DiamondCuiLian NextData = FB_DiamondCuiLianProvider.Instance.GetDataById(mLevel + 1);

        if (CurrentData != null)
        {
            UIManager.SetLabel(m_CurrentID[0], StrDictionary.GetClientDictionaryString(30090026));
            UIManager.SetLabel(m_CurrentValue[0], oCuiLianCount * 5 + "%");
            for (int i = 0; i < CurrentData.AttrIdListLength; i++)
            {
                UIManager.SetLabel(m_CurrentID[i + 1], StrDictionary.GetClientDictionaryString(CurrentData.GetAttrIdList(i)));
                UIManager.SetLabelProp(m_CurrentValue[i + 1], CurrentData.GetAttrIdList(i), CurrentData.GetAttrValueList(i));

                // Rows whose attribute id or value is -1 are hidden, so table rows with fewer
                // attributes leave the extra labels invisible.
                m_CurrentID[i + 1].gameObject.SetActive(CurrentData.GetAttrIdList(i) == -1 ? false : true);
                m_CurrentValue[i + 1].gameObject.SetActive(CurrentData.GetAttrValueList(i) == -1 ? false : true);
            }

        }
        else
        {
            UIManager.SetLabel(m_CurrentID[0], StrDictionary.GetClientDictionaryString(30090026));
            for (int i = 0; i < m_CurrentValue.Length; ++i)
            {
                UIManager.SetLabel(m_CurrentValue[i], 0.ToString());
            }
            for (int j = 0; j < NextData.AttrIdListLength; j++)
            {
                UIManager.SetLabel(m_CurrentID[j + 1], StrDictionary.GetClientDictionaryString(NextData.GetAttrIdList(j)));
                m_CurrentID[j + 1].gameObject.SetActive(NextData.GetAttrIdList(j) == -1 ? false : true);
                m_CurrentValue[j + 1].gameObject.SetActive(NextData.GetAttrIdList(j) == -1 ? false : true);
            }
        }
        // With no next row, the next column shows its Tips child in place of NextAttr and the
        // button is disabled.
        var isMax = NextData == null;
        if (NextData != null)
        {
            UIManager.SetLabel(m_NextID[0], StrDictionary.GetClientDictionaryString(30090026));
            // A count of 2 shows 10% in the current column and 15% here.
            UIManager.SetLabel(m_NextValue[0], (oCuiLianCount + 1) * 5 + "%");
            for (int i = 0; i < NextData.AttrIdListLength; i++)
            {
                UIManager.SetLabel(m_NextID[i + 1], StrDictionary.GetClientDictionaryString(NextData.GetAttrIdList(i)));
                UIManager.SetLabelProp(m_NextValue[i + 1], NextData.GetAttrIdList(i), NextData.GetAttrValueList(i));
                m_NextID[i + 1].gameObject.SetActive(NextData.GetAttrValueList(i) == -1 ? false : true);
                m_NextValue[i + 1].gameObject.SetActive(NextData.GetAttrValueList(i) == -1 ? false : true);
            }
            m_NextAttr.transform.Find("NextAttr").gameObject.SetActive(true);
            m_NextAttr.transform.Find("Tips").gameObject.SetActive(false);
        }
        else
        {
            m_NextAttr.transform.Find("NextAttr").gameObject.SetActive(NextData != null);
            m_NextAttr.transform.Find("Tips").gameObject.SetActive(NextData == null);
        }

        m_CuiLianBtn.GetComponent<UIButton>().isEnabled = !isMax;
    }

    /// <summary>
    /// Maps an equip point to its dictionary string; points that are not listed get an empty name.
    /// </summary>
    private string MainTypeName(EEquipPoint nPoint)
    {
        string itemName = "";
        switch (nPoint)
        {
            case EEquipPoint.EEQUIP_Cap: itemName = StrDictionary.GetClientDictionaryString(2003220); break;
            case EEquipPoint.EEQUIP_Cloth: itemName = StrDictionary.GetClientDictionaryString(2003221); break;
            case EEquipPoint.EEQUIP_Weapon: itemName = StrDictionary.GetClientDictionaryString(2003222); break;
            case EEquipPoint.EEQUIP_Necklace: itemName = StrDictionary.GetClientDictionaryString(2003223); break;
            case EEquipPoint.EEQUIP_Ring: itemName = StrDictionary.GetClientDictionaryString(2003224); break;
            case EEquipPoint.EEQUIP_Cuff: itemName = StrDictionary.GetClientDictionaryString(2003225); break;
            case EEquipPoint.EEQUIP_Belt: itemName = StrDictionary.GetClientDictionaryString(2003226); break;
            case EEquipPoint.EEQUIP_Shoes: itemName = StrDictionary.GetClientDictionaryString(2003227); break;
            case EEquipPoint.EEQUIO_Pant: itemName = StrDictionary.GetClientDictionaryString(2003228); break;
            case EEquipPoint.EEQUIP_Guard: itemName = StrDictionary.GetClientDictionaryString(2003229); break;
        }
        return itemName;
    }
    /// <summary>
    /// Blocks with a tip when materials are short or no next level exists, then sends the gem id,
    /// the equip point and the slot index. The panels are not changed here; they refresh when the
    /// success event arrives.
    /// </summary>
    void OnCuiLianBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (!bIsEnough)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(60000023));
            return;
        }
        int cuilianid = m_inlayData.GetCuiLianID(m_MainDiaIndex, m_SubDiaId);

        FB_DiamondCuiLian data = FB_DiamondCuiLianProvider.Instance.GetDataById(cuilianid + 1);
        if (data == null)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(60000024));
            return;
        }
        int diaId = m_inlayData.GetDiamondList(m_MainDiaIndex)[m_SubDiaId];
        CG_DiamondCuiLian_Ask req = new CG_DiamondCuiLian_Ask();
        req.DiamondId = diaId;
        req.EquipPoint = m_MainDiaIndex;
        req.SlotIndex = m_SubDiaId;
        NetworkSystem.Instance.SendMessage(req);
    }


    private void SetRedPoint()
    {
        for (int i = 0; i < m_MainTypeList.Count; i++)
        {
            for (int j = 0; j < m_SubTypeList.Count; j++)
            {
                int cuilianid = m_inlayData.GetCuiLianID(m_MainTypeList[i].Index, m_SubTypeList[j].Index);
                FB_DiamondCuiLian data = FB_DiamondCuiLianProvider.Instance.GetDataById(cuilianid + 1);
            }
        }
    }
    /// <summary>
    /// Runs on Event_DiamondCuiLianSuccess: it plays the effect under m_EffectRoot, then rebuilds
    /// the slots, the attributes and the sub and button red points for the same selection.
    /// </summary>
    private void CuiLianSuccess()
    {
        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_DiamondCuiLian_01_cuilian", m_EffectRoot.gameObject, 0, "WS_UI_DiamondCuiLian_01_cuilian");
        InitMid();
        InitRightAttr();
        UpdateSubRedPoint();
    }


    /// <summary>
    /// Each main tag's red point follows CanCuiLian for the tag's Index, which is its position in
    /// the sorted list.
    /// </summary>
    void UpdateRedPoint()
    {
        for (var i = 0; i < m_MainTypeList.Count; i++)
        {
            //父界面需要不需要提示
            if (m_inlayData.CanCuiLian(m_MainTypeList[i].Index))
            {
                m_MainTypeList[i].ShowRedPoint(true);
            }
            else
            {
                m_MainTypeList[i].ShowRedPoint(false);
            }
        }
    }

    /// <summary>
    /// Sub red points use the open main tag's Index together with each gem's slot index. The button
    /// red point is refreshed even when the sub list is empty.
    /// </summary>
    void UpdateSubRedPoint()
    {
        if (m_SubTypeList.Count > 0)
        {
            for (int i = 0; i < m_SubTypeList.Count; i++)
            {
                //父界面需要不需要提示
                if (m_inlayData.CanCuiLian(m_MainTagItem.Index, m_SubTypeList[i].Index))
                {
                    m_SubTypeList[i].ShowRedPoint(true);
                }
                else
                {
                    m_SubTypeList[i].ShowRedPoint(false);
                }
            }

        }
        UpdateCuiBtnRedPoint();
    }

    /// <summary>
    /// The button red point is lit only when materials are enough and the selected gem's own red
    /// point is active; with no gem selected it is left as it was.
    /// </summary>
    void UpdateCuiBtnRedPoint()
    {
        if (m_SubTagItem != null)
        {
            m_CuiLianRedPoint.SetActive(bIsEnough && m_SubTagItem.m_RedPoint.activeSelf);
        }
    }
}
