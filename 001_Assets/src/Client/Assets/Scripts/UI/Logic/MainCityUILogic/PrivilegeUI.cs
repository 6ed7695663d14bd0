/*
 * Drives the privilege window, which has six tabs; each tab is backed by a gift type from 13 to 18
 * and by a function that must be unlocked. GetTabBtns is the entry point: it collects the scene
 * objects, shows only the tabs that Is0penTag accepts, then runs Start. Start either restores a
 * tab cached in UIManager or opens the first open tab. Every tab change goes through
 * SetActiveContentTab, which calls SetPanel, records the tab and caches it. When a page is built,
 * InitPage attaches a PrivilegePanel to it and fills it with that tab's gift type.
 */
using System;
using Games.GlobeDefine;
using Shark;
using UnityEngine;

/// <summary>
/// 特权主界面
/// </summary>
public class PrivilegeUI : PopUIControl
{
    UIGrid m_Grid;
    GameObject m_panelContainer;  //装载页面的容器
    GameObject m_QiangHuaTag;//强化特权
    GameObject m_XiLianTag;//洗练特权
    GameObject m_ShenQiTag;//神器特权
    GameObject m_BaoShiTag;//宝石特权
    GameObject m_LingYinTag;//灵印特权
    GameObject m_ShiPinTag;//饰品特权

    UIScrollView m_ScrollView;
    PrivilegePanel m_QiangHuaPanel;
    PrivilegePanel m_XiLianPanel;
    PrivilegePanel m_ShenBingPanel;
    PrivilegePanel m_BaoShiPanel;
    PrivilegePanel m_ShenPuPanel;
    PrivilegePanel m_LingBaoPanel;
    /// <summary>
    /// Holds the last tab chosen through SetActiveContentTab. The tab click handlers compare
    /// against it to skip reselecting, and Start only picks a default tab while it equals Invalid.
    /// </summary>
    EPrivilegeTagType m_currentTabIndex;

    protected override int SubPanelBaseId
    {
        get { return 16000; }
    }

    protected override void GetTabBtns()
    {
        // The page container and the tab button root are found by fixed child paths, so a renamed
        // child makes Find return null.
        MainPanel = transform.Find("PanelContainer");
        RightTabButtons = transform.Find("Scroll View/RightTabBtns");

        // Order matters here. InitInspector must fill the tag fields before CheckActivityState
        // shows or hides them, and the tags must be set before Start picks a tab.
        InitInspector();
        CheckActivityState();

        Start();
    }

    protected override void InitRedPointFunc()
    {
    }

    /// <summary>
    /// 可以再指定事件注册类型
    /// </summary>
    protected override void RegisterEvent()
    {
    }
    /// <summary>
    /// 从事件系统中注销
    /// </summary>
    protected override void UnRegisterEvent()
    {
    }
    public override void OnDestroy()
    {
        base.OnDestroy();
    }
    #region 监依赖面板监听

    /// <summary>
    /// Unity端收集属性
    /// </summary>
    void InitInspector()
    {
        // The attribute list slots are fixed: 0 is the grid, 1 the page container, 2 to 7 the six
        // tags and 8 the scroll view. Button 0 closes the window.
        var attrList = transform.GetComponent<AttributeList>();
        var lstGO = attrList.m_lstGameObj;
        m_Grid = lstGO[0].GetComponent<UIGrid>();
        m_panelContainer = lstGO[1];
        m_QiangHuaTag = lstGO[2];
        m_XiLianTag = lstGO[3];
        m_ShenQiTag = lstGO[4];
        m_BaoShiTag = lstGO[5];
        m_LingYinTag = lstGO[6];
        m_ShiPinTag = lstGO[7];
        m_ScrollView = lstGO[8].GetComponent<UIScrollView>();
        var uiBtnList = attrList.m_lstUIButton;
        uiBtnList[0].onClick.Add(new EventDelegate(OnClickClose));
        // Only the InactiveBtn child of each tag gets a click handler.
        UIEventListener.Get(m_QiangHuaTag.transform.Find("InactiveBtn").gameObject).onClick = SwitchQiangHuaTag;
        UIEventListener.Get(m_XiLianTag.transform.Find("InactiveBtn").gameObject).onClick = SwitchXiLianTag;
        UIEventListener.Get(m_ShenQiTag.transform.Find("InactiveBtn").gameObject).onClick = SwitchShenQiTag;
        UIEventListener.Get(m_BaoShiTag.transform.Find("InactiveBtn").gameObject).onClick = SwitchBaoShiTag;
        UIEventListener.Get(m_LingYinTag.transform.Find("InactiveBtn").gameObject).onClick = SwitchLingYinTag;
        UIEventListener.Get(m_ShiPinTag.transform.Find("InactiveBtn").gameObject).onClick = SwitchShiPinTag;
    }

