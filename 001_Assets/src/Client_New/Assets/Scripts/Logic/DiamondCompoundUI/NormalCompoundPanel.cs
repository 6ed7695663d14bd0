/*
 * Runs a gem compound panel. It builds a two-level menu from compound-type table rows: gem
 * categories in the main grid, and the gem levels of the open category in the sub grid. Selecting
 * a level shows the target gem, its material (the item whose ID is one lower) and how many of that
 * material are needed. The two compound buttons use that selection to send a request to the
 * server. Init is the entry point: it clears effects, rebuilds the menu, selects the first
 * category, then applies any preselected item from InlayData. Server results and item updates
 * arrive through events registered in OnEnable; they refresh the selection and the menu and play
 * the result effects.
 */
using BehaviorDesigner.Runtime;
using Games.Item;
using Shark;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Panel component whose selection state lives in m_curMainTableItem, m_curSubTableItem and the
/// source/target item fields.
/// </summary>
public class NormalCompoundPanel : ComponentBase
{
    UIItemCtrl m_tgtItemCtrl;
    GameObject m_tgtContainer;
    GameObject m_targetMask;
    GameObject m_effectContainer;
    GameObject m_effectContainer2;
    GameObject m_oneBtn;
    GameObject m_allBtn;
    UIScrollView m_newScrollView;
    UIGrid m_mainGrid;
    UIGrid m_subGrid;

    GameObject m_prfbDiamondTypeItem;
    GameObject m_prfbLevelItem;

    UIItemCtrl m_leftItemCtrl;
    UIItemCtrl m_rightItemCtrl_1;
    UIItemCtrl m_rightItemCtrl_2;

    GameObject m_leftLock;
    GameObject m_rightLock;
    GameObject itemRoot01;

    UILabel targetItemName;

    ItemExplainTipsUILogic m_itemExplainTips;
    private int m_targetDiamondId;
    /// <summary>
    /// Each effect name is also used as its effect group name, so RemoveByGroupName with the same
    /// string clears that effect.
    /// </summary>
    string COMPOUND_EFFECT_NAME1 = "WSUIeffect/WS_UI_hecheng_02";
    string COMPOUND_EFFECT_NAME2 = "WSUIeffect/WS_UI_hecheng_01";
    string COMPOUND_EFFECT_NAME3 = "WSUIeffect/WS_UI_hecheng_03";//引导项特效
    /// <summary>
    /// Set only by SetSourceDiamond. CheckCondiction rejects a compound while it is null, and
    /// FillSubGrid treats a non-null value as proof that a target was chosen before.
    /// </summary>
    private FB_CommonItem m_srcCommonItem;//材料属性
    private FB_CommonItem m_tgtCommonItem;//宝石属性
    private FB_ItemCompoundBase m_tgtItemCompoundBase;//目标宝石合成基础属性
    private CItemContainer m_backPack;
    const int MAX_COMPOUND_DIAMOND_COUNT = 3;
    ScrollviewItemFit m_autoSelectItem = null;
    bool m_isOnOneCompound;
    bool m_isFromBag = false;
    /// <summary>
    /// CurrentItemId holds an item to preselect, with -1 meaning none; CheckSelectItem reads it and
    /// resets it.
    /// </summary>
    InlayData m_inlayData;
    /// <summary>
    /// Show-type mask passed to every ChangeItem call; Awake replaces this initial value with the
    /// mask for the gem show type.
    /// </summary>
    int baoShiItemBitNum = 1048575;

    /// <summary>
    /// Must be assigned before a preselected item reaches CheckSelectItem, which calls into it.
    /// </summary>
    public DiamondCompoundPanel ParentPanel
    {
        get;
        set;
    }

    /// <summary>
    /// Captured in Awake; InitScrollView springs the scroll view back to this position.
    /// </summary>
    Vector3 m_orgScrollViewPos;

    /// <summary>
    /// Vertical offset from the selected category to the top of the sub grid.
    /// </summary>
    int m_yOffset = -76;

