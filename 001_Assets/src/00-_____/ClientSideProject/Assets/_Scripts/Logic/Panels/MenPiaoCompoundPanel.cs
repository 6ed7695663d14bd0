/*
 * Drives a compound (crafting) panel with three parts: a two-level list of compound types and
 * recipes, a detail area showing the chosen recipe's materials, cost, success rate and product,
 * and buttons that send compound requests to the server. Init stores the type list, builds the
 * main grid, selects the first visible type and may jump to a recipe matching
 * InlayData.CurrentItemId. Main-grid and sub-grid clicks narrow the choice and lead to
 * SetRightInfo, which sets the shared m_tgtItemCompoundBase and m_bIsMaterialShortage. OnCompound
 * checks that state before sending CG_NewCompound_Ask, and the events registered in OnEnable play
 * effects and refresh the view. When IsPeiShi is set, a list of point items replaces the right
 * side, and clicking one opens its recipe.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Games.Item;
using Shark;
using System;
using System.Text;
using AppG;

public class MenPiaoCompoundPanel : ComponentBase
{
    /// <summary>
    /// Vertical offset that places the expanded sub grid just below the selected main item. With an
    /// item at y=100, the sub grid goes to y=24.
    /// </summary>
    int m_yOffset = -76;

    UILabel m_successfulLabel;
    UIItemCtrl m_leftItemCtrl_1;
    UIItemCtrl m_leftItemCtrl_2;
    UIItemCtrl m_rightItemCtrl_1;
    UIItemCtrl m_rightItemCtrl_2;
    UIItemCtrl m_tgtItemCtrl;
    GameObject m_leftLock_1;
    GameObject m_leftLock_2;
    UISprite m_moneyIcon;
    UILabel m_moneyConsumeLabel;
    GameObject m_prfbMainTableItem;
    GameObject m_prfbSubTableItem;
    GameObject m_effectContainer;
    GameObject m_effectContainer2;
    GameObject m_effectContainer3;
    GameObject m_bottomInfoContainer;
    GameObject m_combatArrow;
    GameObject m_RightRoot;
    GameObject m_CenterRoot;
    GameObject m_PeiShiPointPanel;
    GameObject m_PeiShiPointItemPrefab;
    UIScrollView m_PeiShiPointScrollView;
    UIScrollView m_newScrollView;
    UIGrid m_mainGrid;
    UIGrid m_PeiShiPointGrid;
    UIGrid m_subGrid;
    UILabel targetItemName;

    /// <summary>
    /// Currently selected main-grid entry. Null until InitScrollView selects one. SetRightInfo
    /// reads its compound type, so it must be set before the detail area is filled.
    /// </summary>
    MenPiaoTypeItem m_curMainTableItem;
    /// <summary>
    /// Currently selected recipe row in the sub grid. InitScrollView resets it, and
    /// SubTableItemOnClick uses it to ignore repeated clicks.
    /// </summary>
    MenPiaoSubTableItem m_curSubTableItem;

    ItemExplainTipsUILogic m_itemExplainTips;

    /// <summary>
    /// Each path serves both as the effect to create and as the group name passed to
    /// RemoveByGroupName, so every clear path can remove it.
    /// </summary>
    string COMPOUND_EFFECT_NAME1 = "WSUIeffect/WS_UI_hecheng_02";
    string COMPOUND_EFFECT_NAME2 = "WSUIeffect/WS_UI_hecheng_01";
    string COMPOUND_EFFECT_NAME3 = "WSUIeffect/WS_UI_hecheng_03";

    List<FB_ItemCompoundType> m_itemCompoundTypeList;
    /// <summary>
    /// Recipe shown in the detail area and used by OnCompound, Continue and SrueOpen. SetRightInfo
    /// assigns it, and CheckSelectItem may preset it so FillSubGrid can preselect that row.
    /// </summary>
    FB_ItemCompoundBase m_tgtItemCompoundBase;
    CItemContainer m_backPack;
    /// <summary>
    /// Set by SetRightInfo when either material count is below its requirement. OnCompound refuses
    /// to send while it is true.
    /// </summary>
    bool m_bIsMaterialShortage = false;
    
    /// <summary>
    /// CheckSelectItem reads CurrentItemId, where -1 means no preselection requested, and resets it
    /// to -1 once it has been handled.
    /// </summary>
    InlayData m_inlayData;

    /// <summary>
    /// Scroll view position captured in Awake. InitScrollView springs back to it each time the list
    /// is rebuilt.
    /// </summary>
    Vector3 m_orgScrollViewPos;

    //  界面按钮
    GameObject m_singleCompoundBtn;
    GameObject m_allCompoundBtn;
    GameObject m_moneyContain;

    // 界面ItemGrid对象
    GameObject itemRoot01;
    /// <summary>
    /// Three empty nodes passed to NGUITools.HideChildren and GetChild for the main grid, sub grid
    /// and point grid respectively, so each grid reuses its own pool of items.
    /// </summary>
    GameObject itemRoot02;
    GameObject itemRoot03;

    #region 物品bitnum
    /// <summary>
    /// Display bit masks for UIItemCtrl. Awake replaces the left, right and target values with
    /// masks computed from ItemShowType before any item control is filled.
    /// </summary>
    private int m_menPiaoLeftItemBitNum = 1048575;
    private int m_menPiaoRightItemBitNum = 1048575;
    private int m_menPiaoTargetItemBitNum = 1048575;
    #endregion

    //  记录是否配饰节面
    private bool IsPeiShi;
    //  记录是否血脉节面
    private bool IsXueMai;
    /// <summary>
    /// Parent panel used by CheckSelectItem to read the current second-level type and to page
    /// forward. It must be assigned before Init runs with a pending CurrentItemId.
    /// </summary>
    public DiamondCompoundPanel ParentPanel { get; set; }

    public override void Awake()
    {
        // SetAttributes must run first because every field used below is resolved there.
        SetAttributes();

        m_menPiaoLeftItemBitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowType.MenPiaoCompundPanel_Left);
        m_menPiaoRightItemBitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowType.MenPiaoCompundPanel_Right);

        // The right-hand controls are cleared with a null item and have their click buttons
        // removed. Nothing else in this class fills them.
        m_rightItemCtrl_1.ChangeItem(null, m_menPiaoRightItemBitNum);
        m_rightItemCtrl_1.SetBtnOnClickNoneBtn();
        m_rightItemCtrl_2.ChangeItem(null, m_menPiaoRightItemBitNum);
        m_rightItemCtrl_2.SetBtnOnClickNoneBtn();

        m_menPiaoTargetItemBitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowType.MenPiaoCompundPanel_Target);

        // Records the scroll view's starting position before any list content moves it.
        m_orgScrollViewPos = m_newScrollView.transform.localPosition;
        // Registers the compound-result and item-update handlers right away. OnDisable and
        // OnDestroy both unregister them.
        OnEnable();
    }

    #region UI Initalize
    void SetAttributes()
    {
        // Fields are bound by fixed index into the prefab's attribute list, so the indexes here
        // must match that list's order. Entry 12 is not read, and entry 18 is used only for its
        // button callback.
        AttributeList atts = GetAttrList();

        m_successfulLabel =atts.m_lstGameObj[0].GetComponent<UILabel>();
        m_leftItemCtrl_1 = CheckAndAddComp<UIItemCtrl>(atts.m_lstGameObj[1], true);
        m_leftItemCtrl_2 = CheckAndAddComp<UIItemCtrl>(atts.m_lstGameObj[2], true);
        m_tgtItemCtrl = CheckAndAddComp<UIItemCtrl>(atts.m_lstGameObj[3], true);
        m_leftLock_1 = atts.m_lstGameObj[4];
        m_leftLock_2 = atts.m_lstGameObj[5];
        m_moneyIcon = atts.m_lstGameObj[6].GetComponent<UISprite>();
        m_moneyConsumeLabel = atts.m_lstGameObj[7].GetComponent<UILabel>();
        m_prfbMainTableItem = atts.m_lstGameObj[8];
        m_prfbSubTableItem = atts.m_lstGameObj[9];
        m_effectContainer = atts.m_lstGameObj[10]; 
        targetItemName = atts.m_lstGameObj[11].GetComponent<UILabel>();
        m_bottomInfoContainer = atts.m_lstGameObj[13];
        m_combatArrow = atts.m_lstGameObj[14];
        m_newScrollView = atts.m_lstGameObj[15].GetComponent<UIScrollView>();
        m_mainGrid = atts.m_lstGameObj[16].GetComponent<UIGrid>();
        m_subGrid = atts.m_lstGameObj[17].GetComponent<UIGrid>();
        m_rightItemCtrl_1 = CheckAndAddComp<UIItemCtrl>(atts.m_lstGameObj[19], true);
        m_rightItemCtrl_2 = CheckAndAddComp<UIItemCtrl>(atts.m_lstGameObj[20], true);
        m_allCompoundBtn = atts.m_lstGameObj[21];
        m_moneyContain = atts.m_lstGameObj[22];
        m_itemExplainTips = CheckAndAddComp<ItemExplainTipsUILogic>(atts.m_lstGameObj[23], true);
        m_effectContainer2 = atts.m_lstGameObj[24];
        m_effectContainer3 = atts.m_lstGameObj[25];
        m_singleCompoundBtn = atts.m_lstGameObj[26];
        m_RightRoot = atts.m_lstGameObj[27];
        m_CenterRoot = atts.m_lstGameObj[28];

        m_PeiShiPointPanel = atts.m_lstGameObj[29];
        m_PeiShiPointScrollView = atts.m_lstGameObj[30].GetComponent<UIScrollView>();
        m_PeiShiPointGrid = atts.m_lstGameObj[31].GetComponent<UIGrid>();
        m_PeiShiPointItemPrefab = atts.m_lstGameObj[32];

        //发送道具合成协议
        atts.m_lstGameObj[18].GetComponent<UIButton>().onClick.Add(new EventDelegate(CompoundBtnOnClick));
        // 合成全部按钮
        m_allCompoundBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(AllCompoundBtnOnClick));

        // Ensures the row prefabs carry their logic components, so clones made by
        // NGUITools.GetChild already have them.
        CheckAndAddComp<MenPiaoTypeItem>(m_prfbMainTableItem, true);
        CheckAndAddComp<MenPiaoSubTableItem>(m_prfbSubTableItem, true);

        // The pool roots are created only once, even if SetAttributes runs again.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(this.gameObject);
        }
        if (itemRoot03 == null)
        {
            itemRoot03 = UIManager.CreateEmptyNode(this.gameObject);
        }
    }

    #endregion

    #region Init
    public void Init(List<FB_ItemCompoundType> data, int curSelectSecondType)
    {
        // 清除特效
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
        // Stops a pending WaitForNormalCZEffect so it cannot re-enable the effect layer after the
        // view has been reset.
        if(PlayEffectEndCor!=null)
        {
            StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
        }

        // With null data, only the effect cleanup runs, and the previous list and selection stay
        // as they were.
        if (data == null)
        {
            return;
        }

        m_itemCompoundTypeList = data;
        m_bIsMaterialShortage = false;
        m_bottomInfoContainer.SetActive(false);
        // Cached backpack and inlay data are read later by SetRightInfo, CheckUseUnBindMaterial,
        // ShowConfirmPanel and CheckSelectItem.
        m_backPack = GameManager.gameManager.PlayerDataPool.BackPack;

        m_inlayData = GameManager.gameManager.PlayerDataPool.InlayData;
        
        // These two flags are set only here and cleared only in OnDisable. They change how
        // SetRightInfo, MainTableItemOnClick, Continue and UpdateItem behave.
        IsPeiShi = curSelectSecondType == 1005;     //  配饰强化
        IsXueMai = curSelectSecondType == 1006;     //  血脉强化

        // The effect layer is hidden in IsPeiShi mode and shown otherwise. Later handlers fire the
        // same event.
        CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCzEffectActive, !IsPeiShi);

        // The main grid must be built before CheckSelectItem searches its children.
        InitScrollView();

        CheckSelectItem();

        UpdateAllCompoundBtnState();
    }

    #region 宝石
    /// <summary>
    /// Rebuilds the point list for one compound type. Each non -1 compound ID is used both as an
    /// item ID, for the icon and name, and later as a recipe ID in PeiShiTableItemOnClick.
    /// </summary>
    private void InitPeiShiPoint(FB_ItemCompoundType m_itemCompoundType)
    {
        if (m_itemCompoundType == null)
            return;
        GameObject tmpItem = null;
        EquipPointTableItem new_table_item = null;

        // Existing point items are destroyed rather than hidden, so each call starts from an empty
        // grid.
        NGUITools.DestroyChildren(m_PeiShiPointGrid.gameObject.transform);

        for(int i = 0; i < m_itemCompoundType.CompoundIDListLength; i++)
        {
            if(m_itemCompoundType.GetCompoundIDList(i) != -1)
            { 
                // Sets the click handler on every new item. This is the only way a recipe in this
                // mode reaches SetRightInfo.
                tmpItem = NGUITools.GetChild(m_PeiShiPointGrid.gameObject,itemRoot03, m_PeiShiPointItemPrefab);
                new_table_item = CheckAndAddComp<EquipPointTableItem>(tmpItem, true);
                UIEventListener.Get(new_table_item.gameObject).onClick = PeiShiTableItemOnClick;
                new_table_item.Selected = false;

                CItem item = new CItem();
                item.ItemId = m_itemCompoundType.GetCompoundIDList(i);
                new_table_item.m_commonItem = FB_CommonItemProvider.Instance.GetDataById(item.ItemId);
                new_table_item.m_itemCtrl.ChangeItem(item, new_table_item.m_equipItemCtrlBitNum);
                new_table_item.m_itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                new_table_item.m_itemCtrl.SetShowGetWay(false);
                new_table_item.SetName(new_table_item.m_commonItem.Name);

            }
           
        }
        // Reposition runs once after all items are added, so the grid lays them out in one pass.
        m_PeiShiPointGrid.Reposition();
    }

    /// <summary>
    /// 宝石table点击响应
    /// </summary>
    /// <param name="vGo"></param>
    private void PeiShiTableItemOnClick(GameObject vGo)
    {
        // 播放声音
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);

        if (vGo == null)
        {
            return;
        }

        // Swaps the point list for the detail area. This is the reverse of the toggle at the end
        // of MainTableItemOnClick.
        m_PeiShiPointPanel.SetActive(false);
        m_RightRoot.SetActive(true);
        m_CenterRoot.SetActive(true);
        EquipPointTableItem tableItem = CheckAndAddComp<EquipPointTableItem>(vGo, true);

        // Looks up the recipe using the item's own ID. If no recipe has that ID, the detail area
        // keeps its previous contents, but the panels are still switched.
        FB_ItemCompoundBase itemCompound = FB_ItemCompoundBaseProvider.Instance.GetDataById(tableItem.m_commonItem.Id);
        if (itemCompound != null)
        {
            this.SetRightInfo(itemCompound);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCzEffectActive, true);
    }
    #endregion

    /// <summary>
    /// Handles a pending preselection in InlayData.CurrentItemId. It first looks for a recipe in
    /// this page whose ID equals that item or that lists the item as a material. If none is found,
    /// it asks the parent for the next page.
    /// </summary>
    void CheckSelectItem()
    {
        if (m_inlayData.CurrentItemId != -1 )
        {
            
			int curGemId=m_inlayData.CurrentItemId;
            MenPiaoTypeItem menuItem;
            FB_ItemCompoundBase itemCompoundBase;
            int childCount = m_mainGrid.transform.childCount;
            // Presets the target to the recipe with the same ID as the item, which may be null. If
            // it is null, the first recipe that uses the item as a material becomes the target,
            // and FillSubGrid then highlights that row.
            itemCompoundBase = FB_ItemCompoundBaseProvider.Instance.GetDataById(m_inlayData.CurrentItemId);
            m_tgtItemCompoundBase = itemCompoundBase;

            for (int i = 0; i < childCount; i++)
            {
                menuItem = CheckAndAddComp<MenPiaoTypeItem>(m_mainGrid.transform.GetChild(i).gameObject, true);

                for (int j = 0; j < menuItem.m_itemCompoundType.CompoundIDListLength; j++)
                {
                    itemCompoundBase = FB_ItemCompoundBaseProvider.Instance.GetDataById(menuItem.m_itemCompoundType.GetCompoundIDList(j));

                    if (itemCompoundBase != null)
                    {
                        if (itemCompoundBase.ID == curGemId || IsMaterialMatch(itemCompoundBase, curGemId))
                        {
                            if (m_tgtItemCompoundBase == null)
                            {
                                m_tgtItemCompoundBase = itemCompoundBase;
                            }
                            // Opening the main entry fills the sub grid, which selects the row
                            // matching m_tgtItemCompoundBase. CurrentItemId is cleared so the
                            // search does not repeat.
                            MainTableItemOnClick(menuItem.gameObject);
                            m_inlayData.CurrentItemId = -1;

                            return;
                        }
                    }
                }
            }
            //  没有就转到下一页寻找
            if (ParentPanel.CurSelectSecondType % 10 > 5)
                m_inlayData.CurrentItemId = -1;
            else
                ParentPanel.SelectNextPage(1, ParentPanel.CurSelectSecondType);


            // In IsPeiShi mode, a point item whose recipe's first material is the requested item
            // is opened directly. This uses the saved curGemId even after the request has been
            // cleared above.
            if (IsPeiShi)
            {
                for (int i = 0; i < m_PeiShiPointGrid.transform.childCount; i++)
                {
                    var table_item = CheckAndAddComp<EquipPointTableItem>(m_PeiShiPointGrid.transform.GetChild(i).gameObject, true);
                    if(table_item != null)
                    {
                        FB_ItemCompoundBase itemCompound = FB_ItemCompoundBaseProvider.Instance.GetDataById(table_item.m_commonItem.Id);
                        if (curGemId == itemCompound.GetRequireIDList(0))
                        {
                            PeiShiTableItemOnClick(table_item.gameObject);
                        }
                    }
                    
                }
            }

        }
    }



    /// <summary>
    /// Linear scan of the recipe's material list. Returns true on the first match and false if the
    /// list is empty.
    /// </summary>
    bool IsMaterialMatch(FB_ItemCompoundBase vItemCompoundBase,int nItemId)
    {
        for(int i = 0; i < vItemCompoundBase.RequireIDListLength ; i++)
        {
            if (vItemCompoundBase.GetRequireIDList(i) == nItemId )
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Counts the entries in a type that the player can see: not -1, backed by a recipe, and with
    /// LevelVisible either -1 or at most the player's level. For example, at level 30 an entry with
    /// LevelVisible 40 is skipped. This filter matches GetMenuItemIdList, so the count and the list
    /// agree.
    /// </summary>
    int GetSubItemCount(FB_ItemCompoundType vType)
    {
        int count = 0;
        FB_ItemCompoundBase temp;
        for (int j = 0; j < vType.CompoundIDListLength; j++)
        {
            if (vType.GetCompoundIDList(j) != -1)
            {
                temp = FB_ItemCompoundBaseProvider.Instance.GetDataById(vType.GetCompoundIDList(j));
                if (temp != null)
                {
                    if (temp.LevelVisible == -1 || GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level >= temp.LevelVisible)
                    {
                        count++;
                    }
                }
            }
        }
        return count;
    }

    /// <summary>
    /// Rebuilds the main grid from m_itemCompoundTypeList and selects the first type that has
    /// visible entries.
    /// </summary>
    void InitScrollView()
    {
        m_curMainTableItem = null;
        m_curSubTableItem = null;
        NGUITools.HideChildren(m_mainGrid, itemRoot01);
        NGUITools.HideChildren(m_subGrid, itemRoot02);
        NGUITools.HideChildren(m_PeiShiPointGrid, itemRoot03);

        // Springs the scroll view back to its original position, with strength 1000, before the
        // new rows appear.
        SpringPanel.Begin(m_newScrollView.gameObject, m_orgScrollViewPos, 1000);

        int tlen = m_itemCompoundTypeList.Count;
        GameObject tmpItem;
        GameObject targetActivedItem = null;
        FB_ItemCompoundType tempType;
        int len = 0;
        for (int i = 0; i < tlen; i++)
        {
            tempType = m_itemCompoundTypeList[i];
            len = GetSubItemCount(tempType);
            // Types with no visible entries get no row. Because of this, row names and Index keep
            // the position in the source list and can skip numbers.
            if (len == 0)
            {
                continue;
            }
            tmpItem = NGUITools.GetChild(m_mainGrid.gameObject, itemRoot01, m_prfbMainTableItem);
            tmpItem.SetActive(true);
            tmpItem.name = i.ToString();

            MenPiaoTypeItem newItem = CheckAndAddComp<MenPiaoTypeItem>(tmpItem, true);
            newItem.Index = i;
            // The second argument marks the row as single, meaning it has no sub grid. That
            // applies when it has at most one visible entry, or in IsPeiShi mode.
            newItem.SetState(tempType.Name, len <= 1 || IsPeiShi);
            newItem.Selected = false;
            newItem.m_itemCompoundType = tempType;

            // User clicks go through MainTabItenSound to play a sound. The automatic selection
            // below calls MainTableItemOnClick directly and stays silent.
            UIEventListener.Get(tmpItem).onClick = MainTabItenSound;
            if (targetActivedItem == null)
            {
                targetActivedItem = tmpItem;
            }
        }
        m_mainGrid.Reposition();

        if (targetActivedItem != null)
        {
            MainTableItemOnClick(targetActivedItem);
        }
    }
    /// <summary>
    /// 主Table点击响应,设置右侧宝石详情
    /// </summary>
    /// <param name="vGo"></param>
    void MainTableItemOnClick(GameObject vGo)
    {
        if (vGo == null)
        {
            return;
        }
        //如果是同一个已经选中的，关闭二级，并更新全部的状态(3b增加对IsSingele的判断！)
        if (m_curMainTableItem != null && m_curMainTableItem.Selected == true && m_curMainTableItem.gameObject == vGo && !m_curMainTableItem.IsSingle)
        {
            m_curMainTableItem.Selected = false;
            m_subGrid.gameObject.SetActive(false);
            m_mainGrid.Reposition();
            // Index is the row's position in the source list, not among the grid's children, so
            // this comparison uses that index.
            if (m_curMainTableItem.Index <= m_mainGrid.transform.childCount - 1)
            {
                m_newScrollView.ResetPosition();
            }
            return;
        }
        //重新点击已经选中的并且不是再次点击已选中的主item
        else if (m_curMainTableItem != null && m_curMainTableItem.gameObject == vGo && !m_curMainTableItem.IsSingle)
        {
            //打开二级，更新全部的状态
            m_curMainTableItem.Selected = true;
            m_subGrid.gameObject.SetActive(true);
            //重新定位corspringpanel需要
            ShiftMainDiamondTypeItemPosit(m_curMainTableItem, true);
        }
        else
        {
            if (m_curMainTableItem != null)
            {
                m_curMainTableItem.Selected = false;
                if (!m_curMainTableItem.IsSingle)
                {
                    m_subGrid.gameObject.SetActive(false);
                    if (m_curMainTableItem.Index <= m_mainGrid.transform.childCount - 1)
                    {
                        m_newScrollView.ResetPosition();
                    }
                }
            }
            // For a single row that is clicked again, this branch runs too, because the first two
            // branches require a multi-entry row. The recipe is then reloaded.
            m_curMainTableItem = CheckAndAddComp<MenPiaoTypeItem>(vGo, true);
            m_curMainTableItem.Selected = true;
            m_mainGrid.Reposition();

            if (!m_curMainTableItem.IsSingle)
            {
                m_subGrid.gameObject.SetActive(true);
                //设定在正确位置
                m_subGrid.transform.localPosition = m_curMainTableItem.transform.localPosition + (new Vector3(0, m_yOffset));

                List<int> itemIdList = GetMenuItemIdList(m_curMainTableItem);
                FillSubGrid(itemIdList, true);
            }
            else
            {
                // A single row shows its first compound ID, so a row whose first entry is -1 or
                // hidden shows nothing.
                FB_ItemCompoundBase itemCompoundBase = FB_ItemCompoundBaseProvider.Instance.GetDataById(m_curMainTableItem.m_itemCompoundType.GetCompoundIDList(0));
                SetRightInfo(itemCompoundBase);
                // 清除特效
                EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
                EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
                EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
                if(PlayEffectEndCor != null)
                {
                    StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
                }
            }
            CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCzEffectActive, !IsPeiShi);
        }
        //  如果是配饰（宝石）合成显示宝石孔位面板，否则显示右边
        m_RightRoot.SetActive(!IsPeiShi);
        m_CenterRoot.SetActive(!IsPeiShi);
        m_PeiShiPointPanel.SetActive(IsPeiShi);

        // The point list is rebuilt for the selected type on every click in this mode, whichever
        // branch ran above.
        if(IsPeiShi)
            InitPeiShiPoint(m_curMainTableItem.m_itemCompoundType);
        
    }

    void MainTabItenSound(GameObject vGo)
    {
        //播放声音
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        MainTableItemOnClick(vGo);
        
    }

    /// <summary>
    /// 调整主List宝石种类类型的位置
    /// </summary>
    void ShiftMainDiamondTypeItemPosit(MenPiaoTypeItem vTypeItem, bool bExpand)
    {
        m_subGrid.Reposition();
        m_mainGrid.Reposition();
        if (bExpand)
        {
            // Starts after the selected row's sibling index, so only rows below it move.
            for (int i = m_curMainTableItem.transform.GetSiblingIndex() + 1; i < m_mainGrid.transform.childCount; i++)
            {
               m_mainGrid.transform.GetChild(i).localPosition += new Vector3(0, (-1 * m_subGrid.transform.childCount) * m_subGrid.cellHeight - 6);
            }
        }
    }

    /// <summary>
    /// Returns the visible compound IDs of a row, using the same filter as GetSubItemCount. Returns
    /// an empty list for a null row.
    /// </summary>
    List<int> GetMenuItemIdList(MenPiaoTypeItem vTypeItem)
    {
        List<int> itemIdList = new List<int>();

        if (vTypeItem == null)
        {
            return itemIdList;
        }

        int len = vTypeItem.m_itemCompoundType.CompoundIDListLength;
        FB_ItemCompoundBase tmpItemCompund;
        for (int i = 0; i < len; i++)
        {
            if (vTypeItem.m_itemCompoundType.GetCompoundIDList(i) != -1)
            {
                tmpItemCompund = FB_ItemCompoundBaseProvider.Instance.GetDataById(vTypeItem.m_itemCompoundType.GetCompoundIDList(i));
                if (tmpItemCompund != null)
                {
                    if (tmpItemCompund.LevelVisible == -1
                        || GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level >= tmpItemCompund.LevelVisible)
                    {
                        itemIdList.Add(vTypeItem.m_itemCompoundType.GetCompoundIDList(i));
                    }
                }
            }
        }

        return itemIdList;
    }

    /// <summary>
    /// Fills the sub grid with one row per recipe ID. It highlights the row matching
    /// m_tgtItemCompoundBase, or, when called from a main click, the first row. Every ID is
    /// expected to resolve to a recipe, as GetMenuItemIdList guarantees.
    /// </summary>
    void FillSubGrid(List<int> lstItemId, bool bIsMainBtnOnClick)
    {
        NGUITools.HideChildren(m_subGrid, itemRoot02);
        GameObject tmpItem;
        int i;
        FB_ItemCompoundBase itemCompoundBase;
        FB_CommonItem data;
        MenPiaoSubTableItem subTabItem;

        bool bIsHuHun = false;

        for (i = 0; i < lstItemId.Count; i++)
        {
            itemCompoundBase = FB_ItemCompoundBaseProvider.Instance.GetDataById(lstItemId[i]);
            tmpItem = NGUITools.GetChild(m_subGrid.gameObject, itemRoot02, m_prfbSubTableItem);
            tmpItem.SetActive(true);
            UIEventListener.Get(tmpItem).onClick = SubTableItemOnClick;
            subTabItem = CheckAndAddComp<MenPiaoSubTableItem>(tmpItem, true);
            subTabItem.ItemId = itemCompoundBase.ID;
            data = FB_CommonItemProvider.Instance.GetDataById(itemCompoundBase.ID);
            subTabItem.m_comItem = data;
            subTabItem.m_itemCompoundBase = itemCompoundBase;
            subTabItem.Selected = false;

            //  默认选择合成时最高的物品
            if (m_tgtItemCompoundBase != null && subTabItem.ItemId == m_tgtItemCompoundBase.ID)
            {
                // Highlighting the matching row also loads its details through SetRightInfo.
                bIsHuHun = true;
                SetSubSelctedItem(tmpItem);
            }

            subTabItem.SetName(data.Name);
        }
        m_subGrid.Reposition();

        // Only a main-row click selects the first row as a fallback. The refresh from UpdateItem
        // passes false and keeps the current details.
        if (bIsMainBtnOnClick && !bIsHuHun && m_subGrid.transform.childCount > 0)
        {
            SubTableItemOnClick(m_subGrid.transform.GetChild(0).gameObject);
        }
        // Expansion is delayed until the new rows have been laid out.
        AddAndProcessCoroutine(DelayToExpand());
    }

    /// <summary>
    /// Waits one frame, then moves the rows below the selection, but only if the main row is still
    /// selected by then.
    /// </summary>
    IEnumerator DelayToExpand()
    {
        yield return 1;
        if (m_curMainTableItem != null && m_curMainTableItem.Selected == true)
        {
            ShiftMainDiamondTypeItemPosit(m_curMainTableItem, true);
        }
    }

    #region NEW SUBGrid下事件
    void SetSubSelctedItem(GameObject vGo)
    {
        m_curSubTableItem = CheckAndAddComp<MenPiaoSubTableItem>(vGo, true);
        m_curSubTableItem.Selected = true;
        SetRightInfo(m_curSubTableItem.m_itemCompoundBase);
    }

    /// <summary>
    /// 设置合成数据
    /// </summary>
    void SetRightInfo(FB_ItemCompoundBase vItemCompoundBase)
    {
        m_tgtItemCompoundBase = vItemCompoundBase;

        if (m_tgtItemCompoundBase == null)
        {
            return;
        }

        if (m_leftLock_1.activeSelf)
        {
            m_leftLock_1.SetActive(false);
        }

        // The second lock ends up visible only in IsPeiShi or IsXueMai mode, because it is hidden
        // right away in every other case.
        m_leftLock_2.SetActive(true);
        if (m_leftLock_2.activeSelf && !IsPeiShi && !IsXueMai)
        {
            m_leftLock_2.SetActive(false);
        }

        //  显示右侧基础信息
        if (!m_bottomInfoContainer.activeSelf)
        {
            m_bottomInfoContainer.SetActive(true);
        }

        #region 合成成功率
        StringBuilder builder = new StringBuilder();
        // Rate is divided with integer arithmetic. For example, 7550 / 100 shows as 75% and 9999
        // shows as 99%.
        builder.Append(StrDictionary.GetClientDictionaryString(1667063)).Append(m_tgtItemCompoundBase.Rate / 100).Append("%");
        m_successfulLabel.text = builder.ToString();

        #region 根据持有金钱与物品价格比较，并且添加元宝显示
        m_moneyConsumeLabel.text = m_tgtItemCompoundBase.CostValue.ToString();
        // The cost is shown in the first color when the player's balance of CostType covers
        // CostValue, and in the second color otherwise.
        string moneyColor = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(m_tgtItemCompoundBase.CostType) >= m_tgtItemCompoundBase.CostValue ? "[FBFFFFFF]" : "[FF5D6BFF]";
        UIManager.SetLabelColor(m_moneyConsumeLabel, moneyColor);
        #endregion

        m_moneyIcon.spriteName = (Utils.GetMoneyIcon((MONEYTYPE)m_tgtItemCompoundBase.CostType));

        CItem tempItem = null;
        
        #region 要寻找身上绑定状态的
        tempItem = new CItem();
        tempItem.ItemId = m_tgtItemCompoundBase.GetRequireIDList(0);
		long itemOpenTime=0;
        int c = m_backPack.GetItemCountByDataId(tempItem.ItemId);
		// For materials whose equip data has Component 10, the stack count is replaced by one
		// chosen backpack item. The first copy with an ActiveTime after the current server time is
		// taken, and any later copy with a greater ActiveTime replaces it. For example, with times
		// 5, 20 and 15 against a current time of 10, the copy at 20 wins, and c becomes 1.
		if (tempItem.GetEquipAttrTab != null && tempItem.GetEquipAttrTab.Component == 10)
		{
			tempItem = null;
			for (int i = 0; i < m_backPack.ItemList.Count; i++)
			{
                if (m_backPack.ItemList[i].ItemId == m_tgtItemCompoundBase.GetRequireIDList(0))
				{
                    if (tempItem == null && m_backPack.ItemList[i].ActiveTime > ServerTimeHelper.CurServerTime)
                    {
                        c = 1;
                        tempItem = m_backPack.ItemList[i];
						itemOpenTime=tempItem.ActiveTime;
                    }
                    else if (tempItem != null && tempItem.ActiveTime  < m_backPack.ItemList[i].ActiveTime)
                    {
                        c = 1;
                        tempItem = m_backPack.ItemList[i];
						itemOpenTime=tempItem.ActiveTime;
						//启用时间
                    }
				}
			}
			// When no copy qualifies, a placeholder with ActiveTime 0 is shown and the count is 0,
			// so the material counts as short.
			if(tempItem==null)
			{
                c = 0;
                tempItem = new CItem();
				tempItem.ItemId = m_tgtItemCompoundBase.GetRequireIDList(0);
				tempItem.ActiveTime=0;
				itemOpenTime=0;
			}
		}
        #endregion
            
        int bag01Count = m_tgtItemCompoundBase.GetRequireNumList(0);
        bool bMaterialShortageFir = (c < bag01Count) ? true : false;

		// The slot is shown as bound when CheckUseUnBindMaterial returns false. These flags feed
		// the product's bind state and OnCompound's bind-mismatch prompt.
		tempItem.BindFlag= CheckUseUnBindMaterial(tempItem.ItemId,bag01Count)==true?false : true;
        bool bBand01 = tempItem.BindFlag;

        m_leftItemCtrl_1.SetNeedCount(bag01Count);
        m_leftItemCtrl_1.ChangeItem(tempItem, m_menPiaoLeftItemBitNum);
        m_leftItemCtrl_1.SetBtnOnClickNoneBtn();
        m_leftItemCtrl_1.SetShowGetWay(true);
        UIManager.SetItemNumLabelByTowColor(m_leftItemCtrl_1.m_ItemCount, c, bag01Count);


        tempItem = new CItem();
        tempItem.ItemId = m_tgtItemCompoundBase.GetRequireIDList(1);
        c = m_backPack.GetItemCountByDataId(tempItem.ItemId);
        int bag02Count = m_tgtItemCompoundBase.GetRequireNumList(1);
        bool bMaterialShortageSec = (c < bag02Count) ? true : false;
		tempItem.BindFlag = CheckUseUnBindMaterial(tempItem.ItemId,bag02Count)==true?false : true;
        bool bBand02 = tempItem.BindFlag;

        // In these modes the second slot is blanked and its click handlers are cleared. Its count
        // is still computed, still drawn to the label, and still counts toward the shortage flag.
        if (IsPeiShi || IsXueMai)
        {
            //  配饰不显示
            m_leftItemCtrl_2.SetMask(false);
            m_leftItemCtrl_2.m_ItemCount.gameObject.SetActive(false);
            UIManager.SetSprite(m_leftItemCtrl_2.m_ItemIcon, null);
            UIManager.SetSprite(m_leftItemCtrl_2.m_QualityIcon, null);
            //  清除ItemCtrl按钮事件
            m_leftItemCtrl_2.transform.GetComponent<UIButton>().onClick.Clear();
            m_leftItemCtrl_2.transform.Find("QualityEffect")?.gameObject.SetActive(false);
            m_leftItemCtrl_2.m_Bind.SetActive(false);

        }
        else
        {
            m_leftItemCtrl_2.SetNeedCount(bag02Count);
            m_leftItemCtrl_2.ChangeItem(tempItem, m_menPiaoLeftItemBitNum);
            m_leftItemCtrl_2.SetBtnOnClickNoneBtn();
            m_leftItemCtrl_2.SetShowGetWay(true);
            m_leftItemCtrl_2.m_ItemCount.gameObject.SetActive(true);
            m_leftItemCtrl_2.transform.Find("QualityEffect")?.gameObject.SetActive(true);
        }
        UIManager.SetItemNumLabelByTowColor(m_leftItemCtrl_2.m_ItemCount, c, bag02Count);


        m_bIsMaterialShortage = bMaterialShortageFir || bMaterialShortageSec;

        tempItem = new CItem();
        tempItem.ItemId = m_tgtItemCompoundBase.CompoundID;
        tempItem.ItemCount = m_tgtItemCompoundBase.CompoundNum;
        // The product is shown as bound if either material is bound.
        tempItem.BindFlag = bBand01 || bBand02;

        m_tgtItemCtrl.ChangeItem(tempItem,m_menPiaoTargetItemBitNum);
        m_tgtItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
		//配饰和血脉的物品是带参数的
		if (tempItem.GetEquipAttrTab != null && tempItem.GetEquipAttrTab.Component == 10)
		{
			tempItem.ActiveTime=itemOpenTime;
		}
        m_tgtItemCtrl.SetShowGetWay(false);

        FB_CommonItem commonItemData = tempItem.GetCommonItemTab;
        targetItemName.text = Utils.GetFellowNameColor(commonItemData.Quality) + commonItemData.Name;
        m_itemExplainTips.Init(commonItemData);

        // The combat arrow appears only for type ID 104 on the MAINTYPE_COMPOUND page. This relies
        // on m_curMainTableItem being set.
        if (m_curMainTableItem.m_itemCompoundType.Page == (int)Shark.MAINTYPE.MAINTYPE_COMPOUND)
        {
            if (m_curMainTableItem.m_itemCompoundType.ID == 104)//战斗力广告
            {
                m_combatArrow.SetActive(true);
            }
            else
            {
                m_combatArrow.SetActive(false);
            }
        }
        else
        {
            m_combatArrow.SetActive(false);
        }
        #endregion
    }

    ///<summary>
    ///检查身上绑定的物品是否可以合成，因为绑定物品不能和非绑定物品合成，所以需要检查
    ///</summary>
    bool CheckUseUnBindMaterial(int nItemId, int nNeedCount)
    {
        if (m_backPack.GetUnBindItemCountByDataId(nItemId) >= nNeedCount)
        {
            return true;
        }
        else if(m_backPack.GetBindItemCountByDataId(nItemId) > 0)
        {
            return false;
        }

        return true;
    }

    void SubTableItemOnClick(GameObject vGo)
    {
        // A repeated click on the already selected row is ignored, so no sound or effect reset
        // happens.
        if (m_curSubTableItem != null && m_curSubTableItem.Selected == true && m_curSubTableItem.gameObject == vGo)
        {
            return;
        }
        else
        {
            if (m_curSubTableItem != null && m_curSubTableItem.Selected == true)
            {
                m_curSubTableItem.Selected = false;
            }
        }

        //播放声音
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);

        SetSubSelctedItem(vGo);

        // 清除特效
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
        // Changing the recipe cancels effects from a previous compound and any pending layer
        // re-enable.
        if (PlayEffectEndCor != null)
        {
            StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCzEffectActive, true);
    }
    #endregion
    #region 按钮事件
    // 刷新全部按钮状态
    void UpdateAllCompoundBtnState()
    {
        // Only the first type in the list is checked. When its SecondPage is 1002, the
        // compound-all button is hidden and the single button moves to take its place.
        if(m_itemCompoundTypeList != null && m_itemCompoundTypeList.Count >0)
        { 
            if (m_itemCompoundTypeList[0].SecondPage == 1002) // 如果是盾牌第二列界面
            {
                m_allCompoundBtn.SetActive(false);
                m_singleCompoundBtn.transform.localPosition = new Vector3(-284f, -293f, 0f);
            }
            else
            {
                m_allCompoundBtn.SetActive(true);
                m_singleCompoundBtn.transform.localPosition = new Vector3(-200f, -293f, 0f);
            }
        }
    }
    // 全部合成响应
    void AllCompoundBtnOnClick()
    {
        OnCompound(true);
    }
    // 单次合成响应
    void CompoundBtnOnClick()
    {
        OnCompound(false);
    }
    // 物品合成请求
    void OnCompound(bool isAll) 
    {
        if (m_tgtItemCompoundBase == null)
        {
            MessageTipManager.ShowTips(1542);
            return;
        }

        if (m_backPack.GetCanContainerSize() <= 0)
        {
            MessageTipManager.ShowTips(11624);
            return;
        }

        // This flag reflects the last SetRightInfo call, which runs again after every successful
        // compound and every item update.
        if (m_bIsMaterialShortage)
        {
            MessageTipManager.ShowTips(1539);
            return;
        }

        if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(m_tgtItemCompoundBase.CostType) < m_tgtItemCompoundBase.CostValue)
        {
            MessageTipManager.ShowTips(1541, Utils.GetMoneyName((MONEYTYPE)m_tgtItemCompoundBase.CostType));
            return;
        }

		FB_EquipAttr tempEquipAttr = FB_EquipAttrProvider.Instance.GetDataById(m_tgtItemCompoundBase.CompoundID);
		if (tempEquipAttr != null && tempEquipAttr.Component == 10)
		{
			ShowConfirmPanel();
			return;
		}

        // The prompt appears when exactly one of the two material slots is bound. If both are
        // bound or neither is, the request is sent directly.
        if ((m_leftItemCtrl_1.Item.BindFlag && !m_leftItemCtrl_2.Item.BindFlag) || (!m_leftItemCtrl_1.Item.BindFlag && m_leftItemCtrl_2.Item.BindFlag))
        {
            //绑定状态提示
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1547),string.Empty, Continue,null, isAll);
            
            return;
        }

        Continue(isAll);
    }

    /// <summary>
    /// 继续选择请求
    /// </summary>
    void Continue(object param)
    {
        CG_NewCompound_Ask msg = new CG_NewCompound_Ask();
        msg.ItemId = m_tgtItemCompoundBase.ID;
        msg.IsEquipCompound = false;
        msg.IsAllCompound = (bool)param;
        Shark.NetworkSystem.Instance.SendMessage(msg);

        // The second effect container gets the same effect unless IsPeiShi or IsXueMai is set,
        // matching the second material slot that is hidden in those modes.
        EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer2, 0, COMPOUND_EFFECT_NAME2, 1600);
		if (!IsPeiShi && !IsXueMai)
		{
			EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer3, 0, COMPOUND_EFFECT_NAME2, 1600);
		}
	}

    /// <summary>
    /// 结果返回，根据返回的结果特地表现更新
    /// </summary>
    /// <param name="vMsg"></param>
    void UpdateCompoundResult(GC_NewCompound_Ret vMsg)
    {
        if (vMsg.Result)
        {
            // 播放合成成功特效
            EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME1, m_effectContainer, 0, COMPOUND_EFFECT_NAME1, 2700);
            //关掉存在的特效播放层
            CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCzEffectActive, false);
            //首先清除上一次最后一帧
            EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
            if (PlayEffectEndCor != null)
            {
                StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
            }
            //播放升级的普通存在特效
            EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME3, m_effectContainer, 0, COMPOUND_EFFECT_NAME3, 1666);
            //播放结束后再打开特效播放层
            PlayEffectEndCor = StartCoroutineManager.inst.StartCoroutine(WaitForNormalCZEffect());       
            GameManager.gameManager.SoundManager.PlaySoundEffect(22032, 1);
            //更新材料表里的信息
            SetRightInfo(m_tgtItemCompoundBase);
        }
        else
        {
            // 提示材料不足
            MessageTipManager.ShowTips(1540);
        }
    }

    /// <summary>
    /// Re-enables the effect layer after 1.666 seconds, the same figure passed as 1666 when
    /// creating the follow-up effect.
    /// </summary>
    public IEnumerator WaitForNormalCZEffect()
    {
        yield return new WaitForSeconds(1.666f);
        CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCzEffectActive, true);
    }
    /// <summary>
    /// Refreshes the current selection when items change. In IsPeiShi mode nothing happens.
    /// Multi-entry rows are refilled without the first-row fallback, so the highlighted recipe
    /// comes from m_tgtItemCompoundBase.
    /// </summary>
    void UpdateItem()
    {
        if (m_curMainTableItem == null)
        { 
            return;
        }

        if (IsPeiShi)//雕纹合成界面，由于材料减少不刷新
        {
            return;
        }

        if (!m_curMainTableItem.IsSingle)
        {
            m_subGrid.gameObject.SetActive(true);
            //设定在正确位置
            m_subGrid.transform.localPosition = m_curMainTableItem.transform.localPosition + (new Vector3(0, m_yOffset));

            List<int> itemIdList = GetMenuItemIdList(m_curMainTableItem);
            FillSubGrid(itemIdList, false);
        }
        else
        {
            FB_ItemCompoundBase itemCompoundBase = FB_ItemCompoundBaseProvider.Instance.GetDataById(m_curMainTableItem.m_itemCompoundType.GetCompoundIDList(0));
            // 播放声音
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);

            SetRightInfo(itemCompoundBase);
        }
    }
    #endregion
    #endregion

    /// <summary>
    /// Shared handle of the pending WaitForNormalCZEffect coroutine. It is null until the first
    /// successful compound and is not reset after being stopped.
    /// </summary>
    Coroutine PlayEffectEndCor = null;

    #region ComponentBase
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<GC_NewCompound_Ret>(EEventType.Event_UpdateMenPiaoCompoundResult, UpdateCompoundResult);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, UpdateItem);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<GC_NewCompound_Ret>(EEventType.Event_UpdateMenPiaoCompoundResult, UpdateCompoundResult);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, UpdateItem);

        // 清除特效
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
        if (PlayEffectEndCor != null)
        {
            StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
        }

        // Clearing IsPeiShi on disable means the next Init decides the mode from scratch. IsXueMai
        // is only reset by Init.
        IsPeiShi = false;
    }

    public override void OnDestroy()
    {
        // Routes destruction through OnDisable so the handlers are unregistered and effects are
        // cleared in both cases.
        OnDisable();
    }

    /// <summary>
    /// Picks the same backpack copy of the first material as SetRightInfo does for Component 10
    /// items. It then shows how long until its ActiveTime in the largest nonzero unit. If no copy
    /// qualifies, no dialog is shown and nothing is sent.
    /// </summary>
    private void ShowConfirmPanel()
    {
        CItem tempItem = null;
        long ActiveTime = 0;
        for (int i = 0; i < m_backPack.ItemList.Count; i++)
        {
            if (m_backPack.ItemList[i].ItemId == m_tgtItemCompoundBase.GetRequireIDList(0))
            {
                if (tempItem == null && m_backPack.ItemList[i].ActiveTime > ServerTimeHelper.CurServerTime)
                {
                    tempItem = m_backPack.ItemList[i];
                }
                else if (tempItem != null && tempItem.ActiveTime < m_backPack.ItemList[i].ActiveTime)
                {
                    tempItem = m_backPack.ItemList[i];
                }
            }
        }
        if (tempItem == null)
        {
            return;
        }

        // Multiplying by 10000 treats ActiveTime and server time as milliseconds and turns them
        // into DateTime ticks of 100 ns each. Only their difference is used.
        ActiveTime = tempItem.ActiveTime * 10000;

        long CurTime = ServerTimeHelper.CurServerTime;
        DateTime dt3 = new DateTime(ActiveTime);
        DateTime dt4 = new DateTime(CurTime*10000);

        string timeSpace = "";
        long delayTime = ActiveTime - CurTime * 10000;
        // When the time has already passed, timeSpace stays empty and the dialog still opens.
        if (delayTime > 0)
        {
            LogModule.DebugLog(delayTime.ToString());
            TimeSpan ts1 = new TimeSpan(dt3.Ticks);
            TimeSpan ts2 = new TimeSpan(dt4.Ticks);
            TimeSpan ts4 = ts1.Subtract(ts2).Duration();
            // Only one unit is shown. For example, 2 days 5 hours shows the days, 0 days 3 hours
            // 10 minutes shows the hours, and 45 seconds shows the seconds.
            if (ts4.Days > 0)
            {
                timeSpace = ts4.Days + Utils.Day;
            }
            else if (ts4.Hours > 0)
            {
                timeSpace = ts4.Hours + Utils.Hour2;
            }
            else if (ts4.Minutes > 0)
            {
                timeSpace = ts4.Minutes + Utils.Minute2;
            }
            else
            {
                timeSpace = ts4.Seconds + Utils.Second;
            }
        }

        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(11665, timeSpace), null, SrueOpen, null, null, null, NGUIText.Alignment.Left);
    }

    /// <summary>
    /// OK handler for the timed dialog. It sends the request for the current recipe without setting
    /// IsAllCompound and without creating the request effects that Continue plays.
    /// </summary>
    private void SrueOpen(object param)
    {
        CG_NewCompound_Ask msg = new CG_NewCompound_Ask();
        msg.ItemId = m_tgtItemCompoundBase.ID;
        msg.IsEquipCompound = false;
        Shark.NetworkSystem.Instance.SendMessage(msg);
    }
    #endregion
}