    void Start()
    {
        // A positive cached value is taken as a tab index, such as the one SetActiveContentTab
        // stores.
        int cacheui = UIManager.GetCacheUIInfo();
        if (cacheui > 0)
        {
            // For cached values 5 and 6, the tag list is first moved by 319 units on the y axis,
            // then the window switches to that tab.
            if (cacheui == 5 || cacheui == 6)
            {
                m_ScrollView.MoveRelative(new Vector3(0, 319, 0));
            }
            SwitchTab((EPrivilegeTagType)cacheui);
            // The cache is cleared after the switch, which also drops the entry
            // SetActiveContentTab has just added. Values 2 and 6 then queue cache info for another
            // UI.
            UIManager.ClearAllCacheUI();
            if (cacheui == 2)
            {
                UIManager.AddCacheUIInfoToUI(49, 4);
            }
            else
            if (cacheui == 6)
            {
                UIManager.AddCacheUIInfoToUI(77, 5);  //77表示打开强化界面的按钮，5表示激活系统并 返回这个界面。
            }
        }
        else
        {
            // With no cached tab, a default tab is opened only when none is selected yet, and only
            // if at least one tag passes Is0penTag.
            if (m_currentTabIndex == EPrivilegeTagType.Invalid)
            {
                EPrivilegeTagType tag = GetActivity();
                if (tag != EPrivilegeTagType.Invalid)
                {
                    SetActiveContentTab(tag);
                }
            }
        }
    }

    #endregion

    /// <summary>
    /// 装载标签页
    /// </summary>
    /// <param name="nIndex"></param>
    /// <param name="go"></param>
    /// <param name="page"></param>
    protected override void InitPage(int nIndex, GameObject go, UIPageControl page)
    {
        if (page == null)
        {
            return;
        }

        // Each page gets a PrivilegePanel, processed with a null argument and then filled with its
        // tab's gift type. An index outside the six tabs leaves the gift type at 0. The panel is
        // added to this control's component list before page.InitControl takes the page object.
        m_XiLianPanel = this.CheckAndAddComp<PrivilegePanel>(go);
        m_XiLianPanel.ProcessInit(null);
        int iap = 0;
        switch ((EPrivilegeTagType)nIndex)
        {
            case EPrivilegeTagType.QiangHua:
                iap = 13;
                break;
            case EPrivilegeTagType.XiLian:
                iap = 14;
                break;
            case EPrivilegeTagType.ShenBing:
                iap = 15;
                break;
            case EPrivilegeTagType.BaoShi:
                iap = 16;
                break;
            case EPrivilegeTagType.ShenPu:
                iap = 17;
                break;
            case EPrivilegeTagType.LingBao:
                iap = 18;
                break;
        }
        m_XiLianPanel.Init(iap);
        AddCompentList(m_XiLianPanel);

        page.InitControl(go);
    }

    /// <summary>
    /// 获取一个开启的特权
    /// </summary>
    /// <returns></returns>
    public EPrivilegeTagType GetActivity()
    {
        // Tags are tried in a fixed order from QiangHua to LingBao, so the first open one becomes
        // the default. Invalid means no tag is open.
        if (Is0penTag(EPrivilegeTagType.QiangHua))
        {
            return EPrivilegeTagType.QiangHua;
        }
        if (Is0penTag(EPrivilegeTagType.XiLian))
        {
            return EPrivilegeTagType.XiLian;
        }
        if (Is0penTag(EPrivilegeTagType.ShenBing))
        {
            return EPrivilegeTagType.ShenBing;
        }
        if (Is0penTag(EPrivilegeTagType.BaoShi))
        {
            return EPrivilegeTagType.BaoShi;
        }
        if (Is0penTag(EPrivilegeTagType.ShenPu))
        {
            return EPrivilegeTagType.ShenPu;
        }
        if (Is0penTag(EPrivilegeTagType.LingBao))
        {
            return EPrivilegeTagType.LingBao;
        }
        return EPrivilegeTagType.Invalid;
    }