    public override void Awake()
    {
        // Every later step reads the fields filled here, so this call must come first.
        SetAttributes();

        //初始化UI
        baoShiItemBitNum = Utils.GetBitNumOfItemShowTypeList((int)BaseItemShowType.baoShi_New);//只展示宝石
        // Both right-hand slots are cleared with a null item and lose their click and get-path
        // behaviour.
        m_rightItemCtrl_1.ChangeItem(null, baoShiItemBitNum);
        m_rightItemCtrl_1.SetBtnOnClickNoneBtnAndNoneGetPath();
        m_rightItemCtrl_2.ChangeItem(null, baoShiItemBitNum);
        m_rightItemCtrl_2.SetBtnOnClickNoneBtnAndNoneGetPath();

        m_inlayData = GameManager.gameManager.PlayerDataPool.InlayData;
        m_autoSelectItem = null;

        m_isOnOneCompound = false;
        // The original spot is saved before the button is centred under the target container;
        // SetSelctedItem puts it back when the all-compound button first appears.
        m_oneCompoundOrgPos = m_oneBtn.transform.localPosition;
        m_oneBtn.transform.localPosition = new Vector3(m_tgtContainer.transform.localPosition.x, m_oneBtn.transform.localPosition.y);
        m_allBtn.SetActive(false);

        m_isFilled = false;
        m_backPack = GameManager.gameManager.PlayerDataPool.BackPack;
        m_targetMask.SetActive(false);

        m_orgScrollViewPos = m_newScrollView.transform.localPosition;

        // Registers the compound-result and item-update handlers.
        OnEnable();
    }

