/*
 * Drives the bond panel for a hero's group. UpdateView loads the hero's base row, resolves which
 * bond row applies from the player's data, and then draws the passive skill and level. It also
 * lists the member heroes as ShenWangFetterItem cells, shows either the upgrade cost items or a
 * max marker, and sets the red point. Two events refresh the panel: one re-checks the member
 * cells' stars and locks, and the other re-resolves the bond after an operation. The unlock button
 * maps the group's hint code to either a request or a tip.
 */
using Games.GlobeDefine;
using Games.Item;
using GameResource;
using hotfix;
using Shark;
using System.Collections.Generic;
using UnityEngine;
using Games;

public class ShenWangFetterLogic : ComponentBase
{
    #region 属性

    private UIScrollView m_Scroll_ShenWangList;
    private UIGrid m_Grid_ShenWangList;
    private UIGrid m_Grid_ConsumeList;

    private ShenWangDianData m_ShenWangDianData;
    /// <summary>
    /// Hero id from the last UpdateView.
    /// </summary>
    private int m_ShenWangHeroId;
    /// <summary>
    /// The bond row id currently shown. ResetJiBanData compares against it to decide whether to
    /// reload.
    /// </summary>
    private int m_ShenWangFetterId;
    /// <summary>
    /// Bond level from the resolved row. 0 means not yet unlocked.
    /// </summary>
    private int m_ShenWangFetterLevel;

    private int m_BitBum;

    FB_HuanJingBase m_HuanJingBaseTab;
    FB_HuanJingJiBan m_HuanJingJiBanTab;

    /// <summary>
    /// The cells filled by InitHerosInfo, kept so UpdateHerosInfo can refresh them without
    /// rebuilding.
    /// </summary>
    List<ShenWangFetterItem> m_HeroConditionList;
    #endregion


    #region Mono