    public bool Is0penTag(EPrivilegeTagType tag)
    {
        // Each tag maps to a gift type and to the function that unlocks it. An unlisted tag keeps
        // both at 0, so the search looks for gift type 0 and the unlock check is skipped.
        int iap = 0;
        int unlockid = 0;
        switch (tag)
        {
            case EPrivilegeTagType.QiangHua:
                iap = 13;
                unlockid = (int)Games.EFunctionType.EquipQH;
                break;
            case EPrivilegeTagType.XiLian:
                iap = 14;
                unlockid = (int)Games.EFunctionType.XL_Equip;
                break;
            case EPrivilegeTagType.ShenBing:
                iap = 15;
                unlockid = (int)Games.EFunctionType.XJ_SSWeapon;
                break;
            case EPrivilegeTagType.BaoShi:
                iap = 16;
                unlockid = (int)Games.EFunctionType.Gem_Inlay;
                break;
            case EPrivilegeTagType.ShenPu:
                iap = 17;
                unlockid = (int)Games.EFunctionType.ShenPu;
                break;
            case EPrivilegeTagType.LingBao:
                iap = 18;
                unlockid = (int)Games.EFunctionType.LingBao;
                break;
        }
        FB_IapGift2 IapGift = null;
        // Uses the same first-match search over the same provider as PrivilegePanel.Init, so both
        // read the same gift row for a type.
        foreach (var iapgift in FB_IapGift2Provider.Instance.GetData())
        {
            if (iapgift.Value.Type == iap)
            {
                IapGift = iapgift.Value;
                break;
            }
        }
        if (IapGift == null)
        {
            return false;
        }

        if (unlockid > 0)
        {
            // The player's function-open flags form a bit array indexed by the FunctionBase row
            // ID. A missing row is logged and the tag is treated as closed.
            byte[] bytes = GameManager.gameManager.PlayerDataPool.FunctionOpen;
            FB_FunctionBase fun = FB_FunctionBaseProvider.Instance.GetDataById(unlockid);
            if (fun == null)
            {
                LogModule.ErrorLog("表 FunctionBase ID 为 " + unlockid.ToString() + "的数据不存在");
                return false;
            }
            if (!BitOperator.GetBitFlag(bytes, fun.ID))
            {
                return false;
            }
        }

        // The tag is open only while the server level lies inside the gift's inclusive range. With
        // bounds 40 and 60, level 60 passes and level 61 fails.
        int level = GameManager.gameManager.PlayerDataPool.ServerLevel;

        return (level >= IapGift.GetWorldLvList(0) && level <= IapGift.GetWorldLvList(1));
    }

    void CheckActivityState()
    {
        // Tag objects and enum values pair by position: m_ShenQiTag shows ShenBing, m_LingYinTag
        // shows ShenPu and m_ShiPinTag shows LingBao.
        m_QiangHuaTag.SetActive(Is0penTag(EPrivilegeTagType.QiangHua));
        m_XiLianTag.SetActive(Is0penTag(EPrivilegeTagType.XiLian));
        m_ShenQiTag.SetActive(Is0penTag(EPrivilegeTagType.ShenBing));
        m_BaoShiTag.SetActive(Is0penTag(EPrivilegeTagType.BaoShi));
        m_LingYinTag.SetActive(Is0penTag(EPrivilegeTagType.ShenPu));
        m_ShiPinTag.SetActive(Is0penTag(EPrivilegeTagType.LingBao));
        // The scroll view and grid are reset after the tags change, so the layout follows the new
        // set of visible tags.
        m_ScrollView.ResetPosition();
        m_Grid.Reposition();

        // Scrolling is enabled only when more than three tags are visible. Four open tags give a
        // count of 4 and a scrollable list, while three keep the list fixed.
        int count = Convert.ToInt32(m_QiangHuaTag.activeSelf)
            + Convert.ToInt32(m_XiLianTag.activeSelf)
            + Convert.ToInt32(m_ShenQiTag.activeSelf)
            + Convert.ToInt32(m_BaoShiTag.activeSelf)
            + Convert.ToInt32(m_LingYinTag.activeSelf)
            + Convert.ToInt32(m_ShiPinTag.activeSelf);
        m_ScrollView.enabled = (count > 3);
    }