    void SetAttributes()
    {
        // Fields are read by fixed index from the attribute list set up on the object; index 1 is
        // not read. Reordering that list changes what each field points to.
        AttributeList attr = GetAttrList();
        m_tgtItemCtrl = CheckAndAddComp<UIItemCtrl>(attr.m_lstGameObj[0]);
        m_tgtContainer = attr.m_lstGameObj[2];
        m_targetMask = attr.m_lstGameObj[3];
        m_effectContainer = attr.m_lstGameObj[4];
        m_oneBtn = attr.m_lstGameObj[5];
        m_allBtn = attr.m_lstGameObj[6];
        m_newScrollView = attr.m_lstGameObj[7].GetComponent<UIScrollView>();
        m_mainGrid = attr.m_lstGameObj[8].GetComponent<UIGrid>();
        m_subGrid = attr.m_lstGameObj[9].GetComponent<UIGrid>();
        m_prfbDiamondTypeItem = attr.m_lstGameObj[10];
        m_prfbLevelItem = attr.m_lstGameObj[11];
        m_leftItemCtrl = CheckAndAddComp<UIItemCtrl>(attr.m_lstGameObj[12]);
        m_leftLock = attr.m_lstGameObj[13];
        m_rightLock = attr.m_lstGameObj[14];
        m_rightItemCtrl_1 = CheckAndAddComp<UIItemCtrl>(attr.m_lstGameObj[15]);
        m_rightItemCtrl_2 = CheckAndAddComp<UIItemCtrl>(attr.m_lstGameObj[16]);
        targetItemName = attr.m_lstGameObj[17].GetComponent<UILabel>();
        m_itemExplainTips = CheckAndAddComp<ItemExplainTipsUILogic>(attr.m_lstGameObj[18]);

        m_effectContainer2 = attr.m_lstGameObj[19];

        m_oneBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OneCompoundBtnOnClick));
        m_allBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(AllCompoundBtnOnClick));

        // The prefabs get their item scripts here, so every clone made from them already carries
        // one.
        CheckAndAddComp<DiamondTypeItem>(m_prfbDiamondTypeItem);
        CheckAndAddComp<DiamondLevelItem>(m_prfbLevelItem);

        // Created once; FillSubGrid passes it to NGUITools.HideChildren and NGUITools.GetChild
        // along with the sub grid.
        if (null == itemRoot01)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }


    }

    public void Init(List<FB_ItemCompoundType> data)
    {
        // Leftover effects and the pending re-enable coroutine are cleared first, so a null list
        // still stops them before the early return.
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);

        if (null != PlayEffectEndCor)
        {
            StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
        }

        if (data == null)
        {
            return;
        }


        m_itemCompoundTypeList = data;//读表读到的基础材料类型

        // The menu has to exist before CheckSelectItem looks up main-grid children.
        InitScrollView();

        CheckSelectItem();
    }

    /// <summary>
    /// 检测合成框是否正确选择道具
    /// </summary>
    void CheckSelectItem()
    {
        // Applies a preselected item once: the ID is read and reset to -1 before any lookup.
        if (m_inlayData.CurrentItemId != -1)
        {
            DiamondTypeItem tmpDTS;
            int itemID = m_inlayData.CurrentItemId;
            m_inlayData.CurrentItemId = -1;


            FB_ItemCompoundBase dataBase = FB_ItemCompoundBaseProvider.Instance.GetDataById(itemID);
            // Level-one IDs have no compound row, so an ID ending in 1 retries with the next ID.
            // For example, 301 retries as 302. If that also fails, the first category is selected
            // after a delay.
            if (dataBase == null)// 一阶宝石是没有合成数据的
            {
                //如果需要选择1阶的宝石合成表的数据，按转换公式转换出来的一阶的id是没有合成数据的，需要向上取一位Id的数据展示，暂且这样做
                if (itemID % 10 == 1)
                {
                    dataBase = FB_ItemCompoundBaseProvider.Instance.GetDataById(itemID + 1);
                    if (dataBase == null)
                    {
                        AddAndProcessCoroutine(DelayToSelect(m_mainGrid.transform.GetChild(0).gameObject));
                        return;
                    }
                }
            }

            //检查指定的宝石是否开启
            for (int i = 0, iMax = m_mainGrid.transform.childCount; i < iMax; i++)
            {
                tmpDTS =
                    CheckAndAddComp<DiamondTypeItem>(m_mainGrid.transform.GetChild(i).gameObject);
                if (dataBase.Type == tmpDTS.m_itemCompoundType.ID)
                {
                    // The parent's second-level type is moved by the category's position i.
                    ParentPanel.SwitchSecondType(2, ParentPanel.CurSelectSecondType + i);
                    // The child index comes from the ID's last digit minus 2, clamped at 0. For
                    // example, 305 gives child 3 and 301 gives child 0.
                    AddAndProcessCoroutine(DelayToSelect(m_mainGrid.transform.GetChild(System.Math.Max(itemID % 10 - 2, 0)).gameObject));
                    return;
                }
            }
        }
    }

    IEnumerator DelayToSelect(GameObject vGo)
    {
        // Yields once before clicking, so the rebuilt grids are in place. The main item is clicked
        // first because that click refills the sub grid whose first child is then selected.
        yield return 3;
        MainTableItemOnClick(vGo);
        SubTableItemOnClick(m_subGrid.transform.GetChild(0).gameObject);
    }

    //获取每个下来列表中的数量
    int GetSubItemCount(FB_ItemCompoundType vType)
    {
        // Counts IDs that are not -1, have a compound row, and are visible at the player's level,
        // where LevelVisible -1 means no level limit. The count only decides whether a category is
        // single (one entry or fewer).
        int count = 0;
        for (int j = 0; j < vType.CompoundIDListLength; j++)
        {
            if (vType.GetCompoundIDList(j) != -1)
            {

                FB_ItemCompoundBase dataBase =
                    FB_ItemCompoundBaseProvider.Instance.GetDataById(vType.GetCompoundIDList(j)); //获取节点数据
                if (dataBase != null)
                {
                    if (
                        //开启-1级
                        dataBase.LevelVisible == -1 ||
                        GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level >=
                        dataBase.LevelVisible) //检查等级是否开放
                    {
                        count++;
                    }
                }
            }
        }

        return count;
    }

    /// <summary>
    /// Clearing both selections makes UpdateCompoundTypeList skip its re-selection block, so the
    /// explicit first-category click below is the only selection made.
    /// </summary>
    void InitScrollView()//初始化,每次打开界面都会
    {
        //第一次需要定位使用
        m_curMainTableItem = null;
        m_curSubTableItem = null;

        //每次Tab切换归零
        SpringPanel.Begin(m_newScrollView.gameObject, m_orgScrollViewPos, 1000);

        // Rebuilds categories, then selects the first one.
        UpdateCompoundTypeList(); //初始化

        //默认选中第一个
        MainTableItemOnClick(m_mainGrid.GetChild(0).gameObject);
    }

    void UpdateCompoundTypeList()//更新下拉列表numCount==mainTable 下拉菜单数量，
    {
        // Existing children are reused by position and only missing ones are created. A category
        // whose gem list is empty takes no child. Example: 5 rows with 1 empty and 6 existing
        // children gives 4 reused children, with children 4 and 5 hidden.
        List<Transform> childList = m_mainGrid.GetChildList();
        int numCount = 0; //数量统计
        GameObject go;
        int subCount = 0;

        FB_ItemCompoundType item;
        List<int> lstDiamond;

        for (
            int i = 0;
            i < m_itemCompoundTypeList.Count;
            i++)
        {
            item = m_itemCompoundTypeList[i];

            lstDiamond = GetDiamondList(item);

            if (lstDiamond == null || lstDiamond.Count < 1)
            {
                continue;
            }

            if (childList.Count > numCount)
            {
                go = childList[numCount].gameObject;
            }
            else
            {
                go = NGUITools.AddChild(m_mainGrid.gameObject, m_prfbDiamondTypeItem, false);
            }

            go.SetActive(true);

            DiamondTypeItem dTypeItem = CheckAndAddComp<DiamondTypeItem>(go);
            // Index equals the child's position in the grid; ShiftMainDiamondTypeItemPosit relies
            // on this to know which categories lie below.
            dTypeItem.Index = numCount;
            subCount = GetSubItemCount(item);
            dTypeItem.m_itemCompoundType = item; //传读表的上级结构体
            dTypeItem.SetState(item.Name, subCount <= 1); //设置下拉菜单数量和名称
            // Each rebuilt item starts unselected, so re-clicking the current category below
            // reopens it instead of collapsing it.
            dTypeItem.Selected = false;
            // onClick is assigned rather than added, so repeated rebuilds do not stack handlers.
            UIEventListener.Get(go).onClick = MainTabSound;

            numCount++;
        }

        for (int i = numCount; i < childList.Count; i++)
        {
            childList[i].gameObject.SetActive(false);
        }

        m_mainGrid.Reposition(); //摆正位置

        //需要切换Tab选中功能需要
        if (m_curMainTableItem != null)
        {
            if (m_curMainTableItem.gameObject.activeSelf)
            {
                MainTableItemOnClick(m_curMainTableItem.gameObject);
            }
            else
            {
                MainTableItemOnClick(m_mainGrid.GetChild(0).gameObject);
            }
        }
    }

    DiamondTypeItem m_curMainTableItem;
    DiamondLevelItem m_curSubTableItem;

    /// <summary>
    /// Clicking the open, non-single category collapses it. Any other click deselects the old
    /// category, opens the new one with its sub grid just below it, and fills the sub grid, which
    /// auto-selects the first level.
    /// </summary>
    void MainTableItemOnClick(GameObject vGo)
    {
        if (vGo == null)
        {
            return;
        }

        //注意：不知道为什么这里的m_curMainTableItem是现有的，所以另外存起来一个引用
        if (m_curMainTableItem != null && m_curMainTableItem.Selected && m_curMainTableItem.gameObject == vGo &&
            !m_curMainTableItem.IsSingle)
        {
            m_curMainTableItem.Selected = false;
            m_subGrid.gameObject.SetActive(false);
            m_mainGrid.Reposition();
            return;
        }

        if (m_curMainTableItem != null)
        {
            m_curMainTableItem.Selected = false;
        }

        m_curMainTableItem = CheckAndAddComp<DiamondTypeItem>(vGo);//检查并挂载脚本DiamondTypeItem
        m_curMainTableItem.Selected = true;

        m_subGrid.gameObject.SetActive(true);
        m_mainGrid.Reposition();//主菜单重新摆放位置
        // Placed after Reposition so the category's local position is already final.
        m_subGrid.transform.localPosition = m_curMainTableItem.transform.localPosition + new Vector3(0, m_yOffset);//主副菜单位置关系
        List<int> lstDiamond = GetDiamondList(m_curMainTableItem.m_itemCompoundType);

        FillSubGrid(lstDiamond, true);
    }

    void MainTabSound(GameObject go)
    {
        // Only user clicks come through here, so programmatic selections make no sound.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);

        MainTableItemOnClick(go);
    }


    //根据菜单结构列表中的信息，分析并得到每一种宝石类型下的所有宝石列表
    //需要仔细检查菜单结构列表 1权限检查：玩家等级，玩家拥有的宝石数量， 玩家配方列表 
    private List<int> GetDiamondList(FB_ItemCompoundType item)
    {
        List<int> lstDiamond = new List<int>();
        if (item == null)
        {
            return lstDiamond;
        }

        int diamondId;
        FB_CommonItem commonItem;
        for (int j = 0; j < item.CompoundIDListLength; j++)
        {

            diamondId = item.GetCompoundIDList(j);
            if (diamondId != -1)
            {
                if (j < 4)
                {
                    lstDiamond.Add(diamondId);//一级前4个直接挂
                }
                else
                {
                    commonItem =
                        FB_CommonItemProvider.Instance.GetDataById(diamondId - 1);

                    int diamondCount =
                        m_backPack.GetItemCountByDataId(commonItem.Id); //获取宝石数量是属于战斗，还是基础宝石属性，应该使用基础宝石属性

                    FB_ItemCompoundBase itemCompoundBase =
                        FB_ItemCompoundBaseProvider.Instance.GetDataById(diamondId);

                    if (diamondCount >= itemCompoundBase.GetRequireNumList(0))
                    {
                        lstDiamond.Add(diamondId);
                    }
                }
            }
        }

        return lstDiamond;
    }

    void FillSubGrid(List<int> lstDiamond, bool bIsMainBtnOnClick)
    {
        // Hides the previous entries so the loop can reuse or create one entry per listed ID.
        NGUITools.HideChildren(m_subGrid, itemRoot01, 0);
        m_subGrid.gameObject.SetActive(true); //显示某宝石类型的次级菜单
        GameObject go;
        FB_CommonItem commonItem;
        DiamondLevelItem diamondItem;
        FB_ItemCompoundBase item;

        for (int i = 0; i < lstDiamond.Count; i++)
        {
            item = FB_ItemCompoundBaseProvider.Instance.GetDataById(lstDiamond[i]);

            go = NGUITools.GetChild(m_subGrid.gameObject, itemRoot01, m_prfbLevelItem); //go实例化
            go.SetActive(true);
            diamondItem = CheckAndAddComp<DiamondLevelItem>(go);
            diamondItem.DiamondId = item.ID; //存item id
            UIEventListener.Get(go).onClick = SubTableSound;

            commonItem = FB_CommonItemProvider.Instance.GetDataById(item.ID);
            diamondItem.m_comItem = commonItem;


            diamondItem.m_itemCompoundBase = item;
            diamondItem.Selected = false;

            // Re-highlights the entry matching the current target once a source has been set.
            if (m_srcCommonItem != null && diamondItem.DiamondId == m_tgtCommonItem.Id)
            {
                SetSelctedItem(go);
            }

            diamondItem.SetName(commonItem.Name); //设置等级名称
        }

        m_subGrid.Reposition(); //重新摆正大件和宝石间的位置关系

        // A main-button fill selects the first level, replacing the highlight above.
        if (bIsMainBtnOnClick && m_subGrid.transform.childCount > 0)
        {
            SubTableItemOnClick(m_subGrid.transform.GetChild(0).gameObject);
        }

        // Moves the categories below the open one down to make room for its sub grid.
        if (m_curMainTableItem.Selected)
        {
            ShiftMainDiamondTypeItemPosit(m_curMainTableItem); //菜单空车
        }
    }

    void ClearExceedItems()
    {
        NGUITools.HideChildren(m_subGrid, itemRoot01, 0);
    }

    bool m_isFilled;
    Vector3 m_oneCompoundOrgPos;

    /// <summary>
    /// Both grids are repositioned to reset their layout. A single category hides its sub grid.
    /// Otherwise every category after the current one moves down by the sub grid's child count
    /// times cellHeight plus 6. For example, 3 children with cellHeight 60 move them 186 down.
    /// </summary>
    void ShiftMainDiamondTypeItemPosit(DiamondTypeItem vDiamondTypeItem)
    {
       

            m_subGrid.Reposition();

        m_mainGrid.Reposition();

        if (vDiamondTypeItem.IsSingle)
        {
            m_subGrid.gameObject.SetActive(false);
            return;
        }

        for (int i = m_curMainTableItem.Index + 1; i < m_mainGrid.transform.childCount; i++)
        {
            m_mainGrid.transform.GetChild(i).localPosition += new Vector3(0,-1 * m_subGrid.transform.childCount  * m_subGrid.cellHeight - 6);//二级菜单数量*选项高度=重新摆放高度，-6为宝石类型item与宝石Item间间距
        }
    }

    /// <summary>
    /// A second click on the already selected level is ignored. Otherwise the new level is
    /// selected, all effects and the pending coroutine are cleared, and the effect event is fired
    /// with true.
    /// </summary>
    private void SubTableItemOnClick(GameObject vGo)
    {
        if (m_curSubTableItem != null && m_curSubTableItem.Selected && m_curSubTableItem.gameObject == vGo)
        {
            return;
        }

        if (m_curSubTableItem != null && m_curSubTableItem.Selected)
        {
            m_curSubTableItem.Selected = false;
        }

        SetSelctedItem(vGo);

        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);

        if (null != PlayEffectEndCor)
        {
            StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
        }

        CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCzEffectActive, true);
    }

    void SubTableSound(GameObject go)
    {
        LogModule.DebugLog("click");
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        SubTableItemOnClick(go);
    }

    //因为创建菜单的过程中会有两次GetDiaList调用，一次是主菜单，一次是宝石菜单，所以分开来写，不然消耗太大
    void SetSelctedItem(GameObject vGo)
    {
        m_curSubTableItem = CheckAndAddComp<DiamondLevelItem>(vGo);
        m_curSubTableItem.Selected = true;
        FB_CommonItem ci = FB_CommonItemProvider.Instance.GetDataById(m_curSubTableItem.DiamondId - 1);

        int diamondCount = m_backPack.GetItemCountByDataId(ci.Id);

        // Must run before SetSourceDiamond, which reads the m_tgtItemCompoundBase set here.
        SetTargetDiamond(m_curSubTableItem.m_comItem);
        SetSourceDiamond(ci, m_tgtItemCompoundBase, diamondCount);

        // The first selection reveals the all-compound button and returns the one-compound button
        // to its saved position.
        if (!m_allBtn.activeSelf)
        {
            m_allBtn.SetActive(true);
            m_oneBtn.transform.localPosition = m_oneCompoundOrgPos;
        }

        CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCompoundPanelDiamondId,
            m_curSubTableItem.DiamondId);
    }

    /// <summary>
    /// 设置材料
    /// </summary>
    /// <param name="ci">材料Item</param>
    /// <param name="vItemCompoundBase">合成Item</param>
    /// <param name="hasCount">材料数量</param>
    void SetSourceDiamond(FB_CommonItem ci, FB_ItemCompoundBase vItemCompoundBase, int hasCount)
    {
        m_srcCommonItem = ci;

        CItem item = new CItem();
        item.ItemId = ci.Id;

        // The needed amount is the first entry of the require list. The count label gets the held
        // amount and that need, such as 2 against 3.
        m_leftItemCtrl.SetNeedCount(vItemCompoundBase.GetRequireNumList(0), true, false);
        m_leftItemCtrl.ChangeItem(item, baoShiItemBitNum);
        m_leftItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        m_leftItemCtrl.SetShowGetWay(false);

        UIManager.SetItemNumLabelByTowColor(m_leftItemCtrl.m_ItemCount, hasCount,vItemCompoundBase.GetRequireNumList(0));

        m_leftLock.SetActive(false);
    }

    /// <summary>
    /// 设置目标宝石
    /// </summary>
    /// <param name="ci">目标宝石ID</param>
    void SetTargetDiamond(FB_CommonItem ci)
    {
        // A null item hides the target container and leaves m_tgtItemCompoundBase as it was.
        m_tgtCommonItem = ci;
        m_tgtContainer.SetActive(m_tgtCommonItem != null);

        if (m_tgtCommonItem != null)
        {
            m_tgtItemCompoundBase = FB_ItemCompoundBaseProvider.Instance.GetDataById(m_tgtCommonItem.Id);

            CItem item = new CItem();
            item.ItemId = ci.Id;

            m_tgtItemCtrl.ChangeItem(item, baoShiItemBitNum);
            m_tgtItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            m_tgtItemCtrl.SetShowGetWay(false);
            // The displayed name is the quality color string followed by the item name.
            targetItemName.text = Utils.GetFellowNameColor(m_tgtCommonItem.Quality) + m_tgtCommonItem.Name;
            m_itemExplainTips.Init(m_tgtCommonItem);
        }
    }

    public void CloseBtnOnClick()
    {
        UIManager.CloseUI((int)UILayoutConfig.ENUM_COMPOUNDPANEL);
    }

    /// <summary>
    /// These three counts read m_srcCommonItem, so they are only called after CheckCondiction has
    /// passed.
    /// </summary>
    int GetCuiLianDiaCount()
    {
        return m_backPack.GetCuiLianDiaByDataId(m_srcCommonItem.Id);
    }

    int GetBindDiamondCount()
    {
        return m_backPack.GetBindItemCountByDataId(m_srcCommonItem.Id);
    }

    int GetUnBindDiamondCount()
    {
        return m_backPack.GetUnBindItemCountByDataId(m_srcCommonItem.Id);
    }

    /// <summary>
    /// 单次合成条件检查
    /// </summary>
    /// <returns></returns>
    bool CheckCondiction(bool bIsAllCompound)//部分操作在这关掉来检查
    {
        if (m_srcCommonItem == null)
        {
            MessageTipManager.ShowTips((int)ClientDictionaryIDDef.Err_Compound_NoniSrcItem);
            return false;
        }

        if (m_backPack.GetCanContainerSize() <= 0)
        {
            MessageTipManager.ShowTips((int)ClientDictionaryIDDef.Err_Compound_NoSpace);
            return false;
        }

        if (m_tgtCommonItem == null || m_tgtItemCompoundBase == null)
        {
            MessageTipManager.ShowTips((int)ClientDictionaryIDDef.Err_Compound_NoTargetItem);
            return false;
        }

        int diamondCount = m_backPack.GetItemCountByDataId(m_srcCommonItem.Id);

        if (diamondCount < m_tgtItemCompoundBase.GetRequireNumList(0))
        {
            MessageTipManager.ShowTips((int)ClientDictionaryIDDef.Err_Compound_NoMoreLessItem);
            return false;
        }


        return true;
    }

    /// <summary>
    /// If any CuiLian gem is held, a confirm box appears. If bound gems alone cover one compound, a
    /// bound-use confirm appears. If unbound gems alone cover it, the request is sent at once. A
    /// mix asks for confirmation. Example with need 3: bound 1 and unbound 5 sends at once; bound 2
    /// and unbound 2 asks.
    /// </summary>
    public void OneCompoundBtnOnClick()
    {



        m_isOnOneCompound = true;

        if (!CheckCondiction(false))
        {
            return;
        }

        int bindCount = GetBindDiamondCount();
        int unBindCount = GetUnBindDiamondCount();

        //检查是否有璀璨宝石
        if (GetCuiLianDiaCount() > 0) //如果存在璀璨宝石
        {
            AskHaveCuiLian();
            return;
        }

        if (bindCount >= m_tgtItemCompoundBase.GetRequireNumList(0))
        {
            //绑定数量要大于合成配方数
            AskConfirmOneCompound();
            return;
        }

        if (unBindCount >= m_tgtItemCompoundBase.GetRequireNumList(0))
        {
            ContinueOneCompound();
            return;
        }

        AskConfirmOneCompound();

    }

    void AskConfirmAllCompound()
    {
        // OK sends the all-compound request; cancel goes to an empty handler.
        MessageBoxLogic.OpenOKCancelBox(
            StrDictionary.GetClientDictionaryString((int)ClientDictionaryIDDef.Tip_NoMoreBindAskContKeepBind), //返回值字符串
            string.Empty,
            ContinueAllCompound,
            CancleOneCompound);
    }

    void ContinueAllCompound()
    {
        // Sends the request with the target's compound row ID and starts the effect and sound
        // right away, without waiting for the reply.
        CG_NewCompound_Ask req = new CG_NewCompound_Ask();
        req.ItemId = m_tgtItemCompoundBase.ID;
        req.IsAllCompound = true;
        req.IsEquipCompound = false;
        NetworkSystem.Instance.SendMessage(req);

        EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer2, 0, COMPOUND_EFFECT_NAME2, 1600, null);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22032, 1);
    }

    void CancleAllCompound()
    {
    }

    void AskConfirmOneCompound()
    {
        MessageBoxLogic.OpenOKCancelBox(
            StrDictionary.GetClientDictionaryString((int)ClientDictionaryIDDef.Tip_NoMoreBindAskContKeepBind), //返回值字符串
            string.Empty,
            ContinueOneCompound,
            CancleOneCompound);
    }

    void AskHaveCuiLian()
    {
        MessageBoxLogic.OpenOKCancelBox(
            StrDictionary.GetClientDictionaryString((int)ClientDictionaryIDDef.Tip_AskCuiLianOneCompound), //返回值字符串
            string.Empty,
            ContinueOneCompound,
            CancleOneCompound);
    }

    /// <summary>
    /// Same text as AskHaveCuiLian, but OK sends the all-compound request.
    /// </summary>
    void AskHaveCuiLian2()
    {
        MessageBoxLogic.OpenOKCancelBox(
            StrDictionary.GetClientDictionaryString((int)ClientDictionaryIDDef.Tip_AskCuiLianOneCompound), //返回值字符串
            string.Empty,
            ContinueAllCompound,
            CancleOneCompound);
    }

    void ContinueOneCompound()
    {
        // Single-compound request; otherwise the same as ContinueAllCompound.
        CG_NewCompound_Ask req = new CG_NewCompound_Ask();
        req.ItemId = m_tgtItemCompoundBase.ID;
        req.IsAllCompound = false;
        req.IsEquipCompound = false;
        NetworkSystem.Instance.SendMessage(req);

        EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer2, 0, COMPOUND_EFFECT_NAME2, 1600, null);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22032, 1);
    }

    void CancleOneCompound()
    {
    }

    /// <summary>
    /// 全部合成检查
    /// </summary>
    public void AllCompoundBtnOnClick()
    {
        m_isOnOneCompound = false; //默认是false，在进入合成前，睡眠类型是单次合成
        if (!CheckCondiction(true))
        {
            return;
        }

        int bindCount = GetBindDiamondCount();
        int unBindCount = GetUnBindDiamondCount();
        int cuilianCount = GetCuiLianDiaCount();

        // Splits bound and unbound counts into full batches and leftovers using the first required
        // amount.
        int myCBindCount = bindCount / m_tgtItemCompoundBase.GetRequireNumList(0);
        int myCRemainCount = bindCount % m_tgtItemCompoundBase.GetRequireNumList(0);

        int myCUBindCount = unBindCount / m_tgtItemCompoundBase.GetRequireNumList(0);
        int myCURemainCount = unBindCount % m_tgtItemCompoundBase.GetRequireNumList(0);

        //检查是否有璀璨宝石
        if (cuilianCount > 0) //如果存在璀璨宝石
        {
            AskHaveCuiLian2();
            return;
        }

        // Sends without asking only when no bound batch exists, at least one unbound batch exists,
        // and the two leftovers cannot form another batch. With need 3: bound 1 and unbound 6
        // leave 1 and 0, so it sends; bound 2 and unbound 7 leave 2 and 1, which make 3, so it
        // asks.
        if (myCBindCount <= 0 &&
            myCUBindCount > 0 &&
            myCRemainCount + myCURemainCount < m_tgtItemCompoundBase.GetRequireNumList(0)) //如果绑定合成次数小于1且非绑定次数大于0且剩余数量合成
        {
            ContinueAllCompound();
            return;
        }

        AskConfirmAllCompound();
    }

    /// <summary>
    /// Re-runs selection on the current level to refresh counts and the target panel.
    /// </summary>
    void SetSelectedSourceDiamond()
    {
        if (m_curSubTableItem == null)
        {
            return;
        }

        SetSelctedItem(m_curSubTableItem.gameObject);
    }

    void UpdateNormalCompoundInfo(GC_NewCompound_Ret vMsg)
    {
        // Only a successful result is handled here.
        if (vMsg.Result)
        {
            SetSelectedSourceDiamond();

            EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME1, m_effectContainer, 0, COMPOUND_EFFECT_NAME1, 2700, null);
            CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCzEffectActive, false);

            EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
            if (null != PlayEffectEndCor)
            {
                StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
            }

            // The 1666 value matches the 1.666-second wait in WaitForNormalCZEffect, which turns
            // the effect event back on.
            EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME3, m_effectContainer, 0, COMPOUND_EFFECT_NAME3, 1666, null);
            PlayEffectEndCor = StartCoroutineManager.inst.StartCoroutine(WaitForNormalCZEffect());

            // Rebuilt because the level list depends on backpack counts that the compound just
            // changed.
            UpdateCompoundTypeList();
        }
    }

    public IEnumerator WaitForNormalCZEffect()
    {
        yield return new WaitForSeconds(1.666f);
        CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCzEffectActive, true);
    }

    /// <summary>
    /// Refreshes the target and material panels like SetSelctedItem, but leaves selection flags,
    /// buttons and events alone.
    /// </summary>
    void UpdateItem()
    {
        if (m_curSubTableItem == null)
        {
            return;
        }
        FB_CommonItem ci = FB_CommonItemProvider.Instance.GetDataById(m_curSubTableItem.DiamondId - 1);

        int diamondCount = m_backPack.GetItemCountByDataId(ci.Id);

        SetTargetDiamond(m_curSubTableItem.m_comItem);
        SetSourceDiamond(ci, m_tgtItemCompoundBase, diamondCount);
    }

    /// <summary>
    /// Set by Init and read by every UpdateCompoundTypeList, so Init must run before a compound
    /// result rebuilds the menu.
    /// </summary>
    private List<FB_ItemCompoundType> m_itemCompoundTypeList;
    /// <summary>
    /// Handle to the effect re-enable coroutine, stopped on Init, level change, new result and
    /// disable.
    /// </summary>
    Coroutine PlayEffectEndCor;

    public override void OnEnable()
    {
        // Awake also calls this method directly.
        CEventManager.Instance.RegisterEvent<GC_NewCompound_Ret>(EEventType.Event_UpdateNormalCompoundInfo,
            UpdateNormalCompoundInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, UpdateItem);
    }

    public override void OnDisable()
    {
        // Unregisters both handlers and clears effects, so a hidden panel gets no updates and
        // leaves no effects behind.
        CEventManager.Instance.UnRegisterEvent<GC_NewCompound_Ret>(EEventType.Event_UpdateNormalCompoundInfo,
            UpdateNormalCompoundInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, UpdateItem);

        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
        
        if (null != PlayEffectEndCor)
        {
            StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
        }
    }

    public override void OnDestroy()
    {
        // Runs the same cleanup as OnDisable.
        OnDisable();
    }
}