    public override void Awake()
    {
        InitAttributes();
        InitData();
        BindEvents();

        OnEnable();
        Start();
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    void InitData()
    {
        m_ShenWangDianData = GameManager.Instance.PlayerDataPool.ShenWangDianData;

        // -1 ensures the first ResetJiBanData always takes the full path and stores an id.
        m_ShenWangFetterId = -1;
        m_ShenWangFetterLevel = 0;

        m_BitBum = Utils.GetBitNumOfItemShowTypeList((int)PropUIType.HuanJingEquipNumbers);

        m_Scroll_ShenWangList = m_Panel_ShenWangScroll.GetComponent<UIScrollView>();

        m_Grid_ShenWangList = m_Panel_ShenWangGrid.GetComponent<UIGrid>();

        m_Grid_ConsumeList = m_Panel_UnlockConsumeGrid.GetComponent<UIGrid>();

        m_HeroConditionList = new List<ShenWangFetterItem>();
    }

    void Start()
    {

    }
    #endregion


    #region 逻辑

    /// <summary>
    /// The order matters: ResetJiBanData sets m_HuanJingJiBanTab, which every later step reads.
    /// </summary>
    public void UpdateView(int heroId)
    {
        m_ShenWangHeroId = heroId;
        m_HuanJingBaseTab = FB_HuanJingBaseProvider.Instance.GetDataById(heroId);

        ResetJiBanData();
        UpdateSkillInfo();
        InitHerosInfo();
        UpdateUnlockConsume();
        UpdateRedPoint();
    }

    /// <summary>
    /// 因为可能系统模块表保存的值和角色返回的数据不一致,需要验证
    /// </summary>
    void ResetJiBanData()
    {
        if (m_HuanJingBaseTab == null)
        {
            return;
        }

        //根据实际拥有的
        m_HuanJingJiBanTab = m_ShenWangDianData.GetGroupFetterLevelCfg(m_HuanJingBaseTab.Type);
        if (m_HuanJingJiBanTab == null)
        {
            // Falls back to the group's default row, keyed by Type * 1000 * 100, so type 3 reads
            // row 300000.
            m_HuanJingJiBanTab = FB_HuanJingJiBanProvider.Instance.GetDataById(m_HuanJingBaseTab.Type * 1000 * 100);
        }

        // When the id has not changed, the row returned by the player data is kept as is and no
        // reload happens.
        if (m_ShenWangFetterId == m_HuanJingJiBanTab.Id)
        {
            return;
        }
        // Stores the new id and level, then replaces the row with the provider's copy for that id.
        m_ShenWangFetterId = m_HuanJingJiBanTab.Id;
        m_ShenWangFetterLevel = m_HuanJingJiBanTab.HuanJingJiBanLv;
        //刷新后再赋值
        m_HuanJingJiBanTab = FB_HuanJingJiBanProvider.Instance.GetDataById(m_ShenWangFetterId);
    }

    void UpdateSkillInfo()
    {
        if (m_HuanJingJiBanTab == null)
        {
            return;
        }

        var skill_id = m_HuanJingJiBanTab.PassiveSkillId;
        var psdata = FB_PassiveSkillBaseProvider.Instance.GetDataById(skill_id);
        // A missing skill row also skips UpdateFetterLevelInfo, leaving the level labels as they
        // were.
        if (psdata == null)
        {
            return;
        }

        UIManager.SetSkillIcon(m_Sp_SkillIcon, psdata.Icon, 0);
        UIManager.SetLabel(m_Lb_SkillName, m_HuanJingJiBanTab.SkillTitle);
        UpdateFetterLevelInfo();
    }

    /// <summary>
    /// 初始化英雄信息
    /// </summary>
    void InitHerosInfo()
    {
        if (m_HuanJingJiBanTab == null)
        {
            return;
        }

        m_HeroConditionList.Clear();

        int useCount = 0;

        // Negative ids and ids without a base row are skipped without using a child. Filled cells
        // stay packed, and new ones are created from the m_Item_ShenWangItem template only when
        // the existing children run out.
        for (int i = 0; i < m_HuanJingJiBanTab.HuanJingBaseIdListLength; i++)
        {
            var heroId = m_HuanJingJiBanTab.GetHuanJingBaseIdList(i);
            if (heroId >= 0)
            {
                var heroData = FB_HuanJingBaseProvider.Instance.GetDataById(heroId);
                if (heroData != null)
                {
                    GameObject go;
                    if (useCount < m_Panel_ShenWangGrid.transform.childCount)
                    {
                        go = m_Panel_ShenWangGrid.transform.GetChild(useCount).gameObject;
                    }
                    else
                    {
                        go = NGUITools.AddChild(m_Panel_ShenWangGrid, m_Item_ShenWangItem);
                    }

                    UIChecker.SetActive(go, true);

                    var ctrl = this.CheckAndAddComp<ShenWangFetterItem>(go);

                    ctrl.UpdateItem(heroId);

                    m_HeroConditionList.Add(ctrl);

                    useCount++;
                }
            }
        }

        ShenWangDianManager.HideNoUseItem(m_Panel_ShenWangGrid.transform, useCount);

        AddAndProcessCoroutine(DelayCall(m_Grid_ShenWangList, m_Scroll_ShenWangList));
    }

    /// <summary>
    /// 刷新消耗道具 
    /// </summary>
    void UpdateUnlockConsume()
    {
        if (m_HuanJingJiBanTab == null)
        {
            return;
        }

        // A negative first cost id means there is nothing further to buy. The max marker is shown
        // and the cost and button area is hidden.
        if (m_HuanJingJiBanTab.GetCostItemIdList(0) < 0)
        {
            UIChecker.SetActive(m_Obj_Max, true);
            UIChecker.SetActive(m_Panel_OptRoot, false);
            return;
        }
        UIChecker.SetActive(m_Obj_Max, false);
        UIChecker.SetActive(m_Panel_OptRoot, true);

        int useCount = 0;

        for (int i = 0; i < m_HuanJingJiBanTab.CostItemIdListLength; i++)
        {
            var itemId = m_HuanJingJiBanTab.GetCostItemIdList(i);
            if (itemId >= 0)
            {
                UIItemCtrl uiItemCtrl;
                if (useCount < m_Panel_UnlockConsumeGrid.transform.childCount)
                {
                    var go = m_Panel_UnlockConsumeGrid.transform.GetChild(useCount).gameObject;
                    uiItemCtrl = this.CheckAndAddComp<UIItemCtrl>(go);
                }
                else
                {
                    GameObject itemPrefab = CommonItemManager.Instacne.GetCommonItemByCommonItemType(CommonItemType.Square_Big);
                    uiItemCtrl = Singleton<GameObjPool>.Instance.AddChild<UIItemCtrl>("SquareItemBig", m_Panel_UnlockConsumeGrid, true, itemPrefab);
                }

                // The scale is set on every pass, so reused children and newly created ones end up
                // the same size.
                uiItemCtrl.transform.localScale = Vector3.one * 0.8f;
                UIChecker.SetActive(uiItemCtrl.gameObject, true);

                var citem = new CItem();
                citem.ItemId = itemId;
                citem.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId);
                // The count is read at the same index i as the item id.
                var needCount = m_HuanJingJiBanTab.GetCostItemCountList(i);
                uiItemCtrl.SetNeedCount(needCount);
                uiItemCtrl.ChangeItem(citem, m_BitBum);
                uiItemCtrl.SetBtnOnClickNoneBtn();

                useCount++;
            }
        }

        ShenWangDianManager.HideNoUseItem(m_Panel_UnlockConsumeGrid.transform, useCount);

        AddAndProcessCoroutine(DelayCall(m_Grid_ConsumeList));
    }

