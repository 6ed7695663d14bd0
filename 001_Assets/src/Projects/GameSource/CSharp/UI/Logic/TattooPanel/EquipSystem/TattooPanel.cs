/*
 * An equipment popup with eight tabs, each hosting its own sub-panel component: strengthen, inlay,
 * fusion, set stone, XiLian, ghost, ZhuHun and ShenZhuang. When the base class calls GetTabBtns,
 * the panel binds its title bar and diamond tab strip from the AttributeList. Start then opens
 * either the tab index cached in UIManager or the Strengthen tab. SwitchTab is the one path for
 * changing tabs: it moves the tab strip, activates the page, caches the index and swaps the
 * currencies shown in the title. The Check methods compute each tab's red point from game
 * managers, both at init and when the events registered in RegisterEvent fire.
 */
using System.Collections.Generic;
using System.Linq;

using Framework;
using Games.Item;
using Games.Fashion;
using Games.GlobeDefine;
using Games.OfflineArena;

using UnityEngine;
using Shark;
using Games.Mall;
using JaldeLio;
using JaldeLio.Table;
using JaldeLio.UI;
using Games;
using TattooPanelTabType = Games.GlobeDefine.GameDefine_Globe.TattooPanelTabType;

public class TattooPanel : PopUIControl
{

    #region UI组件

    /// <summary>
    /// Filled in by InitInspect from AttributeList entry 0; the red point calls check it for null
    /// because they can run before it is set.
    /// </summary>
    public UICommonRightDiamondTabs tabs = null;
    private UICommonTitle m_ComTitle = null;
    public GameObject m_panelContainer = null;

    // 打造界面
    public StrengthenEquipPanel m_EquipStrong;

    // 宝石界面
    public InlayPanel m_InlayPanel;

    // 洗练界面
    public EquipXiLianPanel m_XiLianPanel;

    // 装备融合界面
    public EquipFusionUILogic m_EquipFusionPanel;

    //装备器灵
    public EquipSetStoneUILogic m_EquipSetStoneUI = null;

    // 装备灵魂 
    public EquipGhostUILogic m_EquipGhostPanel;

    // 装备铸魂 
    public EquipZhuHunUILogic m_EquipZhuHunPanel;

   //装备神装
    public EquipShenZhuangStrengthenPanel m_EquipShenZhuangPanel;

    #endregion

    #region 字段属性

    //标记第一次打开界面
    private bool isInit = false;

    /// <summary>
    /// GetTabBtns resets this to InvalidTab, and Start opens the Strengthen tab only while it still
    /// holds InvalidTab.
    /// </summary>
    TattooPanelTabType m_currentTabIndex = TattooPanelTabType.InvalidTab;	//当前打开界面的tab
    #endregion

    protected override int SubPanelBaseId
    {
        get { return 1701; }
    }

    protected override bool IsCommonTabs { get { return true; } }

    #region 重写函数
    /// <summary>
    /// The init sequence order matters: MainPanel must be found and InitInspect must create tabs
    /// and m_ComTitle before Start calls SwitchTab, which uses both.
    /// </summary>
    protected override void GetTabBtns()
    {
        isInit = true;
        MainPanel = transform.Find("PanelContainer");
        InitInspect();
        m_currentTabIndex = TattooPanelTabType.InvalidTab;
        Start();
    }

    /// <summary>
    /// Computes every tab's red point once, with indices 0 to 7 matching the order used by the
    /// individual Check methods below.
    /// </summary>
    protected override void InitRedPointFunc()
    {
        CheckInlayRedPoint();
        CheckEquipStrengthenRedPoint();
        CheckXiLianRedPoint();
        CheckEquipFusionRedPoint();
        CheckEquipSetStoneRedPoint();
        CheckEquipGhostRedPoint();
        CheckEquipZhuHun();
        CheckShenZhuangEquipBook();
    }

