/*
 * Drives an equipment-compound panel: a left tree of categories and tiers, and a right side that
 * either lists targets or shows material slots, success rate and a compound button. Init caches
 * the category lists, optionally filters them by the player's MenPai and rebuilds the tree. Clicks
 * then flow through MainTableItemOnClick, FillSubGrid and SubTableItemOnClick to a target click
 * and SetRightInfo. Later steps dereference the selection fields set by earlier ones, so that
 * order matters. CompoundBtnOnClick checks slots, material and bound items before ConfirmCompound
 * sends the request, and results return through events registered in OnEnable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Games;
using Games.Item;
using GameTable;
using GameWhole;
using hotfix.FB;
using Shark;

public class EquipCompoundPanel : ComponentBase
{
    /// <summary>
    /// Static jump target read by InitScrollView and FillSubGrid. The value / 10000 is matched
    /// against MenPai, (value % 1000) / 100 against StarNum, and value % 100 against a tier, so
    /// 31205 gives 3, 2 and 5. Any value of 0 or below disables the jump, and FillSubGrid sets it
    /// back to -1 once a normal tier has been auto-selected.
    /// </summary>
    public static int EquipJumpParam = -1;

    /// <summary>
    /// Shows the rate text built in UpdateRate: a dictionary prefix, then m_rate, then a percent
    /// sign.
    /// </summary>
    private UILabel m_successfulLabel;
    /// <summary>
    /// Left material icon. It is shown and filled only for gold targets and non-normal categories;
    /// otherwise m_leftLock_1 takes its place (see SetRightInfo).
    /// </summary>
    private UIItemCtrl m_leftItemCtrl_1;
    private UIItemCtrl m_tgtItemCtrl;
    private GameObject m_leftLock_1;

    private GameObject m_prfbMainTableItem;
    private GameObject m_prfbSubTableItem;

    private GameObject m_effectContainer;

    // item icon effect
    private GameObject m_effectContainer2;
    private GameObject m_effectContainer3;
    private GameObject m_effectContainer4;
    private GameObject m_effectContainer5;
    private GameObject m_effectContainer6;
    private GameObject m_effectContainer7;

    /// <summary>
    /// Holds the same five slot GameObjects (attribute entries 17 to 21) as m_equipItemInfo_1..5,
    /// so ClearRightEquipInfo can open or lock a variable number of slots by index.
    /// </summary>
    private EquipItemInfo[] EquipArry = new EquipItemInfo[5];


    private GameObject m_bottomInfoContainer;

    /// <summary>
    /// The three right-hand panels; SetRightPanelState keeps exactly one of them active.
    /// </summary>
    private GameObject m_compoundPanel;
    private GameObject m_emptyPanel;
    private GameObject m_selectEquipPointPanel;

    // select equip point item
    private GameObject m_prfbEquipPointTableItem;
    private UIScrollView m_equipPointScrollView;
    private UIGrid m_equipPointGrid;

    private EquipItemInfo m_equipItemInfo_1;
    private EquipItemInfo m_equipItemInfo_2;
    private EquipItemInfo m_equipItemInfo_3;
    private EquipItemInfo m_equipItemInfo_4;
    private EquipItemInfo m_equipItemInfo_5;

    private UIScrollView m_newScrollView;
    private UIGrid m_mainGrid;
    private UIGrid m_subGrid;

    /// <summary>
    /// Empty nodes created in SetAttributes and passed as the second argument to NGUITools.GetChild
    /// and HideChildren, for the point grid, main grid and sub grid respectively.
    /// </summary>
    private GameObject itemRoot01;
    private GameObject itemRoot02;
    private GameObject itemRoot03;

    /// <summary>
    /// Currently selected category row. InitScrollView sets it to null, and
    /// InitEquipPointScrollView, GetEquipCompoundType and FillSubGrid dereference it without a
    /// check.
    /// </summary>
    private EquipTypeItem m_curMainTableItem;
    /// <summary>
    /// Currently selected tier or item row. SetRightInfo, UpdateRate, CompoundBtnOnClick and
    /// OneKeyBtnOnClick all read it, so a sub row must have been selected before they run.
    /// </summary>
    private EquipSubTableItem m_curSubTableItem;

    private List<FB_EquipCompoundType> m_itemCompoundTypeList; // 道具合成类型
    private List<FB_ItemCompoundType> m_specialCompoundTypeList; // 特殊合成

    /// <summary>
    /// Backpack used for material counts. Init assigns it only in the branch for level 100 and
    /// above.
    /// </summary>
    private CItemContainer m_backPack;

    /// <summary>
    /// Set by UpdateMaterial when the backpack holds fewer materials than needed, and cleared when
    /// the left material is hidden. CompoundBtnOnClick refuses to continue while it is true.
    /// </summary>
    private bool m_bIsMaterialShortage = false;

    private InlayData m_inlayData;

    private int TopOpenJie = 17; // 最大开放到17世界，默认为17,会从配置表中获取，如果取不到，默认为17

    /// <summary>
    /// Vertical gap that places the sub grid just under the selected main row in
    /// MainTableItemOnClick.
    /// </summary>
    private int m_yOffset = -76;

    /// <summary>
    /// Chosen target. m_targetItemId drives the lookups in ClearRightEquipInfo and GetTipsData,
    /// while m_targetCommonItem's Id goes into the request messages.
    /// </summary>
    private int m_equipPoint = 0;
    private int m_targetItemId = -1;

    private FB_CommonItem m_targetCommonItem = null;

    private bool m_bIsGoldEquip = false;   //装备左上角是否是金装，用于判断编玖和字典

    private BaseAttr m_mainPlayerAttr = null;

    /// <summary>
    /// Effect resource names, also used as group names so RemoveByGroupName can clear them. NAME2
    /// plays on each filled slot when a request is sent, NAME1 and NAME4 on success, NAME3 on
    /// failure and NAME5 on step-up success.
    /// </summary>
    private string COMPOUND_EFFECT_NAME1 = "WSUIeffect/WS_UI_hecheng_02";
    private string COMPOUND_EFFECT_NAME2 = "WSUIeffect/WS_UI_hecheng_01";
    private string COMPOUND_EFFECT_NAME3 = "WSUIeffect/WS_UI_hecheng_shibai_01";
    private string COMPOUND_EFFECT_NAME4 = "WSUIeffect/WS_UI_hecheng_03";
    private string COMPOUND_EFFECT_NAME5 = "WSUIeffect/WS_UI_hecheng_04_SJCG";

    /// <summary>
    /// Level at which gold-quality tiers start. GetMenuItemIdList lists none below it, and
    /// GetUnLockLevel counts gold tiers from it.
    /// </summary>
    private const int OPEN_GOLD_EQUIP_LEVEL = 350;

    /// <summary>
    /// Success percentage computed by UpdateRate; Continue asks for confirmation whenever it is
    /// below 100.
    /// </summary>
    private int m_rate = 0;

    /// <summary>
    /// Show-flag bit sets passed to ChangeItem. Awake overwrites both initial values with sets
    /// computed for the material icon and the target icon.
    /// </summary>
    private int equipLeftItemBitNum = 1048575;


    private int equipItemBitNum = 1048575;

    ScrollviewItemFit m_autoSelect;

    /// <summary>
    /// Selects which right-hand panel is visible. SelectStepUpPoint shows the same list panel as
    /// SelectEquipPoint but leaves filling it to InitEquipStepUpScrollView.
    /// </summary>
    private enum ERightPanelState
    {
        Empty = 0,
        SelectEquipPoint = 1,
        Compound = 2,
        SelectStepUpPoint = 3,
    }
    /// <summary>
    /// Minimum level for normal tiers and the base of their unlock levels. UpdateRate also assigns
    /// this value, 100, as the full success rate.
    /// </summary>
    private const int FUN_OPEN_LEVEL = 100;

    //进入装备合成界面之前，记录下滚动区域的初始化位置
    private Vector3 m_orgScrollViewPos;

    //进入装备点区域滑动的初始化位置
    Vector3 equipPointSVPos;

    /// <summary>
    /// Distinct Component values of every equip-attribute row, collected once in SetAttributes for
    /// CheckOtherNeedTuiJian.
    /// </summary>
    private List<int> allComponentType = new List<int>();

    //物品快捷跳转参数
    private int ItemJumpParam = -1;

    /// <summary>
    /// Working copies of the category lists. Init refills them from the source lists each time, so
    /// the MenPai filters that remove entries never touch the caller's lists.
    /// </summary>
    private List<FB_EquipCompoundType> m_CacheEquipData = new List<FB_EquipCompoundType>();
    private List<FB_ItemCompoundType> m_CacheSpecialData = new List<FB_ItemCompoundType>();
    /// <summary>
    /// True only while InitScrollView auto-clicks a main row, so that click plays no sound.
    /// </summary>
    private bool m_StopClickEffectFlag = false;

    /// <summary>
    /// Fills the target's attribute tips in SetRightInfo; tipsTabel is repositioned afterwards to
    /// lay the tips out.
    /// </summary>
    private EquipTipsUILogic equipTips;

	private UILabel targetItemName;

	private UITable tipsTabel;
	// 催熟特效
	private GameObject m_CZEffectRoot;
	/// <summary>
	/// Coroutine that re-shows m_CZEffectRoot after a success effect. Every place that clears
	/// effects also stops it, so an earlier wait cannot re-show the root later.
	/// </summary>
	private Coroutine PlayEffectEndCor;

    // 底部引导
    private UILabel m_BottomTips;

	// 合成按钮
	private UILabel m_ComBtnLabel;

    //大世界进阶石提示消耗
	private GameObject m_ComBtnMoney;
	private UILabel m_ComMoneyLabel;

    // 本门神器合成
    private UILabel m_ShowMenPaiLabel;
    /// <summary>
    /// Toggle for the MenPai filter. m_ShowMenPaiSure is the tick that mirrors
    /// PlayerPreferenceData.IsShowMenPai, and m_Tanhao is the icon shown only when the bottom tips
    /// have text.
    /// </summary>
    private GameObject m_ShowMenPaiBtn;
    private GameObject m_ShowMenPaiSure;
    private GameObject m_Tanhao;

    /// <summary>
    /// Reads the UI references first, because the scroll-view positions captured next come from
    /// them. Every later SpringPanel call returns to those captured positions. OnEnable is called
    /// directly here so the event handlers are registered as part of setup.
    /// </summary>
    public override void Awake()
    {
        SetAttributes();

        equipLeftItemBitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowTypeAlias.InlayStone);
        equipItemBitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowTypeAlias.Equip);

        m_orgScrollViewPos = m_newScrollView.transform.localPosition;

        equipPointSVPos = m_equipPointScrollView.transform.localPosition;

        OnEnable();
    }

    /// <summary>
    /// Maps the prefab's attribute list onto fields by fixed index, so reordering that list in the
    /// prefab breaks these lookups. It also wires the compound and one-key buttons, adds the row
    /// components to the row prefabs, creates the three grid nodes and collects allComponentType.
    /// </summary>
    private void SetAttributes()
    {
        AttributeList attrList = GetAttrList();

        m_successfulLabel = attrList.m_lstGameObj[0].GetComponent<UILabel>();
        m_leftItemCtrl_1 = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[1], true);
        m_tgtItemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[2], true);
        m_leftLock_1 = attrList.m_lstGameObj[3]; //左边没有解锁的橙装的样式出现的内容

        m_prfbMainTableItem = attrList.m_lstGameObj[6];
        m_prfbSubTableItem = attrList.m_lstGameObj[7];
        m_effectContainer = attrList.m_lstGameObj[8];
        m_bottomInfoContainer = attrList.m_lstGameObj[9];//右边的继续合成等信息

        m_compoundPanel = attrList.m_lstGameObj[10];
        m_emptyPanel = attrList.m_lstGameObj[11];
        m_selectEquipPointPanel = attrList.m_lstGameObj[12];

        // select equip point item
        m_prfbEquipPointTableItem = attrList.m_lstGameObj[14];
        m_equipPointScrollView = attrList.m_lstGameObj[15].GetComponent<UIScrollView>();
        m_equipPointGrid = attrList.m_lstGameObj[16].GetComponent<UIGrid>();

        m_equipItemInfo_1 = CheckAndAddComp<EquipItemInfo>(attrList.m_lstGameObj[17], true);
        m_equipItemInfo_2 = CheckAndAddComp<EquipItemInfo>(attrList.m_lstGameObj[18], true);
        m_equipItemInfo_3 = CheckAndAddComp<EquipItemInfo>(attrList.m_lstGameObj[19], true);
        m_equipItemInfo_4 = CheckAndAddComp<EquipItemInfo>(attrList.m_lstGameObj[20], true);
        m_equipItemInfo_5 = CheckAndAddComp<EquipItemInfo>(attrList.m_lstGameObj[21], true);

        // These are the same GameObjects as the five named slots above, kept in array form for
        // index loops.
        for (int i = 0; i < EquipArry.Length; i++)
        {
            EquipArry[i] = CheckAndAddComp<EquipItemInfo>(attrList.m_lstGameObj[17 + i], true);
        }

        m_newScrollView = attrList.m_lstGameObj[22].GetComponent<UIScrollView>();
        m_mainGrid = attrList.m_lstGameObj[23].GetComponent<UIGrid>();
        m_subGrid = attrList.m_lstGameObj[24].GetComponent<UIGrid>();

        attrList.m_lstGameObj[25].GetComponent<UIButton>().onClick.Add(new EventDelegate(CompoundBtnOnClick));
        attrList.m_lstGameObj[27].GetComponent<UIButton>().onClick.Add(new EventDelegate(OneKeyBtnOnClick));

        // Adding the components to the prefabs means rows created from them already carry the
        // components.
        CheckAndAddComp<EquipTypeItem>(m_prfbMainTableItem, true);
        CheckAndAddComp<EquipSubTableItem>(m_prfbSubTableItem, true);
        CheckAndAddComp<EquipPointTableItem>(m_prfbEquipPointTableItem, true);

        equipTips = CheckAndAddComp<EquipTipsUILogic>(attrList.m_lstGameObj[28], true);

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

        m_ShowMenPaiLabel = attrList.m_lstGameObj[43].GetComponent<UILabel>();
        UIManager.SetLabel(m_ShowMenPaiLabel, StrDictionary.GetClientDictionaryString(194301));
        m_ShowMenPaiBtn = attrList.m_lstGameObj[44];
        m_ShowMenPaiBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnIsShowMenPaiBtnClick));
        m_ShowMenPaiSure = attrList.m_lstGameObj[45];

        // Each node is created only if it does not exist yet, so a repeated call does not add more
        // nodes.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot03 == null)
        {
            itemRoot03 = UIManager.CreateEmptyNode(gameObject);
        }

        // Contains keeps duplicates out, so each Component value appears once, in first-seen
        // order.
        var complist = FB_EquipAttrProvider.Instance.ListData;
        for (int i = 0; i < complist.Count; i++)
        {
            if (!allComponentType.Contains(complist[i].Component))
            {
                allComponentType.Add(complist[i].Component);
            }
        }
    }

    /// <summary>
    /// Gives every slot a back reference to this panel. Init calls it on each open at level 100 or
    /// above, and each call reassigns the same value.
    /// </summary>
    private void BindEvents()
    {
        m_equipItemInfo_1.m_parentPanel =
            m_equipItemInfo_2.m_parentPanel =
            m_equipItemInfo_3.m_parentPanel =
            m_equipItemInfo_4.m_parentPanel =
            m_equipItemInfo_5.m_parentPanel = this;
    }

    /// <summary>
    /// Public hook for slot buttons. It enlarges the collider to 95 by 95 and routes clicks to
    /// EquipItemInfoOnClick, replacing any earlier onClick handler.
    /// </summary>
    public void SetBtnClick(GameObject go) //设置eequip物品按钮
    {
        if (go.GetComponent<BoxCollider>() != null)
        {
            go.GetComponent<BoxCollider>().size = new Vector3(95, 95);
        }
        UIEventListener.Get(go).onClick = EquipItemInfoOnClick;
    }

    /// <summary>
    /// The clicked object is a child of the slot, so the slot component is read from its parent.
    /// Only an empty slot opens the selection list; clicks on other slots just play the sound.
    /// </summary>
    private void EquipItemInfoOnClick(GameObject vGo)
    {
        if (vGo == null)
        {
            return;
        }
        EquipItemInfo equipItemInfo = CheckAndAddComp<EquipItemInfo>(vGo.transform.parent.gameObject, true);
        if (equipItemInfo == null)
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(SystemSoundType.ButtonClick);
        if (equipItemInfo.GetState() == EquipItemInfo.EState.Empty)
        {
            Singleton<TipsManager>.Instance.ShowSelectListTips(this, equipItemInfo);
        }
    }

    /// <summary>
    /// Compares by reference against the five slots. A null argument returns true whenever some
    /// slot's m_CItem is null.
    /// </summary>
    public bool IsThisEquipInSlot(CItem vCItem)
    {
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
        if (m_equipItemInfo_4.m_CItem == vCItem)
        {
            return true;
        }
        if (m_equipItemInfo_5.m_CItem == vCItem)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only SelectEquipPoint rebuilds its list here; the step-up state expects its caller to fill
    /// the shared list.
    /// </summary>
    private void SetRightPanelState(ERightPanelState eState)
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
                m_emptyPanel.SetActive(false);
                m_compoundPanel.SetActive(false);
                m_selectEquipPointPanel.SetActive(true);
                break;
            default:
                break;
        }
    }

    // 初始化装备点滚动列表
    private void InitEquipPointScrollView()
    {
        // EquipPoint is a comma-separated list of point numbers, so "1,2,5" gives three rows, and
        // int.Parse throws on any blank or non-numeric part. The grid gains rows when it is short
        // and hides rows past the needed count, so row i maps to poss[i].
        string[] poss = m_curMainTableItem.m_equipCompoundType.EquipPoint.Split(',');
        int diffCount = poss.Length - m_equipPointGrid.transform.childCount;

        GameObject child = null;
        EquipPointTableItem item = null;

        //点击装备合成时，创建side Type子项
        if (diffCount > 0)
        {
            for (int i = 0; i < diffCount; i++)
            {
                child = NGUITools.GetChild(m_equipPointGrid.gameObject, itemRoot01, m_prfbEquipPointTableItem);

                item = CheckAndAddComp<EquipPointTableItem>(child, true);
                UIEventListener.Get(item.gameObject).onClick = EquipPointTableItemOnClick;
            }
        }
        else if (diffCount < 0)
        {
            NGUITools.HideChildren(m_equipPointGrid, itemRoot01, poss.Length);
        }

        for (int i = 0; i < poss.Length; i++)
        {
            child = m_equipPointGrid.GetChild(i).gameObject;
            child.SetActive(true);
            item = CheckAndAddComp<EquipPointTableItem>(child, true);
            item.EquipPoint = int.Parse(poss[i]);
            UIEventListener.Get(item.gameObject).onClick = EquipPointTableItemOnClick;
            item.Selected = false;

            // Each row previews the item built by MakeItemId from the selected category and tier.
            // The star count comes from the equip-attribute row when one exists.
            CItem commonItem = new CItem();
            commonItem.ItemId = MakeItemId(item.EquipPoint, m_curMainTableItem.m_equipCompoundType, m_curSubTableItem.PinJie);
            item.m_commonItem = (FB_CommonItem)FB_CommonItemProvider.Instance.GetDataById(commonItem.ItemId);
            FB_EquipAttr equipAttr = FB_EquipAttrProvider.Instance.GetDataById(commonItem.ItemId);
            if (equipAttr != null)
            {
                commonItem.StartCount = equipAttr.StarCount;
                item.m_EquipAttr = equipAttr;
                // CheckNeedShowTuiJian decides the mark for each row, and CheckOtherNeedTuiJian
                // may later force it on.
                item.SetTuiJianActive(CheckNeedShowTuiJian(equipAttr, item.m_commonItem));

            }
            item.m_itemCtrl.ChangeItem(commonItem, item.m_equipItemCtrlBitNum);
            item.m_itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            item.m_itemCtrl.SetShowGetWay(false);
            item.SetName(item.m_commonItem.Name);
            item.m_itemCtrl.m_Combat.gameObject.SetActive(false);
        }

        // Layout runs after every row has been activated and filled, so it includes the rows just
        // shown.
        m_equipPointGrid.Reposition();

        // Runs after all rows exist because it scans every grid child and reads each child's
        // m_EquipAttr.
        CheckOtherNeedTuiJian();
        //每次进入的合成装备点，都需要把ScrollView拉到最顶部
        SpringPanel.Begin(m_equipPointScrollView.gameObject, equipPointSVPos, 1000);
    }

    /// <summary>
    /// 是否当前部位的装备都不需要推荐
    /// </summary>
    private bool CheckNeedShowTuiJian(FB_EquipAttr nowEquipData, FB_CommonItem commonData)
    {
        // Returns true (show the mark) only when neither the equipped list nor the backpack holds
        // a piece of the same Component that matches or beats this target. Only pieces with
        // RMBAttribute -1, quality above green and at least two stars count. A piece beats the
        // target with a higher JieLvl, or the same JieLvl and higher quality, or the same JieLvl
        // and quality and at least as many stars. Categories of another MenPai never get the mark.
        if (commonData == null)
        {
            return false;
        }
        if (m_curMainTableItem.m_equipCompoundType.MenPai * 10 != Singleton<ObjManager>.GetInstance().MainPlayer.MenPai)
        {
            return false;
        }
        bool needShow = false;
        var bgEquiplst = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
        for (int i = 0; i < bgEquiplst.Count; i++)
        {
            if (bgEquiplst[i].m_vEquipInfo != null
                && bgEquiplst[i].m_vItemInfo != null
                && bgEquiplst[i].m_vEquipInfo.Component == nowEquipData.Component
                && bgEquiplst[i].m_vEquipInfo.RMBAttribute == -1
                && bgEquiplst[i].m_vItemInfo.Quality > (int)EQualityType.EQT_GREEN  //装备不低于绿
                && bgEquiplst[i].StartCount >= 2)  //不低于二星
            {
                if (bgEquiplst[i].m_vEquipInfo.JieLvl > nowEquipData.JieLvl)
                {
                    needShow = true;
                }
                else
                {
                    if (nowEquipData.JieLvl == bgEquiplst[i].m_vEquipInfo.JieLvl)
                    {
                        if (bgEquiplst[i].GetQuality() > commonData.Quality)
                        {
                            needShow = true;
                        }
                        else if (bgEquiplst[i].GetQuality() == commonData.Quality)
                        {
                            if (bgEquiplst[i].StartCount >= nowEquipData.StarCount)
                            {
                                needShow = true;
                            }
                        }
                    }
                }
            }
        }

        var bkEquipList = GameManager.gameManager.PlayerDataPool.BackPack.ItemList;
        for (int i = 0; i < bkEquipList.Count; i++)
        {
            // The backpack side takes the MenPai from the third digit of the item id, the position
            // MakeItemId fills with MenPai. For id 113205094 that digit is 3, giving 30 to compare
            // with the player's MenPai. Once a match is found, later backpack items are not
            // examined.
            int nowMenPai = int.Parse(bkEquipList[i].GetCommonItemTab.Id.ToString().Substring(2, 1)) * 10;//装备的门派
            if (nowMenPai == Singleton<ObjManager>.GetInstance().MainPlayer.MenPai)
            {
                FB_EquipAttr itemEquipAttr = FB_EquipAttrProvider.Instance.GetDataById(bkEquipList[i].ItemId);
                if (itemEquipAttr != null && !needShow)
                {
                    if (itemEquipAttr.Component == nowEquipData.Component
                        && itemEquipAttr.RMBAttribute == -1
                        && bkEquipList[i].GetCommonItemTab.Quality > (int)EQualityType.EQT_GREEN
                        && bkEquipList[i].StartCount >= 2)
                    {
                        if (bkEquipList[i].m_vEquipInfo.JieLvl > nowEquipData.JieLvl)
                        {
                            needShow = true;
                        }
                        else
                        {
                            if (bkEquipList[i].m_vEquipInfo.JieLvl == nowEquipData.JieLvl)
                            {
                                if (bkEquipList[i].GetQuality() > commonData.Quality)
                                {
                                    needShow = true;
                                }
                                else if (bkEquipList[i].GetQuality() == commonData.Quality)
                                {
                                    if (bkEquipList[i].StartCount >= nowEquipData.StarCount)
                                    {
                                        needShow = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // needShow means the player already owns an equally good or better piece, so the mark is
        // suppressed.
        if (needShow)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Turns the mark on for every row whose Component appears nowhere among the equipped items or
    /// the backpack items, whatever their level or quality. It only adds marks, never clears them,
    /// and it does nothing for categories of another MenPai.
    /// </summary>
    private void CheckOtherNeedTuiJian()
    {
        if (m_curMainTableItem.m_equipCompoundType == null)
        {
            return;
        }
        if (m_curMainTableItem.m_equipCompoundType.MenPai * 10 != Singleton<ObjManager>.GetInstance().MainPlayer.MenPai)
        {
            return;
        }
        var bgEquiplst = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
        List<int> bgCompts = new List<int>();
        for (int i = 0; i < bgEquiplst.Count; i++)
        {
            var com = FB_EquipAttrProvider.Instance.GetDataById(bgEquiplst[i].ItemId);
            if (com != null)
            {
                bgCompts.Add(com.Component);
            }
        }

        var bkEquipList = GameManager.gameManager.PlayerDataPool.BackPack.ItemList;
        List<int> bkCompots = new List<int>();
        for (int i = 0; i < bkEquipList.Count; i++)
        {
            var com = FB_EquipAttrProvider.Instance.GetDataById(bkEquipList[i].ItemId);
            if (com != null)
            {
                bkCompots.Add(com.Component);
            }
        }

        var allComponTypes = new List<int>();
        for (int i = 0; i < allComponentType.Count; i++)
        {
            if (!bgCompts.Contains(allComponentType[i]) && !bkCompots.Contains(allComponentType[i]))
            {
                allComponTypes.Add(allComponentType[i]);
            }
        }

        for (int i = 0; i < m_equipPointGrid.transform.childCount; i++)
        {
            var chilItem = CheckAndAddComp<EquipPointTableItem>(m_equipPointGrid.transform.GetChild(i).gameObject, true);
            if (chilItem != null)
            {
                // Each child's m_EquipAttr is read here, so every row needs an equip-attribute row
                // assigned earlier.
                if (allComponTypes.Contains(chilItem.m_EquipAttr.Component))
                {
                    chilItem.SetTuiJianActive(true);
                }
            }
        }
    }


    /// <summary>
    /// Builds a numeric item id from digits: "11", then MenPai, StarNum, the point and the tier as
    /// two digits each, then Quality. MenPai 3, StarNum 2, point 5, PinJie 9 and Quality 4 give
    /// "113205094", which parses to 113205094. D1 and D2 only pad, so a value with more digits
    /// lengthens the string and shifts the later fields.
    /// </summary>
    private int MakeItemId(int nEquipPoint, FB_EquipCompoundType vEquipCompoundType, int nPinJie)
    {
        return int.Parse(string.Format("11{0:D1}{1:D1}{2:D2}{3:D2}{4:D1}",
            vEquipCompoundType.MenPai,
            vEquipCompoundType.StarNum,
            nEquipPoint,
            nPinJie,
            vEquipCompoundType.Quality));
    }

    /// <summary>
    /// Commits the chosen point by recording the point, the target id and the row, then switches to
    /// the compound view and redraws it. The row's m_commonItem must be non-null because its Id is
    /// read directly.
    /// </summary>
    private void EquipPointTableItemOnClick(GameObject vGo)
    {
        if (vGo == null)
        {
            return;
        }

        EquipPointTableItem item = CheckAndAddComp<EquipPointTableItem>(vGo, true);

        m_equipPoint = item.EquipPoint;
        m_targetItemId = item.m_commonItem.Id;
        m_targetCommonItem = item.m_commonItem;

        SetRightPanelState(ERightPanelState.Compound);
        SetRightInfo(m_targetCommonItem);
    }

    /// <summary>
    /// Reads the level cached in m_mainPlayerAttr, which only Init sets, so Init must have run
    /// first.
    /// </summary>
    private int GetPlayerLevel()
    {
        return m_mainPlayerAttr.Level;
    }

    /// <summary>
    /// Entry point each time the panel is shown with category lists. It clears all compound effects
    /// and the pending re-show coroutine, restores the effect root, and copies the lists into the
    /// caches; a null list keeps the previous cache. Below level 100 all right panels are hidden
    /// and a tip is shown without building the tree. Otherwise the tier cap is read from a client
    /// config row, the right side is reset to Empty and the tree is rebuilt. CheckSelectItem runs
    /// in both cases.
    /// </summary>
    public void Init(List<FB_EquipCompoundType> data, List<FB_ItemCompoundType> _data)
    {
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME4);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME5);
        if (PlayEffectEndCor != null)
        {
            StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
        }
        m_CZEffectRoot.SetActive(true);
        m_itemCompoundTypeList = data;
        m_specialCompoundTypeList = _data;

        m_mainPlayerAttr = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr;

        m_ShowMenPaiSure.SetActive(PlayerPreferenceData.IsShowMenPai);
        if (data != null)
        {
            m_CacheEquipData.Clear();
            m_CacheEquipData.AddRange(data);
        }

        if (_data != null)
        {
            m_CacheSpecialData.Clear();
            m_CacheSpecialData.AddRange(_data);
        }

        m_inlayData = GameManager.gameManager.PlayerDataPool.InlayData;
        if (GetPlayerLevel() < 100)
        {
            m_compoundPanel.SetActive(false);
            m_emptyPanel.SetActive(false);
            m_selectEquipPointPanel.SetActive(false);
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(1543));
        }
        else
        {
            FB_ClientConfig data1 = FB_ClientConfigProvider.Instance.GetDataById(21);
            if (data1 != null)
            {
                TopOpenJie = data1.Param;
            }

            BindEvents();

            SetRightPanelState(ERightPanelState.Empty);
            m_bIsMaterialShortage = false;

            m_bottomInfoContainer.SetActive(false);

            m_backPack = GameManager.gameManager.PlayerDataPool.BackPack;
            m_inlayData = GameManager.gameManager.PlayerDataPool.InlayData;
            InitScrollView();
        }

        CheckSelectItem();
    }

    /// <summary>
    /// Consumes a pending jump request stored in the inlay data. The id is reset to -1 at once so
    /// it fires only once, kept in ItemJumpParam for FillSubGrid and ShowDefaultItem, and mapped
    /// through the compound-base and compound-type tables to the second page to select. Missing
    /// table rows end the jump silently, and a JingLianCaiLiaoId value is left untouched.
    /// </summary>
    private void CheckSelectItem()
    {
        if (m_inlayData.CurrentItemId != -1 && m_inlayData.CurrentItemId != GameParamConst.JingLianCaiLiaoId)
        {
            int noDoId = m_inlayData.CurrentItemId;
            m_inlayData.CurrentItemId = -1;

            ItemJumpParam = noDoId;
            FB_ItemCompoundBase compData = (FB_ItemCompoundBase)FB_ItemCompoundBaseProvider.Instance.GetDataById(noDoId);

            if (compData == null)
            {
                return;
            }
            FB_ItemCompoundType itemData = (FB_ItemCompoundType)FB_ItemCompoundTypeProvider.Instance.GetDataById(compData.Type);
            if (itemData == null)
            {
                return;
            }
            CEventManager.Instance.FireEvent(EEventType.Event_SelectSecondCompoundType,
                (int)ECompoundType.EquipCompound, itemData.SecondPage);
        }
    }

    /// <summary>
    /// Linear scan of the required ids: true on the first equal entry, false for an empty list.
    /// </summary>
    private bool IsMaterialMatch(FB_ItemCompoundBase vItemCompoundBase, int nItemId)
    {
        for (int i = 0; i < vItemCompoundBase.RequireIDListLength; i++)
        {
            if (vItemCompoundBase.GetRequireIDList(i) == nItemId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns 3 for any argument, including null.
    /// </summary>
    private int GetSubItemCount(FB_EquipCompoundType vType)
    {
        return 3;
    }


    /// <summary>
    /// Rebuilds the left tree. It clears the selection, hides all old rows and springs the scroll
    /// view back to its start. It then adds one main row per normal category with at least one
    /// visible tier, followed by special categories with at least one visible item. Both groups
    /// share m_mainGrid, and go.name and Index restart at each list's loop index, so names can
    /// repeat between the two groups.
    /// </summary>
    private void InitScrollView()
    {
        m_curMainTableItem = null;
        m_curSubTableItem = null;

        NGUITools.HideChildren(m_mainGrid, itemRoot02, 0);
        NGUITools.HideChildren(m_subGrid, itemRoot03, 0);

        SpringPanel.Begin(m_newScrollView.gameObject, m_orgScrollViewPos, 1000);

        GameObject go = null;
        GameObject jumpToShowBtn = null;

        EquipTypeItem typeItem = null;

        // For 20104, menPaiIndex is 2 and starIndex is (20104 % 1000) / 100 = 1; any value of 0 or
        // below gives -1 for both.
        int menPaiIndex = EquipJumpParam > 0 ? EquipJumpParam / 10000 : -1;
        int starIndex = EquipJumpParam > 0 ? (EquipJumpParam % 1000) / 100 : -1;

        if (m_itemCompoundTypeList != null)
        {
            // With the MenPai preference on, the cache is first filtered in place to the player's
            // MenPai.
            if (PlayerPreferenceData.IsShowMenPai)
            {
                SetMainItemNewList();
            }

            int equipCount = m_CacheEquipData.Count;
            for (int i = 0; i < equipCount; i++)
            {
                FB_EquipCompoundType data = m_CacheEquipData[i];

                List<int> idList = GetMenuItemIdList(data);
                if (idList == null || idList.Count <= 0)
                {
                    continue;
                }
                //点击手部装备按钮时：如果之前手部装备UI已经存在，则取之前的UI，如果之前手部装备UI不存在，则创建
                go = NGUITools.GetChild(m_mainGrid.gameObject, itemRoot02, m_prfbMainTableItem);
                go.SetActive(true);
                go.name = i.ToString();

                typeItem = CheckAndAddComp<EquipTypeItem>(go, true);
                typeItem.Index = i;
                typeItem.Selected = false;
                typeItem.SetBgState(false);
                typeItem.IsSingle = idList.Count == 0;
                if (typeItem.IsSingle)
                {
                    typeItem.m_arrow.SetActive(false);
                }

                typeItem.m_equipType = EquipTypeItem.EEquipType.Normal;
                typeItem.m_equipCompoundType = data;

                typeItem.SetName(data.Name);

                UIEventListener.Get(go).onClick = MainTabSound;

                // The first row created is the fallback jump target. A normal row whose MenPai and
                // StarNum match the decoded jump overrides it, and a later match overrides an
                // earlier one.
                if (jumpToShowBtn == null)
                {
                    jumpToShowBtn = go;
                }

                if (data.MenPai == menPaiIndex && data.StarNum == starIndex)
                {
                    jumpToShowBtn = go;
                }
            }
        }

        if (m_specialCompoundTypeList != null)
        {
            if (PlayerPreferenceData.IsShowMenPai)
            {
                SetMainSpecialNewList();
            }

            for (int j = 0; j < m_CacheSpecialData.Count; j++)
            {
                FB_ItemCompoundType data = m_CacheSpecialData[j];

                List<int> idList = GetUnNormalItemList(data, false);
                if (idList == null || idList.Count <= 0)
                {
                    continue;
                }
                go = NGUITools.GetChild(m_mainGrid.gameObject, itemRoot02, m_prfbMainTableItem);
                go.SetActive(true);
                go.name = j.ToString();

                typeItem = CheckAndAddComp<EquipTypeItem>(go, true);
                typeItem.Index = j;
                typeItem.Selected = false;
                typeItem.SetBgState(false);
                typeItem.IsSingle = idList.Count == 0;
                if (typeItem.IsSingle)
                {
                    typeItem.m_arrow.SetActive(false);
                }

                // Page selects the behaviour of a special row: TaiGu weapon, TaiGu step-up, or
                // Ring for any other page.
                if (data.Page == (int)ESpecialEquipCompoundType.TaiGuWeapond)
                {
                    typeItem.m_equipType = EquipTypeItem.EEquipType.TaiGuWeapond;
                }
                else if (data.Page == (int)ESpecialEquipCompoundType.TaiGuStepUp)
                {
                    typeItem.m_equipType = EquipTypeItem.EEquipType.TaiGuStepUp;
                }
                else
                {
                    typeItem.m_equipType = EquipTypeItem.EEquipType.Ring;
                }
                typeItem.m_itemCompoundType = data;
                typeItem.SetName(data.Name);

                UIEventListener.Get(go).onClick = MainTabSound;

                // Special rows only fill the fallback and never match the jump values, so without
                // normal rows the first special row becomes the jump target.
                if (jumpToShowBtn == null)
                {
                    jumpToShowBtn = go;
                }
            }
        }

        m_mainGrid.Reposition();

        // Auto-clicks jumpToShowBtn when a jump was requested or when the last row built
        // (typeItem, from either loop) is a Ring row. The flag around the call mutes its sound,
        // and a null target from an empty tree is ignored by MainTableItemOnClick. Otherwise
        // ShowDefaultItem picks a row by MenPai.
        if ((typeItem != null && typeItem.m_equipType == EquipTypeItem.EEquipType.Ring) || menPaiIndex > 0)
        {
            m_StopClickEffectFlag = true;
            MainTableItemOnClick(jumpToShowBtn);
            m_StopClickEffectFlag = false;
            return;
        }

        ShowDefaultItem();
    }

    /// <summary>
    /// Walks backwards so RemoveAt does not skip the element after a removed one. It keeps only
    /// categories whose MenPai times 10 equals the player's MenPai, so MenPai 3 matches a player
    /// value of 30.
    /// </summary>
    private void SetMainItemNewList()
    {
        int mainMenPai = Singleton<ObjManager>.GetInstance().MainPlayer.MenPai;

        for (int i = m_CacheEquipData.Count - 1; i >= 0; i--)
        {
            if (m_CacheEquipData[i].MenPai * 10 != mainMenPai)
            {
                m_CacheEquipData.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Same backward filter, but rows with MenPai 0 or below stay for every player.
    /// </summary>
    private void SetMainSpecialNewList()
    {
        int mainMenPai = Singleton<ObjManager>.GetInstance().MainPlayer.MenPai;
        FB_ItemCompoundType data = null;
        for (int i = m_CacheSpecialData.Count - 1; i >= 0; i--)
        {
            data = m_CacheSpecialData[i];
            if (data.MenPai > 0 && data.MenPai * 10 != mainMenPai)
            {
                m_CacheSpecialData.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Flips the preference and its tick, then reruns Init with the stored source lists so the
    /// caches are refilled before the new filter applies.
    /// </summary>
    private void OnIsShowMenPaiBtnClick()
    {
        bool isShow = PlayerPreferenceData.IsShowMenPai;
        m_ShowMenPaiSure.SetActive(!isShow);

        PlayerPreferenceData.IsShowMenPai = !isShow;
        Init(m_itemCompoundTypeList, m_specialCompoundTypeList);
    }

    /// <summary>
    /// Clicks the first main row that suits the player, then stops. For a normal row that means the
    /// player's MenPai. Among special rows it takes the step-up row when ItemJumpParam asks for it,
    /// otherwise a TaiGu weapon row whose compound-type entry with the same ID has the player's
    /// MenPai. Only rows whose m_equipCompoundType is set are considered, and if none matches
    /// nothing is selected.
    /// </summary>
    private void ShowDefaultItem()
    {
        for (int i = 0; i < m_mainGrid.transform.childCount; i++)
        {
            EquipTypeItem item = CheckAndAddComp<EquipTypeItem>(m_mainGrid.GetChild(i).gameObject, true);
            if (item != null && item.m_equipCompoundType != null)
            {
                if (item.m_equipType == EquipTypeItem.EEquipType.Normal)
                {
                    if (item.m_equipCompoundType.MenPai * 10 == Singleton<ObjManager>.GetInstance().MainPlayer.MenPai)
                    {
                        MainTableItemOnClick(m_mainGrid.GetChild(i).gameObject);
                        return;
                    }
                }
                else
                {
                    if (ItemJumpParam == (int)EItemCompoundId.StepupItemJump)
                    {
                        if (item.m_equipType == EquipTypeItem.EEquipType.TaiGuStepUp)
                        {
                            MainTableItemOnClick(m_mainGrid.GetChild(i).gameObject);
                            return;
                        }
                    }
                    else if (item.m_equipType == EquipTypeItem.EEquipType.TaiGuWeapond && item.m_itemCompoundType != null)
                    {
                        var eqiupCom = FB_EquipCompoundTypeProvider.Instance.GetDataById(item.m_itemCompoundType.ID);
                        if (eqiupCom != null)
                        {
                            if (eqiupCom.MenPai * 10 == Singleton<ObjManager>.GetInstance().MainPlayer.MenPai)
                            {
                                MainTableItemOnClick(m_mainGrid.GetChild(i).gameObject);
                                return;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Counts compound ids other than -1; a null argument yields 0.
    /// </summary>
    private int GetSubItemCount(FB_ItemCompoundType vItemCompoundType)
    {
        if (vItemCompoundType == null)
        {
            return 0;
        }
        int count = 0;
        for (int i = 0; i < vItemCompoundType.CompoundIDListLength; i++)
        {
            if (vItemCompoundType.GetCompoundIDList(i) != -1)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Handles three cases in order. Clicking the selected, expanded row collapses it. Clicking the
    /// current row while it is collapsed re-expands it with the sub rows it already has. Clicking
    /// another row deselects the old one, selects the new one, places the sub grid under it and
    /// refills it from GetMenuItemIdList for normal rows or GetUnNormalItemList for special rows.
    /// FillSubGrid then auto-selects a sub row, which cascades into the right panel.
    /// </summary>
    private void MainTableItemOnClick(GameObject vGo)
    {
        if (vGo == null)
        {
            return;
        }
        if (!m_StopClickEffectFlag)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(SystemSoundType.ButtonClick);
        }
        if (m_curMainTableItem != null && m_curMainTableItem.Selected)
        {
            if (m_curMainTableItem.gameObject == vGo && !m_curMainTableItem.IsSingle)
            {
                m_curMainTableItem.Selected = false;
                m_curMainTableItem.SetBgState(true);
                m_subGrid.gameObject.SetActive(false);

                // Repositioning puts the rows below back in place now that the sub grid is hidden.
                m_mainGrid.Reposition();

                return;
            }
        }

        if (m_curMainTableItem != null)
        {
            if (m_curMainTableItem.gameObject == vGo && !m_curMainTableItem.IsSingle)
            {
                m_curMainTableItem.Selected = true;
                m_curMainTableItem.SetBgState(true);
                m_subGrid.gameObject.SetActive(true);
                // Pushes the following rows down again to make room for the re-shown sub grid.
                ShiftMainDiamondTypeItemPosit(m_curMainTableItem);
                CheckExpand();
                return;
            }
        }

        if (m_curMainTableItem != null)
        {
            m_curMainTableItem.Selected = false;
            m_curMainTableItem.SetBgState(false);

            if (!m_curMainTableItem.IsSingle)
            {
                m_subGrid.gameObject.SetActive(false);
            }
        }

        m_curMainTableItem = CheckAndAddComp<EquipTypeItem>(vGo, true);
        m_curMainTableItem.Selected = true;
        m_curMainTableItem.SetBgState(true);

        // The main grid is laid out before the sub grid is placed, so the selected row's local
        // position read next is final.
        m_mainGrid.Reposition();

        if (!m_curMainTableItem.IsSingle)
        {
            m_subGrid.gameObject.SetActive(true);
            m_subGrid.transform.localPosition = m_curMainTableItem.transform.localPosition + new Vector3(0, m_yOffset);

            List<int> idList = new List<int>();

            if (m_curMainTableItem.m_equipType != EquipTypeItem.EEquipType.Normal)
            {
                idList = GetUnNormalItemList(m_curMainTableItem.m_itemCompoundType, false);
            }
            else
            {
                idList = GetMenuItemIdList(m_curMainTableItem.m_equipCompoundType);
            }

            FillSubGrid(m_curMainTableItem, idList, true);

            CheckExpand();
        }
    }

    /// <summary>
    /// Click handler for main rows. It forwards to MainTableItemOnClick, which plays the click
    /// sound itself unless muted.
    /// </summary>
    private void MainTabSound(GameObject go)
    {
        MainTableItemOnClick(go);
    }

    /// <summary>
    /// For normal categories, scrolls so the selected tier stays in view. The tier's y is the row's
    /// y plus the sub grid's y, and when that is below -220 the view moves up by the difference, so
    /// a tier at y -300 moves the view 80 from its start. Special categories always spring back to
    /// the start position.
    /// </summary>
    private void CheckExpand()
    {
        if (m_curMainTableItem != null)
        {
            if (m_curMainTableItem.m_equipType == EquipTypeItem.EEquipType.Normal)
            {
                if (m_curSubTableItem != null)
                {
                    float posY = m_curSubTableItem.transform.localPosition.y + m_subGrid.transform.localPosition.y;
                    if (posY < -220)
                    {
                        Vector3 newPos = m_orgScrollViewPos + new Vector3(0, -220 - posY);
                        SpringPanel.Begin(m_newScrollView.gameObject, newPos, 7);
                    }
                }
            }
            else
            {
                SpringPanel.Begin(m_newScrollView.gameObject, m_orgScrollViewPos, 7);
            }
        }
    }

    /// <summary>
    /// Lays out both grids, then shifts every main row after the selected one down by the sub
    /// grid's height plus 6. With 3 sub rows of height 60, each following row moves down by 186.
    /// The shift must come after m_mainGrid.Reposition, which would otherwise reset it.
    /// </summary>
    private void ShiftMainDiamondTypeItemPosit(EquipTypeItem vTypeItem)
    {
        m_subGrid.Reposition();
        m_mainGrid.Reposition();
        for (int i = m_curMainTableItem.transform.GetSiblingIndex() + 1; i < m_mainGrid.transform.childCount; i++)
        {
            m_mainGrid.transform.GetChild(i).localPosition += new Vector3(0, -1 * m_subGrid.transform.childCount * m_subGrid.cellHeight - 6);
        }
    }

    /// <summary>
    /// Filters a special category's compound ids against two tables. With bIsAll, any id found in
    /// the compound-base or step-up table is kept. Otherwise a compound-base id needs the player
    /// level to reach its LevelVisible, and a step-up id needs the EquipStepUp function bit.
    /// Because of the else-if, an id in the compound-base table above the player's level is still
    /// kept if it also exists in the step-up table and that function is open.
    /// </summary>
    private List<int> GetUnNormalItemList(FB_ItemCompoundType vItemCompoundType, bool bIsAll)
    {
        List<int> subItemIdList = new List<int>();

        for (int i = 0; i < vItemCompoundType.CompoundIDListLength; i++)
        {
            int baseItemId = vItemCompoundType.GetCompoundIDList(i);
            FB_ItemCompoundBase itemCompoundBase = (FB_ItemCompoundBase)FB_ItemCompoundBaseProvider.Instance.GetDataById(baseItemId);
            FB_ItemStepUpBase stepupitembase = (FB_ItemStepUpBase)FB_ItemStepUpBaseProvider.Instance.GetDataById(baseItemId);

            if (bIsAll)
            {
                if (itemCompoundBase != null)
                {
                    subItemIdList.Add(baseItemId);
                }
                else if (stepupitembase != null)
                {
                    subItemIdList.Add(baseItemId);
                }
            }
            else
            {
                if (itemCompoundBase != null && GetPlayerLevel() >= itemCompoundBase.LevelVisible)
                {
                    subItemIdList.Add(baseItemId);
                }
                else if (stepupitembase != null)
                {
                    if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EScheduleFunction.EquipStepUp))
                    {
                        subItemIdList.Add(baseItemId);
                    }
                }
            }
        }

        return subItemIdList;
    }

    /// <summary>
    /// Lists the tiers a normal category shows at the player's level. Gold categories show nothing
    /// below level 350 and count tiers from 9 starting at level 300. Other categories always
    /// include tier 4 and add tiers from 5 starting at level 100. At level 260 a non-gold category
    /// gets 4, 5, 6 and 7; a gold one at level 400 gets 9 and 10. A null category gives an empty
    /// list.
    /// </summary>
    private List<int> GetMenuItemIdList(FB_EquipCompoundType m_equipCompoundType)
    {
        List<int> lstRet = new List<int>();
        if (m_equipCompoundType == null)
        {
            return lstRet;
        }

        int nLevel = GetPlayerLevel();
        int nMinJie;
        //判断是否是金装
        if (m_equipCompoundType.Quality == (int)EQualityType.EQT_GOLD)
        {
            if (nLevel >= OPEN_GOLD_EQUIP_LEVEL)
            {
                nMinJie = 9;
                SplitItemId(nLevel, 300, nMinJie, lstRet);
            }
        }
        else
        {
            lstRet.Add(4);
            nMinJie = 5;
            SplitItemId(nLevel, FUN_OPEN_LEVEL, nMinJie, lstRet);
        }
        return lstRet;
    }

    /// <summary>
    /// Appends one tier per full 50 levels above nStartLevel, counting up from nMinJie, and stops
    /// after appending a tier at or above TopOpenJie. With TopOpenJie 17, level 1000 and start 100
    /// (18 steps), the list ends at 17 after 13 entries. A level below the start gives a negative
    /// count and adds nothing.
    /// </summary>
    private void SplitItemId(int nLevel, int nStartLevel, int nMinJie, List<int> lstRet)
    {
        int nCount = (nLevel - nStartLevel) / 50; // 每阶的物品增长级别为50级
        for (int i = 0; i < nCount; i++)
        {
            lstRet.Add(nMinJie);
            if (nMinJie >= TopOpenJie)
            {
                break;
            }
            nMinJie++;
        }
    }

    /// <summary>
    /// Sets up a sub row for a TaiGu weapon or Ring item. It stores the compound row and the target
    /// item for SubTableItemOnClick, and when bAbountToUnlock is set it shows the lock with the
    /// unlock level from LevelVisible.
    /// </summary>
    private void InitUnNormalSubGridItem(GameObject vGo, int nIndex, bool bAbountToUnlock, FB_ItemCompoundBase vItemCompoundBase, FB_CommonItem vCom, EquipTypeItem.EEquipType equipType)
    {
        vGo.SetActive(true);
        UIEventListener.Get(vGo).onClick = SubTabSound;

        EquipSubTableItem item = CheckAndAddComp<EquipSubTableItem>(vGo, true);
        item.Selected = false;
        item.Index = nIndex;
        item.IsAboutToUnLock = bAbountToUnlock;
        item.m_commonItem = vCom;
        item.m_itemCompoundBase = vItemCompoundBase;
        item.m_equipType = equipType;

        CommonInitLevelItem(item, vItemCompoundBase.LevelVisible, bAbountToUnlock);

        item.SetName(vItemCompoundBase.Name);
    }

    /// <summary>
    /// Rebuilds the sub rows for one main row and, when called from a main-row click, auto-selects
    /// one. Normal rows get one entry per tier, plus a locked entry for the next tier while the
    /// last tier is below TopOpenJie. TaiGu weapon and Ring rows get entries whose common-item and
    /// compound rows both exist, and step-up rows get one entry per step-up row. A null or empty
    /// list leaves the grid as it was.
    /// </summary>
    private void FillSubGrid(EquipTypeItem vMainEquipTypeItem, List<int> lstItemId, bool bIsMainBtnOnClick)
    {
        if (lstItemId == null)
        {
            return;
        }
        if (lstItemId.Count == 0)
        {
            return;
        }
        GameObject go = null;
        GameObject jumpToShowBtn = null;

        NGUITools.HideChildren(m_subGrid, itemRoot03, 0);
        int i;
        bool bIsNormalGold = (vMainEquipTypeItem.m_equipType == EquipTypeItem.EEquipType.Normal)
            && (vMainEquipTypeItem.m_equipCompoundType.Quality == (int)EQualityType.EQT_GOLD);
        if (vMainEquipTypeItem.m_equipType == EquipTypeItem.EEquipType.Normal)
        {
            // EquipJumpParam % 100 names the tier to jump to, so 20108 gives 8.
            int nTmpStarNum = EquipJumpParam > 0 ? EquipJumpParam % 100 : -1;
            for (i = 0; i < lstItemId.Count; i++)
            {
                go = NGUITools.GetChild(m_subGrid.gameObject, itemRoot03, m_prfbSubTableItem);
                if (nTmpStarNum == lstItemId[i])
                {
                    jumpToShowBtn = go;
                }
                InitNormalSubGridItem(go, lstItemId, i, false, bIsNormalGold);
            }
            // The locked preview uses index i, which equals lstItemId.Count after the loop, and a
            // PinJie one past the last tier.
            if (lstItemId[lstItemId.Count - 1] < TopOpenJie)
            {
                go = NGUITools.GetChild(m_subGrid.gameObject, itemRoot03, m_prfbSubTableItem);
                InitNormalSubGridItem(go, lstItemId, i, true, bIsNormalGold);
            }
        }
        else if (vMainEquipTypeItem.m_equipType == EquipTypeItem.EEquipType.TaiGuWeapond ||
            vMainEquipTypeItem.m_equipType == EquipTypeItem.EEquipType.Ring)
        {
            for (i = 0; i < lstItemId.Count; i++)
            {
                FB_CommonItem commonItemTab = (FB_CommonItem)FB_CommonItemProvider.Instance.GetDataById(lstItemId[i]);
                FB_ItemCompoundBase itemCompoundBase = (FB_ItemCompoundBase)FB_ItemCompoundBaseProvider.Instance.GetDataById(lstItemId[i]);

                if (commonItemTab != null && itemCompoundBase != null)
                {
                    go = NGUITools.GetChild(m_subGrid.gameObject, itemRoot03, m_prfbSubTableItem);
                    if (ItemJumpParam == itemCompoundBase.ID)
                    {
                        jumpToShowBtn = go;
                    }
                    InitUnNormalSubGridItem(go, i, false, itemCompoundBase, commonItemTab, vMainEquipTypeItem.m_equipType);
                }
            }
            List<int> lstUnNormalItemList = GetUnNormalItemList(vMainEquipTypeItem.m_itemCompoundType, false);
            if (i < lstUnNormalItemList.Count)
            {
                FB_CommonItem commonItemTab = (FB_CommonItem)FB_CommonItemProvider.Instance.GetDataById(lstUnNormalItemList[i]);
                FB_ItemCompoundBase itemCompoundBase = (FB_ItemCompoundBase)FB_ItemCompoundBaseProvider.Instance.GetDataById(lstUnNormalItemList[i]);
                if (commonItemTab != null && itemCompoundBase != null)
                {
                    go = NGUITools.GetChild(m_subGrid.gameObject, itemRoot03, m_prfbSubTableItem);
                    InitUnNormalSubGridItem(go, i, true, itemCompoundBase, commonItemTab, vMainEquipTypeItem.m_equipType);
                }
            }
        }
        else if (vMainEquipTypeItem.m_equipType == EquipTypeItem.EEquipType.TaiGuStepUp)
        {
            for (i = 0; i < lstItemId.Count; i++)
            {
                int baseItemId = lstItemId[i];
                // Negative ids are skipped without creating a row.
                if (baseItemId >= 0)
                {
                    FB_ItemStepUpBase itemstepupbase = (FB_ItemStepUpBase)FB_ItemStepUpBaseProvider.Instance.GetDataById(baseItemId);
                    if (itemstepupbase != null)
                    {
                        go = NGUITools.GetChild(m_subGrid.gameObject, itemRoot03, m_prfbSubTableItem);
                        InitStepUpSubGridItem(go, itemstepupbase);
                    }
                }
            }
        }

        m_subGrid.Reposition();

        // For normal rows the selection is the jump tier if one matched, otherwise the last
        // unlocked tier. That is the second-last child when a locked entry was appended and the
        // last child otherwise, and the jump value is then cleared. Special rows select the
        // ItemJumpParam match, clearing it, or else the first child.
        if (bIsMainBtnOnClick)
        {
            int subGridChildNum = m_subGrid.transform.childCount;

            if (subGridChildNum > 0)
            {
                GameObject toSend = null;
                if (m_curMainTableItem.m_equipType == EquipTypeItem.EEquipType.Normal)
                {
                    if (jumpToShowBtn != null)
                    {
                        toSend = jumpToShowBtn;
                    }
                    else if (lstItemId[lstItemId.Count - 1] < TopOpenJie)
                    {
                        toSend = m_subGrid.transform.GetChild(subGridChildNum - 2).gameObject;
                    }
                    else
                    {
                        toSend = m_subGrid.transform.GetChild(subGridChildNum - 1).gameObject;
                    }
                    SubTableItemOnClick(toSend);
                    EquipJumpParam = -1;
                }
                else
                {
                    if (jumpToShowBtn != null)
                    {
                        toSend = jumpToShowBtn;
                        ItemJumpParam = -1;
                    }
                    else
                    {
                        toSend = m_subGrid.transform.GetChild(0).gameObject;
                    }
                    SubTableItemOnClick(toSend);
                }
            }
        }

        // Rows below the selected main row are pushed down to fit the new sub rows.
        if (m_curMainTableItem.Selected)
        {
            ShiftMainDiamondTypeItemPosit(m_curMainTableItem);
        }
    }

    /// <summary>
    /// Step-up rows are never locked: the name is centred and the lock icon and unlock text are
    /// hidden. The step-up row is stored on the item for InitEquipStepUpScrollView.
    /// </summary>
    private void InitStepUpSubGridItem(GameObject vGo, FB_ItemStepUpBase vBase)
    {
        if (vGo == null)
        {
            return;
        }
        vGo.SetActive(true);
        UIEventListener.Get(vGo).onClick = SubTabSound;
        EquipSubTableItem item = CheckAndAddComp<EquipSubTableItem>(vGo, true);
        item.Selected = false;
        item.IsAboutToUnLock = false;
        item.m_equipType = EquipTypeItem.EEquipType.TaiGuStepUp;
        item.ItemStepUpBase = vBase;
        item.SetName(vBase.Name);

        item.m_unSelectedNameLabel.transform.localPosition = Vector3.zero;
        item.m_unlockLevelLabel.gameObject.SetActive(false);
        item.m_lockIcon.gameObject.SetActive(false);
    }

    /// <summary>
    /// Matches the tier lists. Normal tier n unlocks at 100 + (n - 4) * 50, so tier 8 unlocks at
    /// 300. Gold tier n unlocks at 350 + (n - 9) * 50, so tier 11 unlocks at 450.
    /// </summary>
    private int GetUnLockLevel(int nPinJie, bool bIsNormalGold)
    {
        if (bIsNormalGold)
        {
            return OPEN_GOLD_EQUIP_LEVEL + (nPinJie - 9) * 50; // 金装350级之后，每50级又开一阶
        }
        return FUN_OPEN_LEVEL + (nPinJie - 4) * 50; // 蓝装100级之后，每50级又开一阶
    }

    private string GetTipsParam(int nLevel, bool bIsNeedPrefix)
    {
        return Utils.GetLvlString(nLevel, bIsNeedPrefix);
    }

    /// <summary>
    /// Sets a tier row's PinJie to the list entry, or to one past the last entry for the locked
    /// row. It shows the unlock level when locked and names the row from a dictionary entry offset
    /// by the tier plus a fixed suffix string.
    /// </summary>
    private void InitNormalSubGridItem(GameObject vGo, List<int> lstItemId, int nIndex, bool bAbountToUnlock, bool bIsNormalGold)
    {
        if (vGo == null)
        {
            return;
        }
        vGo.SetActive(true);
        UIEventListener.Get(vGo).onClick = SubTabSound;

        EquipSubTableItem item = CheckAndAddComp<EquipSubTableItem>(vGo, true);
        item.Selected = false;
        item.Index = nIndex;
        item.IsAboutToUnLock = bAbountToUnlock;
        item.m_equipType = EquipTypeItem.EEquipType.Normal;

        if (bAbountToUnlock)
        {
            item.PinJie = lstItemId[lstItemId.Count - 1] + 1;
        }
        else
        {
            item.PinJie = lstItemId[nIndex];
        }
        int nLevel = GetUnLockLevel(item.PinJie, bIsNormalGold);

        CommonInitLevelItem(item, nLevel, bAbountToUnlock);

        // 阶级从4开始
        item.SetName(StrDictionary.GetClientDictionaryString(1667064 + item.PinJie - 1) + StrDictionary.GetClientDictionaryString(1667104));
    }

    /// <summary>
    /// Locked rows raise the name by 12 and show the lock icon and an unlock text built from
    /// nLevel. Above level 350 an extra icon appears and the text shifts right by 13. Unlocked rows
    /// centre the name and hide the text and the lock.
    /// </summary>
    private void CommonInitLevelItem(EquipSubTableItem vLvlItem, int nLevel, bool bAbountToUnlock)
    {
        if (bAbountToUnlock)
        {
            vLvlItem.m_unSelectedNameLabel.transform.localPosition = new Vector3(0, 12);
            vLvlItem.m_unlockLevelLabel.gameObject.SetActive(true);
            string sLevel = GetTipsParam(nLevel, false);
            vLvlItem.m_unlockLevelLabel.text = StrDictionary.GetClientDictionaryString(1561, sLevel);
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
            vLvlItem.m_lockIcon.gameObject.SetActive(true);
        }
        else
        {
            vLvlItem.m_unSelectedNameLabel.transform.localPosition = Vector3.zero;
            vLvlItem.m_unlockLevelLabel.gameObject.SetActive(false);
            vLvlItem.m_lockIcon.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Marks the new sub row as selected and clears every compound effect, including a pending
    /// re-show of the effect root, so effects from the previous target stop.
    /// </summary>
    private void SetSubSelctedItem(GameObject vGo)
    {
        m_curSubTableItem = CheckAndAddComp<EquipSubTableItem>(vGo, true);
        m_curSubTableItem.Selected = true;
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME4);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME5);
        if (PlayEffectEndCor != null)
        {
            StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
        }
        m_CZEffectRoot.SetActive(true);
    }

    /// <summary>
    /// Decides how many material slots open (Empty) and how many lock for the current target.
    /// Normal tiers 4–6 open 2 slots and tiers 7–8 open 3; higher tiers open 3 for gold and 5
    /// otherwise. TaiGu weapons open 3 for orange two-star targets and 2 otherwise, and step-up
    /// opens 1. Other special items open 3 for blue two-star targets, otherwise the compound row's
    /// second required-number entry. A special target with no equip-attribute row leaves the slots
    /// unchanged.
    /// </summary>
    private void ClearRightEquipInfo(bool bIsGold)
    {
        if (m_curSubTableItem.m_equipType == EquipTypeItem.EEquipType.Normal)
        {
            if (m_curSubTableItem.PinJie >= 4 && m_curSubTableItem.PinJie <= 6)
            {
                m_equipItemInfo_1.SetSate(EquipItemInfo.EState.Empty);
                m_equipItemInfo_2.SetSate(EquipItemInfo.EState.Empty);
                m_equipItemInfo_3.SetSate(EquipItemInfo.EState.Lock);
                m_equipItemInfo_4.SetSate(EquipItemInfo.EState.Lock);
                m_equipItemInfo_5.SetSate(EquipItemInfo.EState.Lock);
            }
            else if (m_curSubTableItem.PinJie == 7
                || m_curSubTableItem.PinJie == 8)
            {
                m_equipItemInfo_1.SetSate(EquipItemInfo.EState.Empty);
                m_equipItemInfo_2.SetSate(EquipItemInfo.EState.Empty);
                m_equipItemInfo_3.SetSate(EquipItemInfo.EState.Empty);
                m_equipItemInfo_4.SetSate(EquipItemInfo.EState.Lock);
                m_equipItemInfo_5.SetSate(EquipItemInfo.EState.Lock);
            }
            else
            {
                m_equipItemInfo_1.SetSate(EquipItemInfo.EState.Empty);
                m_equipItemInfo_2.SetSate(EquipItemInfo.EState.Empty);
                m_equipItemInfo_3.SetSate(EquipItemInfo.EState.Empty);
                if (bIsGold)
                {
                    m_equipItemInfo_4.SetSate(EquipItemInfo.EState.Lock);
                    m_equipItemInfo_5.SetSate(EquipItemInfo.EState.Lock);
                }
                else
                {
                    m_equipItemInfo_4.SetSate(EquipItemInfo.EState.Empty);
                    m_equipItemInfo_5.SetSate(EquipItemInfo.EState.Empty);
                }
            }
        }
        else
        {
            FB_EquipAttr equipAttr = (FB_EquipAttr)FB_EquipAttrProvider.Instance.GetDataById(m_targetItemId);
            if (equipAttr == null)
            {
                return;
            }
            if (m_curSubTableItem.m_equipType == EquipTypeItem.EEquipType.TaiGuWeapond)
            {
                if (m_targetCommonItem.Quality == (int)EQualityType.EQT_ORANGE && equipAttr.StarCount == 2)
                {
                    m_equipItemInfo_1.SetSate(EquipItemInfo.EState.Empty);
                    m_equipItemInfo_2.SetSate(EquipItemInfo.EState.Empty);
                    m_equipItemInfo_3.SetSate(EquipItemInfo.EState.Empty);
                    m_equipItemInfo_4.SetSate(EquipItemInfo.EState.Lock);
                    m_equipItemInfo_5.SetSate(EquipItemInfo.EState.Lock);
                }
                else
                {
                    m_equipItemInfo_1.SetSate(EquipItemInfo.EState.Empty);
                    m_equipItemInfo_2.SetSate(EquipItemInfo.EState.Empty);
                    m_equipItemInfo_3.SetSate(EquipItemInfo.EState.Lock);
                    m_equipItemInfo_4.SetSate(EquipItemInfo.EState.Lock);
                    m_equipItemInfo_5.SetSate(EquipItemInfo.EState.Lock);
                }
            }
            else if (m_curSubTableItem.m_equipType == EquipTypeItem.EEquipType.TaiGuStepUp)
            {
                m_equipItemInfo_1.SetSate(EquipItemInfo.EState.Empty);
                m_equipItemInfo_2.SetSate(EquipItemInfo.EState.Lock);
                m_equipItemInfo_3.SetSate(EquipItemInfo.EState.Lock);
                m_equipItemInfo_4.SetSate(EquipItemInfo.EState.Lock);
                m_equipItemInfo_5.SetSate(EquipItemInfo.EState.Lock);
            }
            else
            {
                if (m_targetCommonItem.Quality == (int)EQualityType.EQT_BLUE && equipAttr.StarCount == 2)
                {
                    m_equipItemInfo_1.SetSate(EquipItemInfo.EState.Empty);
                    m_equipItemInfo_2.SetSate(EquipItemInfo.EState.Empty);
                    m_equipItemInfo_3.SetSate(EquipItemInfo.EState.Empty);
                    m_equipItemInfo_4.SetSate(EquipItemInfo.EState.Lock);
                    m_equipItemInfo_5.SetSate(EquipItemInfo.EState.Lock);
                }
                else
                {
                    int nRequireEquipCount = m_curSubTableItem.m_itemCompoundBase.GetRequireNumList(1);

                    // With a required count of 4, slots 0–3 open and slot 4 locks; a count above 5
                    // opens all five.
                    for (int i = 0; i < EquipArry.Length; i++)
                    {
                        if (i < nRequireEquipCount)
                        {
                            EquipArry[i].SetSate(EquipItemInfo.EState.Empty);
                        }
                        else
                        {
                            EquipArry[i].SetSate(EquipItemInfo.EState.Lock);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Counts slots holding an item. UpdateRate, CompoundBtnOnClick and OneKeyBtnOnClick compare
    /// this count with the required count.
    /// </summary>
    private int GetPutInEquipCount()
    {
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
        if (m_equipItemInfo_4.m_CItem != null)
        {
            count++;
        }
        if (m_equipItemInfo_5.m_CItem != null)
        {
            count++;
        }
        return count;
    }

    /// <summary>
    /// Unlike IsRightEquipHasBindEquip, this also counts the left material icon; it is checked
    /// before a gold compound.
    /// </summary>
    private bool IsHavePutInBindEquip()
    {
        int bindCount = 0;
        if (m_equipItemInfo_1.m_CItem != null && m_equipItemInfo_1.m_CItem.BindFlag)
        {
            bindCount++;
        }
        if (m_equipItemInfo_2.m_CItem != null && m_equipItemInfo_2.m_CItem.BindFlag)
        {
            bindCount++;
        }
        if (m_equipItemInfo_3.m_CItem != null && m_equipItemInfo_3.m_CItem.BindFlag)
        {
            bindCount++;
        }
        if (m_equipItemInfo_4.m_CItem != null && m_equipItemInfo_4.m_CItem.BindFlag)
        {
            bindCount++;
        }
        if (m_equipItemInfo_5.m_CItem != null && m_equipItemInfo_5.m_CItem.BindFlag)
        {
            bindCount++;
        }
        if (m_leftItemCtrl_1 != null && m_leftItemCtrl_1.Item != null && m_leftItemCtrl_1.Item.BindFlag)
        {
            bindCount++;
        }

        return bindCount > 0;
    }

    /// <summary>
    /// Computes the success rate from the number of filled slots and shows it. Gold normal targets
    /// and tiers 7–8 need 3 items for 100, and tiers 4–6 need 2. Non-gold higher tiers scale: 3
    /// items give 70, 4 give 85 and 5 give 100. Special targets reach 100 only at exactly the
    /// required count (matching ClearRightEquipInfo's open slots), and any other count gives 0. A
    /// special target without an equip-attribute row leaves the label unchanged and m_rate at 0.
    /// </summary>
    public void UpdateRate()
    {
        if (!m_bottomInfoContainer.activeSelf)
        {
            m_bottomInfoContainer.SetActive(true);
        }
        StringBuilder sb = new StringBuilder();
        int nPutInEquipCount = GetPutInEquipCount();
        sb.Append(StrDictionary.GetClientDictionaryString(1667063));
        m_rate = 0;

        if (m_curSubTableItem.m_equipType == EquipTypeItem.EEquipType.Normal)
        {
            if (m_bIsGoldEquip)//金装判断
            {
                if (nPutInEquipCount >= 3)
                {
                    m_rate = FUN_OPEN_LEVEL;
                }
                else
                {
                    m_rate = 0;
                }
            }
            else if (m_curSubTableItem.PinJie >= 4 && m_curSubTableItem.PinJie <= 6)
            {
                if (nPutInEquipCount < 2)
                {
                    m_rate = 0;
                }
                else
                {
                    m_rate = FUN_OPEN_LEVEL;
                }
            }
            else if (m_curSubTableItem.PinJie == 7
                || m_curSubTableItem.PinJie == 8)
            {
                if (nPutInEquipCount < 3)
                {
                    m_rate = 0;
                }
                else
                {
                    m_rate = FUN_OPEN_LEVEL;
                }
            }
            else
            {
                if (nPutInEquipCount < 3)
                {
                    m_rate = 0;
                }
                else if (nPutInEquipCount == 3)
                {
                    m_rate = 70;
                }
                else if (nPutInEquipCount == 4)
                {
                    m_rate = 85;
                }
                else
                {
                    m_rate = FUN_OPEN_LEVEL;
                }
            }
        }
        else
        {
            FB_EquipAttr equipAttr = FB_EquipAttrProvider.Instance.GetDataById(m_targetCommonItem.Id);
            if (equipAttr == null)
            {
                return;
            }
            if (m_curSubTableItem.m_equipType == EquipTypeItem.EEquipType.TaiGuWeapond)
            {
                if (m_targetCommonItem.Quality == (int)EQualityType.EQT_ORANGE && equipAttr.StarCount == 2)
                {
                    m_rate = nPutInEquipCount == 3 ? FUN_OPEN_LEVEL : 0;
                }
                else
                {
                    m_rate = nPutInEquipCount == 2 ? FUN_OPEN_LEVEL : 0;
                }
            }
            else if (m_curSubTableItem.m_equipType == EquipTypeItem.EEquipType.TaiGuStepUp)
            {
                m_rate = nPutInEquipCount == 1 ? FUN_OPEN_LEVEL : 0;
            }
            else
            {
                if (m_targetCommonItem.Quality == (int)EQualityType.EQT_BLUE && equipAttr.StarCount == 2)
                {
                    m_rate = nPutInEquipCount == 3 ? FUN_OPEN_LEVEL : 0;
                }
                else
                {
                    int nRequireEquipCount = m_curSubTableItem.m_itemCompoundBase.GetRequireNumList(1);
                    m_rate = nPutInEquipCount == nRequireEquipCount ? FUN_OPEN_LEVEL : 0;
                }
            }
        }

        sb.Append(m_rate);
        sb.Append("%");
        m_successfulLabel.text = sb.ToString();
        sb = null;

        // The target preview is always shown without the bound marker.
        if (m_tgtItemCtrl.m_Bind != null)
        {
            m_tgtItemCtrl.m_Bind.SetActive(false);
        }
    }

    //传入最终品质的装备
    public static long GetMatialNeedCount(FB_CommonItem vCommonItem)
    {
        // Looks up a gold target's material count in the first public parameter row, indexed by
        // the target's JieLvl minus 9, so JieLvl 11 reads entry 2. A missing row or an index
        // outside the list returns 0.
        FB_ParamCollectionPublic data = FB_ParamCollectionPublicProvider.Instance.GetDataById(1);
        if (data == null)
        {
            return 0;
        }

        int index = FB_EquipAttrProvider.Instance.GetDataById(vCommonItem.Id).JieLvl - 9;
        if (index < 0 || index >= data.ParamListLength)
        {
            return 0;
        }

        return data.GetParamList(index);
    }

    //更新左上角材料
    private void UpdateMaterial()
    {
        // Refreshes the left material icon, which only applies while it is visible, that is for
        // gold targets and special categories. Gold normal targets use ENoDoItemId with the count
        // from GetMatialNeedCount, and special ones use the compound row's first required id and
        // count. It sets m_bIsMaterialShortage and runs again whenever
        // Event_UpdateCompoundMaterial fires.
        if (m_curSubTableItem == null)
        {
            return;
        }
        if (!m_bIsGoldEquip && m_curSubTableItem.m_equipType == EquipTypeItem.EEquipType.Normal)
        {
            return;
        }

        if (m_targetCommonItem == null)
        {
            return;
        }
        if (!m_leftItemCtrl_1.gameObject.activeSelf)
        {
            return;
        }

        CItem itemMaterial = null;
        itemMaterial = new CItem();
        int backPackitemCount = 0;//背包中的材料数量
        int needNumber = 0;//合成所需材料数量

        if (m_curSubTableItem.m_equipType == EquipTypeItem.EEquipType.Normal)   //判断 正常装备合成
        {
            itemMaterial.ItemId = (int)Games.EItemId.ENoDoItemId;
            needNumber = (int)GetMatialNeedCount(m_targetCommonItem);
        }
        else
        {
            itemMaterial.ItemId = m_curSubTableItem.m_itemCompoundBase.GetRequireIDList(0);  //进阶装备材料
            needNumber = m_curSubTableItem.m_itemCompoundBase.GetRequireNumList(0);
        }

        backPackitemCount = m_backPack.GetItemCountByDataId(itemMaterial.ItemId);

        bool bIsMaterialShortage = backPackitemCount < needNumber;

        // The icon shows as unbound when enough unbound copies exist or when no bound copies
        // exist, and as bound otherwise.
        itemMaterial.BindFlag = CheckUseUnBindMaterial(itemMaterial.ItemId, needNumber) ? false : true;

        m_leftItemCtrl_1.SetNeedCount(needNumber);
        m_leftItemCtrl_1.ChangeItem(itemMaterial, equipLeftItemBitNum);
        m_leftItemCtrl_1.SetBtnOnClickNoneBtn();
        m_leftItemCtrl_1.SetShowGetWay(true);

        // The count label compares the owned count with the needed count in two colours.
        UIManager.SetItemNumLabelByTowColor(m_leftItemCtrl_1.m_ItemCount, backPackitemCount,
             needNumber);

        m_bIsMaterialShortage = bIsMaterialShortage;
    }
    //设置右侧信息
    private void SetRightInfo(FB_CommonItem vCommonItem)
    {
        // Redraws the whole compound view for a target in an order the later steps rely on. The
        // gold flag and left material come first, since UpdateMaterial reads m_bIsGoldEquip. Then
        // come the slot states, the rate from the slots, slot syncing, the button label, the
        // target preview, the name and the tips. Normal non-gold targets hide the material icon
        // behind the lock and clear m_bIsMaterialShortage, because UpdateMaterial skips them.
        m_bIsGoldEquip = (vCommonItem.Quality == (int)EQualityType.EQT_GOLD);

        if (m_bIsGoldEquip || m_curSubTableItem.m_equipType != EquipTypeItem.EEquipType.Normal)
        {
            if (m_leftLock_1.activeSelf)
            {
                m_leftLock_1.SetActive(false);
            }
            if (!m_leftItemCtrl_1.gameObject.activeSelf)
            {
                m_leftItemCtrl_1.gameObject.SetActive(true);
            }
            m_effectContainer2.SetActive(true);
            UpdateMaterial();
        }
        else
        {
            m_bIsMaterialShortage = false;
            if (!m_leftLock_1.activeSelf)
            {
                m_leftLock_1.SetActive(true);
            }
            m_effectContainer2.SetActive(false);
            if (m_leftItemCtrl_1.gameObject.activeSelf)
            {
                m_leftItemCtrl_1.ChangeItem(null, equipLeftItemBitNum);
                m_leftItemCtrl_1.SetBtnOnClickNoneBtn();
            }
        }

        ClearRightEquipInfo(m_bIsGoldEquip);
        UpdateRate();

        SyncAllBreathing();

        SetComBtnLabel();

        CItem commonItem = new CItem();
        commonItem.ItemId = m_targetCommonItem.Id;
        commonItem.ItemCount = 1;
        commonItem.BindFlag = false;

        FB_EquipAttr equipAttr = FB_EquipAttrProvider.Instance.GetDataById(m_targetCommonItem.Id);
        if (equipAttr != null)
        {
            commonItem.StartCount = equipAttr.StarCount;
        }

        m_tgtItemCtrl.ChangeItem(commonItem, equipItemBitNum);
        m_tgtItemCtrl.SetNoneBtnOnClick();
        m_tgtItemCtrl.SetShowGetWay(false);
        m_tgtItemCtrl.m_Combat.gameObject.SetActive(false);

        targetItemName.text = Utils.GetFellowNameColor(vCommonItem.Quality) + vCommonItem.Name;

        // Tip rows come from the target's tip list with default entries removed. dataList goes to
        // RejectDefaultRecycleList only after equipTips.Init has used it.
        FB_TipsEquipList tipsequipdata = FB_TipsEquipListProvider.Instance.GetDataById(vCommonItem.TipEquipDataList);
        List<int> dataList = FBTools.GetListInt(tipsequipdata.GetUseParamList, tipsequipdata.UseParamListLength);
        dataList = Utils.RejectDefaultOnList(dataList);
        string tipsdata = GetTipsData();
        UIManager.SetLabel(m_BottomTips, tipsdata);
        m_Tanhao.SetActive(!string.IsNullOrEmpty(tipsdata));//根据底部引导文字是否为空，探号是否显示
		equipTips.Init(dataList, commonItem, false, false, null, true, false);
		tipsTabel.Reposition();
        Utils.RejectDefaultRecycleList(dataList);
    }

    /// <summary>
    /// Step-up targets show a cost line under the compound button with the compound row's
    /// CostValue. It is green when the player's YuanBao covers the cost and uses a dictionary
    /// colour otherwise. Other categories centre the label and hide the cost.
    /// </summary>
    private void SetComBtnLabel()
    {
        if (m_curSubTableItem.m_equipType == EquipTypeItem.EEquipType.TaiGuStepUp)
        {
            m_ComBtnLabel.transform.localPosition = new Vector3(0f, 9f);
            m_ComBtnMoney.transform.localPosition = new Vector3(-17f, -12f);
            m_ComBtnMoney.SetActive(true);
            if (m_curSubTableItem != null)
            {
                if (m_curSubTableItem.m_itemCompoundBase != null)
                {
                    int cost = m_curSubTableItem.m_itemCompoundBase.CostValue;
                    m_ComMoneyLabel.text = cost.ToString();
                    if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() >= cost)
                    {
                        UIManager.SetLabelColor(m_ComMoneyLabel, "[39a947ff]");//绿色
                    }
                    else
                    {
                        StringBuilder sb = MyStrBuilder.Get();
                        sb.Append("[")
                            .Append(StrDictionary.GetClientDictionaryString(3712))
                            .Append("]");
                        string res = sb.ToString();
                        MyStrBuilder.Recycle(sb);
                        UIManager.SetLabelColor(m_ComMoneyLabel, res);//红色
                    }
                }
            }
        }
        else
        {
            m_ComBtnLabel.transform.localPosition = new Vector3(0, 0f);
            m_ComBtnMoney.SetActive(false);
        }
    }

    public UIItemCtrl GetTargetItemCtrl()
    {
        if (m_tgtItemCtrl != null)
        {
            return m_tgtItemCtrl;
        }
        return null;
    }

    /// <summary>
    /// Returns true when the unbound stock alone covers the need. It returns false when that stock
    /// falls short and any bound copy exists, and true again when there are no bound copies at all.
    /// Needing 5 with 3 unbound and 2 bound gives false.
    /// </summary>
    private bool CheckUseUnBindMaterial(int nItemId, int nNeedCount)
    {
        if (m_backPack.GetUnBindItemCountByDataId(nItemId) >= nNeedCount)
        {
            return true;
        }
        if (m_backPack.GetBindItemCountByDataId(nItemId) > 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Locked tier rows only show a tip with their unlock level. Otherwise the row becomes the
    /// current sub item and the right side moves on. Normal tiers show the point list, TaiGu weapon
    /// and Ring rows go straight to the compound view for their item, and step-up rows show the
    /// step-up list. Clearing the bind-message flag lets CompoundBtnOnClick ask about bound
    /// materials again for the new choice.
    /// </summary>
    private void SubTableItemOnClick(GameObject vGo)
    {
        if (vGo == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.IsAreadyShowedBindMessageOnEquipCompound = false;//左侧材料绿橙装切换时，再判断切换材料后是否为绑定装备提示(依据左上角绿橙装切换判断是否需要空值绑定材料提示框)。

        EquipSubTableItem item = CheckAndAddComp<EquipSubTableItem>(vGo, true);
        if (item == null)
        {
            return;
        }
        if (item.IsAboutToUnLock)
        {
            int nLevel = 0;
            if (item.m_equipType == EquipTypeItem.EEquipType.Normal)
            {
                nLevel = GetUnLockLevel(item.PinJie, item.m_isNormalGold);
            }
            else
            {
                nLevel = item.m_itemCompoundBase.LevelVisible;
            }
            string sLevel = GetTipsParam(nLevel, true);
            MessageTipManager.ShowTips(1562, sLevel);
            return;
        }
        if (m_curSubTableItem != null)
        {
            if (m_curSubTableItem.Selected)
            {
                m_curSubTableItem.Selected = false;
            }
        }
        SetSubSelctedItem(vGo);
        if (item.m_equipType == EquipTypeItem.EEquipType.Normal)
        {
            SetRightPanelState(ERightPanelState.SelectEquipPoint);
        }
        else if (item.m_equipType == EquipTypeItem.EEquipType.TaiGuWeapond || item.m_equipType == EquipTypeItem.EEquipType.Ring)
        {
            m_targetItemId = item.m_commonItem.Id;
            m_targetCommonItem = item.m_commonItem;
            SetRightPanelState(ERightPanelState.Compound);
            SetRightInfo(m_targetCommonItem);
        }
        else if (item.m_equipType == EquipTypeItem.EEquipType.TaiGuStepUp)
        {
            SetRightPanelState(ERightPanelState.SelectStepUpPoint);
            InitEquipStepUpScrollView(item);
        }
    }

    /// <summary>
    /// Fills the shared point list with step-up targets. Each compound id needs a compound row
    /// whose CompoundID exists in both the item and the equip-attribute tables. With the MenPai
    /// preference on, only the tens digits are compared, so MenPaiRequire 31 matches a player
    /// MenPai of 30. Rows get ItemStepUpTableItemOnClick, and the view is reset to its start
    /// instead of sprung.
    /// </summary>
    private void InitEquipStepUpScrollView(EquipSubTableItem vSubItem)
    {
        List<int> subItemIdList = new List<int>();

        for (int i = 0; i < vSubItem.ItemStepUpBase.CompoundIDListLength; i++)
        {
            int baseItemId = vSubItem.ItemStepUpBase.GetCompoundIDList(i);
            if (baseItemId >= 0)
            {
                FB_ItemCompoundBase itemCompoundBase = (FB_ItemCompoundBase)FB_ItemCompoundBaseProvider.Instance.GetDataById(baseItemId);
                if (itemCompoundBase != null)
                {
                    FB_CommonItem com = (FB_CommonItem)FB_CommonItemProvider.Instance.GetDataById(itemCompoundBase.CompoundID);

                    if (com != null && FB_EquipAttrProvider.Instance.GetDataById(itemCompoundBase.CompoundID) != null)
                    {
                        if (PlayerPreferenceData.IsShowMenPai)
                        {
                            int mainMenPai = Singleton<ObjManager>.GetInstance().MainPlayer.MenPai;

                            if (com.MenPaiRequire / 10 != mainMenPai / 10)
                            {
                                continue;
                            }
                        }
                        subItemIdList.Add(baseItemId);
                    }
                }
            }
        }

        // Same grow-or-hide step as InitEquipPointScrollView, so row i maps to subItemIdList[i].
        int diffCount = subItemIdList.Count - m_equipPointGrid.transform.childCount;

        GameObject child = null;
        EquipPointTableItem item = null;

        //点击装备合成时，创建side Type子项
        if (diffCount > 0)
        {
            for (int i = 0; i < diffCount; i++)
            {
                child = NGUITools.GetChild(m_equipPointGrid.gameObject, itemRoot01, m_prfbEquipPointTableItem);

                item = CheckAndAddComp<EquipPointTableItem>(child, true);
                UIEventListener.Get(item.gameObject).onClick = ItemStepUpTableItemOnClick;
            }
        }
        else if (diffCount < 0)
        {
            NGUITools.HideChildren(m_equipPointGrid, itemRoot01, subItemIdList.Count);
        }

        for (int i = 0; i < subItemIdList.Count; i++)
        {
            int itemCompoundIndex = subItemIdList[i];
            FB_ItemCompoundBase itemCompoundBase = (FB_ItemCompoundBase)FB_ItemCompoundBaseProvider.Instance.GetDataById(itemCompoundIndex);
            if (itemCompoundBase != null)
            {
                int compoundid = itemCompoundBase.CompoundID;
                if (compoundid >= 0)
                {
                    child = m_equipPointGrid.GetChild(i).gameObject;
                    child.SetActive(true);

                    item = CheckAndAddComp<EquipPointTableItem>(child, true);
                    UIEventListener.Get(item.gameObject).onClick = ItemStepUpTableItemOnClick;

                    item.Selected = false;
                    item.ItemCompoundBaseId = itemCompoundIndex;
                    CItem commonItem = new CItem();
                    commonItem.ItemId = compoundid;
                    item.m_commonItem = (FB_CommonItem)FB_CommonItemProvider.Instance.GetDataById(commonItem.ItemId);
                    FB_EquipAttr equipAttr = FB_EquipAttrProvider.Instance.GetDataById(commonItem.ItemId);
                    if (equipAttr != null)
                    {
                        commonItem.StartCount = equipAttr.StarCount;
                        item.m_EquipAttr = equipAttr;

                        item.SetTuiJianActive(CheckNeedShowTuiJian(equipAttr, item.m_commonItem));
                    }
                    item.m_itemCtrl.ChangeItem(commonItem, item.m_equipItemCtrlBitNum);
                    item.m_itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                    item.m_itemCtrl.SetShowGetWay(false);
                    item.SetName(item.m_commonItem.Name);
                    item.m_itemCtrl.m_Combat.gameObject.SetActive(false);
                }
            }
        }
        m_equipPointGrid.Reposition();
        m_equipPointScrollView.ResetPosition();
    }

    /// <summary>
    /// Sets the target from the clicked row and looks up the compound row by the target item's id;
    /// without such a row the click is ignored. The row found replaces the sub item's
    /// m_itemCompoundBase, which SetRightInfo, ClearRightEquipInfo and SetComBtnLabel then read.
    /// </summary>
    private void ItemStepUpTableItemOnClick(GameObject vGo)
    {
        if (vGo == null)
        {
            return;
        }
        EquipPointTableItem item = CheckAndAddComp<EquipPointTableItem>(vGo, true);
        m_targetItemId = item.m_commonItem.Id;
        m_targetCommonItem = item.m_commonItem;
        FB_ItemCompoundBase itemCompoundBase = (FB_ItemCompoundBase)FB_ItemCompoundBaseProvider.Instance.GetDataById(m_targetCommonItem.Id);
        if (itemCompoundBase == null)
        {
            return;
        }
        m_curSubTableItem.m_itemCompoundBase = itemCompoundBase;
        SetRightPanelState(ERightPanelState.Compound);
        SetRightInfo(m_targetCommonItem);
    }

    /// <summary>
    /// Sub rows play the click sound here because FillSubGrid's auto-selection calls
    /// SubTableItemOnClick without sound.
    /// </summary>
    private void SubTabSound(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SystemSoundType.ButtonClick);
        SubTableItemOnClick(go);

    }
    /// <summary>
    /// Checks run in order. A target must be chosen, the left material must not be short, and the
    /// filled slot count must reach the required count: normal tiers 4–6 need 2 and other tiers 3,
    /// while special counts match ClearRightEquipInfo. Gold categories then go to
    /// DoRougeRedEquipCompound. Other categories ask about bound slot items only if they are normal
    /// and no bound prompt has been shown for this choice, then call Continue.
    /// </summary>
    public void CompoundBtnOnClick()   //点击左下角继续合成按钮之后提示消耗材料不足，或者点击继续合成，左上方材料装备列表材料不足，在弹出提示
    {
        if (m_targetCommonItem == null)
        {
            MessageTipManager.ShowTips(1542);
            return;
        }
        if (m_bIsMaterialShortage)
        {
            MessageTipManager.ShowTips(1539);
            return;
        }
        int nRequireEquipCount = 0;
        bool bIsBindMaterial = true;
        bool bIsUsingBindMaterial = false;
        if (m_curSubTableItem.m_equipType == EquipTypeItem.EEquipType.Normal)
        {
            if (m_curSubTableItem.PinJie >= 4 && m_curSubTableItem.PinJie <= 6)
            {
                nRequireEquipCount = 2;
            }
            else
            {
                nRequireEquipCount = 3;
            }
        }
        else
        {
            FB_EquipAttr equipAttr = (FB_EquipAttr)FB_EquipAttrProvider.Instance.GetDataById(m_targetCommonItem.Id);
            if (equipAttr == null)
            {
                return;
            }
            bIsBindMaterial = false;
            if (m_curSubTableItem.m_equipType == EquipTypeItem.EEquipType.TaiGuWeapond)
            {
                if (m_targetCommonItem.Quality == (int)EQualityType.EQT_ORANGE && equipAttr.StarCount == 2)
                {
                    nRequireEquipCount = 3;
                }
                else
                {
                    nRequireEquipCount = 2;
                }
            }
            else if (m_curSubTableItem.m_equipType == EquipTypeItem.EEquipType.TaiGuStepUp)
            {
                nRequireEquipCount = 1;
            }
            else
            {
                if (m_targetCommonItem.Quality == (int)EQualityType.EQT_BLUE && equipAttr.StarCount == 2)
                {
                    nRequireEquipCount = 3;
                }
                else
                {
                    nRequireEquipCount = m_curSubTableItem.m_itemCompoundBase.GetRequireNumList(1);
                }
            }
        }

        if (GetPutInEquipCount() < nRequireEquipCount)
        {
            MessageTipManager.ShowTips(1539);
            return;
        }


        // GetEquipCompoundType reads the selected main row, and a null result skips the gold path.
        FB_EquipCompoundType equipCom = GetEquipCompoundType();
        if (equipCom != null)
        {
            if (equipCom.Quality == (int)EQualityType.EQT_GOLD)
            {
                DoRougeRedEquipCompound();
                return;
            }
        }


        if (GameManager.gameManager.PlayerDataPool.IsAreadyShowedBindMessageOnEquipCompound)      //左侧材料绿橙装切换时，再判断切换材料后是否为绑定装备提示，如果上一个材料提示过，则不在提示
        {
            bIsBindMaterial = false;
        }

        // Slots are checked in order, and the first bound item ends the scan.
        if (bIsBindMaterial)
        {
            if (m_equipItemInfo_1.m_CItem != null)
            {
                if (m_equipItemInfo_1.m_CItem.BindFlag)
                {
                    bIsUsingBindMaterial = true;
                }
            }

            if (!bIsUsingBindMaterial)
            {
                if (m_equipItemInfo_2.m_CItem != null)
                {
                    if (m_equipItemInfo_2.m_CItem.BindFlag)
                    {
                        bIsUsingBindMaterial = true;
                    }
                }
            }

            if (!bIsUsingBindMaterial)
            {
                if (m_equipItemInfo_3.m_CItem != null)
                {
                    if (m_equipItemInfo_3.m_CItem.BindFlag)
                    {
                        bIsUsingBindMaterial = true;
                    }
                }
            }

            if (!bIsUsingBindMaterial)
            {
                if (m_equipItemInfo_4.m_CItem != null)
                {
                    if (m_equipItemInfo_4.m_CItem.BindFlag)
                    {
                        bIsUsingBindMaterial = true;
                    }
                }
            }

            if (!bIsUsingBindMaterial)
            {
                if (m_equipItemInfo_5.m_CItem != null)
                {
                    if (m_equipItemInfo_5.m_CItem.BindFlag)
                    {
                        bIsUsingBindMaterial = true;
                    }
                }
            }

            if (bIsUsingBindMaterial)   //如果右侧材料有绑定材料，则弹出绑定提示框
            {
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1546), "", Continue);
                return;
            }
            else
            {
                Continue();
                return;
            }

        }
        else
        {
            Continue();
            return;
        }
    }

    /// <summary>
    /// Gold compounds prompt when any slot item or the left material is bound; OK on the prompt
    /// proceeds to Continue.
    /// </summary>
    private void DoRougeRedEquipCompound()
    {
        if (IsHavePutInBindEquip())
        {
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1593), "", Continue);
            return;
        }
        Continue();
    }

    /// <summary>
    /// Sends the request. Step-up uses its own message. Otherwise the message carries the target
    /// id, whether this is a normal-category compound, and the guid of each filled slot in order,
    /// with slots 4 and 5 included only for non-gold normal targets. Each included slot and the
    /// left material position get the send effect.
    /// </summary>
    private void ConfirmCompound()
    {
        GameManager.gameManager.PlayerDataPool.IsAreadyShowedBindMessageOnEquipCompound = false;        //如果执行合成操作，则把是否执行该材料合成判断置为默认值

        if (m_curSubTableItem.m_equipType == EquipTypeItem.EEquipType.TaiGuStepUp)
        {
            SendTaiGuStepUpMsg();
        }
        else
        {
            CG_NewCompound_Ask vMsg = new CG_NewCompound_Ask();
            vMsg.ItemId = m_targetCommonItem.Id;
            vMsg.IsEquipCompound = m_curSubTableItem.m_equipType == EquipTypeItem.EEquipType.Normal;

            if (m_equipItemInfo_1.m_CItem != null)
            {
                vMsg.MaterialEquip.Add(m_equipItemInfo_1.m_CItem.ItemGuid);

                EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer3, 0, COMPOUND_EFFECT_NAME2, 1600);
            }

            if (m_equipItemInfo_2.m_CItem != null)
            {
                vMsg.MaterialEquip.Add(m_equipItemInfo_2.m_CItem.ItemGuid);
                EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer4, 0, COMPOUND_EFFECT_NAME2, 1600);
            }

            if (m_equipItemInfo_3.m_CItem != null)
            {
                vMsg.MaterialEquip.Add(m_equipItemInfo_3.m_CItem.ItemGuid);
                EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer5, 0, COMPOUND_EFFECT_NAME2, 1600);
            }
            if (!m_bIsGoldEquip && m_curSubTableItem.m_equipType == EquipTypeItem.EEquipType.Normal)
            {
                if (m_equipItemInfo_4.m_CItem != null)
                {
                    vMsg.MaterialEquip.Add(m_equipItemInfo_4.m_CItem.ItemGuid);
                    EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer6, 0, COMPOUND_EFFECT_NAME2, 1600);
                }

                if (m_equipItemInfo_5.m_CItem != null)
                {
                    vMsg.MaterialEquip.Add(m_equipItemInfo_5.m_CItem.ItemGuid);
                    EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer7, 0, COMPOUND_EFFECT_NAME2, 1600);
                }
            }
            EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer2, 0, COMPOUND_EFFECT_NAME2, 1600);
            NetworkSystem.Instance.SendMessage(vMsg);
        }
    }

    /// <summary>
    /// Step-up sends only the first slot's guid, which matches the single slot ClearRightEquipInfo
    /// opens for step-up.
    /// </summary>
    private void SendTaiGuStepUpMsg()
    {
        CG_EquipStepUp_Ask vMsg = new CG_EquipStepUp_Ask();
        vMsg.TargetId = m_targetCommonItem.Id;

        if (m_equipItemInfo_1.m_CItem != null)
        {
            vMsg.Guid = m_equipItemInfo_1.m_CItem.ItemGuid;
            EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer3, 0, COMPOUND_EFFECT_NAME2, 1600);
        }
        EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer2, 0, COMPOUND_EFFECT_NAME2, 1600);
        NetworkSystem.Instance.SendMessage(vMsg);
    }

    /// <summary>
    /// Same check as IsHavePutInBindEquip but without the left material.
    /// </summary>
    private bool IsRightEquipHasBindEquip()
    {
        if (m_equipItemInfo_1.m_CItem != null && m_equipItemInfo_1.m_CItem.BindFlag)
        {
            return true;
        }
        if (m_equipItemInfo_2.m_CItem != null && m_equipItemInfo_2.m_CItem.BindFlag)
        {
            return true;
        }
        if (m_equipItemInfo_3.m_CItem != null && m_equipItemInfo_3.m_CItem.BindFlag)
        {
            return true;
        }
        if (m_equipItemInfo_4.m_CItem != null && m_equipItemInfo_4.m_CItem.BindFlag)
        {
            return true;
        }
        if (m_equipItemInfo_5.m_CItem != null && m_equipItemInfo_5.m_CItem.BindFlag)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Below 100 percent the player must confirm a message that carries the rate. The panel
    /// registered as equipCompoundPanel is closed first if it is open, OK calls ConfirmCompound and
    /// Cancle does nothing. At 100 the request goes out at once.
    /// </summary>
    private void Continue()
    {
        if (m_rate < 100)
        {
            string szMessage;
            szMessage = StrDictionary.GetClientDictionaryString(1548, m_rate);
            if (UIManager.GetUIByUIInfo(UINameConst.equipCompoundPanel))
            {
                UIManager.CloseUI(UINameConst.equipCompoundPanel);
            }
            MessageBoxLogic.OpenOKCancelBox(szMessage, "", ConfirmCompound, Cancle);
        }
        else
        {
            ConfirmCompound();
        }
    }

    private void Cancle()
    {
    }

    // 普通装备合成结果返回
    private void UpdateCompoundResult(GC_NewCompound_Ret vMsg)
    {
        // Handles the server result of a normal or special compound, redrawing the view first. On
        // success it plays the result effect, hides the effect root while a 1666 effect runs and
        // re-shows it through WaitForNormalCZEffect, replacing any earlier wait. On failure it
        // plays the failure effect. A success with an unknown item id shows no effect.
        SetRightInfo(m_targetCommonItem);

        if (vMsg.Result)
        {
            FB_CommonItem temp = (FB_CommonItem)FB_CommonItemProvider.Instance.GetDataById(vMsg.ItemId);
            if (temp == null)
            {
                return;
            }
            EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME1, m_effectContainer, 0, COMPOUND_EFFECT_NAME1, 2700);
            m_CZEffectRoot.SetActive(false);
            EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME4);
            if (PlayEffectEndCor != null)
            {
                StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
            }
            EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME4, m_effectContainer, 0, COMPOUND_EFFECT_NAME4, 1666);
            PlayEffectEndCor = StartCoroutineManager.inst.StartCoroutine(WaitForNormalCZEffect());
            GameManager.gameManager.SoundManager.PlaySoundEffect(SystemSoundType.CuiShenStone);
        }
        else
        {
            EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME3, m_effectContainer, 0, COMPOUND_EFFECT_NAME3, 2800);
        }
    }

    // 特殊装备合成结果返回
    private void UpdateTaiGuStepUpResult(SMDEquipItem vUnit)
    {
        // Step-up success follows the same effect sequence as a compound success, with NAME5 as
        // the result effect; the message content is not read.
        SetRightInfo(m_targetCommonItem);

        EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME5, m_effectContainer, 0, COMPOUND_EFFECT_NAME5, 2700);
        m_CZEffectRoot.SetActive(false);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME4);
        if (PlayEffectEndCor != null)
        {
            StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
        }
        EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME4, m_effectContainer, 0, COMPOUND_EFFECT_NAME4, 1666);
        PlayEffectEndCor = StartCoroutineManager.inst.StartCoroutine(WaitForNormalCZEffect());
        GameManager.gameManager.SoundManager.PlaySoundEffect(SystemSoundType.CuiShenStone);
    }

    /// <summary>
    /// Re-shows the effect root after 1.666 seconds, the same span as the 1666 value passed with
    /// the NAME4 effect.
    /// </summary>
    public IEnumerator WaitForNormalCZEffect()
    {
        yield return new WaitForSeconds(1.666f);
        m_CZEffectRoot.SetActive(true);
    }



    public void OneKeyBtnOnClick()   //一键装备
    {
        // Fills empty slots in slot order from SelectEquipListPanel's list. The threshold is 3 for
        // normal tiers, 1 for Ring and step-up, and 3 or 2 for TaiGu weapons; if that many slots
        // are already filled, a tip is shown instead. Gold and special targets fill at most slots
        // 1–3 and non-gold normal targets up to 5, and filling stops when the list runs out. The
        // rate and slots are refreshed afterwards.
        int order = 0;

        if (m_curSubTableItem.m_equipType == EquipTypeItem.EEquipType.Normal)
        {
            order = 3;
        }
        else if (m_curSubTableItem.m_equipType == EquipTypeItem.EEquipType.Ring || m_curSubTableItem.m_equipType == EquipTypeItem.EEquipType.TaiGuStepUp)
        {
            order = 1;
        }
        else if (m_curSubTableItem.m_equipType == EquipTypeItem.EEquipType.TaiGuWeapond)
        {
            FB_CommonItem comp = (FB_CommonItem)FB_CommonItemProvider.Instance.GetDataById(m_curSubTableItem.m_itemCompoundBase.CompoundID);
            if (comp == null)
            {
                return;
            }
            FB_EquipAttr equipAttr = FB_EquipAttrProvider.Instance.GetDataById(m_curSubTableItem.m_itemCompoundBase.CompoundID);
            if (equipAttr == null)
            {
                return;
            }

            if (comp.Quality == (int)EQualityType.EQT_ORANGE && equipAttr.StarCount == 2)
            {
                order = 3;
            }
            else
            {
                order = 2;
            }
        }

        if (GetPutInEquipCount() >= order)
        {
            MessageTipManager.ShowTips(1697);
            return;
        }

        List<CItem> list = SelectEquipListPanel.GetEquipList(this, true);

        if (list.Count == 0)
        {
            MessageTipManager.ShowTips(1545);
            return;
        }

        int nListCount = 0;

        if (m_bIsGoldEquip || m_curSubTableItem.m_equipType != EquipTypeItem.EEquipType.Normal)
        {
            if (m_equipItemInfo_1.GetState() == EquipItemInfo.EState.Empty)
            {
                m_equipItemInfo_1.SetSate(EquipItemInfo.EState.Item, list[nListCount++]);
            }
            if (nListCount < list.Count && m_equipItemInfo_2.GetState() == EquipItemInfo.EState.Empty)
            {
                m_equipItemInfo_2.SetSate(EquipItemInfo.EState.Item, list[nListCount++]);
            }
            if (nListCount < list.Count && m_equipItemInfo_3.GetState() == EquipItemInfo.EState.Empty)
            {
                m_equipItemInfo_3.SetSate(EquipItemInfo.EState.Item, list[nListCount++]);
            }
        }
        else
        {
            if (m_equipItemInfo_1.GetState() == EquipItemInfo.EState.Empty)
            {
                m_equipItemInfo_1.SetSate(EquipItemInfo.EState.Item, list[nListCount++]);
            }
            if (nListCount < list.Count && m_equipItemInfo_2.GetState() == EquipItemInfo.EState.Empty)
            {
                m_equipItemInfo_2.SetSate(EquipItemInfo.EState.Item, list[nListCount++]);
            }
            if (nListCount < list.Count && m_equipItemInfo_3.GetState() == EquipItemInfo.EState.Empty)
            {
                m_equipItemInfo_3.SetSate(EquipItemInfo.EState.Item, list[nListCount++]);
            }
            if (nListCount < list.Count && m_equipItemInfo_4.GetState() == EquipItemInfo.EState.Empty)
            {
                m_equipItemInfo_4.SetSate(EquipItemInfo.EState.Item, list[nListCount++]);
            }
            if (nListCount < list.Count && m_equipItemInfo_5.GetState() == EquipItemInfo.EState.Empty)
            {
                m_equipItemInfo_5.SetSate(EquipItemInfo.EState.Item, list[nListCount++]);
            }
        }
        UpdateRate();
        SyncAllBreathing();
    }

    /// <summary>
    /// Returns the target's tip string from its equip-attribute TipsStrId. It returns an empty
    /// string when no main row is selected, the row is missing or the id is -1, and SetRightInfo
    /// shows the exclamation icon only for non-empty text.
    /// </summary>
    public string GetTipsData()
    {
        if (m_curMainTableItem == null)
        {
            return "";
        }
        FB_EquipAttr equip = FB_EquipAttrProvider.Instance.GetDataById(m_targetItemId);
        if (equip != null)
        {
            if (equip.TipsStrId != -1)
            {
                return StrDictionary.GetClientDictionaryString(equip.TipsStrId);
            }
        }
        return "";
    }

    /// <summary>
    /// These accessors read the current selection without null checks, so a main row, a sub row or
    /// a target must be selected first.
    /// </summary>
    public FB_EquipCompoundType GetEquipCompoundType()
    {
        return m_curMainTableItem.m_equipCompoundType;
    }

    public FB_EquipAttr GetEquipAttr()
    {
        return FB_EquipAttrProvider.Instance.GetDataById(m_targetCommonItem.Id);
    }

    public int GetPinJie()
    {
        return m_curSubTableItem.PinJie;
    }

    public EquipTypeItem.EEquipType GetEquipType()
    {
        return m_curSubTableItem.m_equipType;
    }

    public FB_ItemCompoundBase GetItemCompoundBase()
    {
        return m_curSubTableItem.m_itemCompoundBase;
    }

    public FB_CommonItem GetTargetCommonItem()
    {
        return m_targetCommonItem;
    }

    /// <summary>
    /// Asks each of the five slots to resync after their contents change.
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
    /// Registers the handlers for compound results, material changes and step-up success; Awake
    /// also calls this method directly.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<GC_NewCompound_Ret>(EEventType.Event_UpdateEquipCompoundResult, UpdateCompoundResult);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateCompoundMaterial, UpdateMaterial);
        CEventManager.Instance.RegisterEvent<SMDEquipItem>(EEventType.Event_EquipStepUpSuccess, UpdateTaiGuStepUpResult);
    }

    /// <summary>
    /// Unregisters the same three handlers and clears all compound effects and the pending re-show
    /// coroutine, so nothing keeps playing after the panel is hidden.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<GC_NewCompound_Ret>(EEventType.Event_UpdateEquipCompoundResult, UpdateCompoundResult);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateCompoundMaterial, UpdateMaterial);
        CEventManager.Instance.UnRegisterEvent<SMDEquipItem>(EEventType.Event_EquipStepUpSuccess, UpdateTaiGuStepUpResult);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME4);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME5);
        if (PlayEffectEndCor != null)
        {
            StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
        }
    }

    /// <summary>
    /// Reuses OnDisable so the handlers and effects are released on destroy as well.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }
}