    /// <summary>
    /// 等待一帧再重新布局,否则有情况会不对齐
    /// </summary>
    /// <returns></returns>
    private System.Collections.IEnumerator DelayCall(UIGrid vGrid, UIScrollView vScroll = null)
    {
        yield return new WaitForEndOfFrame();
        vGrid.Reposition();
        if (vScroll != null)
        {
            vScroll.ResetPosition();
        }

    }

    /// <summary>
    /// 刷新英雄信息
    /// </summary>
    void UpdateHerosInfo()
    {
        // Refreshes only the stars and locks of existing cells. Membership is not rebuilt here.
        for (int i = 0; i < m_HeroConditionList.Count; i++)
        {
            m_HeroConditionList[i].UpdateStarNum();
            m_HeroConditionList[i].CheckLock();
        }

        UpdateRedPoint();
    }

    void UpdateSkillInfoAfterOpt()
    {
        // After an operation only the bond level, cost and red point are redrawn. The skill icon
        // and hero list are not rebuilt.
        ResetJiBanData();
        UpdateFetterLevelInfo();
        UpdateUnlockConsume();
        UpdateRedPoint();
    }

    /// <summary>
    /// 刷新羁绊信息 
    /// </summary>
    void UpdateFetterLevelInfo()
    {
        // Both branches set the same title text. Only the lock object differs, and it is visible
        // at level 0.
        if (m_ShenWangFetterLevel == 0)
        {
            UIChecker.SetActive(m_Obj_Lock, true);
            UIManager.SetLabel(m_Lb_UnlockDescTitle, StrDictionary.GetClientDictionaryString(30300032));
        }
        else
        {
            UIChecker.SetActive(m_Obj_Lock, false);
            UIManager.SetLabel(m_Lb_UnlockDescTitle, StrDictionary.GetClientDictionaryString(30300032));
        }
        UIManager.SetLabel(m_Lb_Level, m_ShenWangFetterLevel.ToString());
        UIManager.SetLabel(m_Lb_UnlockDesc, m_HuanJingJiBanTab.RequireInfo);
    }

    /// <summary>
    /// 刷新红点状态
    /// </summary>
    void UpdateRedPoint()
    {
        if (m_HuanJingJiBanTab == null)
        {
            return;
        }

        var hintLevel = m_ShenWangDianData.CheckGroupFetterHint(m_HuanJingJiBanTab.Group);
        // The red point is visible only when the group's hint code equals the success code.
        UIChecker.SetActive(m_Obj_UnlockRedPoint, hintLevel == (int)DreamLandErrorCode.DL_CAUSE_SUCCESS);
    }
    #endregion


    #region 事件

    #endregion


    #region Override

