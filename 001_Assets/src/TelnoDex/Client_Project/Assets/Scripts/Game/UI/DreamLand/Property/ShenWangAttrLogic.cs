/*
 * Fills a panel for one hero id with several parts: a level row and attribute rows read from
 * FB_HuanJingLevel config, a list of cost items with backpack counts, the action button's caption
 * and a red point. Every config lookup uses the key heroId * 1000 + level, so hero 12 at level 3
 * reads row 12003. UpdateView(int) stores the hero id and refreshes each part. The button sends an
 * unlock request at level 0 and a qianghua request above it, but only when CheckShenWangHeroUpHint
 * returns 0. The Event_UpdateShenWangAttrView event, registered while enabled, redraws the panel
 * and then plays the effect on each visible row.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Games.Item;
using Shark;

/// <summary>
/// 当前属性:
/// 包含多条属性行 最终加成属性  最高8+1条 
/// 剩余那些 属性名从表里动态读取
/// 
/// 包含激活消耗            
/// 包含激活按钮
/// 包含消耗满状态下的 显示项
///     
/// </summary>
public class ShenWangAttrLogic : ComponentBase
{
    #region 成员API
    /// <summary>
    /// The order matters: InitAttributes binds the roots that InitData scans for rows and that
    /// BindEvents hooks the button onto, and OnEnable then registers the refresh event.
    /// </summary>
    public override void Awake()
    {
        InitAttributes();
        InitData();
        BindEvents();
        OnEnable();
        Start();
    }

    /// <summary>
    /// Public entry point: it hides the effects on visible rows before redrawing, so switching
    /// heroes plays no upgrade effect; only UpdateViewAfterOpt turns effects on.
    /// </summary>
    public void UpdateView(int heroId)
    {
        m_ShenWangHeroId = heroId;
        UpdatePropertyLineFx(false);
        UpdateView();
    }

    /// <summary>
    /// 更新视图
    /// 锁定     >最后一个数据=100属性值<黑 (非100属性值<115,9A9A9A)
    /// 解锁       基础属性<白 ></H>
    /// </summary>
    private void UpdateView()
    {
        // Four separate refreshes; each one reads the hero's base level again from
        // m_ShenWangDianData instead of sharing a value.
        UpdateAttrInfo();
        UpdateConsumeInfo();
        UpdateBtnTxt();
        UpdateRedPoint();
    }

    private void UpdateAttrInfo()
    {
        // This first lookup acts as an existence check: if there is no row for the current level
        // (key heroId * 1000 at level 0), the attribute area is left unchanged.
        int currentLevel = m_ShenWangDianData.GetGroupHeroBaseLevel(m_ShenWangHeroId);
        FB_HuanJingLevel fbLeft = FB_HuanJingLevelProvider.Instance.GetDataById(m_ShenWangHeroId * 1000 + currentLevel);
        if (fbLeft == null)
            return;
        // At level 0 the panel previews the level-1 values with no "+" column and in lock colors;
        // hero 12 reads row 12001.
        if (currentLevel == 0)
        {
            //当前级别是0级,右侧要显示的是1级
            fbLeft = FB_HuanJingLevelProvider.Instance.GetDataById(m_ShenWangHeroId * 1000 + 1);
            SetAttrInfo(currentLevel, fbLeft);
            UpdatePropertyColor(false);
        }
        else
        {
            // Above level 0, left is the current level and right the next. At the last level the
            // next row is missing, fbRight is null, and the rows show no increase.
            fbLeft = FB_HuanJingLevelProvider.Instance.GetDataById(m_ShenWangHeroId * 1000 + currentLevel);
            FB_HuanJingLevel fbRight = FB_HuanJingLevelProvider.Instance.GetDataById(m_ShenWangHeroId * 1000 + currentLevel + 1);
            SetAttrInfo(currentLevel,fbLeft, fbRight);
            UpdatePropertyColor(true);
        }
    }

    /// <summary>
    /// 设置属性区域属性: 包含头部单个信息行 和 下面的属性列表  最高三级
    /// </summary>
    /// <param name="level">第一个属性行等级</param>
    /// <param name="vLeftLevelData">level的左侧Level数据</param>
    /// <param name="vRightLevelData">level的右侧Level数据</param>
    private void SetAttrInfo(int level, FB_HuanJingLevel vLeftLevelData, FB_HuanJingLevel vRightLevelData = null)
    {
        // Row 0 is always the level row and attribute rows start at index 1, so at most
        // m_PropertyList.Count - 1 table entries can be shown.
        int idx = 0;
        int attrId = 0;
        PropertyLineLogic propertyLineLogic;
        string levelTxt = StrDictionary.GetClientDictionaryString(5433);//魂界等级
        propertyLineLogic = m_PropertyList[idx];
        if (vRightLevelData != null)
        {
            // Passing level + 1 makes the level row show "+1".
            propertyLineLogic.SetPropertyValue(levelTxt, level, level + 1);
        }
        else
        {
            propertyLineLogic.SetPropertyValue(levelTxt, level, -1);
        }
        ++idx;//先设置魂界等级属性行

        // Entries with a negative id are skipped without using a row, so they leave no gap. Right
        // values are read at the same index i, so both config rows must list attributes in the
        // same order.
        for (int i = 0; i < vLeftLevelData.AttrIdListLength ; i++)
        {
            attrId = vLeftLevelData.GetAttrIdList(i);
            if (attrId < 0)
                continue;
            // Entries beyond the available rows are dropped with a warning instead of indexing
            // past the list.
            if (idx >= m_PropertyList.Count)
            {
                LogModule.WarningLog("Check HuanJingLevel！Too many attribute entries！");
                break;
            }
            propertyLineLogic = m_PropertyList[idx];
            UIChecker.SetActive(propertyLineLogic.gameObject, true);
            if (vRightLevelData != null)
            {
                propertyLineLogic.SetPropertyValue(attrId, vLeftLevelData.GetAttrValueList(i), vRightLevelData.GetAttrValueList(i));
            }
            else
            {
                propertyLineLogic.SetPropertyValue(attrId, vLeftLevelData.GetAttrValueList(i), -1);
            }
            ++idx;
        }

        // idx is now the number of rows used, including the level row, and is handed to
        // HideNoUseItem for the children from that index on.
        ShenWangDianManager.HideNoUseItem(m_Panel_AttrRoot.transform, idx);
    }

    /// <summary>
    /// 设置颜色
    /// 激活                 白 #FBFFFF   绿箭头 5FFFB9
    /// 非激活              灰 #818181
    /// </summary>
    private void UpdatePropertyColor(bool isActive)
    {
        // Only active rows are recolored, so this must run after SetAttrInfo has activated them.
        // The locked style passes "" for the next color, which keeps its current color; that label
        // is hidden at level 0 anyway.
        PropertyLineLogic propertyLineLogic;
        for (int i = 0; i < m_PropertyList.Count; i++)
        {
            propertyLineLogic = m_PropertyList[i];
            if (propertyLineLogic.gameObject.activeSelf)
            {
                //只有显示中的 才变更颜色
                if (isActive)
                {
                    propertyLineLogic.SetTxtColor(m_BaseNameColor,m_BaseAttrColor,m_BaseAttrNextColor);
                }
                else
                {
                    propertyLineLogic.SetTxtColor(m_LockColor, m_LockColor,"");
                }
            }
        }
    }

    private void UpdateConsumeInfo()
    {
        int currentLevel = m_ShenWangDianData.GetGroupHeroBaseLevel(m_ShenWangHeroId);
        // A missing row or BreakThrough of -1 or less counts as max: the max marker is shown and
        // the operation area is hidden.
        FB_HuanJingLevel fb = FB_HuanJingLevelProvider.Instance.GetDataById(m_ShenWangHeroId * 1000 + currentLevel);
        if(fb == null || fb.BreakThrough <=-1)
        {
            //操作区域全部显示满级状态
            UIChecker.SetActive(m_Obj_Max,true);
            UIChecker.SetActive(m_Panel_OptRoot,false);
            return;
        }
        //操作区域 显示消耗
        UIChecker.SetActive(m_Obj_Max,false);
        UIChecker.SetActive(m_Panel_OptRoot,true);
        int idx = 0;
        // Negative item ids are skipped. Existing children under the consume root are reused by
        // position, and a pooled big square item is added only when they run out, so the child
        // list grows but never shrinks; HideNoUseItem receives the count shown.
        for (int i = 0; i < fb.CostItemIdListLength; i++)
        {
            int costItemId = fb.GetCostItemIdList(i);
            if (costItemId >= 0)
            {
                UIItemCtrl item;
                if (idx < m_Panel_ConsumeRoot.transform.childCount)
                {
                    item = CheckAndAddComp<UIItemCtrl>(m_Panel_ConsumeRoot.transform.GetChild(idx).gameObject);
                }
                else
                {
                    GameObject itemObj =  CommonItemManager.Instacne.GetCommonItemByCommonItemType( CommonItemType.Square_Big);
                    item = Singleton<GameObjPool>.Instance.AddChild<UIItemCtrl>("SquareItemBig", m_Panel_ConsumeRoot.transform, objPrefab: itemObj);
                }
                UIChecker.SetActive(item.gameObject, true);
                CItem citem = new CItem();
                citem.ItemId = costItemId;
                // ItemCount holds what the backpack owns, while SetNeedCount holds the required
                // count from config.
                citem.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(costItemId);
                item.SetNeedCount(fb.GetCostItemCountList(i));
                item.ChangeItem(citem, m_BitNum);
                item.SetBtnOnClickNoneBtn();
                idx++;
            }
        }

        ShenWangDianManager.HideNoUseItem(m_Panel_ConsumeRoot.transform, idx);
        // Repositioning is deferred to the end of the frame, after this frame's activation changes
        // to the items.
        AddAndProcessCoroutine(DelayCall(m_Grid_ConsumeList));
    }

    IEnumerator DelayCall(UIGrid vGrid)
    {
        yield return new WaitForEndOfFrame();
        vGrid.Reposition();
    }

    /// <summary>
    /// 更新按钮文本
    /// </summary>
    private void UpdateBtnTxt()
    {
        // The caption is compared before setting, so an unchanged label is not rewritten.
        string lb_text = m_Lb_BtnTxt.text;
        int currentLevel = m_ShenWangDianData.GetGroupHeroBaseLevel(m_ShenWangHeroId);

        if (currentLevel == 0)
        {
            string lockTxt = StrDictionary.GetClientDictionaryString(2010184);
            if (!lockTxt.Equals(lb_text))
            {
                UIManager.SetLabel(m_Lb_BtnTxt, lockTxt);
            }
            return;
        }

        FB_HuanJingLevel leftLevel = FB_HuanJingLevelProvider.Instance.GetDataById(m_ShenWangHeroId * 1000 + currentLevel);
        if (leftLevel == null)
            return;

        // BreakThrough 0 selects the level-up caption and 1 the 710022 caption; any other value
        // leaves the caption as it was.
        if (leftLevel.BreakThrough == 0)
        {
            //#{753338}		%s等级提升
            string levelUpTxt = StrDictionary.GetClientDictionaryString(753338);
            if (!levelUpTxt.Equals(lb_text))
            {
                UIManager.SetLabel(m_Lb_BtnTxt, levelUpTxt);
            }
        }
        else if (leftLevel.BreakThrough == 1)
        {
            string breakUpTxt = StrDictionary.GetClientDictionaryString(710022);
            if (!breakUpTxt.Equals(lb_text))
            {
                UIManager.SetLabel(m_Lb_BtnTxt, breakUpTxt);
            }
        }
    }

    private void UpdateRedPoint()
    {
        // The red point shows only for result 0, the same result that lets the button send a
        // request.
        UIChecker.SetActive(m_Obj_RedPoint, m_ShenWangDianData.CheckShenWangHeroUpHint(m_ShenWangHeroId) == 0);
    }

    /// <summary>
    /// 切换属性行的特效 
    /// (默认隐藏，当有上升效果时，使其展示一下,有上升效果 激活状态 ,,  25.8.25新规则: 任何数据变更 都会使 特效展示 "/>
    /// </summary>
    private void UpdatePropertyLineFx(bool isShow = false)
    {
        PropertyLineLogic propertyLineLogic;

        // Only rows that are active right now are touched, so hidden rows keep whatever effect
        // state they had.
        for (int i = 0; i < m_PropertyList.Count; i++)
        {
            propertyLineLogic = m_PropertyList[i];
            if (propertyLineLogic.gameObject.activeSelf)
            {
                //只有显示中的做判断
                propertyLineLogic.ShowEffect(isShow);
            }
        }

    }

    /// <summary>
    /// 点击激活/强化按钮 有操作后
    /// 切换视图
    /// 显示属性变化情况
    /// </summary>
    private void UpdateViewAfterOpt()
    {
        // The redraw comes first so the effects target the rows that are active after the update.
        UpdateView();
        UpdatePropertyLineFx(true);
    }

    #endregion

    #region 成员事件
    public override void OnDestroy()
    {
        PartMemberDispose();
        OnDisable();
    }

    public override void OnEnable()
    {
        // Paired with the removal in OnDisable; OnDestroy also calls OnDisable, so the handler is
        // dropped on destroy.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShenWangAttrView, UpdateViewAfterOpt);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShenWangAttrView, UpdateViewAfterOpt);
    }

    /// <summary>
    /// 激活(强化)按钮点击事件
    /// </summary>
    private void Btn_Activate_OnClick()
    {
        // The result codes drive the switch: 1 shows the not-unlocked tip, 2 picks a hint by level
        // and BreakThrough, and 0 sends a request; any other value does nothing.
        int currentLevel = m_ShenWangDianData.GetGroupHeroBaseLevel(m_ShenWangHeroId);
        int checkResult = m_ShenWangDianData.CheckShenWangHeroUpHint(m_ShenWangHeroId);
        switch (checkResult)
        {
            //检测结果为:当前需要锁定
            case 1:
                MessageTipManager.ShowTips(1663014);//没有解锁
                break;
            //检测结果为:要展示提示
            case 2:
                string tips = "";
                if (currentLevel == 0)
                {
                    tips = StrDictionary.GetClientDictionaryString(30300006);//{0}需要升阶后才能开启该魂界
                }
                else
                {
                    // A missing config row returns without a tip; a BreakThrough other than 0 or 1
                    // shows an empty tip string.
                    FB_HuanJingLevel fb = FB_HuanJingLevelProvider.Instance.GetDataById(m_ShenWangHeroId * 1000 + currentLevel);
                    if (fb == null)
                        return;
                    if (fb.BreakThrough == 0)
                    {
                        tips = StrDictionary.GetClientDictionaryString(30300007);//{0}等级不足，无法提升
                    }
                    else if (fb.BreakThrough == 1)
                    {
                        tips = StrDictionary.GetClientDictionaryString(30300008);//魂界品质已达上限{0}阶，无法提升
                    }
                }

                MessageTipManager.ShowTips(tips);
                break;
            //检测通过
            case 0:
                if (currentLevel == 0)
                {
                    //激活
                    ShenWangDianData.SendMsg(DreamLandOpt.DeyiOpt_unlock,m_ShenWangHeroId);
                }
                else
                {
                    //强化
                    ShenWangDianData.SendMsg(DreamLandOpt.DeyiOpt_qianghua, m_ShenWangHeroId);
                }

                break;
        }

    }
    #endregion

    #region 成员变量
    private UIGrid m_Grid_AttrList;
    private UIGrid m_Grid_ConsumeList;


    private int m_ShenWangHeroId;
    private ShenWangDianData m_ShenWangDianData;
    private List<PropertyLineLogic> m_PropertyList;
    private FB_HuanJingLevel m_CurrentLevelCfg;
    /// <summary>
    /// Computed once from ECurrencyType.GreenStone and passed to ChangeItem for every cost item.
    /// </summary>
    private int m_BitNum;
    /// 锁定时的属性的颜色
    private const string m_LockColor = "818181";
    /// 属性名颜色(解锁状态)
    private const string m_BaseNameColor = "B8D7FF";
    /// 属性值颜色(解锁状态)
    private const string m_BaseAttrColor = "FBFFFF";
    /// 属性值颜色(解锁状态)
    private const string m_BaseAttrNextColor = "5FFFB9";

    #endregion

    private GameObject m_Panel_AttrRoot;
    private GameObject m_Panel_OptRoot;
    private GameObject m_Panel_ConsumeRoot;
    private GameObject m_Obj_RedPoint;
    private GameObject m_Obj_Max;
    private UILabel m_Lb_BtnTxt;
    private UIButton m_Btn_Activate;

    void InitAttributes()    
    {        
    	// These indices must match the prefab's AttributeList layout; game object 0 is the
    	// attribute root that InitData scans.
    	AttributeList inspector = transform.GetComponent<AttributeList>();        
    	m_Panel_AttrRoot = inspector.m_lstGameObj[0];        
    	m_Panel_OptRoot = inspector.m_lstGameObj[1];        
    	m_Panel_ConsumeRoot = inspector.m_lstGameObj[2];        
    	m_Obj_RedPoint = inspector.m_lstGameObj[3];        
    	m_Obj_Max = inspector.m_lstGameObj[4];        
    	m_Lb_BtnTxt = inspector.m_lstLabel[0];        
    	m_Btn_Activate = inspector.m_lstUIButton[0];     
    }    
    void BindEvents()    
    {        
		m_Btn_Activate.onClick.Add(new EventDelegate(Btn_Activate_OnClick));    
	}    
    void InitData() 
    {
        m_Grid_AttrList = m_Panel_AttrRoot.GetComponent<UIGrid>();
        m_Grid_ConsumeList = m_Panel_ConsumeRoot.GetComponent<UIGrid>();
        m_ShenWangDianData = GameManager.Instance.PlayerDataPool.ShenWangDianData;
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(ECurrencyType.GreenStone);
        m_PropertyList = new List<PropertyLineLogic>();
        //查找已经存在的 节点
        for (int i = 0; i < m_Panel_AttrRoot.transform.childCount; i++)
        {
            GameObject go = m_Panel_AttrRoot.transform.GetChild(i).gameObject;
            PropertyLineLogic propertyLine = CheckAndAddComp<PropertyLineLogic>(go);
            m_PropertyList.Add(propertyLine);
        }

    }    
    void Start()  
    {
    }    
    void PartMemberDispose()  
    {        
    	m_Panel_AttrRoot = null;        
    	m_Panel_OptRoot = null;        
    	m_Panel_ConsumeRoot = null;        
    	m_Obj_RedPoint = null;        
    	m_Obj_Max = null;        
    	m_Lb_BtnTxt = null;        
    	m_Btn_Activate = null;     
    }
}
