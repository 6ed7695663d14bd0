/*
 * Runs the diamond resonance panel. Awake binds widgets by their position in an AttributeList and
 * builds a left list of equipped pieces, skipping those whose adjusted point is 10, each with a
 * row of slot icons. Selecting a left row scrolls it into view, fills the centre slot widgets from
 * the resonance sort array, and fills the right tables with current and next resonance values and
 * the cost item. The resonance button sends a request. The success event replays an effect and
 * refreshes the tables and red points. m_leftSelectIndex is shared by every step: selection writes
 * it, and FillCenter, InitRightAttr and SelectedPoint read it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Games.Item;
using Shark;
using UnityEngine;

public class DiaGongZhen : ComponentBase
{
    #region 组件    

    UIScrollView m_leftScrollView;                  // 左page滑动视口
    UIGrid m_leftGrid;                      // 左Grid
    GameObject m_prfbLeftSubTableItem;      // 左大表格的子表格预制，子表格表示钻石孔
    GameObject m_prfbLeftTableItem;         // 左大表格预制
    GameObject m_leftTitle;                   // 左标题
    GameObject m_rightContentContainer;     // 右半边容器
    UIItemCtrl m_rightEquip;                // 右侧的大图标
    GameObject m_slotContainer;
    /// <summary>
    /// Cached transform of the slot container; each of its children holds, at child index 0, the
    /// object that carries SlotItemInfo.
    /// </summary>
    Transform m_slotContainerTr;
    GameObject m_effectPoint;           // 偏移点
    UILabel m_tipsLabel;                

    private UICommonTitle title;
    GameObject itemRoot01;
    GameObject itemRoot02;

    UILabel m_LevelLabel;
    GameObject m_AttrInfoBtn;
    GameObject m_MaxIcon;
    GameObject m_GongZhenRedPoint;
    GameObject m_EffectRoot;

    GameObject m_GongZhenBtn;
    UIItemCtrl m_NeedItemCtrl;
    /// <summary>
    /// Set by InitRightAttr when the backpack count of the cost item reaches the required count;
    /// read by the button handler and the resonance red point.
    /// </summary>
    bool m_IsEnough;

    #region 表格

    /// <summary>
    /// First table, three rows. Row 0 shows level; rows 1 and 2 show attributes. Label1 holds the
    /// name, Label2 the current value and Label3 the next-level increase; the Arrow object sits
    /// between them.
    /// </summary>
    UILabel[] m_Labwl1Arry = new UILabel[3];
    UILabel[] m_Labwl2Arry = new UILabel[3];
    UILabel[] m_Labwl3Arry = new UILabel[3];
    GameObject[] m_ObgArry = new GameObject[3];

    /// <summary>
    /// Second table, same layout, but values are scaled by one plus the resonance coefficient.
    /// </summary>
    UILabel[] m_Labwl4Arry = new UILabel[3];
    UILabel[] m_Labwl5Arry = new UILabel[3];
    UILabel[] m_Labwl6Arry = new UILabel[3];
    GameObject[] m_AddObgArry = new GameObject[3];

    #endregion
    
    
    #endregion    


    private InlayData m_inlayData;

    // 用于下次生成时，回显的属性
    private int m_leftSelectIndex;       // 左边选择行的索引
    private int m_midSelectIndex;        // 中间表格选择行的索引

    // 右下侧的钻石列表
    private GameObject rightDiamondListItem;

    // 仙器列表
    List<CItem> m_equipList;

    // 左大表格的行集合
    List<Dorvera_item_1> m_leftList;

    // 插槽的行集合
    private List<SlotItemInfo> m_slotItemInfoList;

    // 当前选择的左侧表头
    private Dorvera_item_1 m_leftSelectItem;

    // 玩家背包信息 
    private CItemContainer m_backPack;

    // 中间表格的Scroll初始位置
    private Vector3 m_mindScrollViewOrgPosit;

    // 中间表格的Scroll是否已经postion过
    private bool m_bIsMidScrollViewInited;

    // 右边的钻石信息
    private FB_RoleBaseAttr m_RoleBaseAttr;

    /////////////////////////////////////////////////////////////////////////////

    private int CurrentDiamondType { get; set; } // 当前选择打造第几槽的砖石

    /// <summary>
    /// True from Awake until the first OnEnable, so the OnEnable that Awake calls skips the
    /// restore-selection search.
    /// </summary>
    private bool m_isAwake = false;
    /// <summary>
    /// OnDisable stops and removes every coroutine queued here.
    /// </summary>
    private Queue<Coroutine> flyingCoroutine = new Queue<Coroutine>();

    /// <summary>
    /// While false, OnDisable clears the inlay selections held in InlayData.
    /// </summary>
    private bool m_isGoToCompound = false;

    /// <summary>
    /// Lets the first SelectLeftTable call prefer the equipment index saved in InlayData over the
    /// clicked row.
    /// </summary>
    private bool m_isFirstTime = true;

    /// <summary>
    /// Holds five entries so SetHorizTableItem can write by sorted position; positions 0 to 4 are
    /// the only valid ones.
    /// </summary>
    private List<int> m_horizDiamonds;
    /// <summary>
    /// When false, the next left-row click skips its sound once and sets the flag back to true.
    /// </summary>
    private bool isPlayLeftTagSound = true;
    private int leftBitNum;
    private int rightBitNum;

    /// <summary>
    /// UI组件初始化，会在界面加载完毕之后执行一次
    /// </summary>
    public override void Awake()
    {
        m_isAwake = true;
        // Show-type bit numbers read once here and passed to ChangeItem: leftBitNum for left-row
        // icons, rightBitNum for the large right icon.
        leftBitNum = Utils.GetBitNumOfItemShowTypeList(1002);
        rightBitNum = Utils.GetBitNumOfItemShowTypeList(1101);

        // Every widget is taken by its index in m_lstGameObj, so the entry order in the prefab's
        // AttributeList must match these indexes.
        var items = transform.GetComponent<AttributeList>();
        m_leftScrollView = items.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_leftGrid = items.m_lstGameObj[1].GetComponent<UIGrid>();
        m_prfbLeftSubTableItem = items.m_lstGameObj[2];
        m_prfbLeftTableItem = items.m_lstGameObj[3];
        m_leftTitle = items.m_lstGameObj[4];
        m_rightContentContainer = items.m_lstGameObj[5];
        m_rightEquip = CheckAndAddComp<UIItemCtrl>(items.m_lstGameObj[6], true);
        m_AttrInfoBtn = items.m_lstGameObj[7];
        m_MaxIcon = items.m_lstGameObj[8];
        m_slotContainer = items.m_lstGameObj[9];
        m_slotContainerTr = m_slotContainer.transform;
        m_effectPoint = items.m_lstGameObj[10];
        m_tipsLabel = items.m_lstGameObj[11].GetComponent<UILabel>();
        m_GongZhenRedPoint = items.m_lstGameObj[12];
        m_EffectRoot = items.m_lstGameObj[13];

        rightDiamondListItem = items.m_lstGameObj[14];


        // Empty nodes created once under this object; itemRoot01 is the holder passed to NGUITools
        // when the left grid is hidden and refilled.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }

        // Entries 15 to 17 are the rows of the first table. Each needs children named Label1,
        // Label2, Label3 and Arrow, otherwise Find returns null and the following call throws.
        for (int i = 0; i < m_Labwl1Arry.Length; i++)
        {
            m_Labwl1Arry[i] = items.m_lstGameObj[(int)(i + 15)].transform.Find("Label1").GetComponent<UILabel>();
            m_Labwl2Arry[i] = items.m_lstGameObj[(int)(i + 15)].transform.Find("Label2").GetComponent<UILabel>();
            m_Labwl3Arry[i] = items.m_lstGameObj[(int)(i + 15)].transform.Find("Label3").GetComponent<UILabel>();
            m_ObgArry[i] = items.m_lstGameObj[(int)(i + 15)].transform.Find("Arrow").gameObject;
        }

        // Entries 18 to 20 are the rows of the second table, with the same child names.
        for (int i = 0; i < m_Labwl4Arry.Length; i++)
        {
            m_Labwl4Arry[i] = items.m_lstGameObj[(int)(i + 18)].transform.Find("Label1").GetComponent<UILabel>();
            m_Labwl5Arry[i] = items.m_lstGameObj[(int)(i + 18)].transform.Find("Label2").GetComponent<UILabel>();
            m_Labwl6Arry[i] = items.m_lstGameObj[(int)(i + 18)].transform.Find("Label3").GetComponent<UILabel>();
            m_AddObgArry[i] = items.m_lstGameObj[(int)(i + 18)].transform.Find("Arrow").gameObject;
        }
        m_LevelLabel = items.m_lstLabel[0];
        m_NeedItemCtrl = CheckAndAddComp<UIItemCtrl>(items.m_lstGameObj[21], true);
        m_GongZhenBtn = items.m_lstGameObj[22];

        m_GongZhenBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(GongZhenBtnOnClick));
        m_AttrInfoBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(AttrInfoBtnOnClick));

        // Makes sure each slot object carries SlotItemInfo before anything reads it.
        for (int i = 0; i < m_slotContainerTr.childCount; i++)
            CheckAndAddComp<SlotItemInfo>(m_slotContainerTr.GetChild(i).GetChild(0).gameObject, true);

        // Five zero placeholders, overwritten later by SetHorizTableItem.
        m_horizDiamonds = new List<int>();
        for (int i = 0; i < 5; ++i)
            m_horizDiamonds.Add(0);

        m_isGoToCompound = false;

        // -1 means no left row has been selected yet.
        m_leftSelectIndex = -1;
        m_midSelectIndex = -1;

        m_RoleBaseAttr = FB_RoleBaseAttrProvider.Instance.GetDataById(Singleton<ObjManager>.GetInstance().MainPlayer.BaseAttr.RoleBaseID);

        m_bIsMidScrollViewInited = false;

        m_leftList = new List<Dorvera_item_1>();
        m_slotItemInfoList = new List<SlotItemInfo>();

        // Collects the slot widgets in child order, so m_slotItemInfoList[i] is slot i in
        // FillCenter and CommonUpdateInlayInfo.
        for (int i = 0; i < m_slotContainerTr.childCount; ++i)
            m_slotItemInfoList.Add(CheckAndAddComp<SlotItemInfo>(m_slotContainerTr.GetChild(i).GetChild(0).gameObject, true));

        m_backPack = GameManager.gameManager.PlayerDataPool.BackPack;
        m_inlayData = GameManager.gameManager.PlayerDataPool.InlayData;
        // Equipped items sorted by the Component field of their equip attribute table. This order
        // is the left list order and the list that SelectedPoint indexes.
        m_equipList = GameManager.gameManager.PlayerDataPool.EquipPack.ItemList.OrderBy(item => item.GetEquipAttrTab.Component).ToList();

        new System.Text.StringBuilder();
        

        // With nothing to inlay the left list stays empty and the slot lock tips and hints are
        // hidden.
        if (IsHasCanInlayEquip())
        {
            FillLeftScrollView();
        }
        else
        {
            for (int i = 0; i < m_slotItemInfoList.Count; ++i)
            {
                m_slotItemInfoList[i].m_lockTipsLabel.gameObject.SetActive(false);
                m_slotItemInfoList[i].ShowHint(false);
            }
        }
        // OnEnable is called by hand here. With m_isAwake still true it only registers events,
        // clears the flag and clicks row 0 if any row exists.
        UpdateRedPoint();
        OnEnable();
    }

    /// <summary>
    /// 是否还有可以进行镶嵌的装备
    /// </summary>
    /// <returns></returns>
    bool IsHasCanInlayEquip()
    {
        // Returns true at the first equipment whose adjusted point is not 10; an empty equipment
        // list gives false.
        for (int i = 0; i < m_equipList.Count; ++i)
        {
            var equip = m_equipList[i];
            if (m_inlayData.AdjustEquipPoint(equip) != 10) // 羽仙器不考虑
                return true;
        }
        return false;
    }

    // 填充中间
    void FillCenter()
    {
        // Works on the equipment at m_leftSelectIndex, so a row must be selected first.
        var useEquipPoint = m_inlayData.AdjustEquipPoint(m_equipList[m_leftSelectIndex]);

        List<GC_DiamondObj> sortArray = m_inlayData.GetDiamondGongZhenSortArray(m_equipList[m_leftSelectIndex], useEquipPoint);

        // With no sorted diamonds or no slots for this point, every slot widget is switched to its
        // false and locked look and nothing else is filled.
        if(sortArray.Count <= 0 || m_inlayData.m_Data[useEquipPoint].SlotArray.Count <= 0)
        {
            for (int i = 0; i < m_slotItemInfoList.Count; i++)
            {
                if(m_slotItemInfoList[i] != null)
                {
                    m_slotItemInfoList[i].SetFalse(true);
                    m_slotItemInfoList[i].SetGongZhenLock(true);
                }
            }
            return;
        }

        // Entry i of the sort array drives slot widget i, and a null entry shows as locked. The
        // widget list must be at least as long as the sort array.
        for (int i = 0; i < sortArray.Count; ++i)
        {
            if (sortArray[i] != null)
            {
                m_slotItemInfoList[i].SetFalse(false);
                m_slotItemInfoList[i].SetGongZhenLock(false);
                m_slotItemInfoList[i].InitGongZhen(sortArray[i].idDamond, sortArray[i].level);
            }
            else
            {
                m_slotItemInfoList[i].SetFalse(true);
                m_slotItemInfoList[i].SetGongZhenLock(true);
            }
        }
    }

    // 填充左侧滚动框
    void FillLeftScrollView()
    {
        // 这里必须清一下，因为不是重新打开，是从碎片合成界面返回时调用的OnEnable，左侧列表的数据，没有变
        NGUITools.HideChildren(m_leftGrid, itemRoot01);
        // Clears rows and selection so rebuilt rows get fresh indexes and no stale row stays
        // selected.
        m_leftList.Clear();
        m_leftSelectItem = null;

        // Counts only the rows that are kept, so Index is the position in m_leftList. For example,
        // points [3, 10, 5] give indexes 0 and 1 to the first and third items.
        int index = 0;
        for (int a = 0; a < m_equipList.Count; ++a)
        {
            var equipMgr = m_equipList[a];
            if (m_inlayData.AdjustEquipPoint(equipMgr) == 10) // 羽仙器不考虑
                continue;
            // Takes a row object under the grid, built from m_prfbLeftTableItem, with itemRoot01
            // passed as the holder.
            GameObject child = NGUITools.GetChild(m_leftGrid.gameObject, itemRoot01, m_prfbLeftTableItem);
            var leftItem = CheckAndAddComp<Dorvera_item_1>(child, true);
            m_leftList.Add(leftItem);
            leftItem.m_itemCtrl.ChangeItem(equipMgr,leftBitNum);
            leftItem.m_itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            leftItem.m_itemCtrl.SetEquiped(true);

            leftItem.m_nameLabel.text = equipMgr.GetName();
            var strColor = Utils.GetItemNameColor(equipMgr.GetQuality());
            leftItem.m_nameLabel.color = Utils.GetColorByString(strColor);

            leftItem.ShowHint(false);

            leftItem.Index = index++;

            leftItem.m_equipInfo = equipMgr;
            UIEventListener.Get(child).onClick = LeftTableItemOnClick;

            // isInit defaults to true, so a fresh set of slot sub-items is added to this row.
            SetHorizTableItem(leftItem, -1);
        }
        // Asks the grid to lay out the rows again now that they have changed.
        m_leftGrid.RepositionNow = true;
    }

    // 左侧滚动框的点击回调
    void LeftTableItemOnClick(GameObject go)
    {
        if (isPlayLeftTagSound)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        }
        else
        {
            isPlayLeftTagSound = true;
        }
        // Order matters: selection sets m_leftSelectIndex before FillCenter and InitRightAttr read
        // it, and the red point runs last because it reads the m_IsEnough that InitRightAttr sets.
        SelectLeftTable(go);
        FillCenter();
        InitRightAttr();
        SetGongZhenRedPoint();
    }

    // 选择左边的表
    private SlotCheckResult SelectLeftTable(GameObject go)
    {
        Dorvera_item_1 leftItem;
        if (m_isFirstTime)
        {
            // On the first call a saved equipment index wins over the clicked row, as long as it
            // is below the grid's child count.
            if (m_inlayData.SelectedEquipIndex != -1 && m_inlayData.SelectedEquipIndex < m_leftGrid.transform.childCount)
                leftItem = CheckAndAddComp<Dorvera_item_1>(m_leftGrid.transform.GetChild(m_inlayData.SelectedEquipIndex).gameObject, true);
            else
                leftItem = CheckAndAddComp<Dorvera_item_1>(go, true);
            
        }
        else
        {
            leftItem = CheckAndAddComp<Dorvera_item_1>(go, true);
        }

        // Clicking the row that is already selected skips the right icon update but still runs the
        // scroll adjustment below.
        if (!leftItem.Selected)
        {
            if (m_leftSelectItem != null)
                m_leftSelectItem.Selected = false;
            m_leftSelectItem = leftItem;
            leftItem.Selected = true;
            m_leftSelectIndex = leftItem.Index;
            m_rightEquip.ChangeItem(leftItem.m_equipInfo,rightBitNum);
            m_rightEquip.SetNoneBtnOnClick();
            m_rightEquip.SetShowGetWay(false);
            m_rightEquip.SetEquiped(true);
            if (m_isFirstTime)
                m_isFirstTime = false;
        }

        // calcValue is the row's top relative to the clip. Example with cellHeight 100, Index 6
        // and clipOffset.y 0: 600 > 454, so clipOffset.y becomes 454 - 600 = -146 and
        // localPosition.y becomes 600 + 100 - 564 = 136.
        var calcValue = (float)leftItem.Index * m_leftGrid.cellHeight + m_leftScrollView.GetComponent<UIPanel>().clipOffset.y;
        if (calcValue > 554.0f - m_leftGrid.cellHeight)
        {
            m_leftScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0.0f, 554.0f - m_leftGrid.cellHeight - (float)leftItem.Index * m_leftGrid.cellHeight);
            m_leftScrollView.transform.localPosition = new Vector3(0, (float)leftItem.Index * m_leftGrid.cellHeight + m_leftGrid.cellHeight -564, 0);
        }
        else if(calcValue < 0)
        {
            m_leftScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0.0f, -(float)leftItem.Index * m_leftGrid.cellHeight );
            m_leftScrollView.transform.localPosition = new Vector3(0, (float)leftItem.Index*m_leftGrid.cellHeight-10, 0);
        }
        
        // Called with no argument, so it checks the right-hand slot widgets.
        SelectChangableSlot();

        return SlotCheckResult.NoCanInlay;
    }

    /// <summary>
    /// 选择孔是否可以可以选择，item1是为null时判断右边，不是null时判断左边,默认是null，判断右边摆放
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private SlotCheckResult SelectChangableSlot(Dorvera_item_1 equip = null)
    {
        // Starts high so the first inlaid level found lowers it; it ends as the lowest inlaid
        // level.
        int maxDiamondLevel = 999;  // 记录表格中的类型
        // Set type that bag diamonds must match in the upgrade search.
        eDiamondSetType diamondSetType = 0;  // 寻找指定表格中，不同孔序之间不可镶嵌的孔
        SlotCheckResult result = SlotCheckResult.NoCanInlay;

        // null时判断右边插槽
        if (equip != null)
        {
            // 判断左边装备
            int equipPoint = m_inlayData.AdjustEquipPoint(equip.m_itemCtrl.Item);
            List<int> sortArray = m_inlayData.m_Data[equipPoint].SlotArray;
            FB_DiamondSet diSet = FB_DiamondSetProvider.Instance.GetDataById(equipPoint);
            // For a left row, the set type of slot 0 is the one used for the upgrade search.
            diamondSetType = (eDiamondSetType)diSet.GetSlotTypeList(0);

            // 当左边打开时必须有需要镶嵌的钻石才能镶嵌
            for (int i = 0; i < sortArray.Count; ++i)
            {
                var data = FB_DiamondBaseProvider.Instance.GetDataById(sortArray[i]);
                if (InlayData.IsSlotUnLock(equip.m_itemCtrl.Item, equipPoint, i))
                {
                    if (sortArray[i] == 0)
                    {
                        if (!m_inlayData.IsBagHasThisTypeDiamond(diSet.GetSlotTypeList(i)))
                        {
                            break;
                        }
                        result = SlotCheckResult.CanInlay;
                    }
                    else
                    {
                        if (result != SlotCheckResult.CanInlay)
                        {
                            int curDiamondLevel = data.DiamondLevel;
                            // 从上到下第一个可以升级的钻石类型是停止类型（OK）
                            if (curDiamondLevel < maxDiamondLevel)
                                maxDiamondLevel = curDiamondLevel;
                        }
                    }
                    
                }
            }
        }
        // 判断右边插槽
        else
        {
            int index = 0;
            bool hasSetType = false;
            // Walks slot widgets in child order and stops at the first whose object name is not
            // its own index as text.
            for (int i = 0; i < m_slotContainerTr.childCount; ++i)
            {
                GameObject slotObj = m_slotContainerTr.GetChild(i).GetChild(0).gameObject;
                if (slotObj.name != i.ToString())
                    break;

                SlotItemInfo sItemInfo = CheckAndAddComp<SlotItemInfo>(slotObj, true);
                // The first slot's set type is used for all slots; if the bag holds no diamond of
                // that type the method returns NoCanInlay at once.
                if (!hasSetType)
                {
                    hasSetType = true;
                    diamondSetType = sItemInfo.DiamondSetType;
                    if (!m_inlayData.IsBagHasThisTypeDiamond((int)sItemInfo.DiamondSetType))
                    {
                        return SlotCheckResult.NoCanInlay;
                    }
                    
                }

                // Any slot marked as open for inlay is enough for CanInlay.
                if (sItemInfo.TableItemType == SlotItemInfo.eTableItemType.CAN_INLAY)
                {
                    result = SlotCheckResult.CanInlay;
                    break;
                }

                // Inlaid slots feed the lowest inlaid level from the diamond table.
                if (sItemInfo.TableItemType == SlotItemInfo.eTableItemType.DIAMOND_INLAYED)
                {
                    var data = FB_DiamondBaseProvider.Instance.GetDataById(sItemInfo.m_itemCtrl.Item.ItemId);
                    int curDiamondLevel = data.DiamondLevel;
                    index = System.Math.Max(index, curDiamondLevel);

                    // 表格中最小等级的钻石
                    if (curDiamondLevel < maxDiamondLevel)
                        maxDiamondLevel = curDiamondLevel;
                }
            }
        }

        // 没有空位的话，判断是否有更高等级的的砖石可以镶嵌
        // 没有直接返回
        if (result != SlotCheckResult.CanInlay)
        {
            // Example: inlaid levels 3 and 5 give a minimum of 3, so a bag diamond of the same set
            // type at level 4 gives OnlyUpgrade. With nothing inlaid the minimum stays 999 and the
            // result stays NoCanInlay.
            for (int i = 0; i < GameManager.gameManager.PlayerDataPool.BackPack.ItemList.Count; ++i)
            {
                if(GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].IsDiamond())
                {
                    var data = FB_DiamondBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId);
                    if (data != null)
                    {
                        if (data.SetType == (int)diamondSetType)
                        {
                            if (data.DiamondLevel > maxDiamondLevel)
                            {
                                result = SlotCheckResult.OnlyUpgrade;
                                break;
                            }
                        }
                    }
                }
            }
        }

        return result;
    }

    // the chosen piece's equipment point (m_leftSelectIndex is its row in the left list)
    int SelectedPoint { get { return m_inlayData.AdjustEquipPoint(m_equipList[m_leftSelectIndex]); } }

    // 初始右侧属性
    void InitRightAttr()
    {
        // Stores the selected point on InlayData as gongzhenIndex.
        m_inlayData.gongzhenIndex = SelectedPoint;

        // Resonance level list indexed by equipment point.
        int curLevel = m_inlayData.GongZhenLevelList[SelectedPoint];
        List<FB_DiamondGongZhen> gongZhenDataList = FB_DiamondGongZhenProvider.Instance.ListData;
        // The coefficient is stored in ten-thousandths. For example, 2500 becomes 0.25 and shows
        // as 1.25 with F2.
        float curXiShu = m_inlayData.GetGongZhenXiShu(SelectedPoint)/10000f;

        UIManager.SetLabel(m_LevelLabel, "Lv." + curLevel);
        FB_DiamondGongZhen curgongzhen = null;
        // Keeps the last table row whose Components text contains the point's decimal text and
        // whose Lv equals the current level.
        for (int i = 0; i < gongZhenDataList.Count; ++i)
        {
            if (gongZhenDataList[i].Components.Contains(SelectedPoint.ToString()) && gongZhenDataList[i].Lv == curLevel)
                curgongzhen = gongZhenDataList[i];
        }
        // With no matching row the method returns and the labels keep their previous contents.
        if (curgongzhen == null) return;

        // The next level is the row with the following Id; null means the current level is the
        // highest.
        FB_DiamondGongZhen nextGongZhen = FB_DiamondGongZhenProvider.Instance.GetDataById(curgongzhen.Id + 1);

        // 已满级
        if (nextGongZhen == null)
        {
            // At max level the next-value columns, button and cost item are hidden and the max
            // icon is shown.
            for (int j = 0; j < m_Labwl3Arry.Length; ++j)
            {
                m_Labwl3Arry[j].gameObject.SetActive(false);
                m_Labwl6Arry[j].gameObject.SetActive(false);
            }
            m_MaxIcon.SetActive(true);
            m_GongZhenBtn.gameObject.SetActive(false);
            m_NeedItemCtrl.gameObject.SetActive(false);

            UIManager.SetLabel(m_Labwl1Arry[0], StrDictionary.GetClientDictionaryString(30110007) + ":");
            UIManager.SetLabel(m_Labwl2Arry[0], curLevel.ToString());
            
            UIManager.SetLabel(m_Labwl4Arry[0], StrDictionary.GetClientDictionaryString(30110011) + ":");
            UIManager.SetLabel(m_Labwl5Arry[0], (curXiShu + 1).ToString("F2"));
            // Attribute i fills table row i + 1 because row 0 shows level and coefficient. An id
            // or value of -1 hides that label.
            for (int i = 0; i < curgongzhen.AttrIdListLength - 1; ++i)
            {
                m_Labwl1Arry[i + 1].gameObject.SetActive(curgongzhen.GetAttrIdList(i) != -1);
                m_Labwl2Arry[i + 1].gameObject.SetActive(curgongzhen.GetAttrValueList(i) != -1);
                UIManager.SetLabel(m_Labwl1Arry[i + 1], StrDictionary.GetClientDictionaryString(curgongzhen.GetAttrIdList(i)) + ":");
                UIManager.SetLabel(m_Labwl2Arry[i + 1], curgongzhen.GetAttrValueList(i).ToString());

                m_Labwl4Arry[i + 1].gameObject.SetActive(curgongzhen.GetAttrIdList(i) != -1);
                m_Labwl5Arry[i + 1].gameObject.SetActive(curgongzhen.GetAttrValueList(i) != -1);
                UIManager.SetLabel(m_Labwl4Arry[i + 1], StrDictionary.GetClientDictionaryString(30110012) + StrDictionary.GetClientDictionaryString(curgongzhen.GetAttrIdList(i)) + ":");
                // Boosted value is the base truncated after scaling. For example, 200 with
                // coefficient 0.25 becomes (int)(200 * 1.25) = 250.
                UIManager.SetLabel(m_Labwl5Arry[i + 1], ((int)(curgongzhen.GetAttrValueList(i) * (curXiShu + 1))).ToString());
            }
        }
        else
        {
            m_MaxIcon.SetActive(false);
            m_GongZhenBtn.gameObject.SetActive(true);
            m_NeedItemCtrl.gameObject.SetActive(true);
            
            UIManager.SetLabel(m_Labwl1Arry[0], StrDictionary.GetClientDictionaryString(30110007) + ":");
            UIManager.SetLabel(m_Labwl2Arry[0], curLevel.ToString());
            UIManager.SetLabel(m_Labwl3Arry[0], (curLevel+1).ToString());

            UIManager.SetLabel(m_Labwl4Arry[0], StrDictionary.GetClientDictionaryString(30110011) + ":");
            UIManager.SetLabel(m_Labwl5Arry[0], (curXiShu+1).ToString("F2"));
            // The coefficient row has no next-level increase, so its third label is emptied.
            UIManager.SetLabel(m_Labwl6Arry[0], "");
            for (int i = 0; i < curgongzhen.AttrIdListLength - 1; ++i)
            {
                m_Labwl1Arry[i + 1].gameObject.SetActive(curgongzhen.GetAttrIdList(i) != -1);
                m_Labwl2Arry[i + 1].gameObject.SetActive(curgongzhen.GetAttrValueList(i) != -1);
                // The increase column shows only when both the current and next values are not -1.
                m_Labwl3Arry[i + 1].gameObject.SetActive(nextGongZhen.GetAttrValueList(i) != -1 && curgongzhen.GetAttrValueList(i) != -1);

                // Increase per level. For example, current 200 and next 260 show "+60", and in the
                // boosted table, at coefficient 0.25, "+75".
                int delataValue = nextGongZhen.GetAttrValueList(i) - curgongzhen.GetAttrValueList(i);
                // Pooled builder: the text is copied out with ToString before the builder is
                // recycled.
                StringBuilder sb = MyStrBuilder.Get();
                sb.Append(StrDictionary.GetClientDictionaryString(curgongzhen.GetAttrIdList(i)));
                sb.Append(":");
                string tempstr = sb.ToString();
                MyStrBuilder.Recycle(sb);
                UIManager.SetLabel(m_Labwl1Arry[i + 1], tempstr);
                UIManager.SetLabel(m_Labwl2Arry[i + 1], curgongzhen.GetAttrValueList(i).ToString());
                StringBuilder sb1 = MyStrBuilder.Get();
                sb1.Append("+");
                sb1.Append(delataValue);
                tempstr = sb1.ToString();
                MyStrBuilder.Recycle(sb1);
                UIManager.SetLabel(m_Labwl3Arry[i + 1], tempstr);

                m_Labwl4Arry[i + 1].gameObject.SetActive(curgongzhen.GetAttrIdList(i) != -1);
                m_Labwl5Arry[i + 1].gameObject.SetActive(curgongzhen.GetAttrValueList(i) != -1);
                m_Labwl6Arry[i + 1].gameObject.SetActive(nextGongZhen.GetAttrValueList(i) != -1 && curgongzhen.GetAttrValueList(i) != -1);
                UIManager.SetLabel(m_Labwl4Arry[i + 1], StrDictionary.GetClientDictionaryString(30110012) + StrDictionary.GetClientDictionaryString(curgongzhen.GetAttrIdList(i)) + ":");
                UIManager.SetLabel(m_Labwl5Arry[i + 1], ((int)(curgongzhen.GetAttrValueList(i) * (curXiShu+1))).ToString());
                StringBuilder sb2 = MyStrBuilder.Get();
                sb2.Append("+");
                sb2.Append((int)(delataValue * (curXiShu + 1)));
                tempstr = sb2.ToString();
                MyStrBuilder.Recycle(sb2);
                UIManager.SetLabel(m_Labwl6Arry[i + 1], tempstr);
            }

            int itemId = curgongzhen.CostItemId;
            // A new CItem carries the cost item id and the player's backpack count of it, so the
            // icon shows owned against needed.
            CItem item = new CItem();
            item.ItemId = itemId;
            item.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId);

            m_NeedItemCtrl.SetNeedCount(curgongzhen.CostItemNum);
            m_NeedItemCtrl.ChangeItem(item,Utils.GetBitNumOfItemShowTypeList(15203));
            m_NeedItemCtrl.SetBtnOnClickNoneBtn();

            m_IsEnough = item.ItemCount >= curgongzhen.CostItemNum;
        }
    }
    #region 事件响应
    void GongZhenBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        // Two client-side checks come first, each with its own tip; only when both pass is the
        // request sent for SelectedPoint.
        if (!m_IsEnough)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(60000021));
            return;
        }
        if (!m_inlayData.CanGongZhenByInlay(SelectedPoint))
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(60000022));
            return;
        }
        
        var msg = new CG_EquipGongZhen_Ask();
        msg.EquipPoint = SelectedPoint;
        NetWorkHelper.Instance.SendMessage(msg);
    }

    void GongZhenSuccess()
    {
        // Plays the resonance effect under m_EffectRoot, then rebuilds the right tables for the
        // new level and refreshes every red point.
        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_DiamondGongZhen_01_gongzhen", m_EffectRoot.gameObject, 0, "WS_UI_DiamondGongZhen_01_gongzhen", 1500);
        InitRightAttr();
        UpdateRedPoint();
    }

    void AttrInfoBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        // Opens UI 626.
        UIManager.ShowUI(626);
    }
    #endregion

    #region 帮助按钮
    public void HelpTipsBtnOnClick()
    {
        // The help text stores line breaks as a literal backslash-n, so they are turned into real
        // newlines before display.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(1601).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(1600));
    }
    #endregion

    // 图标集合排序
    List<int> GetSortedIndexList(CItem vEquip, List<int> lstSlotArray)
    {
        // Three passes order slot indexes: unlocked filled, then unlocked empty, then all the
        // rest. Example: ids [0, 7, 0, 9] with slot 3 locked give [1, 0, 2, 3].
        List<int> result = new List<int>();
        int iGeneral = m_inlayData.AdjustEquipPoint(vEquip);
        for (int i = 0; i < lstSlotArray.Count; ++i)
        {
            if (lstSlotArray[i] != 0 && InlayData.IsSlotUnLock(vEquip, iGeneral, i))
                result.Add(i);
        }

        for (int i = 0; i < lstSlotArray.Count; ++i)
        {
            if (lstSlotArray[i] == 0 && InlayData.IsSlotUnLock(vEquip, iGeneral, i))
                result.Add(i);
        }

        for (int i = 0; i < lstSlotArray.Count; ++i)
        {
            if (result.IndexOf(i) == -1)
                result.Add(i);
        }

        return result;
    }

    void SetHorizTableItem(Dorvera_item_1 leftItem, int slotIndex, bool isInit = true)
    {
        HorzSlotItem virSlot;
        
        int iGeneral = m_inlayData.AdjustEquipPoint(leftItem.m_equipInfo); 
        List<int> lstSlotArray = m_inlayData.m_Data[iGeneral].SlotArray;

        List<int> lstSortedIndex = GetSortedIndexList(leftItem.m_equipInfo, lstSlotArray);

        for (int i = 0; i < lstSortedIndex.Count; ++i)
        {
            int iSlotIndex = lstSortedIndex[i];
            
            // With isInit a new sub-item is added per slot. Otherwise existing child i is reused,
            // so the row must already hold that many children.
            if (isInit)
            {
                var hizSlotItem = NGUITools.AddChild(leftItem.m_grid.gameObject, m_prfbLeftSubTableItem);
                virSlot = CheckAndAddComp<HorzSlotItem>(hizSlotItem, true);
            }
            else
                virSlot = CheckAndAddComp<HorzSlotItem>(leftItem.m_grid.transform.GetChild(i).gameObject, true);
                // Records the diamond id for sorted position i, not for the raw slot index.
                m_horizDiamonds[i] = lstSlotArray[iSlotIndex];
                // Locked slots keep whatever their sub-item showed before.
                if (InlayData.IsSlotUnLock(leftItem.m_equipInfo, iGeneral, iSlotIndex) == true)
                {
                    if (lstSlotArray[iSlotIndex] == 0)
                    {
                        virSlot.TableItemType = HorzSlotItem.eTableItemType.CAN_INLAY;
                        virSlot.DiamondId = 0;
                    }
                    else
                    {
                        virSlot.TableItemType = HorzSlotItem.eTableItemType.DIAMOND_INLAYED;

                        // The inlaid diamond's icon comes from a CItem carrying only the common
                        // item id.
                        FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(lstSlotArray[iSlotIndex]);

                        CItem dia = new CItem
                        {
                            ItemId = commonItem.Id,
                        };

                        virSlot.m_itemCtrl.ChangeItem(dia);

                        virSlot.m_itemCtrl.SetShowGetWay(false);

                        virSlot.DiamondId = commonItem.Id;
                    }
                }
        }
    }

    // 更新钻石镶嵌信息
    private void UpdateInlayInfo(GC_DiamondInlay_Ret vMsg)
    {
        // 镶嵌需要等特效放完才检查打造
        GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.7f;

        // The inlay reply and the level-up reply share the same refresh.
        CommonUpdateInlayInfo(vMsg.equipPoint, vMsg.slotIndex, vMsg.diamondId);

    }


    void CommonUpdateInlayInfo(int nEquipPoint, int nSlotIndex, int diamondId)
    {
        // Rebuilds, in place, the slot row of every left row whose equipment point matches the
        // message.
        for (int i = 0; i < m_leftList.Count; ++i)
        {
            if (m_inlayData.AdjustEquipPoint(m_leftList[i].m_equipInfo) == nEquipPoint)
            {
                // #1: 替换孔上的形态
                SetHorizTableItem(m_leftList[i], nSlotIndex, false);

                var leftItem = m_leftList[i];

                var slotInfo = m_slotItemInfoList[nSlotIndex];
                var equip = slotInfo.m_equipInfo;

                var diamond = leftItem.m_equipInfo;
            }
        }
    }

    // 钻石升级请求的回调
    void UpdateDiamondLevelUp(GC_DiamondLevelUp_Ret vMsg)
    {
        // Uses the upgraded diamond id, so the row shows the new diamond.
        CommonUpdateInlayInfo(vMsg.equipPoint, vMsg.slotIndex, vMsg.curDiamondId);
    }

    // 进入界面时会执行一次
    public override void OnEnable()
    {
        // Five handlers are registered here, and OnDisable must remove the same five.
        CEventManager.Instance.RegisterEvent(EEventType.Event_DiamondGongZhenSuccess, GongZhenSuccess);
        CEventManager.Instance.RegisterEvent(EEventType.Event_DiamondGongZhenRedPoint, UpdateRedPoint);
        CEventManager.Instance.RegisterEvent<GC_DiamondInlay_Ret>(EEventType.Event_UpdateDiamondInlayInfo, UpdateInlayInfo);
        CEventManager.Instance.RegisterEvent<GC_DiamondLevelUp_Ret>(EEventType.Event_DiamondLevelUp, UpdateDiamondLevelUp);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ChangeShader, HideEffectPanel);

        // On later enables the selected row is restored, so m_leftSelectIndex must already point
        // into m_leftList.
        if (!m_isAwake)
        {
            int index = 0;
            List<SlotCheckResult> leftResult = new List<SlotCheckResult>();
            SlotCheckResult result = SelectChangableSlot(m_leftList[m_leftSelectIndex]);
            // 当前装备没有可镶嵌孔时，查找其他有可镶嵌孔的装备
            if (result != SlotCheckResult.CanInlay)
            {
                // Scans rows from 0 for CanInlay. If none has it and the current row is not
                // OnlyUpgrade, it takes the first OnlyUpgrade row; otherwise it keeps the current
                // row. Example: results [No, OnlyUpgrade, No] give index 1.
                leftResult.Add(SelectChangableSlot(m_leftList[index]));
                while (leftResult[index] != SlotCheckResult.CanInlay)
                {
                    // 没找到可镶嵌孔，且可镶嵌孔是升级，选中当前装备
                    if (++index >= m_leftList.Count)
                    {
                        if (result != SlotCheckResult.OnlyUpgrade)
                        {
                            index = 0;
                            while (leftResult[index] != SlotCheckResult.OnlyUpgrade)
                            {
                                // 没找到可升级的孔，选中当前装备
                                if (++index >= m_leftList.Count)
                                {
                                    index = m_leftSelectIndex;
                                    break;
                                }
                            }
                            break;
                        }
                        else
                        {
                            index = m_leftSelectIndex;
                            break;
                        }
                    }
                    leftResult.Add(SelectChangableSlot(m_leftList[index]));
                }
            }
            // 当前装备有可镶嵌孔时默认选中
            else
                index = m_leftSelectIndex;
            

            SelectLeftTable(m_leftList[index].gameObject);

            InitRightAttr();

            // Rebuilds every left slot row in place after the selection changes.
            UpdateTakeOffInfo();

        }
        else
        {
            //这个只能初始化一次，就是panel的awake才会调用这里
            m_isAwake = false;
        }

        // Both paths end by selecting row 0 through the full click handler, which resets
        // m_leftSelectIndex and refreshes the centre and right panels.
        if (m_leftList.Count > 0)
        {
            m_leftSelectIndex = 0;
            LeftTableItemOnClick(m_leftList[0].gameObject);
        }

    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DiamondGongZhenSuccess, GongZhenSuccess);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DiamondGongZhenRedPoint, UpdateRedPoint);
        CEventManager.Instance.UnRegisterEvent<GC_DiamondInlay_Ret>(EEventType.Event_UpdateDiamondInlayInfo, UpdateInlayInfo);
        CEventManager.Instance.UnRegisterEvent<GC_DiamondLevelUp_Ret>(EEventType.Event_DiamondLevelUp, UpdateDiamondLevelUp);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChangeShader, HideEffectPanel);

        // Stops queued coroutines through the same manager that runs them, then empties the queue.
        while (flyingCoroutine.Count > 0)
        {
            StartCoroutineManager.inst.StopCoroutine(flyingCoroutine.Dequeue());
        }
        flyingCoroutine.Clear();

        // Selections are kept only when leaving for the compound screen.
        if (!m_isGoToCompound)
            m_inlayData.ClearSelections();
    }

    void UpdateTakeOffInfo()
    {
        for (int i = 0; i < m_leftList.Count; ++i)
        {
            var leftItem = m_leftList[i];
            // -1 and false: refresh the existing sub-items without adding new ones.
            SetHorizTableItem(leftItem, -1, false);
        }
    }

    public override void OnDestroy()
    {
        // Runs the same teardown so handlers and coroutines are released even without a disable
        // first.
        OnDisable();
    }

    /// <summary>
    /// Registered for the shader-change event; its body does nothing.
    /// </summary>
    private void HideEffectPanel()
    {

    }

    private void UpdateRedPoint()
    {
        for (int i = 0; i < m_leftList.Count; ++i)
        {
            // A row shows its hint only when both resonance checks pass for its Index.
            if (m_inlayData.CanGongZhen(m_leftList[i].Index) && m_inlayData.CanGongZhenByInlay(m_leftList[i].Index))
            {
                m_leftList[i].ShowHint(true);
            }
            else
            {
                m_leftList[i].ShowHint(false);
            }
        }
        SetGongZhenRedPoint();
    }

    private void SetGongZhenRedPoint()
    {
        // Depends on the m_IsEnough from the last InitRightAttr, so it must run after that call.
        m_GongZhenRedPoint.SetActive(m_IsEnough && m_inlayData.CanGongZhenByInlay(SelectedPoint));
    }
}
