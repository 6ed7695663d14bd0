/*
 * Runs the war pet equipment compound screen: a left list of compound types that expand into
 * target equipment entries, and a right panel where equipment is placed and material counts and a
 * success rate are shown. Awake binds UI nodes by index and wires the buttons, then Init builds
 * the list and auto-selects the first type, whose first sub entry becomes the target through
 * SubTableItemOnClick and SetRightInfo. Slots are filled one at a time through a selection tip or
 * all at once by the one-key button, and UpdateRate turns the filled count into 0% or 100%. The
 * compound button checks target, materials and slot count before ConfirmCompound sends the
 * request, and the reply arrives as an event handled by UpdateCompoundResult. The target item,
 * required slot count, single-material flag and shortage flag are shared state set on selection
 * and read by the button handlers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Shark;
using Games.LogicObj;
using Games.GlobeDefine;
using Games.Item;
using Games;
using System.Text;
using Games.Pets;
using System.Collections;
/// <summary>
/// 战宠装备主界面，对应战宠TIPS里的 【合成类型】 （合成）
/// </summary>
public class WarPetEquipCompoundPanel : ComponentBase
{
    /// <summary>
    /// Vertical gap between a type entry and the sub list shown beneath it; MainTableItemOnClick
    /// adds it to the entry's local position.
    /// </summary>
    private int m_yOffset = -76;
    #region 属性定义

    /// <summary>
    /// 战宠数据缓存
    /// </summary>
    private WarPetData WarPetData
    {
        // Read through on each access, so it reflects the current pool's war pet data;
        // CheckSelectItem uses its CurrentItemId as the index of the type entry to open.
        get { return GameManager.gameManager.PlayerDataPool.WarPetData; }
    }

    /// <summary>
    /// 右侧面板显示状态
    /// </summary>
    private enum ERightPanelState
    {
        //空白显示
        Empty = 0,
        //合成显示
        Compound
    }

    //合成成功率
    private int m_rate;

    //列表自动选中
    private ScrollviewItemFit m_autoSelect;

    //功能开启等级
    private const int FUN_OPEN_LEVEL = 330;

    /// <summary>
    /// Each name is also the group key given to RemoveByGroupName. NAME1 is created on success,
    /// NAME2 for each material when sending, NAME3 on failure, and NAME4 on success alongside the
    /// timed coroutine.
    /// </summary>
    private string COMPOUND_EFFECT_NAME1 = "WSUIeffect/WS_UI_hecheng_02";
    private string COMPOUND_EFFECT_NAME2 = "WSUIeffect/WS_UI_hecheng_01";
    private string COMPOUND_EFFECT_NAME3 = "WSUIeffect/WS_UI_hecheng_shibai_01";
    private string COMPOUND_EFFECT_NAME4 = "WSUIeffect/WS_UI_hecheng_03";

    /// <summary>
    /// Value from Utils for 1609, passed to each ChangeItem call on the material controls; -1 until
    /// SetAttributes runs.
    /// </summary>
    private int m_BitNum = -1;

    /// <summary>
    /// Strengthen level cap, read in Awake from client config row 9500;
    /// GetPutInEquipStrengthenAllLevel walks at most this many level rows and clamps its result to
    /// it.
    /// </summary>
    private int m_StrengthenMaxLevel = -1;
    /// <summary>
    /// Equipment slots the target needs: SubTableItemOnClick sets 2 for quality above 4, otherwise
    /// 3. It decides whether slot 3 is Empty or Lock, the threshold in UpdateRate and
    /// CompoundBtnOnClick, and whether slot 3's item is sent.
    /// </summary>
    private int m_curNeedEquipNum = 3;  //合成所需装备材料数

    #endregion

    #region UI

    // 合成成功率提示
    public UILabel m_successfulLabel;
    // 装备合成首件原材料格子1
    public UIItemCtrl m_leftItemCtrl_1;
    // 装备合成首件原材料格子2
    public UIItemCtrl m_leftItemCtrl_2;
    // 装备合成成品
    public CombatPetItemCtrl m_tgtItemCtrl;
    // 装备合成首件原材料格子1合成类型未开启
    public GameObject m_leftLock_1;
    // 装备合成首件原材料格子2合成类型未开启
    public GameObject m_leftLock_2;
    // 类型预制
    public GameObject m_prfbMainTableItem;
    // 子类型预制
    public GameObject m_prfbSubTableItem;
    // 特效容器
    public GameObject m_effectContainer;
    // 特效容器2
    private GameObject m_effectContainer2;
    // 特效容器3
    private GameObject m_effectContainer3;
    // 特效容器4
    private GameObject m_effectContainer4;
    // 特效容器5
    private GameObject m_effectContainer5;
    // 底部信息容器面板
    public GameObject m_bottomInfoContainer;
    // 合成界面
    public GameObject m_compoundPanel;
    // 背景界面
    public GameObject m_emptyPanel;
    // 装备信息1
    public WarPetEquipItemInfo m_equipItemInfo_1;
    // 装备信息2
    public WarPetEquipItemInfo m_equipItemInfo_2;
    // 装备信息3
    public WarPetEquipItemInfo m_equipItemInfo_3;
    // 当前选中类型
    private PetEquipTypeItem m_curMainTableItem;
    // 当前选中的子类型
    private PetEquipSubTableItem m_curSubTableItem;
    // 拖动效果的滚动条
    public UIScrollView m_newScrollView;
    // 类型列表容器
    public UIGrid m_mainGrid;
    // 子类型列表容器
    public UIGrid m_subGrid;
    // 类型Item根节点
    private GameObject itemRoot01;
    // 子类型Item根节点
    private GameObject itemRoot02;
    // Tips显示
    private EquipTipsUILogic equipTips;
    // tip里需要的装备名字
    private UILabel targetItemName;
    // UITable排列组件
    private UITable tipsTabel;
    #endregion


    #region Data

    //物品合成类型列表
    private List<FB_ItemCompoundType> m_itemCompoundTypeList;
    //背包类
    private CItemContainer m_backPack;
    //是否有原材料不足
    private bool m_bIsMaterialShortage;
    //宝石信息存储类
    private InlayData m_inlayData;
    //要合成的装备特效类型
    private int m_equipPoint;
    //要合成的装备
    private int m_targetItemId;
    //要合成的装备-
    public FB_WarPetEquip m_targetCommonItem;
    //是否为橙色以上装备
    private bool m_bIsAboveOrangeEquip;
    //玩家角色属性
    private BaseAttr m_mainPlayerAttr;
    /// <summary>
    /// 该功能开放时的玩家等级
    /// </summary>
    private const int OPEN_GOLD_EQUIP_LEVEL = 350;
    #endregion

    /// <summary>
    /// Binds the UI first; the scroll view position captured next is the base that InitScrollView
    /// and CheckExpand spring to. OnEnable is then called directly so the result and material
    /// events are registered and CheckSelectItem runs once.
    /// </summary>
    public override void Awake()
    {
        SetAttributes();
        m_orgScrollViewPos = m_newScrollView.transform.localPosition;

        //调用自己的OnEnable方法
        OnEnable();
        m_StrengthenMaxLevel = FB_ClientConfigProvider.Instance.GetDataById(9500).Param;
    }

    /// <summary>
    /// 设置UI组件对象关联的GameObject
    /// </summary>
    private void SetAttributes()
    {
        // Computed once here and reused for every material control refresh.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(1609);

        //获取配置映射的节点
        AttributeList allList = GetAttrList();

        // Each index below must match the node order of the configured attribute list; a shifted
        // index binds the wrong node or returns no component.
        m_successfulLabel = allList.m_lstGameObj[0].GetComponent<UILabel>();
        m_leftItemCtrl_1 = CheckAndAddComp<UIItemCtrl>(allList.m_lstGameObj[1]);
        m_tgtItemCtrl = CheckAndAddComp<CombatPetItemCtrl>(allList.m_lstGameObj[2]);
        m_leftLock_1 = allList.m_lstGameObj[3];
        m_prfbMainTableItem = allList.m_lstGameObj[6];
        m_prfbSubTableItem = allList.m_lstGameObj[7];
        m_effectContainer = allList.m_lstGameObj[8];
        m_bottomInfoContainer = allList.m_lstGameObj[9];
        m_compoundPanel = allList.m_lstGameObj[10];
        m_emptyPanel = allList.m_lstGameObj[11];
        m_equipItemInfo_1 = CheckAndAddComp<WarPetEquipItemInfo>(allList.m_lstGameObj[14]);
        m_equipItemInfo_2 = CheckAndAddComp<WarPetEquipItemInfo>(allList.m_lstGameObj[15]);
        m_equipItemInfo_3 = CheckAndAddComp<WarPetEquipItemInfo>(allList.m_lstGameObj[31]);

        m_newScrollView = allList.m_lstGameObj[16].GetComponent<UIScrollView>();
        m_mainGrid = allList.m_lstGameObj[17].GetComponent<UIGrid>();
        m_subGrid = allList.m_lstGameObj[18].GetComponent<UIGrid>();

        equipTips = CheckAndAddComp<EquipTipsUILogic>(allList.m_lstGameObj[22]);
        targetItemName = allList.m_lstGameObj[23].GetComponent<UILabel>();
        tipsTabel = allList.m_lstGameObj[24].GetComponent<UITable>();

        m_effectContainer2 = allList.m_lstGameObj[25];
        m_effectContainer3 = allList.m_lstGameObj[26];

        m_effectContainer4 = allList.m_lstGameObj[27];
        m_effectContainer5 = allList.m_lstGameObj[28];

        m_leftItemCtrl_2 = CheckAndAddComp<UIItemCtrl>(allList.m_lstGameObj[29]);
        m_leftLock_2 = allList.m_lstGameObj[30];

        // The buttons at indices 19, 20 and 21 are compound, one-key fill and help.
        allList.m_lstGameObj[19].GetComponent<UIButton>().onClick.Add(new EventDelegate(CompoundBtnOnClick)); //合成
        allList.m_lstGameObj[20].GetComponent<UIButton>().onClick.Add(new EventDelegate(OneKeyBtnOnClick)); //一键加载
        allList.m_lstGameObj[21].GetComponent<UIButton>().onClick.Add(new EventDelegate(IntroBtnOnClick));     //说明

        // All three slots share one handler, which finds the slot from the clicked GameObject.
        UIEventListener.Get(m_equipItemInfo_1.gameObject).onClick = EquipItemInfoOnClick;
        UIEventListener.Get(m_equipItemInfo_2.gameObject).onClick = EquipItemInfoOnClick;
        UIEventListener.Get(m_equipItemInfo_3.gameObject).onClick = EquipItemInfoOnClick;

        // The prefabs get their item scripts here, before either list is built from them.
        CheckAndAddComp<PetEquipTypeItem>(m_prfbMainTableItem);
        CheckAndAddComp<PetEquipSubTableItem>(m_prfbSubTableItem);

        // Two empty nodes under this panel are passed to NGUITools.HideChildren and GetChild for
        // the type and sub lists; the null checks keep a repeated call from creating more.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(this.gameObject);
        }
    }
    //材料按钮
    private void EquipItemInfoOnClick(GameObject vGo)
    {
        if (vGo == null)
        {
            return;
        }
        var itemInfo = CheckAndAddComp<WarPetEquipItemInfo>(vGo);

        if (itemInfo == null)
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        // The sound plays for any slot click, but only a slot in Empty state opens the selection
        // tip with this panel and that slot; Item and Lock slots stop here.
        if (itemInfo.GetState() == WarPetEquipItemInfo.EState.Empty)
        {
            TipsManager.Instance.ShowSelectListTips(this, itemInfo);
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// 是否此装备已经放入某个插槽
    /// </summary>
    /// <param name="vCItem"></param>
    /// <returns></returns>
    public bool IsThisEquipInSlot(SMDWarPetEquipData vCItem)
    {
        // True when the equipment already sits in any of the three slots.
        if (m_equipItemInfo_1.m_CItem == vCItem)
        {
            return true;
        }

        if (m_equipItemInfo_2.m_CItem == vCItem)
        {
            return true;
        }

        if (m_equipItemInfo_3.m_CItem == vCItem)
        {
            return true;
        }

        // Also true when its Component differs from the target's, so equipment for another
        // component is reported the same way as placed equipment; m_targetCommonItem must be set
        // before this runs.
        if (vCItem.Component != m_targetCommonItem.Component)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 右侧面板设置显示状态 由左侧套装“条目”选择操作后触发
    /// </summary>
    /// <param name="eState"></param>
    private void SetRightPanelState(ERightPanelState eState)
    {
        // Only two states; the Compound state is entered from SubTableItemOnClick.
        switch (eState)
        {
            case ERightPanelState.Empty:
                m_emptyPanel.SetActive(true);
                m_compoundPanel.SetActive(false);
                break;
            case ERightPanelState.Compound:
                m_emptyPanel.SetActive(false);
                m_compoundPanel.SetActive(true);
                break;
        }
    }
    /// <summary>
    /// 拼合物品ID
    /// </summary>
    /// <param name="nEquipPoint"></param>
    /// <param name="vEquipCompoundType"></param>
    /// <returns></returns>
    private int MakeItemId(int nEquipPoint, FB_EquipCompoundType vEquipCompoundType, int nPinJie)
    {
        // Builds a decimal id by concatenation: "11", MenPai and StarNum as one digit each, point
        // and grade as two digits, Quality as one digit. For MenPai 2, StarNum 3, point 5, grade
        // 10, Quality 4 the string is "112305104", parsed to 112305104. The D formats pad but
        // never cut, so a wider value adds digits, and Int32.Parse throws once the number passes
        // Int32.MaxValue.
        return Int32.Parse(string.Format("{0}{1:D1}{2:D1}{3:D2}{4:D2}{5:D1}", 11,
            vEquipCompoundType.MenPai, vEquipCompoundType.StarNum, nEquipPoint, nPinJie, vEquipCompoundType.Quality));
    }
    /// <summary>
    /// 初始化要合成的物品数据
    /// </summary>
    /// <param name="data"></param>
    public void Init(List<FB_ItemCompoundType> data)
    {
        // A null list leaves the panel's previous state untouched.
        if(data == null)
        {
            return;
        }
        m_itemCompoundTypeList = data;
        m_bIsMaterialShortage = false;
        // The bottom info stays hidden until UpdateRate shows it.
        m_bottomInfoContainer.SetActive(false);
        m_backPack = GameManager.gameManager.PlayerDataPool.BackPack;

        m_inlayData = GameManager.gameManager.PlayerDataPool.InlayData;

        //构建左侧列表
        InitScrollView();

        // Runs after the list is built with its first entry selected, so it can open the entry
        // stored in the war pet data.
        CheckSelectItem();
    }

    private void CheckSelectItem()
    {
        // A negative index becomes 0, so the check below always passes and entry 0 is the default;
        // after a click the index is set to -1, which the next call turns back to 0.
        if(WarPetData.CurrentItemId < 0)
        {
            WarPetData.CurrentItemId = 0;
        }

        if(WarPetData.CurrentItemId != -1)
        {
            // The index must be below the main grid's child count; with an empty grid, as when
            // OnEnable runs from Awake, nothing is clicked and the index is kept for later.
            if(WarPetData.CurrentItemId < m_mainGrid.transform.childCount)
            {
                Transform child = m_mainGrid.transform.GetChild(WarPetData.CurrentItemId);
                if(child != null)
                {
                    GameObject childObj = child.gameObject;
                    MainTableItemOnClick(childObj);
                    WarPetData.CurrentItemId = -1;
                }
            }
        }
    }

    /// <summary>
    /// 所用材料是否匹配
    /// </summary>
    /// <param name="vItemCompoundBase"></param>
    /// <param name="nItemId"></param>
    /// <returns></returns>
    private bool IsMaterialMatch(FB_ItemCompoundBase vItemCompoundBase, int nItemId)
    {
        // Linear scan of the compound row's required ids; true on the first match, false for an
        // empty list.
        for(int i = 0; i < vItemCompoundBase.RequireIDListLength; i++)
        {
            if(vItemCompoundBase.GetRequireIDList(i) == nItemId)
            {
                return true;
            }
        }

        return false;
    }

    //关联预览子类型个数
    private int GetSubItemCount(FB_EquipCompoundType vType)
    {
        // Always 3, whatever type is passed.
        return 3;
    }

    /// <summary>
    /// 初始化左侧滚动条，
    /// 构建左侧列表
    /// </summary>
    private void InitScrollView()
    {
        // Clearing both selections makes the coming MainTableItemOnClick take its "other entry"
        // path rather than a collapse or expand.
        m_curMainTableItem = null;
        m_curSubTableItem = null;
        // Both grids are cleared through HideChildren with their root nodes before GetChild
        // supplies entries for the rebuilt list.
        NGUITools.HideChildren(m_mainGrid, itemRoot01);
        NGUITools.HideChildren(m_subGrid, itemRoot02);
        //还原滚动位置
        SpringPanel.Begin(m_newScrollView.gameObject, m_orgScrollViewPos, 1000);
        //填充左侧“套装”列表
        GameObject curObj = null;
        // Remembers the first entry built, which is auto-clicked after layout; with an empty type
        // list nothing is selected and the right panel keeps its state.
        GameObject firstTypeItemGo = null;

        //重新填充数据
        for (int i = 0; i < m_itemCompoundTypeList.Count; i++)
        {
            FB_ItemCompoundType itemCompoundType = m_itemCompoundTypeList[i];
            curObj = NGUITools.GetChild(m_mainGrid.gameObject, itemRoot01, m_prfbMainTableItem);

            curObj.SetActive(true);
            // The entry's name and Index are its position in the type list; CheckExpand and
            // ShiftMainDiamondTypeItemPosit use Index as the child position in the main grid.
            curObj.name = i.ToString();
            PetEquipTypeItem typeItem = CheckAndAddComp<PetEquipTypeItem>(curObj);
            typeItem.Index = i;
            typeItem.Selected = false;
            typeItem.SetBgState(false);
            // IsSingle is set false for every entry, so each one owns an expandable sub list.
            typeItem.IsSingle = false;
            if (typeItem.IsSingle)
            {
                typeItem.m_arrow.SetActive(false);
            }
            typeItem.m_itemCompoundType = itemCompoundType;
            typeItem.SetName(itemCompoundType.Name);
            // Player clicks go through MainTabSound so the sound plays first; the clicks issued
            // from code in this class call MainTableItemOnClick directly and stay silent.
            UIEventListener.Get(curObj).onClick = MainTabSound;
            if (firstTypeItemGo == null)
            {
                firstTypeItemGo = curObj;
            }
        }
        // Relaid before the auto-click so the selected entry's position, used to place the sub
        // list, is final.
        m_mainGrid.Reposition();
        //左侧列表第一个默认选中
        if (firstTypeItemGo != null)
        {
            MainTableItemOnClick(firstTypeItemGo);
        }
    }

    /// <summary>
    /// 类型按钮事件
    /// </summary>
    /// <param name="vGo"></param>
    private void MainTableItemOnClick(GameObject vGo)
    {
        // Three cases: a click on the expanded current entry collapses it, a click on the
        // collapsed current entry expands it again with its existing sub list, and a click on any
        // other entry switches selection and rebuilds the sub list.
        if (vGo == null)
        {
            return;
        }

        //如果点击的是原先展开的那个, 现在就是需要折起来
        if (m_curMainTableItem != null && m_curMainTableItem.Selected && m_curMainTableItem.gameObject == vGo && !m_curMainTableItem.IsSingle)
        {
            //当前选中取消
            m_curMainTableItem.Selected = false;
            //重置背景图片
            m_curMainTableItem.SetBgState(true);  //设置大项‘选中’背景展示状态

            // Collapse keeps the entry current with its selected background; only the sub list is
            // hidden, and relaying the main grid moves later entries back up.
            m_subGrid.gameObject.SetActive(false);
            //关闭子类GameObject会影响显示宽高，需要Reposition()重新排列
            m_mainGrid.Reposition();
            return;
        }

        //如果点击的是原先折起的那个
        if (m_curMainTableItem != null && m_curMainTableItem.gameObject == vGo && !m_curMainTableItem.IsSingle)
        {
            //当前选中就是
            m_curMainTableItem.Selected = true;
            //重置背景图片
            m_curMainTableItem.SetBgState(true);  //’选中‘背景状态
            //把二级菜单展开
            m_subGrid.gameObject.SetActive(true);
            
            // Re-expansion reuses the sub entries already in the grid and the target already
            // chosen; only the entries below are pushed down again.
            ShiftMainDiamondTypeItemPosit(m_curMainTableItem, true);

            //检查吸附
            CheckExpand();
            return;
        }

        //如果还有之前选中的条目
        if (m_curMainTableItem != null)
        {
            // The previous entry loses its selection and background, and its sub list is hidden
            // before the list is rebuilt for the new entry.
            m_curMainTableItem.Selected = false;
            m_curMainTableItem.SetBgState(false);  //’选中‘背景状态
            //关闭已经展开的条目

            if (!m_curMainTableItem.IsSingle)
                m_subGrid.gameObject.SetActive(false) ;

        }

        //设置当前点击的条目为选中
        m_curMainTableItem = CheckAndAddComp<PetEquipTypeItem>(vGo);
        m_curMainTableItem.Selected = true;
        m_curMainTableItem.SetBgState(true);
        // Relaid before the sub list is placed, so the offset is taken from the entry's settled
        // position.
        m_mainGrid.Reposition();

        //单项无需显示子节点
        if (!m_curMainTableItem.IsSingle)
        {
            m_subGrid.gameObject.SetActive(true);
            // Example: an entry at y = -100 puts the sub list at y = -176 with m_yOffset of -76.
            m_subGrid.transform.localPosition = m_curMainTableItem.transform.localPosition + new Vector3(0, m_yOffset);

            List<int> lstItemId = GetMenuItemIdList(m_curMainTableItem);
            // true makes FillSubGrid click its first entry, which sets the target and fills the
            // right panel.
            FillSubGrid(lstItemId, true);
            CheckExpand();
        }
    }

    /// <summary>
    /// 可合成装备类型按钮点击音效
    /// </summary>
    /// <param name="go"></param>
    private void MainTabSound(GameObject go)
    {
        // Same sound id as the slot and sub entry clicks.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        MainTableItemOnClick(go);
    }
    /// <summary>
    /// 检查吸附
    /// </summary>
    private void CheckExpand()
    {
        // Only entries with Index 4 or more scroll. The offset is Index - 2 rows: for Index 5 the
        // view springs to its start position plus 3 × cellHeight on y, at strength 5.
        if (m_curMainTableItem != null && m_curMainTableItem.Index >= 4)
        {
            //展开的竖向长度
            int offset = m_curMainTableItem.Index - 3 + 1;
            //拖动回弹效果
            SpringPanel.Begin(m_newScrollView.gameObject, m_orgScrollViewPos + new Vector3(0, offset * m_mainGrid.cellHeight), 5);
        }
    }
    /// <summary>
    /// 显示深度处理
    /// </summary>
    /// <param name="vTypeItem"></param>
    /// <param name="bExpand"></param>
    private void ShiftMainDiamondTypeItemPosit(PetEquipTypeItem vTypeItem, bool bExpand)
    {
        // Both grids are relaid first so the shift below starts from fresh grid positions rather
        // than adding to an earlier shift.
        m_subGrid.Reposition();
        m_mainGrid.Reposition();
        if (bExpand)
        {
            // The start index comes from m_curMainTableItem, not the vTypeItem argument. Each
            // later entry moves down by the sub list height plus 6: with 3 sub children and
            // cellHeight 40 that is -126. The height counts every child of the sub grid.
            for (int i = m_curMainTableItem.Index + 1; i < m_mainGrid.transform.childCount; i++)
            {
                m_mainGrid.transform.GetChild(i).localPosition += new Vector3(0,
                    (m_subGrid.transform.childCount) * -1 * m_subGrid.cellHeight - 6);
            }
        }
    }
    /// <summary>
    /// 根据类型获得物品ID列表
    /// </summary>
    /// <param name="vTypeItem"></param>
    /// <returns></returns>
    private List<int> GetMenuItemIdList(PetEquipTypeItem vTypeItem)
    {
        // Returns an empty list when nothing is selected; the row is read from m_curMainTableItem,
        // not the argument.
        List<int> lstItemId = new List<int>();
        if (m_curMainTableItem == null)
        {
            return lstItemId ;
        }

        int itemId;


        for (int index = 0; index < m_curMainTableItem.m_itemCompoundType.CompoundIDListLength; index ++)
        {
            itemId = m_curMainTableItem.m_itemCompoundType.GetCompoundIDList(index);

            // -1 ends the list, so ids after the first -1 are ignored: [501, 502, -1, 503] gives
            // [501, 502].
            if (itemId == -1)
                break;

            lstItemId.Add(itemId);
        }
        return lstItemId;
    }
    //填充子类型列表
    private void FillSubGrid(List<int> lstItemId, bool bIsMainBtnOnClick)
    {
        //还原按钮
        NGUITools.HideChildren(m_subGrid, itemRoot02);

        for (int i = 0; i < lstItemId.Count; i++)
        {
            // One sub entry per id, supplied under itemRoot02 from the sub prefab.
            GameObject subItemObj = NGUITools.GetChild(m_subGrid.gameObject, itemRoot02, m_prfbSubTableItem);

            //初始化其状态
            InitSubGridItem(subItemObj, lstItemId, i, false);
        }
        // Relaid before the first child is clicked and before the main entries are shifted by the
        // sub list height.
        m_subGrid.Reposition();

        //是否要选中Index为0
        if (bIsMainBtnOnClick && m_subGrid.transform.childCount > 0)
        {
            // Only when built from a type click; selecting child 0 drives the whole right panel
            // through SubTableItemOnClick.
            SubTableItemOnClick(m_subGrid.transform.GetChild(0).gameObject);
        }

        // m_curMainTableItem must be set here; a selected entry pushes the entries below it down
        // by the new list height.
        if (m_curMainTableItem.Selected)
        {
            ShiftMainDiamondTypeItemPosit(m_curMainTableItem, true);
        }
    }

    /// <summary>
    /// 获取解锁等级
    /// </summary>
    /// <param name="nPinJie"></param>
    /// <returns></returns>
    private int GetUnLockLevel(int nPinJie)
    {
        // Each grade above 8 adds 50 to the base of 330: grade 9 gives 380, grade 10 gives 430,
        // grade 8 gives 330.
        return FUN_OPEN_LEVEL + (nPinJie - 9 + 1) * 50;
    }
    /// <summary>
    /// 获取物品ToolTips上需要角色的限制
    /// </summary>
    /// <param name="nLevel"></param>
    /// <returns></returns>
    private string GetTipsParam(int nLevel, bool bIsNeedPrefix)
    {
        // The prefix flag passes through to Utils.GetLvlString unchanged.
        return Utils.GetLvlString(nLevel, bIsNeedPrefix);
    }
    /// <summary>
    /// 初始化子类型条目
    /// </summary>
    /// <param name="nIndex"></param>
    /// <param name="lstItemId"></param>
    /// <param name="bAbountToUnlock"></param>
    private void InitSubGridItem(GameObject vGo, List<int> lstItemId, int nIndex, bool bAbountToUnlock)
    {
        if (vGo == null)
        {
            return;
        }
        vGo.SetActive(true);
        //添加音效
        UIEventListener.Get(vGo).onClick = SubTableItemSound;

        //子类容器初始化
        PetEquipSubTableItem subTab = CheckAndAddComp<PetEquipSubTableItem>(vGo);
        // Each entry starts unselected; SubTableItemOnClick selects one afterwards. ItemId is the
        // only entry data a later click reads.
        subTab.Selected = false;
        subTab.Index = nIndex;
        subTab.ItemId = lstItemId[nIndex];

        // When the id has no equipment row the label is left as it was.
        FB_WarPetEquip itemCompoundBase = FB_WarPetEquipProvider.Instance.GetDataById(lstItemId[nIndex]);
        if (itemCompoundBase != null)
        {
            subTab.SetName(itemCompoundBase.Name);
        }
    }
    /// <summary>
    /// 设置表格子类当前选中项
    /// </summary>
    /// <param name="vGo"></param>
    private void SetSubSelctedItem(GameObject vGo)
    {
        // Only marks the new entry; the caller deselects the previous one.
        m_curSubTableItem = CheckAndAddComp<PetEquipSubTableItem>(vGo);
        m_curSubTableItem.Selected = true;
    }
    /// <summary>
    /// 清空装备信息
    /// </summary>
    /// <param name="bIsGold"></param>
    private void ClearRightEquipInfo(bool bIsGold)
    {
        // Slots 1 and 2 always reopen as Empty; slot 3 becomes Lock when only two equipment are
        // needed, which keeps OneKeyBtnOnClick and the slot click handler from filling it.
        m_equipItemInfo_1.SetSate(WarPetEquipItemInfo.EState.Empty, null);
        m_equipItemInfo_2.SetSate(WarPetEquipItemInfo.EState.Empty, null);
        if (m_curNeedEquipNum == 3)//需要装备材料数
        {
            m_equipItemInfo_3.SetSate(WarPetEquipItemInfo.EState.Empty, null);//第三件装备按钮
        }
        else
        {
            m_equipItemInfo_3.SetSate(WarPetEquipItemInfo.EState.Lock, null);//第三件装备按钮
        }
    }

    /// <summary>
    /// 获取放进的装备强化总等级
    /// </summary>
    public int GetPutInEquipStrengthenAllLevel()
    {
        // Converts the placed equipment into a level on the target: each filled slot adds the
        // LevelUpExp of its component's rows component*1000+1 through
        // component*1000+StrengthenLevel plus its SkilledExp, then the total is spent on the
        // target component's rows in order.
        int nLevelCount = 0;
        int nTotalExp = 0;
        if (m_equipItemInfo_1.m_CItem != null)
        {
            //装备强化等级
            var vStrengthenLevel = m_equipItemInfo_1.m_CItem.StrengthenLevel;
            //装备组件Id
            var equipSlot = m_equipItemInfo_1.m_CItem.Component;
            //累加经验
            for (int index = equipSlot * 1000 + 1; index <= equipSlot*1000 + vStrengthenLevel; index++)
            {
                // Each row in the range is dereferenced without a null check, so every level row
                // up to the item's strengthen level is expected to exist; strengthen level 0 adds
                // no rows.
                nTotalExp += FB_WarPetEquipLevelUpProvider.Instance.GetDataById(index).LevelUpExp; //累加强化所需经验
            }
            //增加额外的专精值
            nTotalExp += m_equipItemInfo_1.m_CItem.SkilledExp; 
        }
        if (m_equipItemInfo_2.m_CItem != null)
        {
            //装备强化等级
            var vStrengthenLevel = m_equipItemInfo_2.m_CItem.StrengthenLevel;
            //装备组件Id
            var equipSlot = m_equipItemInfo_2.m_CItem.Component;
            //累加经验
            for (int index = equipSlot * 1000 + 1; index <= equipSlot * 1000 + vStrengthenLevel; index++)
            {
                nTotalExp += FB_WarPetEquipLevelUpProvider.Instance.GetDataById(index).LevelUpExp; //累加强化所需经验
            }
            //增加额外的专精值
            nTotalExp += m_equipItemInfo_2.m_CItem.SkilledExp;
        }

        if (m_equipItemInfo_3.m_CItem != null)
        {
            //装备强化等级
            var vStrengthenLevel = m_equipItemInfo_3.m_CItem.StrengthenLevel;
            //装备组件Id
            var equipSlot = m_equipItemInfo_3.m_CItem.Component;
            //累加经验
            for (int index = equipSlot * 1000 + 1; index <= equipSlot * 1000 + vStrengthenLevel; index++)
            {
                nTotalExp += FB_WarPetEquipLevelUpProvider.Instance.GetDataById(index).LevelUpExp; //累加强化所需经验
            }
            
            //增加额外的专精值
            nTotalExp += m_equipItemInfo_3.m_CItem.SkilledExp;
        }
        //根据Id
        var vComId = m_targetCommonItem.Component;
        var levelDataCount = FB_WarPetEquipLevelUpProvider.Instance.ListData.Count;
        // Missing rows in the target range are skipped without counting; the walk stops at the
        // first row the remaining exp cannot pay. Example: rows cost 100, 200, 300 and the total
        // is 350 → 250 left after level 1, 50 after level 2, 50 < 300 stops, result 2.
        for (int i = vComId*1000 +1; i <= (vComId*1000+m_StrengthenMaxLevel); i++)
        {
            var vLevelDataContent = FB_WarPetEquipLevelUpProvider.Instance.GetDataById(i);
            if (vLevelDataContent != null)
            {
                if (nTotalExp < vLevelDataContent.LevelUpExp)
                {
                    break;
                }
                else
                {
                    nTotalExp -= vLevelDataContent.LevelUpExp;
                    nLevelCount += 1;
                }
            }
        }

        //根据经验总和最终返回一个总的等级, 不超过强化等级上限
        if (nLevelCount > m_StrengthenMaxLevel)
        {
            // With the cap at -1 the loop above is skipped and this clamp turns 0 into -1.
            nLevelCount = m_StrengthenMaxLevel;
        }
        return nLevelCount;
    }

    /// <summary>
    /// 获取放入装备的个数, 最多3个材料
    /// </summary>
    /// <returns></returns>
    private int GetPutInEquipCount()
    {
        // Counts filled slots, 0 to 3.
        int count = 0;
        if (m_equipItemInfo_1.m_CItem != null)
        {
            count++;
        }
        if (m_equipItemInfo_2.m_CItem != null)
        {
            count++;
        }
        if (m_equipItemInfo_3.m_CItem != null)
        {
            count++;
        }
        return count;
    }
    /// <summary>
    /// 更新成功概率
    /// </summary>
    public void UpdateRate()
    {
        // Also shows the bottom info the first time a rate is drawn after Init hid it.
        if (!m_bottomInfoContainer.activeSelf)
        {
            m_bottomInfoContainer.SetActive(true);
        }

        StringBuilder sb = new StringBuilder();
        int nCount = GetPutInEquipCount();
        sb.Append(StrDictionary.GetClientDictionaryString(1667063));
        
        //按装备放入数量计算
        m_rate = 0;
        // All or nothing: enough equipment gives 100, anything less 0; needing 2 with 1 placed
        // shows 0%.
        if (nCount >= m_curNeedEquipNum)
        {
            m_rate = 100;
        }
        else
        {
            m_rate = 0;
        }

        sb.Append(m_rate);
        sb.Append("%");
        // The label is the dictionary prefix followed by the rate and "%", such as prefix +
        // "100%".
        m_successfulLabel.text = sb.ToString();
        sb = null;
    }

    /// <summary>
    /// True when only the first required material is used; set by SetRightInfo for quality 3 or
    /// below and read by UpdateMaterial.
    /// </summary>
    private bool isOneMaterial = false;
    /// <summary>
    /// 获取原材料
    /// </summary>
    private void UpdateMaterial()
    {
        // Runs both from SetRightInfo and from the material-update event, so it returns without
        // changes when no target is set or the controls it fills are hidden.
        if (m_targetCommonItem == null)
        {
            return;
        }
        // Controls needed: only left control 2 in single-material mode, both otherwise.
        if (isOneMaterial)
        {
            if (!m_leftItemCtrl_2.gameObject.activeSelf)
            {
                return;
            }
        }
        else
        {
            if (!m_leftItemCtrl_1.gameObject.activeSelf)
            {
                return;
            }

            if (!m_leftItemCtrl_2.gameObject.activeSelf)
            {
                return;
            }
        }

        // The compound row is keyed by the target equipment's ID.
        FB_ItemCompoundBase itemCompoundBase = FB_ItemCompoundBaseProvider.Instance.GetDataById(m_targetCommonItem.ID);
        if (itemCompoundBase == null)
        {
            return;
        }

        bool bShortage1 = false;
        // The second material (required index 1) goes to left control 1 and is read only in
        // two-material mode.
        if (!isOneMaterial)
        {
            CItem cItem1 = null;
            //创建新的Item
            cItem1 = new CItem();
            //需要的第二种材料ID
            cItem1.ItemId = itemCompoundBase.GetRequireIDList(1);
            //玩家拥有的该材料数量
            int nItemCount1 = m_backPack.GetItemCountByDataId(cItem1.ItemId);
            //需要的该材料数量
            int nNeedItemCount1 = itemCompoundBase.GetRequireNumList(1);
            //不足
            bShortage1 = (nItemCount1 < nNeedItemCount1);
            // BindFlag is true when the unbound stock cannot cover the need and some bound stock
            // exists.
            cItem1.BindFlag = !CheckUseUnBindMaterial(cItem1.ItemId, nNeedItemCount1);

            m_leftItemCtrl_1.ChangeItem(cItem1, m_BitNum);
            m_leftItemCtrl_1.SetBtnOnClickNoneBtnAndNoneGetPath();
            // The count label shows owned against needed through the two-color helper.
            UIManager.SetItemNumLabelByTowColor(m_leftItemCtrl_1.m_ItemCount, nItemCount1, nNeedItemCount1);
        }

        // The first required material (index 0) always goes to left control 2.
        CItem cItem = null;
        cItem = new CItem();
        //需要的装备材料的ID
        cItem.ItemId = itemCompoundBase.GetRequireIDList(0);
        //玩家拥有的装备材料数量
        int nItemCount = m_backPack.GetItemCountByDataId(cItem.ItemId);
        int nNeedItemCount = itemCompoundBase.GetRequireNumList(0);
        bool bShortage = (nItemCount < nNeedItemCount);
        cItem.BindFlag = !CheckUseUnBindMaterial(cItem.ItemId, nNeedItemCount);

        m_leftItemCtrl_2.ChangeItem(cItem, m_BitNum);
        m_leftItemCtrl_2.SetBtnOnClickNoneBtnAndNoneGetPath();
        UIManager.SetItemNumLabelByTowColor(m_leftItemCtrl_2.m_ItemCount, nItemCount, nNeedItemCount);

        // The shortage flag blocks CompoundBtnOnClick; in single mode only index 0 counts,
        // otherwise either material being short sets it.
        if (isOneMaterial)
        {
            m_bIsMaterialShortage = bShortage;
        }
        else
        {
            m_bIsMaterialShortage = (bShortage1 || bShortage);
        }
    }

    /// <summary>
    /// 设置右侧信息
    /// </summary>
    /// <param name="vCommonItem"></param>
    private void SetRightInfo(FB_WarPetEquip vCommonItem)
    {
        // Callers pass m_targetCommonItem, and the lines further down read that field directly.
        if (vCommonItem == null)
        {
            return;
        }

        //设置右侧显示
        m_bIsAboveOrangeEquip = vCommonItem.Quality > 3;
        if (m_bIsAboveOrangeEquip)//多件材料
        {
            if (m_leftLock_1.activeSelf)
            {
                m_leftLock_1.SetActive(false);
            }
            if (!m_leftItemCtrl_1.gameObject.activeSelf)
            {
                m_leftItemCtrl_1.gameObject.SetActive(true);
            }
            // Effect container 2 follows left control 1's visibility.
            m_effectContainer2.SetActive(true);
            isOneMaterial = false;
        }
        else
        {//锁的状态
            if (!m_leftLock_1.activeSelf)
            {
                m_leftLock_1.SetActive(true);
            }
            if (m_leftItemCtrl_1.gameObject.activeSelf)
            {
                m_leftItemCtrl_1.gameObject.SetActive(false);
            }
            m_effectContainer2.SetActive(false);
            isOneMaterial = true;
        }
        // Slot 2 is always unlocked and shown, since the first required material is always listed.
        if (m_leftLock_2.activeSelf)
        {
            m_leftLock_2.SetActive(false);
        }

        if (!m_leftItemCtrl_2.gameObject.activeSelf)
        {
            m_leftItemCtrl_2.gameObject.SetActive(true);
        }
        // Visibility and isOneMaterial are set before UpdateMaterial below, which returns early
        // while a needed control is hidden and picks its branch by that flag.
        m_effectContainer3.SetActive(true);
        //更新Item
        UpdateMaterial();
        //相当于清除材料
        ClearRightEquipInfo(m_bIsAboveOrangeEquip);

        // The slots were just cleared, so this rate is 0% and equipment placed for an earlier
        // target is dropped.
        UpdateRate();//百分比

        //同步呼吸
        SyncAllBreathing();

        #region UI Attribute
        //装备tip
        m_tgtItemCtrl.SetItem(m_targetCommonItem.ID, true);
        //装备Item点击
        m_tgtItemCtrl.SetItemOnClick(m_targetCommonItem.ID);

        //装备结果的名称
        targetItemName.text = Utils.GetFellowNameColor(vCommonItem.Quality) + vCommonItem.Name;

        //背包物品Tips
        GameManager.gameManager.PlayerDataPool.CombatPetEquipItemCtrl = m_tgtItemCtrl;
        // The target control is stored in the pool and the pool's tip item cleared before
        // equipTips is initialized with no item.
        GameManager.gameManager.PlayerDataPool.TipCombatPetEquipItem = null;

        // 战宠装备Tip
        equipTips.InitWarPetEquip(false, -1, null, true);

        // The tip table is relaid after the name and tip change.
        tipsTabel.Reposition();
        #endregion
    }

    /// <summary>
    /// 是否用非绑定物品消耗
    /// </summary>
    /// <param name="nItemId"></param>
    /// <param name="nNeedCount"></param>
    private bool CheckUseUnBindMaterial(int nItemId, int nNeedCount)
    {
        // Example: need 5 with 3 unbound and 2 bound → false; 5 unbound → true; none of either →
        // true.
        if (m_backPack.GetUnBindItemCountByDataId(nItemId) >= nNeedCount)
        {
            return true;
        }
        else if (m_backPack.GetBindItemCountByDataId(nItemId) > 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 子类选中
    /// </summary>
    /// <param name="vGo"></param>
    private void SubTableItemOnClick(GameObject vGo)
    {
        if (vGo == null)
        {
            return;
        }

        PetEquipSubTableItem petEquipSubTableItem = CheckAndAddComp<PetEquipSubTableItem>(vGo);
        if (petEquipSubTableItem == null)
        {
            return;
        }

        //点击自己 无效
        if (m_curSubTableItem != null && m_curSubTableItem.Selected
            && m_curSubTableItem.gameObject == vGo)
        {
            // Re-clicking the selected entry does nothing, so placed equipment is not cleared.
            return;
        }

        //如果还有之前选中的条目
        if (m_curSubTableItem != null && m_curSubTableItem.Selected)
        {
            m_curSubTableItem.Selected = false;
        }


        //设置当前点击的条目为选中
        SetSubSelctedItem(vGo);

        //目标道具信息
        m_targetItemId = petEquipSubTableItem.ItemId;
        // If the id has no row the target becomes null; SetRightInfo then changes nothing, but the
        // compound panel below is still shown.
        m_targetCommonItem = FB_WarPetEquipProvider.Instance.GetDataById(petEquipSubTableItem.ItemId);
        FB_WarPetEquip vItem = FB_WarPetEquipProvider.Instance.GetDataById(m_targetItemId);
        if(vItem !=null)
        {
            // Quality above 4 needs 2 equipment, otherwise 3; with no row the previous count is
            // kept.
            if(vItem.Quality>4)
            {
                m_curNeedEquipNum = 2;
            }
            else
            {
                m_curNeedEquipNum = 3;
            }
        }
        

        //根据选项来更新显示
        SetRightInfo(m_targetCommonItem);

        SetRightPanelState(ERightPanelState.Compound);

        // Effects and the delayed event from an earlier compound are cleared so they do not play
        // over the new target, and the diamond effect is enabled at once instead of waiting for
        // the coroutine.
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME4);
        if (PlayEffectEndCor != null)
            StartCoroutineManager.inst.StopCor(PlayEffectEndCor);

        CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCzEffectActive,true);
    }

    private void SubTableItemSound(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SubTableItemOnClick(go);
    }

    /// <summary>
    /// 合成按钮点击事件
    /// </summary>
    public void CompoundBtnOnClick()
    {
        // Checks run in order: no target (tip 1542), material shortage, then too few slots (both
        // tip 1539).
        if(m_targetCommonItem == null)
        {
            MessageTipManager.ShowTips(1542);
            return;
        }

        if (m_bIsMaterialShortage)
        {
            MessageTipManager.ShowTips(1539);
            return ;
        }
        if (GetPutInEquipCount() < m_curNeedEquipNum)
        {
            MessageTipManager.ShowTips(1539);
            return;
        }
        Continue();
    }

    /// <summary>
    /// 确认合并
    /// </summary>
    private void ConfirmCompound()
    {
        // ItemId is the target's ID and MaterialEquip lists the Guids of filled slots in slot
        // order.
        CG_NewCompound_Ask msg = new CG_NewCompound_Ask();
        msg.ItemId = m_targetCommonItem.ID;
        msg.IsEquipCompound = false;

        //材料处理
        if (m_equipItemInfo_1.m_CItem != null)
        {
            msg.MaterialEquip.Add(m_equipItemInfo_1.m_CItem.Guid);
            EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer4, 0,
            COMPOUND_EFFECT_NAME2, 1600, false);
        }
        if (m_equipItemInfo_2.m_CItem != null)
        {
            msg.MaterialEquip.Add(m_equipItemInfo_2.m_CItem.Guid);
            EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer4, 0,
            COMPOUND_EFFECT_NAME2, 1600, false);
        }
        // Slot 3's item is sent only when three are needed.
        if (m_curNeedEquipNum == 3 && m_equipItemInfo_3.m_CItem != null)
        {
            msg.MaterialEquip.Add(m_equipItemInfo_3.m_CItem.Guid);
            EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer4, 0,
            COMPOUND_EFFECT_NAME2, 1600, false);
        }

        // One more effect plays in container 2 whatever the count, and the request goes out after
        // all effects start; nothing local is cleared here, the reply does that through
        // UpdateCompoundResult.
        EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer2, 0,
            COMPOUND_EFFECT_NAME2, 1600, false);
        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// 确定合成函数接口入口
    /// </summary>
    private void Continue()
    {
        // m_rate is the value last computed by UpdateRate. Below 100 an OK/Cancel box shows the
        // rate in string 1548 and OK calls ConfirmCompound; at 100 the request is sent directly.
        if (m_rate < 100)
        {
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1548, m_rate),
                string.Empty, ConfirmCompound, Cancle, NGUIText.Alignment.Center);
        }
        else
        {
            ConfirmCompound();
        }        
    }

    /// <summary>
    /// Cancel callback for that box; declining does nothing.
    /// </summary>
    private void Cancle()
    {

    }

    /// <summary>
    /// 更新战宠装备合成结果, 处理成功与失败的特效
    /// </summary>
    /// <param name="vMsg"></param>
    private void UpdateCompoundResult(GC_NewCompound_Ret vMsg)
    {
        // Runs for both outcomes, refreshing material counts and emptying all slots before any
        // effect plays.
        SetRightInfo(m_targetCommonItem);
        if (vMsg.Result)
        {
            FB_WarPetEquip warPetEquipData = FB_WarPetEquipProvider.Instance.GetDataById(vMsg.ItemId);

            // If the returned item has no row, the success effects and sound are skipped.
            if (warPetEquipData == null)
            {
                return;
            }
            //合成成功特效
            EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME1, m_effectContainer, 0,
                COMPOUND_EFFECT_NAME1, 2700, false);

            // Hides the diamond effect during the success effect; WaitForNormalCZEffect fires true
            // again afterwards.
            CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCzEffectActive, false);

            EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME4);
            // An earlier coroutine is stopped first so it cannot re-enable the diamond effect in
            // the middle of this one.
            if (PlayEffectEndCor != null)
            {
                StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
            }
            

            EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME4, m_effectContainer, 0,
                COMPOUND_EFFECT_NAME4, 1666, false);

            // Run by StartCoroutineManager rather than this component; the handle is kept so
            // SubTableItemOnClick and OnDisable can stop it.
            PlayEffectEndCor = StartCoroutineManager.inst.StartCoroutine(WaitForNormalCZEffect());

            GameManager.gameManager.SoundManager.PlaySoundEffect(22032);
        }
        else
        {
            EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME3, m_effectContainer, 0,
                COMPOUND_EFFECT_NAME3, 2800, false);
        }
    }

    public IEnumerator WaitForNormalCZEffect()
    {
        // 1.666 matches the 1666 passed as NAME4's length.
        yield return new WaitForSeconds(1.666f);
        CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCzEffectActive, true);
    }


    /// <summary>
    /// 一键加载
    /// </summary>
    public void OneKeyBtnOnClick()
    {
        // Candidates come from the select panel with this panel passed in; an empty list shows tip
        // 30010038 and leaves the slots unchanged.
        List<SMDWarPetEquipData> lstDiamonds = WarPetSelectEquipListPanel.GetEquipList(this, true);
        if (lstDiamonds.Count == 0)
        {
            MessageTipManager.ShowTips(30010038); 
            return;
        }
        int nIndex = 0;
        // Slots fill in order 1, 2, 3, taking candidates in list order and skipping filled or
        // locked slots. Slot 1 needs no bounds check because the list is non-empty. Example: slot
        // 1 filled, 3 candidates, 3 needed → slots 2 and 3 get candidates 0 and 1.
        if (m_equipItemInfo_1.GetState() == WarPetEquipItemInfo.EState.Empty)
        {
            m_equipItemInfo_1.SetSate(WarPetEquipItemInfo.EState.Item, lstDiamonds[nIndex++]);
        }

        if (nIndex < lstDiamonds.Count && m_equipItemInfo_2.GetState() == WarPetEquipItemInfo.EState.Empty)
        {
            m_equipItemInfo_2.SetSate(WarPetEquipItemInfo.EState.Item, lstDiamonds[nIndex++]);
        }
        if (nIndex < lstDiamonds.Count && m_equipItemInfo_3.GetState() == WarPetEquipItemInfo.EState.Empty)
        {
            m_equipItemInfo_3.SetSate(WarPetEquipItemInfo.EState.Item, lstDiamonds[nIndex++]);
        }

        // Rate and breathing are refreshed afterwards; material counts do not change here.
        UpdateRate();

        //同步材料呼吸效果
        SyncAllBreathing();

    }
    /// <summary>
    /// 简介
    /// </summary>
    public void IntroBtnOnClick()
    {
        //simple sound
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // The sound plays even when no type is selected.
        if (m_curMainTableItem == null)
        { 
            return;
        }

        string strTitle = StrDictionary.GetClientDictionaryString(1554);
        string strDes = string.Empty;
        // Type ids 1101 to 1105 each have their own help string; any other id shows an empty
        // description under title 1554.
        switch (m_curMainTableItem.m_itemCompoundType.ID)
        {
            case 1101:
                strDes = StrDictionary.GetClientDictionaryString(30010033);
                break;
            case 1102:
                strDes = StrDictionary.GetClientDictionaryString(30010034);
                break;
            case 1103:
                strDes = StrDictionary.GetClientDictionaryString(30010035);
                break;
            case 1104:
                strDes = StrDictionary.GetClientDictionaryString(30010036);
                break;
            case 1105:
                strDes = StrDictionary.GetClientDictionaryString(30010037);
                break;
        }

        HelpTipsUI.OpenWaitBox(strDes, strTitle);
    }


    /// <summary>
    /// 获取当前选中的合成类型
    /// </summary>
    /// <returns></returns>
    public FB_ItemCompoundType GetEquipCompoundType()
    {
       // Dereferences m_curMainTableItem, so a type must be selected.
       return m_curMainTableItem.m_itemCompoundType;
    }


    /// <summary>
    /// 获取当前选中品阶
    /// </summary>
    /// <returns></returns>
    public int GetPinJie()
    {
        // Dereferences m_curSubTableItem, so a sub entry must be selected.
        return m_curSubTableItem.PinJie;
    }


    /// <summary>
    /// 同步材料呼吸效果
    /// </summary>
    public void SyncAllBreathing()
    {
        // Only slot 2 is synced.
        m_equipItemInfo_2.SyncBreathing();
    }

    #region 生命周期

    /// <summary>
    /// 生命周期函数
    /// </summary>
    public override void OnEnable()
    {
        // 注册合成结果与材料刷新
        CEventManager.Instance.RegisterEvent<GC_NewCompound_Ret>(EEventType.Event_UpdateEquipCompoundResult, UpdateCompoundResult);
        // The material event reruns UpdateMaterial so counts follow backpack changes; both
        // registrations are paired with OnDisable.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateCompoundMaterial, UpdateMaterial);

        // Reopens the stored entry when the list is already built.
        CheckSelectItem();
    }

    /// <summary>
    /// 生命周期函数
    /// 注意:调用到这里的时候，UI已经消失
    /// </summary>
    public override void OnDisable()
    {
        // Removes the same handlers, then clears effects and stops the coroutine so nothing plays
        // or fires after the panel is hidden.
        CEventManager.Instance.UnRegisterEvent<GC_NewCompound_Ret>(EEventType.Event_UpdateEquipCompoundResult, UpdateCompoundResult);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateCompoundMaterial, UpdateMaterial);

        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME4);
        if (PlayEffectEndCor != null)
        {
            StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
        }
    }

    public override void OnDestroy()
    {
        // Destruction runs the same cleanup as disabling.
        OnDisable();
    }

    /// <summary>
    /// Captured in Awake after SetAttributes binds the scroll view.
    /// </summary>
    private Vector3 m_orgScrollViewPos;
    /// <summary>
    /// Handle of the coroutine started on a successful compound; stopped by selection changes, a
    /// new success and OnDisable.
    /// </summary>
    private Coroutine PlayEffectEndCor;

    #endregion
}