    /// <summary>
    /// Every registration here has a matching removal in UnRegisterEvent with the same handler and
    /// generic type; adding one without the other leaves a handler attached after the panel closes.
    /// </summary>
    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseTattooPanel, CloseBtnOnClick);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_InlayTabShowRedPoint, ShowInlayRedPoint);
        CEventManager.Instance.RegisterEvent<CItem>(EEventType.Event_InlayEquip, SelectedAppointedEquip);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_CheckEquipSetStoneRedPoint, CheckEquipStoneRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckEquipStrengthenRedPoint, CheckEquipStrengthenRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckXiLianRedPoint, CheckXiLianRedPoint);
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_UsedBtnOpt_QiLing_Set0, UsedBtnOpt_QiLing_Set0);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UseBtnOpt_QiLingItem_Set0, Event_UseBtnOpt_QiLingItem_Set0);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckEquipGhostRedPoint, CheckEquipGhostRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckEquipFusionRedPoint, CheckEquipFusionRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_EquipZhuHun, CheckEquipZhuHun);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShenZhuangPoint, CheckShenZhuangEquipBook);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShenZhuangStrengthenInfo, CheckShenZhuangEquipBook);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
        // Event_SwitchPanel reruns Start, so the panel reopens the tab cached in UIManager.
        CEventManager.Instance.RegisterEvent(EEventType.Event_SwitchPanel, Start);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseTattooPanel, CloseBtnOnClick);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_InlayTabShowRedPoint, ShowInlayRedPoint);
        CEventManager.Instance.UnRegisterEvent<CItem>(EEventType.Event_InlayEquip, SelectedAppointedEquip);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_CheckEquipSetStoneRedPoint, CheckEquipStoneRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckEquipStrengthenRedPoint, CheckEquipStrengthenRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckXiLianRedPoint, CheckXiLianRedPoint);
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_UsedBtnOpt_QiLing_Set0, UsedBtnOpt_QiLing_Set0);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UseBtnOpt_QiLingItem_Set0, Event_UseBtnOpt_QiLingItem_Set0);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckEquipGhostRedPoint, CheckEquipGhostRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckEquipFusionRedPoint, CheckEquipFusionRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_EquipZhuHun, CheckEquipZhuHun);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShenZhuangPoint, CheckShenZhuangEquipBook);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShenZhuangStrengthenInfo, CheckShenZhuangEquipBook);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwitchPanel, Start);
    }
    #endregion

    /// <summary>
    /// 检查界面UI
    /// </summary>
    private void InitInspect()
    {
        // Assumes the AttributeList holds the tab strip, the page container and the title at
        // entries 0, 1 and 2.
        AttributeList proCollections = gameObject.GetComponent<AttributeList>();
        tabs = CheckAndAddComp<UICommonRightDiamondTabs>(proCollections.m_lstGameObj[0], true);
        m_panelContainer = proCollections.m_lstGameObj[1];
        m_ComTitle = CheckAndAddComp<UICommonTitle>(proCollections.m_lstGameObj[2], true);
        // The title starts with the same three currencies that SwitchTab restores for every tab
        // except EquipGhost.
        m_ComTitle.Init(49, true, true, MONEYTYPE.MONEY_BULE_SPIRITUAL, MONEYTYPE.MONEY_PEAK_OF_SPIRIT, MONEYTYPE.MONEY_BULE_DIAMOND);
        m_ComTitle.closeCallBack = CloseBtnOnClick;
        // The tab strip is given the title it should update, so m_ComTitle must be initialised
        // first.
        tabs.InitTabs(m_ComTitle);
    }

    /// <summary>
    /// 关闭装备页按钮响应
    /// </summary>
    public void CloseBtnOnClick()
    {
        // The main panel is closed before the tabs are removed, after which shader and equipment
        // red point refreshes are triggered; the null-conditional skips the red point check when
        // UpAndRedPointManager is absent.
        SetMainPanelClose();
        RemoveAllTab();

        CEventManager.Instance.FireEvent(EEventType.Event_ChangeShader);

        GameManager.gameManager.UpAndRedPointManager?.CheckEquipRedPoint();
    }

    private void Start()
    {
        // Only the last decimal digit of the cached UI info is used as the tab index; for example
        // a cached 23 gives 3, which is opened directly when it is not below the Strengthen value.
        int nIndex = UIManager.GetCacheUIInfo() % 10;
        if (nIndex >= (int)TattooPanelTabType.Strengthen)
        {
            SwitchTab(nIndex);
            return;
        }

        // Without a cached tab, the panel falls back to the Strengthen tab only on first entry,
        // while m_currentTabIndex is still InvalidTab.
        if (m_currentTabIndex == TattooPanelTabType.InvalidTab)
        {
            // 进入 装备tab
            SwitchTab((int)TattooPanelTabType.Strengthen);
        }
    }


    /// <summary>
    /// 设置跳转到手工打造
    /// </summary>
    private void SetSkipToHandMadePanel()
    {
        // Fires with the cached equipment guid when one exists, otherwise with 0L; the L suffix
        // keeps the event argument a long in both branches.
        if (UIManager.ContanisCacheClickedEquip())
        {
            long lGuid = UIManager.GetCacheClickedEquip();
            CEventManager.Instance.FireEvent(EEventType.Event_TattooHandmadePanel, lGuid);
        }
        else
        {
            CEventManager.Instance.FireEvent(EEventType.Event_TattooHandmadePanel, 0L);
        }
    }

    #region 子界面初始化相关
    ///<summary>
    ///pageid 对应 planbase 下标
    ///</summary>
    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        // A null page object is ignored and leaves the matching field untouched.
        if (go == null)
            return;

        // Each case attaches or finds its component on the page object, runs ProcessInit and
        // registers it through AddCompentList; an index with no case does nothing.
        switch ((TattooPanelTabType)(nIndex))
        {
            //宝石
            case TattooPanelTabType.Inlay:
                m_InlayPanel = CheckAndAddComp<InlayPanel>(go);
                m_InlayPanel.ProcessInit();
                AddCompentList(m_InlayPanel);
                break;

            //强化
            case TattooPanelTabType.Strengthen:
                m_EquipStrong = CheckAndAddComp<StrengthenEquipPanel>(go);
                m_EquipStrong.ProcessInit();
                AddCompentList(m_EquipStrong);
                break;

            //装备融合
            case TattooPanelTabType.EquipFusion:
                m_EquipFusionPanel = CheckAndAddComp<EquipFusionUILogic>(go);
                m_EquipFusionPanel.ProcessInit();
                AddCompentList(m_EquipFusionPanel);
                break;

            //器灵
            case TattooPanelTabType.EquipSetStone:
                m_EquipSetStoneUI = CheckAndAddComp<EquipSetStoneUILogic>(go);
                m_EquipSetStoneUI.ProcessInit();
                AddCompentList(m_EquipSetStoneUI);
                break;

            //洗练
            case TattooPanelTabType.EquQipXiLian:
                m_XiLianPanel = CheckAndAddComp<EquipXiLianPanel>(go);
                m_XiLianPanel.ProcessInit();
                AddCompentList(m_XiLianPanel);
                break;

            //装备灵魂
            case TattooPanelTabType.EquipGhost:
                m_EquipGhostPanel = CheckAndAddComp<EquipGhostUILogic>(go);
                m_EquipGhostPanel.ProcessInit();
                AddCompentList(m_EquipGhostPanel);
                break;

            //装备铸魂
            case TattooPanelTabType.EquipZhuHun:
                m_EquipZhuHunPanel = CheckAndAddComp<EquipZhuHunUILogic>(go);
                m_EquipZhuHunPanel.ProcessInit();
                AddCompentList(m_EquipZhuHunPanel);
                break;

            case TattooPanelTabType.EquipShenZhuangStrengthen:
                m_EquipShenZhuangPanel = CheckAndAddComp<EquipShenZhuangStrengthenPanel>(go);
                m_EquipShenZhuangPanel.ProcessInit();
                AddCompentList(m_EquipShenZhuangPanel);
                break;
        }


    }
    #endregion

    /// <summary>
    /// Tab界面切换
    /// </summary>
    private void SwitchTab(int tabIndex)
    {
        // The tab strip is switched before the page, so its highlight follows even for indices
        // with no matching case below.
        tabs.SwitchTab(tabIndex);

        switch ((TattooPanelTabType)(tabIndex))
        {
            //强化
            case TattooPanelTabType.Strengthen:
                SetPanelActiveOfCommond((int)TattooPanelTabType.Strengthen);

                // For Strengthen and Inlay the first switch after opening is silent and later
                // switches play sound 23001 or 23018; the other tabs only clear the flag.
                if (isInit)
                {
                    isInit = false;
                }
                else
                {
                    GameManager.gameManager.SoundManager.PlaySoundEffect(23001);
                }

                break;

            //宝石界面
            case TattooPanelTabType.Inlay:
                SetPanelActiveOfCommond((int)TattooPanelTabType.Inlay);

                if (isInit)
                {
                    isInit = false;
                }
                else
                {
                    GameManager.gameManager.SoundManager.PlaySoundEffect(23018);
                }
                break;

            //装备融合
            case TattooPanelTabType.EquipFusion:
                SetPanelActiveOfCommond((int)TattooPanelTabType.EquipFusion);

                if (isInit)
                {
                    isInit = false;
                }

                break;

            //器灵
            case TattooPanelTabType.EquipSetStone:
                SetPanelActiveOfCommond((int)TattooPanelTabType.EquipSetStone);

                if (isInit)
                {
                    isInit = false;
                }

                break;

            //洗练
            case TattooPanelTabType.EquQipXiLian:
                SetPanelActiveOfCommond((int)TattooPanelTabType.EquQipXiLian);

                if (isInit)
                {
                    isInit = false;
                }
                break;

            //装备灵魂
            case TattooPanelTabType.EquipGhost:
                SetPanelActiveOfCommond(((int)TattooPanelTabType.EquipGhost));

                if (isInit)
                {
                    isInit = false;
                }
                break;

            //装备铸魂
            case TattooPanelTabType.EquipZhuHun:
                SetPanelActiveOfCommond((int)TattooPanelTabType.EquipZhuHun);

                if (isInit)
                {
                    isInit = false;
                }

                // Opening the ZhuHun tab clears the IsZhuHunFirst flag and turns off the red point
                // at tab slot 5.
                GameManager.gameManager.IsZhuHunFirst = false;
                if (tabs != null)
                {
                    tabs.SetRedPointState(5, false);
                }
                break;

            //装备神装
            case TattooPanelTabType.EquipShenZhuangStrengthen:
                SetPanelActiveOfCommond((int)TattooPanelTabType.EquipShenZhuangStrengthen);
                if (isInit)
                {
                    isInit = false;
                }
                break;
        }

        // The raw tab index is cached so that Start can reopen this tab later through the modulo
        // 10 lookup.
        UIManager.AddCacheUIInfo(tabIndex);

        // EquipGhost shows its two spiritual energy currencies and hides the add buttons for the
        // first two slots; every other tab restores the default three currencies with all add
        // buttons visible.
        if (tabIndex == (int)TattooPanelTabType.EquipGhost)
        {
            m_ComTitle.SetMoney(MONEYTYPE.MONEY_SPIRITUAL_ENERGY, MONEYTYPE.MONEY_SPIRITUAL_ENERGY_VALUE, MONEYTYPE.INVALID, MONEYTYPE.INVALID, MONEYTYPE.INVALID);
            m_ComTitle.SetSetMoneyAddShow(false, false, true, true);
        }
        else
        {
            m_ComTitle.SetMoney(MONEYTYPE.MONEY_BULE_SPIRITUAL, MONEYTYPE.MONEY_PEAK_OF_SPIRIT, MONEYTYPE.MONEY_BULE_DIAMOND, MONEYTYPE.INVALID, MONEYTYPE.INVALID);
            m_ComTitle.SetSetMoneyAddShow(true, true, true, true);
        }

        // Fired last, after the page and title are in their new state.
        CEventManager.Instance.FireEvent(EEventType.Event_SwitchEquipPanelSelect);

    }

    /// <summary>
    /// 点击器灵
    /// </summary>
    private void UsedBtnOpt_QiLing_Set0(long lGuid)
    {
        // Opens tab index 3, the slot whose red point CheckEquipStoneRedPoint sets. The guid is
        // cached on EquipSetStoneManager before the follow-up event fires, so handlers of
        // Event_UsedBtnOpt_QiLing_Set1 can read it.
        SwitchTab(3);

        GameManager.gameManager.EquipSetStoneManager.CacheSelectEquipGuidBySwitchPanel = lGuid;

        CEventManager.Instance.FireEvent<long>(EEventType.Event_UsedBtnOpt_QiLing_Set1, lGuid);
    }
    /// <summary>
    ///点击器灵道具
    /// </summary>
    /// <param name="nStoneId"></param>
    private void Event_UseBtnOpt_QiLingItem_Set0(int nStoneId)
    {
        // Same tab switch as above; the stone id is passed straight on to the follow-up event.
        SwitchTab(3);

        CEventManager.Instance.FireEvent(EEventType.Event_UseBtnOpt_QiLingItem_Set1, nStoneId);
    }
    /// <summary>
    /// 选中指定装备
    /// </summary>
    private void SelectedAppointedEquip(CItem equip)
    {
        // SelectedEquipIndex is an index into this list sorted by the Component field, not into
        // ItemList itself, so readers of that index must use the same ordering.
        List<CItem> equipList = GameManager.gameManager.PlayerDataPool.EquipPack.ItemList.OrderBy(equipItem => equipItem.GetEquipAttrTab.Component).ToList();
        for (int i = 0, len = equipList.Count; i < len; i++)
        {
            CItem item = equipList[i];
            // Items whose adjusted equip point is EEquipPointNone are skipped, but they still
            // count toward the index i.
            EEquipPoint point = (EEquipPoint)GameManager.gameManager.PlayerDataPool.InlayData.AdjustEquipPoint(item);
            if (point == EEquipPoint.EEquipPointNone)
            {
                continue;
            }

            // The first item whose adjusted point matches the given equipment wins; if none
            // matches, SelectedEquipIndex keeps its previous value.
            if (point == (EEquipPoint)GameManager.gameManager.PlayerDataPool.InlayData.AdjustEquipPoint(equip))
            {
                GameManager.gameManager.PlayerDataPool.InlayData.SelectedEquipIndex = i;
                break;
            }
        }
    }


    #region 装备强化 
    private void CheckInlayRedPoint()
    {
        // Uses m_inlayData here, while SelectedAppointedEquip goes through the InlayData property.
        bool isShow = GameManager.gameManager.PlayerDataPool.m_inlayData.CheckShowHints();
        ShowInlayRedPoint(isShow);
    }

    /// <summary>
    /// 显示宝石红点
    /// </summary>
    /// <param name="isShow"></param>
    private void ShowInlayRedPoint(bool isShow)
    {
        // The gameObject check uses Unity's overloaded null test, which also skips the update
        // after the panel object has been destroyed.
        if (null != gameObject && tabs != null)
        {
            tabs.SetRedPointState(1, isShow);
        }
    }

    /// <summary>
    /// 器灵合成红点
    /// </summary>
    void CheckEquipSetStoneRedPoint()
    {
        bool isShow = GameManager.gameManager.EquipSetStoneManager.EquipSetStoneRedPointCheck();
        CheckEquipStoneRedPoint(isShow);
    }


    /// <summary>
    /// Also registered directly as the Event_CheckEquipSetStoneRedPoint handler, so the sender can
    /// set the flag without a recheck here.
    /// </summary>
    void CheckEquipStoneRedPoint(bool bFlag)
    {
        if (tabs != null)
        {
            tabs.SetRedPointState(3, bFlag);
        }
    }


    /// <summary>
    /// 装备融合
    /// </summary>
    void CheckEquipFusionRedPoint()
    {
        // The true argument is passed to IsHaveCanActiveEquip as it stands; the result drives the
        // red point at tab slot 2.
        bool bFlag = GameManager.gameManager.EquipFusionManager.IsHaveCanActiveEquip(true);
        if (tabs != null)
        {
            tabs.SetRedPointState(2, bFlag);
        }
    }




    /// <summary>
    /// 强化红点
    /// </summary>
    private void CheckEquipStrengthenRedPoint()
    {
        // Called at init and on Event_CheckEquipStrengthenRedPoint; the result lights tab slot 0.
        bool isShow = GameManager.gameManager.UpAndRedPointManager.CheckEquipQH();
        if (tabs != null)
        {
            tabs.SetRedPointState(0, isShow);
        }
    }
    private void CheckXiLianRedPoint()
    {
        bool isShow = GameManager.gameManager.UpAndRedPointManager.IsXiLianRedPoint();
        if (tabs != null)
        {
            tabs.SetRedPointState(4, isShow);
        }
    }

    void CheckEquipGhostRedPoint()
    {
        // Sets tab slot 5, the same slot SwitchTab clears when the ZhuHun tab opens.
        bool bFlag = GameManager.gameManager.UpAndRedPointManager.CheckEquipGhostRedPoint();
        if (tabs != null)
        {
            tabs.SetRedPointState(5, bFlag);
        }
    }

    /// <summary>
    /// 装备铸魂红点
    /// </summary>
    void CheckEquipZhuHun()
    {
        // Driven by Event_EquipZhuHun and at init; the result lights tab slot 6.
        bool bFlag = GameManager.gameManager.UpAndRedPointManager.CheckEquipZhuHun();
        if (tabs != null)
        {
            tabs.SetRedPointState(6, bFlag);
        }
    }

    /// <summary>
    /// 装备神装
    /// </summary>
    void CheckShenZhuangEquipBook()
    {
        // Handles both ShenZhuang point and strengthen-info events; the result lights tab slot 7.
        bool bFlag = GameManager.gameManager.UpAndRedPointManager.CheckShenZhuangEquipBool();
        if (tabs != null)
        {
            tabs.SetRedPointState(7, bFlag);
        }
    }


    #endregion
}