    public override void OnDestroy()
    {
        #region 成员

        PartMemberDispose();

        #endregion

        OnDisable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShenWangFetterCondition, UpdateHerosInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShenWangFetterView, UpdateSkillInfoAfterOpt);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShenWangFetterCondition, UpdateHerosInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShenWangFetterView, UpdateSkillInfoAfterOpt);
    }

    #endregion

    #region 事件响应
    /// <summary>
    /// 技能图标点击
    /// </summary>
    private void Btn_Skill_OnClick()
    {
        if (m_HuanJingJiBanTab == null)
        {
            return;
        }
        var skillId = m_HuanJingJiBanTab.PassiveSkillId;

        // The button's world position is converted into the first UIRoot's local space so the tip
        // appears next to the icon.
        Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(m_Btn_Skill.transform.position);

        Singleton<TipsManager>.Instance.ShowCommonSkillTips(SkillTipType.ShenWangDianFetterSkill, pos, m_HuanJingJiBanTab.Id, m_ShenWangFetterLevel);
    }

    /// <summary>
    /// 解锁按钮点击
    /// </summary>
    private void Btn_Unlock_OnClick()
    {
        if (m_HuanJingJiBanTab == null)
        {
            return;
        }

        var hintLevel = m_ShenWangDianData.CheckGroupFetterHint(m_HuanJingJiBanTab.Group);
        // Success sends the upgrade request with the bond row id. An item shortage and the other
        // listed causes each show their own tip, and any other code does nothing.
        switch (hintLevel)
        {
            case (int)DreamLandErrorCode.DL_CAUSE_SUCCESS:
                ShenWangDianData.SendMsg(DreamLandOpt.DLOPT_UPGRADE_JIBAN, m_HuanJingJiBanTab.Id);
                break;
            case (int)DreamLandErrorCode.DL_CAUSE_ITEM:
                MessageTipManager.ShowTips(30300012);
                break;
            case (int)DreamLandErrorCode.DL_CAUSE_STAR:
            case (int)DreamLandErrorCode.DL_CAUSE_CONSUME:
            case (int)DreamLandErrorCode.DL_CAUSE_DENY:
            case (int)DreamLandErrorCode.DL_CAUSE_LIMIT:
                MessageTipManager.ShowTips(30300013);
                break;
            default:
                break;
        }
    }
    #endregion

    #region 成员
    private GameObject m_Obj_Lock;
    private GameObject m_Item_ShenWangItem;
    private GameObject m_Panel_ShenWangScroll;
    private GameObject m_Panel_ShenWangGrid;
    private GameObject m_Panel_OptRoot;
    private GameObject m_Panel_UnlockConsumeGrid;
    private GameObject m_Obj_UnlockRedPoint;
    private GameObject m_Obj_Max;
    private UILabel m_Lb_SkillName;
    private UILabel m_Lb_Level;
    private UILabel m_Lb_UnlockDescTitle;
    private UILabel m_Lb_UnlockDesc;
    private UILabel m_Lb_BtnTxt;
    private UIButton m_Btn_Skill;
    private UIButton m_Btn_Unlock;
    private UISprite m_Sp_SkillIcon;

    /// <summary>
    /// Index order must match the AttributeList set up on the object.
    /// </summary>
    void InitAttributes()
    {
        var attrs = transform.GetComponent<AttributeList>();
        m_Obj_Lock = attrs.m_lstGameObj[0];
        m_Item_ShenWangItem = attrs.m_lstGameObj[1];
        m_Panel_ShenWangScroll = attrs.m_lstGameObj[2];
        m_Panel_ShenWangGrid = attrs.m_lstGameObj[3];
        m_Panel_OptRoot = attrs.m_lstGameObj[4];
        m_Panel_UnlockConsumeGrid = attrs.m_lstGameObj[5];
        m_Obj_UnlockRedPoint = attrs.m_lstGameObj[6];
        m_Obj_Max = attrs.m_lstGameObj[7];
        m_Lb_SkillName = attrs.m_lstLabel[0];
        m_Lb_Level = attrs.m_lstLabel[1];
        m_Lb_UnlockDescTitle = attrs.m_lstLabel[2];
        m_Lb_UnlockDesc = attrs.m_lstLabel[3];
        m_Lb_BtnTxt = attrs.m_lstLabel[4];
        m_Btn_Skill = attrs.m_lstUIButton[0];
        m_Btn_Unlock = attrs.m_lstUIButton[1];
        m_Sp_SkillIcon = attrs.m_lstSprite[0];
    }
    void BindEvents()
    {
        m_Btn_Skill.onClick.Add(new EventDelegate(Btn_Skill_OnClick));
        m_Btn_Unlock.onClick.Add(new EventDelegate(Btn_Unlock_OnClick));
    }
    void PartMemberDispose()
    {
        m_Obj_Lock = null;
        m_Item_ShenWangItem = null;
        m_Panel_ShenWangScroll = null;
        m_Panel_ShenWangGrid = null;
        m_Panel_OptRoot = null;
        m_Panel_UnlockConsumeGrid = null;
        m_Obj_UnlockRedPoint = null;
        m_Obj_Max = null;
        m_Lb_SkillName = null;
        m_Lb_Level = null;
        m_Lb_UnlockDescTitle = null;
        m_Lb_UnlockDesc = null;
        m_Lb_BtnTxt = null;
        m_Btn_Skill = null;
        m_Btn_Unlock = null;
        m_Sp_SkillIcon = null;
    }

    #endregion
}
