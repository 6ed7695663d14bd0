/*
 * Runs a two-tab popup: tab 1 hosts the treasure-hunt page and tab 2 hosts the discount shop.
 * GetTabBtns wires the tab root, main panel and page controls from the attribute list, labels the
 * tabs from the current UI's table row, then calls Start. Start reads the cached UI value, which
 * is either a tab number or, from 100 up, a tab and a hunt index together. InitPage creates each
 * page component once and passes the decoded hunt point id to the hunt page. Every tab switch
 * writes the tab number back to the cache, and closing clears the shared selection indices.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;
using Games.GlobeDefine;
using Games.LogicObj;
using GCGame;
using GCGame.Table;
using GCGame.Table.ColumnData;

/// <summary>
/// 活动 - 寻宝押宝面板
/// </summary>
public class AcTreasureHuntMainPanel : PopUIControl
{
	#region 变量

	private UIPageControl[] m_UIPageControls;
	private UIAttributePage m_UIAttributePage;
    private GameObject m_panelContainer;

	private AcTreasureHuntUI huntUI;
    private AcDisShopUI disShopUI;

    /// <summary>
    /// Hunt point id given to huntUI.Init; -1 when the cached value carried no hunt index.
    /// </summary>
    private int mCurHuntItemId = -1;

    private int m_currentTabIndex = 0;

    protected override int SubPanelBaseId
    {
        get { return 6100; }
    }

	#endregion

	#region 继承方法

    protected override void GetTabBtns()
    {
        AttributeList mComAttr = GetAttrList();
        List<GameObject> mComGo = mComAttr.m_lstGameObj;

        RightTabButtons = mComGo[0].transform;
        MainPanel = mComGo[1].transform;
        m_UIAttributePage = mComGo[2].GetComponent<UIAttributePage>();
        m_panelContainer = mComGo[1];

        // There is one page control per child of the tab root, and page i is read from slot 2 + i.
        int mGoCount = mComGo[0].transform.childCount;
        m_UIPageControls = new UIPageControl[mGoCount];
        for (int i = 0; i < mGoCount; i++)
        {
            m_UIPageControls[i] = mComGo[2 + i].GetComponent<UIPageControl>();
        }

        mComAttr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));

        InitPageTab();

        // Start runs last so the tabs and page controls exist before a cached tab is switched to.
        Start();
    }

    protected override void InitRedPointFunc()
    {
        SetPageRedPoint(1, GameManager.gameManager.UpAndRedPointManager.CheckActivityTreasureHunt);
    }

    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_AcTreasHuntSetRedShow, SetRedHuntPageShow);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_AcTreasHuntSetRedShow, SetRedHuntPageShow);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }

	#endregion

	private void Start()
	{
        mCurHuntItemId = -1;
        int mPageIndex = UIManager.GetCacheUIInfo();
        // A cached value of 0 or less switches no tab.
        if (mPageIndex > 0)
        {
            if (mPageIndex < 100)
            {
                SwitchTab((GameDefine_Globe.EAcTreasureHuntType)mPageIndex);
            }
            else
            {
                // Values from 100 up hold tab * 100 + hunt index; 105 gives tab 1 and the point id
                // at hunt index 5.
                mCurHuntItemId = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.GetHuntId(mPageIndex % 100);
                SwitchTab((GameDefine_Globe.EAcTreasureHuntType)(mPageIndex/100));
            }
        }
	}

    #region 初始化

    protected override void InitPage(int nIndex, GameObject go, UIPageControl page)
    {
        if (page == null) { return; }
        switch (nIndex)
        {
            case 1: // 开始寻宝
                {
                    // Each page component is created and added only once; later visits to the tab
                    // reuse it.
                    if (huntUI == null)
                    {
                        huntUI = CheckAndAddComp<AcTreasureHuntUI>(go, true);
                        huntUI.Init(mCurHuntItemId);
                        AddCompentList(huntUI);

                        page.InitControl(go);
                    }
                }
                break;
			case 2: // 钻石折扣
                {
                    if (disShopUI == null)
                    {
                        disShopUI = CheckAndAddComp<AcDisShopUI>(go, true);
                        disShopUI.Init();
                        AddCompentList(disShopUI);

                        page.InitControl(go);
                    }
                }
                break;
        }
    }

    protected override void RefreshRedPoint(int index = -1)
    {
        // Only page 1 has a red point to refresh.
        if (index == 1)
        {
            SetPageRedPoint(index, GameManager.gameManager.UpAndRedPointManager.CheckActivityTreasureHunt);
        }
    }

    /// <summary>
    /// 初始化 - 翻页标签
    /// </summary>
    private void InitPageTab()
    {
		FB_UIInfo fbUIInfo = FB_UIInfoProvider.Instance.GetDataById(UIManager.Instance().m_CurUIId);
        if (fbUIInfo == null)
        { return; }

        ProUIButton mProUIButton;
        for (int i = 0; i < m_UIPageControls.Length; i++)
        {
            UIPageControl pageCtrl = m_UIPageControls[i];
            // The inactive and active states of a tab get the same table label.
            pageCtrl.InActiveGo.transform.Find("InactiveTxt").GetComponent<UILabel>().text = fbUIInfo.GetDimondTabLabelList(i);
            pageCtrl.ActiveGo.transform.Find("InactiveTxt").GetComponent<UILabel>().text = fbUIInfo.GetDimondTabLabelList(i);
            mProUIButton = pageCtrl.InActiveGo.GetComponent<ProUIButton>();
            // Each inactive tab's own click handler is run once during setup, before onClick is
            // replaced with OnSwitchPage.
            if (mProUIButton != null && mProUIButton.onClickObj != null)
            { mProUIButton.onClickObj(mProUIButton); }
            UIEventListener.Get(pageCtrl.InActiveGo).onClick = OnSwitchPage;
        }
    }

    #endregion

    /// <summary>
    /// 设置红点显示
    /// </summary>
    private void SetRedHuntPageShow()
    {
        RefreshRedPoint(1);
    }

    /// <summary>
    /// 按下关闭按钮
    /// </summary>
    public void OnClickClose()
    {
		SetMainPanelClose();
		RemoveAllTab();
		m_panelContainer.SetActive(false);

		GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1.0f);
		UIManager.CloseUI(525);
        // Both selection indices go back to -1 so that no stale hunt point or cell stays selected
        // after closing.
        GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.CurSelectedIndex = -1;
        GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.CurSelectedHuntItemIndex = -1;
    }

    /// <summary>
    /// 按下标签
    /// </summary>
    /// <param name="go"></param>
    public void OnSwitchPage(GameObject go)
    {
        int nIndex;
        // The tab number comes from the active page's GameObject name; a name that is not a number
        // is ignored.
        if (!int.TryParse(m_UIAttributePage.curActivePage.gameObject.name, out nIndex))
            return;
        SwitchTab((GameDefine_Globe.EAcTreasureHuntType)nIndex);
    }

    private void SwitchTab(GameDefine_Globe.EAcTreasureHuntType type)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);

        //tab页显示变化
        SetActiveContentTab((int)type);
    }

    /// <summary>
    /// 激活标签
    /// </summary>
    /// <param name="tabIndex"></param>
    private void SetActiveContentTab(int tabIndex)
	{
        // Only tabs 1 and 2 change the panel, but any value is still stored and cached below.
        switch (tabIndex)
        {
            case 1:
            case 2:
                SetPanel(tabIndex); // 面板显示
                break;
        }

        //记下当前页
        m_currentTabIndex = tabIndex;
        // The cached value is a plain tab number, which Start reads back when the panel is opened
        // again.
        UIManager.AddCacheUIInfo(m_currentTabIndex); 
	}
}
