/*
 * Runs a two-level compound menu and a right-hand work panel for old-god equipment and diamonds.
 * Init builds one main entry per FB_ItemCompoundType and clicks the first usable one. The click
 * chain MainTableItemOnClick → FillSubGrid → SubTableItemOnClick fills the sub list and picks a
 * sub entry. An Equip sub entry opens a list of target points (EquipPointTableItemOnClick →
 * SetRightInfo), while a Diamond sub entry shows its recipe at once. The compound buttons send
 * CG_OldGodItemCompound_Ask or CG_OldGodDiamondCompound_Ask. Server results arrive through events
 * registered in OnEnable, which redraw the panel and play timed effect groups.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using Shark;

/// <summary>
/// Keeps its selection in shared fields (current main and sub item, target item, formula and the
/// enough flags). Material, rate and button logic read these fields, so a selection must be made
/// before any of that logic runs.
/// </summary>
public class GuShenEquipCompoundPanel : ComponentBase
{
    /// <summary>
    /// Vertical gap added to the clicked main item's position to place the sub grid under it. For
    /// example, a main item at y -100 puts the sub grid at y -176.
    /// </summary>
    int m_yOffset = -76;

    /// <summary>
    /// Each state turns on one right-hand child. SelectEquipPoint also rebuilds the point list,
    /// while SelectStepUpPoint shows the same child without rebuilding it.
    /// </summary>
    enum ERightPanelState
    {
        Empty,//空状态
        SelectEquipPoint,//选择装备部位
        Compound,//合成状态
        SelectStepUpPoint,//选择进阶部位
    }

    UILabel m_successfulLabel;
    /// <summary>
    /// Unit read from m_tgtItemCtrl after ChangeItem and passed to the equipment tips.
    /// </summary>
    SMDOldGodItemUnit m_Unit;
    /// <summary>
    /// Unit read from m_DiaTargetCtrl after ChangeItem in SetDiaRightInfo.
    /// </summary>
    SMDOldGodDiamondUnit m_DiaUnit;
    /// <summary>
    /// Left material slot. It shows requirement index 0 of the current formula, with the backpack
    /// count against the needed count.
    /// </summary>
    UIItemCtrl m_leftItemCtrl_1;

    #region 组件及参数

    /// <summary>
    /// Each string is used both as the effect path and as its group name in CreateEffect, so
    /// RemoveByGroupName with the same string clears it. Only groups 1 and 4 are created in this
    /// class; all five are removed on reset.
    /// </summary>
    string COMPOUND_EFFECT_NAME1 = "WSUIeffect/WS_UI_hecheng_02";
    string COMPOUND_EFFECT_NAME2 = "WSUIeffect/WS_UI_hecheng_01";
    string COMPOUND_EFFECT_NAME3 = "WSUIeffect/WS_UI_hecheng_shibai_01";
    string COMPOUND_EFFECT_NAME4 = "WSUIeffect/WS_UI_hecheng_03";
    string COMPOUND_EFFECT_NAME5 = "WSUIeffect/WS_UI_hecheng_04_SJCG";
    GuShenItemCtrl m_tgtItemCtrl;
    GuShenDiamondItemCtrl m_DiaTargetCtrl;
    /// <summary>
    /// Three roots indexed like a diamond recipe's requirement list. Index 0 is the left slot's
    /// parent, and indexes 1 and 2 are slots 2 and 5 (filled at the end of SetAttributes).
    /// </summary>
    GameObject[] m_GuShenDiaArray;
    GameObject m_leftLock_1;
    GameObject m_prfbMainTableItem;
    GameObject m_prfbSubTableItem;

    GameObject m_effectContainer; //成功特效点
    GameObject m_effectContainer2; //失败特效点
    GameObject m_effectContainer3; //将强动画背景
    GameObject m_effectContainer4; //将强动画底光
    GameObject m_effectContainer5; //将强动画边光
    GameObject m_effectContainer6; //将强成功动画特效
    GameObject m_effectContainer7; //将强失败动画特效
    GameObject m_bottomInfoContainer; //下部信息板

    //右侧面板
    GameObject m_compoundPanel;
    GameObject m_emptyPanel;
    GameObject m_selectEquipPointPanel;
    GameObject m_prfbEquipPointTableItem;  //将强点列表预设体
    UIScrollView m_equipPointScrollView;   //将强点列表
    UIGrid m_equipPointGrid;

    GuShenEquipItemInfo m_equipItemInfo_1;
    GuShenEquipItemInfo m_equipItemInfo_2;
    GuShenEquipItemInfo m_equipItemInfo_3;
    GuShenEquipItemInfo m_equipItemInfo_4;
    GuShenEquipItemInfo m_equipItemInfo_5;
    EquipTipsUILogic equipTips;
    UILabel targetItemName;
    UITable tipsTabel;
    /// <summary>
    /// Hidden while a compound result effect plays. It is shown again by WaitForNormalCZEffect, by
    /// Init and by SetSubSelctedItem.
    /// </summary>
    GameObject m_CZEffectRoot;   //合成强制暂时屏蔽特效根节点

    //右侧合成列表
    UIScrollView m_newScrollView; //整个列表
    UIGrid m_mainGrid;
    UIGrid m_subGrid;
    /// <summary>
    /// Holder nodes passed with the point grid, main grid and sub grid to NGUITools.HideChildren
    /// and GetChild. Each grid has its own holder, in that order (01, 02, 03).
    /// </summary>
    GameObject itemRoot01;
    GameObject itemRoot02;
    GameObject itemRoot03;
    /// <summary>
    /// Set by MainTableItemOnClick; its Index and m_itemCompoundType are used to find the formula
    /// behind the selected sub item.
    /// </summary>
    GuShenTypeItem m_curMainTableItem;         //当前选中的主类型item
    GuShenSubTableItem m_curSubTableItem;      //当前选中的子类型item
    #endregion


    #region 运行时参数
    /// <summary>
    /// Main-type data given to Init. Each entry becomes one main grid row, in list order.
    /// </summary>
    List<FB_ItemCompoundType> m_ItemCompoundTypeList;
    Games.Item.CItemContainer m_backPack;
    List<int> allComponentType = new List<int>();
    Coroutine PlayEffectEndCor;
    bool m_bIsMaterialShortage;
    UILabel m_BottomTips;   //用于标注砾神格子变动的
    InlayData m_inlayData;
    /// <summary>
    /// Starts with all bits set and is replaced in Awake. It is passed to the left slot's
    /// ChangeItem calls.
    /// </summary>
    int equipLeftItemBitNum = 0xFFFFF;
    int equipItemBitNum = 0xFFFFF;
    /// <summary>
    /// Copied from the clicked point row.
    /// </summary>
    int m_equipPoint;

    int m_targetItemId;
    FB_OldGodItemBase m_targetCommonItem;
    FB_OldGodDiamondBase m_targetDiaItem;
    FB_ItemCompoundBase m_targetComBase;
    FB_ItemCompoundBase m_targetDiaComBase;

    /// <summary>
    /// True when GetRequiredNum is above 3. ClearRightEquipInfo then leaves slots 4 and 5 Empty
    /// instead of Locked.
    /// </summary>
    bool m_bIsGoldEquip; //将强还是合成
    BaseAttr m_mainPlayerAttr;
    /// <summary>
    /// Sub items above this level show an extra icon in CommonInitLevelItem and move their unlock
    /// label right.
    /// </summary>
    const int OPEN_GOLD_EQUIP_LEVEL = 350;
    /// <summary>
    /// Set from the pending inlay formula id in CheckSelectItem.
    /// </summary>
    int ItemJumpParam = -1;
    /// <summary>
    /// Success rate in percent. UpdateRate sets it to 0 or FUN_OPEN_LEVEL.
    /// </summary>
    int m_rate;
    ScrollviewItemFit m_autoSelect;
    /// <summary>
    /// When true, MainTableItemOnClick skips its click sound.
    /// </summary>
    bool m_StopClickEffectFlag;

    UILabel m_ComBtnLabel;
    GameObject m_ComBtnMoney;
    UILabel m_ComMoneyLabel;
    //合成按钮
    UIButton m_OneBtn;
    UIButton m_AllBtn;
    UIButton m_CompoundBtn;
    UIButton m_OneKeyInputBtn;

    GameObject m_Tanhao;
    /// <summary>
    /// Equip material check. It is written by UpdateMaterial and read by CompoundBtnOnClick.
    /// </summary>
    bool bEnough;
    /// <summary>
    /// Diamond material check. It is rebuilt by InitEquipStepUpScrollView and read by the One and
    /// All buttons.
    /// </summary>
    bool bDiaEnough;
    /// <summary>
    /// Sent as IsAll in ConfirmCompound. The One button sets it false and the All button sets it
    /// true.
    /// </summary>
    bool m_isAllCompound;
    #endregion

    #region 初始操作
    /// <summary>
    /// SetAttributes must run first, because the next lines read the scroll views it binds. The two
    /// start positions are saved here so later SpringPanel calls can snap the lists back. OnEnable
    /// is called directly so the result event handlers get registered.
    /// </summary>
    public override void Awake()
    {
        SetAttributes();
        equipLeftItemBitNum = Utils.GetBitNumOfItemShowTypeList(1601);
        equipItemBitNum = Utils.GetBitNumOfItemShowTypeList(1604);
        m_orgScrollViewPos = m_newScrollView.transform.localPosition;
        equipPointSVPos = m_equipPointScrollView.transform.localPosition;
        OnEnable();
    }
    /// <summary>
    /// Used by UpdateRate as the success rate once three slots are filled, so the label then shows
    /// 100%.
    /// </summary>
    const int FUN_OPEN_LEVEL = 100;
    Vector3 m_orgScrollViewPos;
    Vector3 equipPointSVPos;

    /// <summary>
    /// Binds widgets by index from the prefab's attribute list, so every index must match the
    /// prefab's order. A shifted index binds the wrong object or yields a null component. It also
    /// wires the buttons and slot clicks, creates the grid holders and fills the diamond slot map.
    /// </summary>
    void SetAttributes()
    {
        m_GuShenDiaArray = new GameObject[3];
        AttributeList attrList = GetAttrList();

        m_successfulLabel = attrList.m_lstGameObj[0].GetComponent<UILabel>();
        m_leftItemCtrl_1 = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[1]);
        m_tgtItemCtrl = CheckAndAddComp<GuShenItemCtrl>(attrList.m_lstGameObj[2]);
        m_leftLock_1 = attrList.m_lstGameObj[3];
        m_prfbMainTableItem = attrList.m_lstGameObj[6];
        m_prfbSubTableItem = attrList.m_lstGameObj[7];

        m_effectContainer = attrList.m_lstGameObj[8];
        m_bottomInfoContainer = attrList.m_lstGameObj[9];

        m_compoundPanel = attrList.m_lstGameObj[10];
        m_emptyPanel = attrList.m_lstGameObj[11];
        m_selectEquipPointPanel = attrList.m_lstGameObj[12];
        m_prfbEquipPointTableItem = attrList.m_lstGameObj[14];
        m_equipPointScrollView = attrList.m_lstGameObj[15].GetComponent<UIScrollView>();
        m_equipPointGrid = attrList.m_lstGameObj[16].GetComponent<UIGrid>();

        m_equipItemInfo_1 = CheckAndAddComp<GuShenEquipItemInfo>(attrList.m_lstGameObj[17]);
        m_equipItemInfo_2 = CheckAndAddComp<GuShenEquipItemInfo>(attrList.m_lstGameObj[18]);
        m_equipItemInfo_3 = CheckAndAddComp<GuShenEquipItemInfo>(attrList.m_lstGameObj[19]);
        m_equipItemInfo_4 = CheckAndAddComp<GuShenEquipItemInfo>(attrList.m_lstGameObj[20]);
        m_equipItemInfo_5 = CheckAndAddComp<GuShenEquipItemInfo>(attrList.m_lstGameObj[21]);
        m_newScrollView = attrList.m_lstGameObj[22].GetComponent<UIScrollView>();
        m_mainGrid = attrList.m_lstGameObj[23].GetComponent<UIGrid>();
        m_subGrid = attrList.m_lstGameObj[24].GetComponent<UIGrid>();
        // Index 25 is the equip compound button and 27 is the one-key fill button. Both are also
        // kept in fields so SetBtnState can show or hide them.
        attrList.m_lstGameObj[25].GetComponent<UIButton>().onClick.Add(new EventDelegate(CompoundBtnOnClick));
        attrList.m_lstGameObj[27].GetComponent<UIButton>().onClick.Add(new EventDelegate(OneKeyBtnOnClick));
        m_CompoundBtn = attrList.m_lstGameObj[25].GetComponent<UIButton>();
        m_OneKeyInputBtn = attrList.m_lstGameObj[27].GetComponent<UIButton>();
        // Makes sure each row prefab carries its row component before any copies are taken from
        // it.
        CheckAndAddComp<GuShenTypeItem>(m_prfbMainTableItem);

        CheckAndAddComp<GuShenSubTableItem>(m_prfbSubTableItem);

        CheckAndAddComp<GuShenEquipPointTableItem>(m_prfbEquipPointTableItem);
        equipTips = CheckAndAddComp<EquipTipsUILogic>(attrList.m_lstGameObj[28]);
        targetItemName = attrList.m_lstGameObj[29].GetComponent<UILabel>();

        tipsTabel = attrList.m_lstGameObj[30].GetComponent<UITable>();

        m_effectContainer2 = attrList.m_lstGameObj[31];
        m_effectContainer3 = attrList.m_lstGameObj[32];
        m_effectContainer4 = attrList.m_lstGameObj[33];
        m_effectContainer5 = attrList.m_lstGameObj[34];
        m_effectContainer6 = attrList.m_lstGameObj[35];
        m_effectContainer7 = attrList.m_lstGameObj[36];
        m_CZEffectRoot = attrList.m_lstGameObj[37];

        m_BottomTips = attrList.m_lstGameObj[38].GetComponent<UILabel>();
        m_Tanhao = attrList.m_lstGameObj[39];
        m_ComBtnLabel = attrList.m_lstGameObj[40].GetComponent<UILabel>();
        m_ComBtnMoney = attrList.m_lstGameObj[41];
        m_ComMoneyLabel = attrList.m_lstGameObj[42].GetComponent<UILabel>();
        m_DiaTargetCtrl = CheckAndAddComp<GuShenDiamondItemCtrl>(attrList.m_lstGameObj[43]);
        m_OneBtn = attrList.m_lstGameObj[44].GetComponent<UIButton>();
        m_AllBtn = attrList.m_lstGameObj[45].GetComponent<UIButton>();

        // Created only when missing, so a second call adds no extra holder nodes.
        if (itemRoot01 == null)
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        if (itemRoot02 == null)
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        if (itemRoot03 == null)
            itemRoot03 = UIManager.CreateEmptyNode(gameObject);
        // All five slots share one handler. EquipItemInfoOnClick checks the slot state itself.
        UIEventListener.Get(m_equipItemInfo_1.gameObject).onClick = EquipItemInfoOnClick;
        UIEventListener.Get(m_equipItemInfo_2.gameObject).onClick = EquipItemInfoOnClick;
        UIEventListener.Get(m_equipItemInfo_3.gameObject).onClick = EquipItemInfoOnClick;
        UIEventListener.Get(m_equipItemInfo_4.gameObject).onClick = EquipItemInfoOnClick;
        UIEventListener.Get(m_equipItemInfo_5.gameObject).onClick = EquipItemInfoOnClick;
        m_OneBtn.onClick.Add(new EventDelegate(OneBtnOnclick));
        m_AllBtn.onClick.Add(new EventDelegate(AllBtnOnclick));
        // Collects each distinct Component value from the FB_EquipAttr table. The Contains check
        // keeps duplicates out, so a table listing 1, 2, 1 gives [1, 2].
        List<FB_EquipAttr> itemProp = FB_EquipAttrProvider.Instance.ListData;
        for (int i = 0; i < itemProp.Count; i++)
        {
            if (!allComponentType.Contains(itemProp[i].Component))
            {
                allComponentType.Add(itemProp[i].Component);
            }
        }
        // Requirement index to slot map used by InitEquipStepUpScrollView: 0 is the left material
        // slot, 1 is slot 2 and 2 is slot 5.
        m_GuShenDiaArray[0] = m_leftItemCtrl_1.transform.parent.gameObject;
        m_GuShenDiaArray[1] = m_equipItemInfo_2.gameObject;
        m_GuShenDiaArray[2] = m_equipItemInfo_5.gameObject;
    }

    /// <summary>
    /// Gives every slot this panel as its m_parentPanel. It runs on each Init that has data.
    /// </summary>
    void BindEvents()
    {
        m_equipItemInfo_1.m_parentPanel = m_equipItemInfo_2.m_parentPanel = m_equipItemInfo_3.m_parentPanel = m_equipItemInfo_4.m_parentPanel = m_equipItemInfo_5.m_parentPanel = this;
    }

    //选择装备部位入口
    void EquipItemInfoOnClick(GameObject vGo)
    {
        if (vGo == null)
            return;
        GuShenEquipItemInfo itemInfo = CheckAndAddComp<GuShenEquipItemInfo>(vGo);
        if (itemInfo == null)
            return;

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        if (itemInfo.GetState() == GuShenEquipItemInfo.EState.Empty)
            Singleton<TipsManager>.Instance.ShowSelectGuShenListTips(this, itemInfo);
    }

    /// <summary>
    /// Returns the formula of the chosen equip point. It is null until a point row has been
    /// clicked.
    /// </summary>
    public FB_ItemCompoundBase GetGuShenEquipCompoundType()
    {
        return m_targetComBase;
    }
    #endregion  
    #region  显示选择面板
    /// <summary>
    /// Switches the right side between the empty, compound and point-list views. Values outside the
    /// enum change nothing.
    /// </summary>
    void SetRightPanelState(ERightPanelState eState)
    {
        switch (eState)
        {
            case ERightPanelState.Empty:
                m_emptyPanel.SetActive(true);
                m_compoundPanel.SetActive(false);
                m_selectEquipPointPanel.SetActive(false);
                break;
            case ERightPanelState.SelectEquipPoint:
                m_emptyPanel.SetActive(false);
                m_compoundPanel.SetActive(false);
                m_selectEquipPointPanel.SetActive(true);
                InitEquipPointScrollView();
                break;
            case ERightPanelState.Compound:
                m_emptyPanel.SetActive(false);
                m_compoundPanel.SetActive(true);
                m_selectEquipPointPanel.SetActive(false);
                break;

            case ERightPanelState.SelectStepUpPoint:
                {
                    m_emptyPanel.SetActive(false);
                    m_compoundPanel.SetActive(false);
                    m_selectEquipPointPanel.SetActive(true);

                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// 显示装备部位列表
    /// </summary>
    void InitEquipPointScrollView()
    {
        List<int> lstItem = new List<int>();
        // Rows from the previous selection are hidden first, so only the rows activated below stay
        // visible.
        NGUITools.HideChildren(m_equipPointGrid, itemRoot01, 0);
        int index = m_curSubTableItem.Index;
        if (m_curSubTableItem.m_gushenType == GuShenTypeItem.GuShenType.Equip)
        {
            FB_ItemStepUpBase item = FB_ItemStepUpBaseProvider.Instance.GetDataById(m_curMainTableItem.m_itemCompoundType.GetCompoundIDList(index));
            if (item != null)
            {
                for (int i = 0; i < item.CompoundIDListLength; i++)
                {
                    if (item.GetCompoundIDList(i) != -1)
                        lstItem.Add(item.GetCompoundIDList(i));
                }
            }
        }

        int count = lstItem.Count;
        GameObject pointItemObj = null;
        GuShenEquipPointTableItem comp = null;
        if (count > 0)
        {
            // The first loop gets one child per entry and wires its selection click. The second
            // loop reads children back by grid index, so the rows it fills are the first count
            // children of the grid.
            for (int i = 0; i < count; i++)
            {
                pointItemObj = NGUITools.GetChild(m_equipPointGrid.gameObject, itemRoot01, m_prfbEquipPointTableItem);
                comp = CheckAndAddComp<GuShenEquipPointTableItem>(pointItemObj);
                comp.SetBtnOnClick();
                UIEventListener.Get(comp.gameObject).onClick = EquipPointTableItemOnClick;
            }
        }

        for (int i = 0; i < lstItem.Count; i++)
        {
            pointItemObj = m_equipPointGrid.GetChild(i).gameObject;
            pointItemObj.SetActive(true);
            comp = CheckAndAddComp<GuShenEquipPointTableItem>(pointItemObj);
            comp.Selected = false;

            if (m_curSubTableItem.m_gushenType == GuShenTypeItem.GuShenType.Equip)
            {
                // Each id is read as a compound formula. Its CompoundID names the old-god item
                // that the row shows and stores for EquipPointTableItemOnClick.
                FB_ItemCompoundBase CompoundItem = FB_ItemCompoundBaseProvider.Instance.GetDataById(lstItem[i]);

                if (CompoundItem != null)
                {
                    FB_OldGodItemBase OldGodItem = FB_OldGodItemBaseProvider.Instance.GetDataById(CompoundItem.CompoundID);
                    if (OldGodItem != null)
                    {
                        comp.m_itemCtrl.ChangeItem(OldGodItem.Id);
                        comp.m_selectedNameLabel.text = OldGodItem.Name;
                        comp.m_guShenItem = OldGodItem;
                        comp.m_ComBase = CompoundItem;
                        // The UIButton click is replaced so it opens the item control's own
                        // handler. Row selection still goes through the UIEventListener click set
                        // above.
                        UIButton itemButton = pointItemObj.transform.GetComponent<UIButton>();
                        if (itemButton != null)
                        {
                            itemButton.onClick.Clear();
                            itemButton.onClick.Add(new EventDelegate(comp.m_itemCtrl.OnBtnOnClick));
                        }
                    }
                }
            }
        }
        //窗口打开时重置位置
        m_equipPointGrid.Reposition();
        // Snaps the point list back to its start position, using strength 1000.
        SpringPanel.Begin(m_equipPointScrollView.gameObject, equipPointSVPos, 1000);
    }

    /// <summary>
    /// Copies the row's item and formula into the target fields before switching to the Compound
    /// view. SetRightInfo reads m_targetComBase and m_targetCommonItem, so this order is required.
    /// </summary>
    void EquipPointTableItemOnClick(GameObject vGo)
    {
        if (vGo == null)
            return;
        GuShenEquipPointTableItem comp = CheckAndAddComp<GuShenEquipPointTableItem>(vGo);
        m_equipPoint = comp.EquipPoint;

        m_targetItemId = comp.m_guShenItem.Id;
        m_targetCommonItem = comp.m_guShenItem;
        m_targetComBase = comp.m_ComBase;
        SetRightPanelState(ERightPanelState.Compound);

        SetRightInfo(m_targetCommonItem);
    }
    #endregion
    #region 砾神部分

    /// <summary>
    /// 显示合成列表
    /// </summary>
    /// <param name="data"></param>
    public void Init(List<FB_ItemCompoundType> data)
    {
        //移除合成特效
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME4);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME5);
        if (PlayEffectEndCor != null)
            StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
        m_CZEffectRoot.SetActive(true);
        if (data == null)
        {
            return;
        }
        m_ItemCompoundTypeList = data;
        BindEvents();
        SetRightPanelState(ERightPanelState.Empty);

        m_bIsMaterialShortage = false;
        m_bottomInfoContainer.SetActive(false);

        m_backPack = GameManager.gameManager.PlayerDataPool.BackPack;
        m_inlayData = GameManager.gameManager.PlayerDataPool.InlayData;
        InitScrollView();
        // Runs after InitScrollView has made the default selection, so a pending jump can then
        // change it through the fired event.
        CheckSelectItem();
    }

    /// <summary>
    /// 传值回合成界面，优化交互
    /// </summary>
    void CheckSelectItem()
    {
        if (m_inlayData.CurrentItemId != -1 && m_inlayData.CurrentItemId != 103000501)
        {
            var formulaId = m_inlayData.CurrentItemId;
            m_inlayData.CurrentItemId = -1;
            ItemJumpParam = formulaId;
            FB_ItemCompoundBase vItemCompoundBase = FB_ItemCompoundBaseProvider.Instance.GetDataById(formulaId);
            if (vItemCompoundBase == null)
            {
                return;
            }
            FB_ItemCompoundType itemCompoundType = FB_ItemCompoundTypeProvider.Instance.GetDataById(vItemCompoundBase.Type);
            if (itemCompoundType == null)
            {
                return;
            }
            CEventManager.Instance.FireEvent(EEventType.Event_SelectSecondCompoundType, 3, itemCompoundType.SecondPage);
        }
    }
    #endregion

    #region 填充主次列表

    /// <summary>
    /// Clears both selections, hides all main and sub rows, and snaps the list to its start. It
    /// then makes one main row per type, named by its list index. Index must match the row's child
    /// position, because ShiftMainDiamondTypeItemPosit moves rows by that index.
    /// </summary>
    void InitScrollView()
    {
        m_curMainTableItem = null;
        m_curSubTableItem = null;
        NGUITools.HideChildren(m_mainGrid, itemRoot02, 0);
        NGUITools.HideChildren(m_subGrid, itemRoot03, 0);

        SpringPanel.Begin(m_newScrollView.gameObject, m_orgScrollViewPos, 1000);
        if (m_ItemCompoundTypeList != null)
        {
            int count = m_ItemCompoundTypeList.Count;
            FB_ItemCompoundType cur = null;
            GameObject mainItemObj = null;
            GameObject firstValiableBtnObj = null;
            GuShenTypeItem comp = null;

            for (int i = 0; i < count; i++)
            {
                cur = m_ItemCompoundTypeList[i];
                mainItemObj = NGUITools.GetChild(m_mainGrid.gameObject, itemRoot02, m_prfbMainTableItem);
                mainItemObj.SetActive(true);
                mainItemObj.name = i.ToString();
                comp = CheckAndAddComp<GuShenTypeItem>(mainItemObj);
                comp.Index = i;
                comp.Selected = false;
                comp.SetBgState(false);
                // IsSingle is false for every row, so MainTableItemOnClick always treats main rows
                // as expandable.
                comp.IsSingle = false;

                if (comp.IsSingle) { comp.m_arrow.SetActive(false); }
                // Page 25 marks an Equip type and 26 a Diamond type. Any other Page leaves
                // m_gushenType unchanged.
                if (cur.Page == 25) { comp.m_gushenType = GuShenTypeItem.GuShenType.Equip; } else if (cur.Page == 26) { comp.m_gushenType = GuShenTypeItem.GuShenType.Diamond; }
                comp.m_itemCompoundType = cur;
                comp.SetName(cur.Name);
                UIEventListener.Get(mainItemObj).onClick = MainTabSound;

                if (firstValiableBtnObj == null)
                    firstValiableBtnObj = mainItemObj;
            }
        }
        m_mainGrid.Reposition();

        // 默认选中第一个item
        ShowDefaultItem();
    }

    /// <summary>
    /// Clicks the first main row whose component has a non-null m_equipCompoundType. If none
    /// qualifies, nothing is selected and the right side stays Empty.
    /// </summary>
    void ShowDefaultItem()
    {
        for (int i = 0; i < m_mainGrid.transform.childCount; i++)
        {
            GuShenTypeItem typeItem = CheckAndAddComp<GuShenTypeItem>(m_mainGrid.GetChild(i).gameObject);
            if (typeItem != null && typeItem.m_equipCompoundType != null)
            {
                MainTableItemOnClick(m_mainGrid.GetChild(i).gameObject);
                return;
            }
        }
    }

    /// <summary>
    /// Handles three cases. Clicking the selected row collapses it and hides the sub grid. Clicking
    /// the current but collapsed row expands it again without rebuilding the sub rows. Clicking any
    /// other row deselects the old one, then places, fills and auto-selects a new sub grid.
    /// </summary>
    void MainTableItemOnClick(GameObject vGo)
    {
        if (vGo == null)
            return;


        if (!m_StopClickEffectFlag)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        }

        //如果之前有点击，并且此时点击的是相同的主类型Btn
        if (m_curMainTableItem != null && m_curMainTableItem.Selected && m_curMainTableItem.gameObject == vGo && m_curMainTableItem.IsSingle == false)
        {
            m_curMainTableItem.Selected = false;
            m_curMainTableItem.SetBgState(true);
            m_subGrid.gameObject.SetActive(false);
            m_mainGrid.Reposition();
            return;
        }
        if (m_curMainTableItem != null && m_curMainTableItem.gameObject == vGo && m_curMainTableItem.IsSingle == false)
        {
            m_curMainTableItem.Selected = true;
            m_curMainTableItem.SetBgState(true);
            m_subGrid.gameObject.SetActive(true);
            ShiftMainDiamondTypeItemPosit(m_curMainTableItem);
            CheckExpand();
            return;
        }
        if (m_curMainTableItem != null)
        {
            m_curMainTableItem.Selected = false;
            m_curMainTableItem.SetBgState(false);
            if (m_curMainTableItem.IsSingle == false)
            {
                m_subGrid.gameObject.SetActive(false);
            }
        }
        m_curMainTableItem = CheckAndAddComp<GuShenTypeItem>(vGo);
        m_curMainTableItem.Selected = true;
        m_curMainTableItem.SetBgState(true);
        m_mainGrid.Reposition();

        if (m_curMainTableItem.IsSingle == false)
        {
            m_subGrid.gameObject.SetActive(true);
            // Puts the sub grid m_yOffset below the clicked row. FillSubGrid then also pushes the
            // later main rows down.
            m_subGrid.transform.localPosition = m_curMainTableItem.transform.localPosition + new Vector3(0, m_yOffset);
            List<int> lstItem = new List<int>();
            // false means step-up entries are kept only when the function-open bit is set; see
            // GetUnNormalItemList.
            lstItem = GetUnNormalItemList(m_curMainTableItem.m_itemCompoundType, false);
            FillSubGrid(m_curMainTableItem, lstItem, true);
            CheckExpand();
        }
    }

    /// <summary>
    /// Forwards the click only. The sound is played inside MainTableItemOnClick, subject to
    /// m_StopClickEffectFlag.
    /// </summary>
    void MainTabSound(GameObject go)
    {
        MainTableItemOnClick(go);
    }

    /// <summary>
    /// Adds the selected sub row's y to the sub grid's y to get its place in the list. Below -220
    /// the list scrolls up by the overshoot. For example, a grid at -176 and a row at -80 give
    /// -256, so the target is the start position plus (0, 36). Strength 7 makes this scroll slower
    /// than the 1000 snaps.
    /// </summary>
    void CheckExpand()
    {
        if (m_curMainTableItem != null && m_curSubTableItem != null)
        {

            var maxLowY = m_curSubTableItem.transform.localPosition.y + m_subGrid.transform.localPosition.y;
            if (maxLowY < -220)
            {
                var offsetY = m_orgScrollViewPos + new Vector3(0, -220 - maxLowY);
                SpringPanel.Begin(m_newScrollView.gameObject, offsetY, 7);
            }
        }
    }

    /// <summary>
    /// 挤走其他Type
    /// </summary>
    /// <param name="vTypeItem"></param>
    void ShiftMainDiamondTypeItemPosit(GuShenTypeItem vTypeItem)
    {
        m_subGrid.Reposition();
        m_mainGrid.Reposition();
        for (int i = m_curMainTableItem.Index + 1; i < m_mainGrid.transform.childCount; ++i)
        {
            //子背包的数量*子格子的高度
            m_mainGrid.transform.GetChild(i).localPosition += new Vector3(0, -1 * m_subGrid.transform.childCount * m_subGrid.cellHeight - 6);
        }
    }
    #endregion

    #region 子类型列表
    /// <summary>
    /// Keeps an id when it exists as a compound formula. Otherwise, if it exists in the step-up
    /// table, it is kept always when bIsAll is true, or only when bit 215 of the player's
    /// FunctionOpen is set. The compound table is checked first, so an id in both tables counts as
    /// a compound formula. Ids found in neither table are dropped, and list order is kept.
    /// </summary>
    List<int> GetUnNormalItemList(FB_ItemCompoundType vItemCompoundType, bool bIsAll)
    {
        List<int> newList = new List<int>();
        FB_ItemCompoundBase tempBase;
        FB_ItemStepUpBase tempStep;
        int formulaId;
        for (int i = 0; i < vItemCompoundType.CompoundIDListLength; ++i)
        {
            formulaId = vItemCompoundType.GetCompoundIDList(i);
            tempBase = FB_ItemCompoundBaseProvider.Instance.GetDataById(formulaId);
            tempStep = FB_ItemStepUpBaseProvider.Instance.GetDataById(formulaId);
            if (bIsAll)
            {
                if (tempBase != null)
                    newList.Add(formulaId);
                else if (tempStep != null)
                    newList.Add(formulaId);
            }
            else
            {
                if (tempBase != null)
                    newList.Add(formulaId);
                else if (tempStep != null)
                {
                    if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 215))
                    {
                        newList.Add(formulaId);
                    }
                }
            }
        }
        return newList;
    }
    /// <summary>
    ///     填充子列表
    /// </summary>
    /// <param name="lstItemId">获取子类型的数据</param>
    /// <param name="bIsMainBtnOnClick">该函数是否为主类型点击时调用的</param>
    void FillSubGrid(GuShenTypeItem guShenTypeItem, List<int> lstItemId, bool bIsMainBtnOnClick)
    {
        if (lstItemId == null || lstItemId.Count == 0)
            return;
        NGUITools.HideChildren(m_subGrid, itemRoot03, 0);
        GameObject subItemObj;
        if (guShenTypeItem.m_gushenType == GuShenTypeItem.GuShenType.Equip)
        {
            for (int i = 0; i < lstItemId.Count; i++)
            {
                subItemObj = NGUITools.GetChild(m_subGrid.gameObject, itemRoot03, m_prfbSubTableItem);
                // Equip rows take their titles from the step-up table, and Diamond rows from the
                // compound table.
                InitNormalSubGridItem(subItemObj, lstItemId[i], i, false, GuShenTypeItem.GuShenType.Equip);
            }
        }
        else if (guShenTypeItem.m_gushenType == GuShenTypeItem.GuShenType.Diamond)
        {
            for (int i = 0; i < lstItemId.Count; i++)
            {
                subItemObj = NGUITools.GetChild(m_subGrid.gameObject, itemRoot03, m_prfbSubTableItem);
                InitNormalSubGridItem(subItemObj, lstItemId[i], i, false, GuShenTypeItem.GuShenType.Diamond);
            }
        }
        m_subGrid.Reposition();
        if (bIsMainBtnOnClick && m_subGrid.transform.childCount > 0)
        {
            GameObject firstObj = null;
            firstObj = m_subGrid.transform.GetChild(0).gameObject;

            SubTableItemOnClick(firstObj);
        }
        //如果主类型Item是选择的话，挤走其他的Type
        if (m_curMainTableItem.Selected)
            ShiftMainDiamondTypeItemPosit(m_curMainTableItem);
    }

    /// <summary>
    /// Formats a level for the unlock texts through Utils.GetLvlString.
    /// </summary>
    string GetTipsParam(int nLevel, bool bIsNeedPrefix)
    {
        return Utils.GetLvlString(nLevel, bIsNeedPrefix);
    }

    /// <summary>
    /// Activates and resets a sub row and routes its click through SubTabSound, so user clicks play
    /// a sound. The level shown for a locked row comes from the component's PinJie. FillSubGrid
    /// always passes false, so its rows show unlocked.
    /// </summary>
    void InitNormalSubGridItem(GameObject vGo, int lstItemId, int nIndex, bool bAbountToUnlock, GuShenTypeItem.GuShenType gushenType)
    {
        if (vGo == null)
            return;
        vGo.SetActive(true);
        UIEventListener.Get(vGo).onClick = SubTabSound;
        GuShenSubTableItem comp = CheckAndAddComp<GuShenSubTableItem>(vGo);
        comp.Selected = false;
        comp.Index = nIndex;
        comp.IsAboutToUnLock = bAbountToUnlock;
        comp.m_gushenType = gushenType;
        if (gushenType == GuShenTypeItem.GuShenType.Equip)
        {
            FB_ItemStepUpBase item = FB_ItemStepUpBaseProvider.Instance.GetDataById(lstItemId);
            if (item != null)
                comp.SetName(item.Name);
        }
        else if (gushenType == GuShenTypeItem.GuShenType.Diamond)
        {
            var item = FB_ItemCompoundBaseProvider.Instance.GetDataById(lstItemId);
            if (item != null)
                comp.SetName(item.Name);
        }
        CommonInitLevelItem(comp, comp.PinJie, bAbountToUnlock);
    }

    /// <summary>
    ///     通用初始化函数，当前填充锁状态与等级子按钮使用
    /// </summary>
    /// <param name="vLvlItem"></param>
    /// <param name="nLevel"></param>
    /// <param name="bAbountToUnlock"></param>
    void CommonInitLevelItem(GuShenSubTableItem vLvlItem, int nLevel, bool bAbountToUnlock)
    {
        if (bAbountToUnlock)
        {
            vLvlItem.m_unSelectedNameLabel.transform.localPosition = new Vector3(0, 12);
            vLvlItem.m_unlockLevelLabel.gameObject.SetActive(true);
            string tipsParam = GetTipsParam(nLevel, false);
            vLvlItem.m_unlockLevelLabel.text = StrDictionary.GetClientDictionaryString(1561, tipsParam);
            if (nLevel > OPEN_GOLD_EQUIP_LEVEL)
            {
                vLvlItem.m_dianFengIcon.gameObject.SetActive(true);
                vLvlItem.m_unlockLevelLabel.transform.localPosition = new Vector3(13, -15);
            }
            else
            {
                vLvlItem.m_dianFengIcon.gameObject.SetActive(false);
                vLvlItem.m_unlockLevelLabel.transform.localPosition = new Vector3(0, -15);
            }
            vLvlItem.m_lockIcon.SetActive(true);
        }
        else
        {
            vLvlItem.m_unSelectedNameLabel.transform.localPosition = Vector3.zero;
            vLvlItem.m_unlockLevelLabel.gameObject.SetActive(false);
            vLvlItem.m_lockIcon.SetActive(false);
        }
    }

    /// <summary>
    /// Marks the new sub row as current and clears every compound effect and the coroutine, as Init
    /// does. This keeps a result effect from the previous entry from staying on screen.
    /// </summary>
    void SetSubSelctedItem(GameObject vGo)
    {
        m_curSubTableItem = CheckAndAddComp<GuShenSubTableItem>(vGo);
        m_curSubTableItem.Selected = true;

        //移除合成特效
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME4);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME5);
        if (PlayEffectEndCor != null)
            StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
        m_CZEffectRoot.SetActive(true);
    }
    #endregion

    #region 装备槽位置
    /// <summary>
    /// Slots 1 to 3 are always emptied. Slots 4 and 5 become Empty for a gold formula and Lock
    /// otherwise. Because SetRightInfo calls this on every redraw, placed items are dropped each
    /// time the view refreshes.
    /// </summary>
    void ClearRightEquipInfo(bool bIsGold)
    {
        m_equipItemInfo_1.SetSate(GuShenEquipItemInfo.EState.Empty, null);
        m_equipItemInfo_2.SetSate(GuShenEquipItemInfo.EState.Empty, null);
        m_equipItemInfo_3.SetSate(GuShenEquipItemInfo.EState.Empty, null);

        if (bIsGold)
        {
            m_equipItemInfo_4.SetSate(GuShenEquipItemInfo.EState.Empty, null);
            m_equipItemInfo_5.SetSate(GuShenEquipItemInfo.EState.Empty, null);
        }
        else
        {
            m_equipItemInfo_4.SetSate(GuShenEquipItemInfo.EState.Lock, null);
            m_equipItemInfo_5.SetSate(GuShenEquipItemInfo.EState.Lock, null);
        }
    }

    /// <summary>
    /// 获取已放入装备槽的数量
    /// </summary>
    /// <returns></returns>
    int GetPutInEquipCount()
    {
        int putInCount = 0;
        if (m_equipItemInfo_1.m_CItem != null)
            putInCount += 1;
        if (m_equipItemInfo_2.m_CItem != null)
            putInCount += 1;
        if (m_equipItemInfo_3.m_CItem != null)
            putInCount += 1;
        if (m_equipItemInfo_4.m_CItem != null)
            putInCount += 1;
        if (m_equipItemInfo_5.m_CItem != null)
            putInCount += 1;
        return putInCount;
    }

    /// <summary>
    /// Compares the given unit by reference with each slot's item. It returns true as soon as any
    /// slot matches.
    /// </summary>
    public bool IsThisEquipInSlot(Shark.SMDOldGodItemUnit vCItem)
    {
        if (vCItem == this.m_equipItemInfo_1.m_CItem)
            return true;
        if (vCItem == this.m_equipItemInfo_2.m_CItem)
            return true;
        if (vCItem == this.m_equipItemInfo_3.m_CItem)
            return true;
        if (vCItem == this.m_equipItemInfo_4.m_CItem)
            return true;
        if (vCItem == this.m_equipItemInfo_5.m_CItem)
            return true;
        return false;
    }
    /// <summary>
    /// 成功率更新
    /// </summary>
    public void UpdateRate()
    {
        if (!m_bottomInfoContainer.activeSelf)
            m_bottomInfoContainer.SetActive(true);
        StringBuilder sb = new StringBuilder();
        int putInCount = GetPutInEquipCount();
        sb.Append(StrDictionary.GetClientDictionaryString(1667063));
        m_rate = 0;
        if (putInCount < 3)
            m_rate = 0;
        else
            m_rate = FUN_OPEN_LEVEL;

        sb.Append(m_rate);
        sb.Append("%");

        m_successfulLabel.text = sb.ToString();
        sb = null;
    }
    #endregion

    #region 显示合成的情况
    /// <summary>
    /// Also runs on Event_UpdateCompoundMaterial. It returns early, leaving bEnough unchanged,
    /// until a sub item, target and formula exist. If requirement 0 has id or count -1, the left
    /// slot becomes a lock and bEnough is true. Otherwise the left slot shows the backpack count
    /// against the need. For example, 3 owned of 5 needed sets bEnough false, and the compound
    /// button then shows tip 1539.
    /// </summary>
    void UpdateMaterial()
    {
        if (m_curSubTableItem == null)
        {
            return;
        }
        if (m_targetCommonItem == null)
        {
            return;
        }
        if (m_targetComBase == null)
        {
            return;
        }
        if (m_targetComBase.GetRequireIDList(0) == -1 || m_targetComBase.GetRequireNumList(0) == -1)
        {
            m_leftItemCtrl_1.gameObject.SetActive(false);
            m_leftLock_1.gameObject.SetActive(true);
            bEnough = true;
            return;
        }
        else
        {
            m_leftItemCtrl_1.gameObject.SetActive(true);
            m_leftLock_1.gameObject.SetActive(false);
        }

        int ownCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_targetComBase.GetRequireIDList(0));
        Games.Item.CItem temp = null;
        // A fresh CItem carries only the id and the owned count, so the slot can show the number
        // held against the need set just above.
        temp = new Games.Item.CItem();
        temp.ItemId = m_targetComBase.GetRequireIDList(0);
        temp.ItemCount = ownCount;
        m_leftItemCtrl_1.SetNeedCount(m_targetComBase.GetRequireNumList(0));
        m_leftItemCtrl_1.ChangeItem(temp, equipLeftItemBitNum);
        m_leftItemCtrl_1.SetBtnOnClickNoneBtn();
        m_leftItemCtrl_1.SetShowGetWay(true);
        m_leftItemCtrl_1.SetMask(false);
        bEnough = (ownCount >= m_targetComBase.GetRequireNumList(0));
    }
    /// <summary>
    /// 显示右侧compoundPanel
    /// </summary>
    void SetRightInfo(FB_OldGodItemBase vItemBase)
    {
        m_bIsGoldEquip = GetRequiredNum() > 3 ? true : false;
        UpdateMaterial();

        ClearRightEquipInfo(m_bIsGoldEquip);
        UpdateRate();
        SyncAllBreathing();
        SetComBtnLabel();
        SetBtnState(true);
        SetTargetCtrlState(true);
        if (vItemBase != null)
        {
            m_tgtItemCtrl.ChangeItem(vItemBase.Id);
            UIButton itemButton = m_tgtItemCtrl.transform.GetComponent<UIButton>();
            if (itemButton != null)
            {
                itemButton.onClick.Clear();
                itemButton.onClick.Add(new EventDelegate(m_tgtItemCtrl.OnBtnOnClick));
            }
            // Read after ChangeItem so the tips get the unit of the item just shown.
            m_Unit = m_tgtItemCtrl.ItemUnit;
            targetItemName.text = Utils.GetFellowNameColor(vItemBase.Quality) + vItemBase.Name;
            equipTips.InitGuShenEquip(m_Unit);
        }
    }

    /// <summary>
    /// Switches the buttons and target controls to diamond mode and shows the target diamond's
    /// tips. It then refills the materials through InitEquipStepUpScrollView. SubTableItemOnClick
    /// has already run that method once, to find m_targetDiaItem, before calling this.
    /// </summary>
    void SetDiaRightInfo(FB_OldGodDiamondBase vItemBase)
    {
        SetBtnState(false);
        SetTargetCtrlState(false);


        if (vItemBase != null)
        {
            m_DiaTargetCtrl.ChangeItem(vItemBase.ID, false);
            UIButton itemButton = m_DiaTargetCtrl.transform.GetComponent<UIButton>();
            if (itemButton != null)
            {
                itemButton.onClick.Clear();
                itemButton.onClick.Add(new EventDelegate(m_DiaTargetCtrl.OnBtnOnClick));
            }
            m_DiaUnit = m_DiaTargetCtrl.ItemUnit;
            targetItemName.text = Utils.GetFellowNameColor(vItemBase.Quality) + vItemBase.Name;
            equipTips.InitGuShenDiaBaseAttr(vItemBase.ID);
        }
        InitEquipStepUpScrollView();
    }

    /// <summary>
    /// Equip mode shows the compound and one-key buttons. Diamond mode shows the One and All
    /// buttons instead.
    /// </summary>
    void SetBtnState(bool IsEquip)
    {
        m_CompoundBtn.gameObject.SetActive(IsEquip);
        m_OneKeyInputBtn.gameObject.SetActive(IsEquip);
        m_OneBtn.gameObject.SetActive(!IsEquip);
        m_AllBtn.gameObject.SetActive(!IsEquip);
    }

    /// <summary>
    /// Diamond mode also hides slots 1, 3 and 4. Slots 2 and 5 stay visible because they show
    /// diamond requirements 1 and 2.
    /// </summary>
    void SetTargetCtrlState(bool IsEquip)
    {
        m_tgtItemCtrl.gameObject.SetActive(IsEquip);
        m_DiaTargetCtrl.gameObject.SetActive(!IsEquip);
        m_equipItemInfo_1.gameObject.SetActive(IsEquip);
        m_equipItemInfo_4.gameObject.SetActive(IsEquip);
        m_equipItemInfo_3.gameObject.SetActive(IsEquip);
    }

    /// <summary>
    /// 获取将强装备所需砾神数量 
    /// </summary>
    /// <returns></returns>
    int GetRequiredNum()
    {
        int count = 0;
        if (m_targetComBase != null)
        {
            for (int i = 1; i < m_targetComBase.RequireNumListLength - 1; i++)
            {
                if (m_targetComBase.GetRequireNumList(i) != -1)
                    count += m_targetComBase.GetRequireNumList(i);
            }
        }

        return count;
    }

    /// <summary>
    /// Equip mode raises the label and shows the cost taken from the sub row's formula. The cost
    /// label uses the dictionary 3712 color when the player's YuanBao is below the cost, and
    /// "[39a947ff]" otherwise. Diamond mode centers the label and hides the cost.
    /// </summary>
    void SetComBtnLabel()
    {
        if (m_curSubTableItem.m_gushenType == GuShenTypeItem.GuShenType.Equip)
        {
            m_ComBtnLabel.transform.localPosition = new Vector3(0, 9);
            m_ComBtnMoney.transform.localPosition = new Vector3(-17, -12);
            m_ComBtnMoney.SetActive(true);
            if (m_curSubTableItem != null && m_curSubTableItem.m_itemCompoundBase != null)
            {
                int needMoney = m_curSubTableItem.m_itemCompoundBase.CostValue;
                m_ComMoneyLabel.text = needMoney.ToString();
                if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() < needMoney)
                {
                    UIManager.SetLabelColor(m_ComMoneyLabel, "[" + StrDictionary.GetClientDictionaryString(3712) + "]");
                }
                else
                    UIManager.SetLabelColor(m_ComMoneyLabel, "[39a947ff]");
            }
        }
        else
        {
            m_ComBtnLabel.transform.localPosition = new Vector3(0, 0);
            m_ComBtnMoney.SetActive(false);
        }
    }

    /// <summary>
    /// Needs a target diamond (tip 1542) and enough materials (tip 1539), then requests a single
    /// compound.
    /// </summary>
    void OneBtnOnclick()
    {
        if (m_targetDiaItem == null)
        {
            MessageTipManager.ShowTips(1542);
            return;
        }
        if (!bDiaEnough)
        {
            MessageTipManager.ShowTips(1539);
            return;
        }

        m_isAllCompound = false;
        ConfirmCompound();
    }

    /// <summary>
    /// Same checks as OneBtnOnclick, but the request asks for IsAll.
    /// </summary>
    void AllBtnOnclick()
    {
        if (m_targetDiaItem == null)
        {
            MessageTipManager.ShowTips(1542);
            return;
        }
        if (!bDiaEnough)
        {
            MessageTipManager.ShowTips(1539);
            return;
        }
        m_isAllCompound = true;
        ConfirmCompound();
    }

    /// <summary>
    /// Sends the formula saved by InitEquipStepUpScrollView, so a diamond sub item must have been
    /// selected first.
    /// </summary>
    void ConfirmCompound()
    {
        CG_OldGodDiamondCompound_Ask ask = new CG_OldGodDiamondCompound_Ask();
        ask.FormulaId = m_targetDiaComBase.ID;
        ask.IsAll = m_isAllCompound;
        NetworkSystem.Instance.SendMessage(ask);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22032);
    }
    /// <summary>
    /// 填充砾神宝石合成材料
    /// </summary>
    void InitEquipStepUpScrollView()
    {
        int index;
        index = m_curSubTableItem.Index;
        if (m_curSubTableItem.m_gushenType == GuShenTypeItem.GuShenType.Diamond)
        {
            var vItemCompoundBase = FB_ItemCompoundBaseProvider.Instance.GetDataById(m_curMainTableItem.m_itemCompoundType.GetCompoundIDList(index));
            if (vItemCompoundBase != null)
            {
                bDiaEnough = true;
                for (int i = 0; i < vItemCompoundBase.RequireIDListLength; i++)
                {
                    m_leftItemCtrl_1.gameObject.SetActive(vItemCompoundBase.GetRequireIDList(0) != -1);
                    m_leftLock_1.gameObject.SetActive(vItemCompoundBase.GetRequireIDList(0) == -1);
                    if (vItemCompoundBase.GetRequireIDList(i) != -1)
                    {
                        if (i == 0)
                        {
                            int ownCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vItemCompoundBase.GetRequireIDList(0));
                            Games.Item.CItem temp = new Games.Item.CItem();
                            temp.ItemId = vItemCompoundBase.GetRequireIDList(0);
                            temp.ItemCount = ownCount;
                            m_leftItemCtrl_1.ChangeItem(temp, equipLeftItemBitNum);
                            m_leftItemCtrl_1.SetNeedCount(vItemCompoundBase.GetRequireNumList(0));
                            m_leftItemCtrl_1.SetBtnOnClickNoneBtn();
                            m_leftItemCtrl_1.SetShowGetWay(true);
                            m_leftItemCtrl_1.SetMask(false);
                        }
                        else
                        {
                            Transform diamondItemTrans = m_GuShenDiaArray[i]?.transform.Find("GuShenDiamondItem");
                            GuShenDiamondItemCtrl temp = CheckAndAddComp<GuShenDiamondItemCtrl>(diamondItemTrans?.gameObject);
                            temp.ChangeItem(vItemCompoundBase.GetRequireIDList(i), false);
                            temp.SetItemNum(vItemCompoundBase.GetRequireIDList(i), vItemCompoundBase.GetRequireNumList(i));
                        }

                    }

                    // While requirement 0 is set, each pass checks the backpack count of
                    // requirement 0. When it is not set, each pass checks the diamond count of
                    // requirement i from GuShenData.
                    if (vItemCompoundBase.GetRequireIDList(0) != -1)
                    {
                        var count = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vItemCompoundBase.GetRequireIDList(0));
                        bDiaEnough &= count >= vItemCompoundBase.GetRequireNumList(0);
                    }
                    else
                    {
                        var count = GameManager.gameManager.PlayerDataPool.GuShenData.GetItemCountByDiamondId(vItemCompoundBase.GetRequireIDList(i));
                        bDiaEnough &= count >= vItemCompoundBase.GetRequireNumList(i);
                    }
                    SetDiaItemCtrl(vItemCompoundBase.GetRequireIDList(i), i);
                }
                m_targetDiaComBase = vItemCompoundBase;
                var dataItem = FB_OldGodDiamondBaseProvider.Instance.GetDataById(vItemCompoundBase.CompoundID);
                if (dataItem != null)
                    m_targetDiaItem = dataItem;
            }
        }
    }

    /// <summary>
    /// Sends requirement 1 to slot 2 and requirement 2 to slot 5. Any other index is ignored.
    /// </summary>
    void SetDiaItemCtrl(int id, int i)
    {
        GuShenEquipItemInfo componet = null;
        if (i == 1)
        {
            componet = m_equipItemInfo_2;
        }
        else if (i == 2)
        {
            componet = m_equipItemInfo_5;
        }
        else
        {
            return;
        }
        componet.SetDiamItemCtrl(id);
    }

    /// <summary>
    /// Same target setup as EquipPointTableItemOnClick, except it leaves m_equipPoint unchanged.
    /// </summary>
    void ItemStepUpTableItemOnClick(GameObject vGo)
    {
        if (vGo == null)
            return;
        GuShenEquipPointTableItem comp = CheckAndAddComp<GuShenEquipPointTableItem>(vGo);

        m_targetItemId = comp.m_guShenItem.Id;
        m_targetCommonItem = comp.m_guShenItem;
        m_targetComBase = comp.m_ComBase;
        SetRightPanelState(ERightPanelState.Compound);

        SetRightInfo(m_targetCommonItem);
    }


    /// <summary>
    /// User clicks play the sound here. The automatic first-row selection in FillSubGrid calls
    /// SubTableItemOnClick directly, so it stays silent.
    /// </summary>
    void SubTabSound(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        SubTableItemOnClick(go);
    }

    /// <summary>
    /// Resets the bind-message flag on every click. A row about to unlock shows tip 1562 with its
    /// LevelVisible and changes nothing else. Otherwise it moves the selection and clears effects.
    /// An Equip row then opens the point list, and a Diamond row goes straight to the compound view
    /// with its recipe.
    /// </summary>
    void SubTableItemOnClick(GameObject vGo)
    {
        if (vGo == null)
            return;
        GameManager.gameManager.PlayerDataPool.IsAreadyShowedBindMessageOnEquipCompound = false;
        GuShenSubTableItem curItem = CheckAndAddComp<GuShenSubTableItem>(vGo);
        if (curItem == null)
            return;
        if (curItem.IsAboutToUnLock)
        {
            int level = 0;
            level = curItem.m_itemCompoundBase.LevelVisible;
            string tipsParam = GetTipsParam(level, true);
            MessageTipManager.ShowTips(1562, tipsParam);
            return;
        }
        if (m_curSubTableItem != null && m_curSubTableItem.Selected)
        {
            m_curSubTableItem.Selected = false;
        }
        SetSubSelctedItem(vGo);
        if (curItem.m_gushenType == GuShenTypeItem.GuShenType.Equip)
        {
            SetRightPanelState(ERightPanelState.SelectEquipPoint);
        }
        else if (curItem.m_gushenType == GuShenTypeItem.GuShenType.Diamond)
        {
            SetRightPanelState(ERightPanelState.Compound);
            InitEquipStepUpScrollView();
            SetDiaRightInfo(m_targetDiaItem);
        }
    }

    /// <summary>
    ///  一键装备
    /// </summary>
    public void OneKeyBtnOnClick()
    {
        int target = 3;
        if (GetPutInEquipCount() >= target)
        {
            MessageTipManager.ShowTips(1697);
            return;
        }

        List<SMDOldGodItemUnit> lstItem = SelectGuShenEquipListPanel.GetEquipList(this);
        if (lstItem.Count == 0)
        {
            MessageTipManager.ShowTips(1545);
            return;
        }
        int i = 0;
        if (m_equipItemInfo_1.GetState() == GuShenEquipItemInfo.EState.Empty)
            m_equipItemInfo_1.SetSate(GuShenEquipItemInfo.EState.Item, lstItem[i++]);
        if (i < lstItem.Count && m_equipItemInfo_2.GetState() == GuShenEquipItemInfo.EState.Empty)
            m_equipItemInfo_2.SetSate(GuShenEquipItemInfo.EState.Item, lstItem[i++]);
        if (i < lstItem.Count && m_equipItemInfo_3.GetState() == GuShenEquipItemInfo.EState.Empty)
            m_equipItemInfo_3.SetSate(GuShenEquipItemInfo.EState.Item, lstItem[i++]);
        UpdateRate();
        SyncAllBreathing();
    }
    #endregion

    /// <summary>
    ///     进行图标的同步
    /// </summary>
    public void SyncAllBreathing()
    {
        m_equipItemInfo_1.SyncBreathing();
        m_equipItemInfo_2.SyncBreathing();
        m_equipItemInfo_3.SyncBreathing();
        m_equipItemInfo_4.SyncBreathing();
        m_equipItemInfo_5.SyncBreathing();
    }

    /// <summary>
    /// 合成切换刷新
    /// </summary>
    void UpdateCompoundResult()
    {
        SetRightInfo(m_targetCommonItem);
        EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME1, m_effectContainer, 0, COMPOUND_EFFECT_NAME1, 2700);
        //播放期间暂时屏蔽特效
        m_CZEffectRoot.SetActive(false);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME4);
        if (PlayEffectEndCor != null)
            StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
        EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME4, m_effectContainer, 0, COMPOUND_EFFECT_NAME4, 1666);
        PlayEffectEndCor = StartCoroutineManager.inst.StartCoroutine(WaitForNormalCZEffect());

        GameManager.gameManager.SoundManager.PlaySoundEffect(22032);
    }

    /// <summary>
    /// Diamond version of UpdateCompoundResult, running on Event_UpdateGuShenDiamondCompound. It
    /// redraws through SetDiaRightInfo, which recomputes bDiaEnough from the new counts.
    /// </summary>
    void UpdateDiaCompoundResult()
    {
        SetDiaRightInfo(m_targetDiaItem);
        EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME1, m_effectContainer, 0, COMPOUND_EFFECT_NAME1, 2700);
        //播放期间暂时屏蔽特效
        m_CZEffectRoot.SetActive(false);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME4);
        if (PlayEffectEndCor != null)
            StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
        EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME4, m_effectContainer, 0, COMPOUND_EFFECT_NAME4, 1666);
        PlayEffectEndCor = StartCoroutineManager.inst.StartCoroutine(WaitForNormalCZEffect());

        GameManager.gameManager.SoundManager.PlaySoundEffect(22032);
    }

    /// <summary>
    /// Waits 1.666 seconds, then shows the effect root again.
    /// </summary>
    public System.Collections.IEnumerator WaitForNormalCZEffect()
    {
        yield return new WaitForSeconds(1.666f);
        m_CZEffectRoot.SetActive(true);
    }

    /// <summary>
    /// 合成按钮点击
    /// </summary>
    public void CompoundBtnOnClick()
    {
        if (m_targetCommonItem == null)
        {
            MessageTipManager.ShowTips(1542);
            return;
        }

        if (!bEnough)
        {
            MessageTipManager.ShowTips(1539);
            return;
        }
        int target = 3; // 所需装备数量
        if (GetPutInEquipCount() < target)
        {
            MessageTipManager.ShowTips(1539);
            return;
        }
        CG_OldGodItemCompound_Ask ask = new CG_OldGodItemCompound_Ask();
        ask.FormulaId = m_targetComBase.ID;

        if (m_equipItemInfo_1.m_CItem != null)
            ask.GuidList.Add(m_equipItemInfo_1.m_CItem.Guid);
        if (m_equipItemInfo_2.m_CItem != null)
            ask.GuidList.Add(m_equipItemInfo_2.m_CItem.Guid);
        if (m_equipItemInfo_3.m_CItem != null)
            ask.GuidList.Add(m_equipItemInfo_3.m_CItem.Guid);

        NetworkSystem.Instance.SendMessage(ask);
    }
    #region 显示隐藏
    /// <summary>
    /// Registers the three result and material handlers. Awake also calls this directly.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateGuShenEquipCompound, UpdateCompoundResult);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateGuShenDiamondCompound, UpdateDiaCompoundResult);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateCompoundMaterial, UpdateMaterial);
    }

    /// <summary>
    /// Removes the handlers and all five effect groups and stops the coroutine. It leaves the
    /// effect root as it is; Init and SetSubSelctedItem show it again.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateGuShenEquipCompound, UpdateCompoundResult);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateGuShenDiamondCompound, UpdateDiaCompoundResult);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateCompoundMaterial, UpdateMaterial);
        //移除合成特效
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME4);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME5);
        if (PlayEffectEndCor != null)
            StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
    }

    /// <summary>
    /// Reuses OnDisable to drop the handlers and effects when the panel is destroyed.
    /// </summary>
    public override void OnDestroy()
    {
        this.OnDisable();
    }
    #endregion
}