    void SetActiveContentTab(EPrivilegeTagType tabIndex)
    {
        LogModule.DebugLog("SetActiveContentTab " + tabIndex);

        // A value other than the six tags calls no SetPanel, but it is still stored as the current
        // tab and cached.
        switch (tabIndex)
        {
            case EPrivilegeTagType.QiangHua:
                SetPanel((int)EPrivilegeTagType.QiangHua);
                break;
            case EPrivilegeTagType.XiLian:
                SetPanel((int)EPrivilegeTagType.XiLian);
                break;
            case EPrivilegeTagType.ShenBing:
                SetPanel((int)EPrivilegeTagType.ShenBing);
                break;
            case EPrivilegeTagType.BaoShi:
                SetPanel((int)EPrivilegeTagType.BaoShi);
                break;
            case EPrivilegeTagType.ShenPu:
                SetPanel((int)EPrivilegeTagType.ShenPu);
                break;
            case EPrivilegeTagType.LingBao:
                SetPanel((int)EPrivilegeTagType.LingBao);
                break;
        }
        m_currentTabIndex = tabIndex;
        // The value read here is discarded. AddCacheUIInfo then stores the tab, which Start reads
        // back through GetCacheUIInfo.
        UIManager.GetCacheUIInfo();
        UIManager.AddCacheUIInfo((int)m_currentTabIndex);
        m_Grid.Reposition();
    }

    void SetTabBtn(Transform trans, bool nActive)
    {
        // Either child may be missing. Whichever children exist are toggled, so InactiveBtn and
        // ActivityBtn always show opposite states.
        Transform btn = null;
        btn = trans.Find("InactiveBtn");
        if (btn != null)
        {
            btn.gameObject.SetActive(!nActive);
        }
        btn = trans.Find("ActivityBtn");

        if (btn != null)
        {
            btn.gameObject.SetActive(nActive);
        }
    }

    void SwitchTab(EPrivilegeTagType type)
    {
        // Unlike the click handlers, SwitchTab switches even when the tab is already the current
        // one.
        GameManager.gameManager.SoundManager.PlaySoundEffect(ESoundID.eSound_ActivityTabPage2);
        SetActiveContentTab(type);
    }

    #region EventHandle

    public void OnClickClose()
    {
        LogModule.DebugLog("OnClickClose()");
        // Closing runs in order: the main panel is closed and every tab removed, then the
        // container is hidden and UIManager closes the window.
        this.SetMainPanelClose();

        //清空所有界面
        RemoveAllTab();
        m_panelContainer.SetActive(false);

        GameManager.gameManager.SoundManager.PlaySoundEffect(ESoundID.eSound_ExitCreateGuide);
        UIManager.CloseUI(UINameConst.PrivilegeUI);
    }

    public void RemakeBtn()
    {
        // Plays only the tab sound. The Switch handlers call it first, so the sound plays even
        // when the click does not change the tab.
        GameManager.gameManager.SoundManager.PlaySoundEffect(ESoundID.eSound_ActivityTabPage2);
    }

    /// <summary>
    /// Each Switch handler ignores its GameObject argument and reselects only when its tag differs
    /// from m_currentTabIndex.
    /// </summary>
    public void SwitchQiangHuaTag(GameObject go)
    {
        RemakeBtn();
        if (m_currentTabIndex != EPrivilegeTagType.QiangHua)
        {
            SetActiveContentTab(EPrivilegeTagType.QiangHua);
        }
    }

    public void SwitchXiLianTag(GameObject go)
    {
        RemakeBtn();
        if (m_currentTabIndex != EPrivilegeTagType.XiLian)
        {
            SetActiveContentTab(EPrivilegeTagType.XiLian);
        }
    }

    public void SwitchShenQiTag(GameObject go)
    {
        RemakeBtn();
        if (m_currentTabIndex != EPrivilegeTagType.ShenBing)
        {
            SetActiveContentTab(EPrivilegeTagType.ShenBing);
        }
    }

    public void SwitchBaoShiTag(GameObject go)
    {
        RemakeBtn();
        if (m_currentTabIndex != EPrivilegeTagType.BaoShi)
        {
            SetActiveContentTab(EPrivilegeTagType.BaoShi);
        }
    }

    public void SwitchLingYinTag(GameObject go)
    {
        RemakeBtn();
        if (m_currentTabIndex != EPrivilegeTagType.ShenPu)
        {
            SetActiveContentTab(EPrivilegeTagType.ShenPu);
        }
    }

    public void SwitchShiPinTag(GameObject go)
    {
        RemakeBtn();
        if (m_currentTabIndex != EPrivilegeTagType.LingBao)
        {
            SetActiveContentTab(EPrivilegeTagType.LingBao);
        }
    }
    #endregion
}
