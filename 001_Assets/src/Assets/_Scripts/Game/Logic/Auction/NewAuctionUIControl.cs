/*
 * Drives the auction popup, which has a buy page and a sale page under a shared title bar and a
 * right-hand tab strip. Tab selection events arrive as 0 or 1 and map to page 1 (buy) or page 2
 * (sale). Each page's logic component is attached when that page is first initialised, and later
 * switches only refresh its data. One frame after the tabs are built, a coroutine opens the buy
 * page on the category that matches the player's job, unless a jump to the sale page has already
 * been requested. That jump stores a target item and type, which the sale page uses once when it
 * initialises.
 */
using Shark;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewAuctionUIControl : PopUIControl
{
    private UICommonTitle commonTitle = null;

    public UICommonRightDiamondTabs m_Tabs;

    /// <summary>
    /// First-level category used to mark the buy page's first list. SearchByChannel fills it, so
    /// SearchByChannel has to run before GetFirstTypeList reads its ID.
    /// </summary>
    private FB_AuctionClass nTmpFirstData;
    /// <summary>
    /// 记录当前选中的出售界面中的Item
    /// </summary>
    public UIItemCtrl m_curSelectSaleUIItemCtrl = null;
    /// <summary>
    /// 记录当前选中购买界面的二级分类Item
    /// </summary>
    public NewThirdTypeItemcs m_curSelectBuyItem = null;

    /// <summary>
    /// Set when a sale-page jump is requested or when events are unregistered. The delayed
    /// SelectMyMenPai coroutine checks it and then does not pull the view back to the buy page.
    /// </summary>
    bool m_bIsJumpSaleUI = false;

    protected override int SubPanelBaseId
    {
        get { return 500; }
    }

    protected override bool IsCommonTabs
    {
        get
        {
            return true;
        }
    }

    protected override void GetTabBtns()
    {
        MainPanel = transform.Find("PanelContainer");
        AttributeList attributeList = GetAttrList();
        List<GameObject> goList = attributeList.m_lstGameObj;
        commonTitle = CheckAndAddComp<UICommonTitle>(goList[0], true) as UICommonTitle;
        commonTitle.Init(107, true, true, MONEYTYPE.DIAMOND, MONEYTYPE.COIN, MONEYTYPE.BIND_DIAMOND);
        commonTitle.closeCallBack = CloseBtnOnClick;
        m_Tabs = CheckAndAddComp<UICommonRightDiamondTabs>(goList[1], true) as UICommonRightDiamondTabs;
        m_Tabs.InitTabs(commonTitle);

        this.AddAndProcessCoroutine(SelectMyMenPai());
    }

    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent<System.Object, EAuctionItemType>(EEventType.Event_JumpWantSaleUIStep0, JumpWantSaleUI);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchPanelActive);
    }

    protected override void UnRegisterEvent()
    {
        // Setting the flag here stops a still-pending SelectMyMenPai coroutine from switching tabs
        // after the handlers are gone.
        m_bIsJumpSaleUI = true;
        CEventManager.Instance.UnRegisterEvent<System.Object, EAuctionItemType>(EEventType.Event_JumpWantSaleUIStep0, JumpWantSaleUI);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchPanelActive);
        m_curSelectSaleUIItemCtrl = null;
        m_curSelectBuyItem = null;
    }

    /// <summary>
    /// Called with the page index once a page object exists: index 1 is the buy page and 2 the sale
    /// page. A null object is ignored.
    /// </summary>
    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        if (go == null) return;
        switch (nIndex)
        {
            case 1:
                var buy = this.CheckAndAddComp<NewWantBuyLogic>(go, true) as NewWantBuyLogic;
                AddCompentList(buy);
                // The channel is reset and the first-level category resolved, falling back to ID
                // 1. Only then is the first list published, because GetFirstTypeList reads
                // nTmpFirstData.
                GameManager.gameManager.AuctionManager.CacheSearchChannel = EAuctionChannel.None;//默认渠道
                SearchByChannel();
                GetFirstTypeList();      
                break;
            case 2:
                var sale = this.CheckAndAddComp<NewWantSaleLogic>(go, true) as NewWantSaleLogic;
                AddCompentList(sale);
                GameManager.gameManager.AuctionManager.GetUserStall();
                // A pending target from JumpWantSaleUI is handled once. The bag is filtered by its
                // type, its tip is shown, and the target is cleared so the tip does not pop again.
                if (targetItem!=null)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_SelectAuctionBagByType, targetType);
                    GameManager.gameManager.AuctionManager.ToPopAuctionItemTip(targetItem, targetType);
                    targetItem = null;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Tab 0 maps to page 1 and tab 1 to page 2. The refresh calls run only when the page is
    /// already loaded, because a first load goes through InitPageOfCommond, which makes the same
    /// requests.
    /// </summary>
    private void SwitchPanelActive(int type)
    {         
        m_Tabs.SwitchTab(type);
        switch (type)
        {
            case 0:
                SetPanelActiveOfCommond(1);
                if (HasLoadPanel(1))
                {
                    GameManager.gameManager.AuctionManager.CacheSearchChannel = EAuctionChannel.None;//默认渠道
                    SearchByChannel();
                    GetFirstTypeList();
                }                    
                break;
            case 1:
                SetPanelActiveOfCommond(2);
                if (HasLoadPanel(2))
                {
                    GameManager.gameManager.AuctionManager.GetUserStall();
                }
                break;
            default:
                break;
        }
    }

    public void CloseBtnOnClick()
    {
        this.SetMainPanelClose();
        RemoveAllTab();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        GameManager.gameManager.PlayerDataPool.IsAuctionTip = false;
    }

    IEnumerator SelectMyMenPai()
    {
        yield return new WaitForEndOfFrame();
        if (!m_bIsJumpSaleUI)
        {
            // The job ID is divided by ten with integer division, so job 23 gives 2, and that
            // value is looked up as a first-level category ID. If no category matches, no tab is
            // selected.
            int nMenpai = GameManager.gameManager.PlayerDataPool.ChangeJobId / 10;
            FB_AuctionClass firstItem = FB_AuctionClassProvider.Instance.GetDataById(nMenpai);
            if (firstItem != null)
            {
                GameManager.gameManager.AuctionManager.CacheFirstItem = firstItem;
                SwitchPanelActive(0);
            }
        }
    }

    object targetItem = null;
    EAuctionItemType targetType = EAuctionItemType.None;
    /// <summary>
    /// Raising the flag first stops the delayed default selection. The item and type are then kept
    /// for InitPageOfCommond to use.
    /// </summary>
    private void JumpWantSaleUI(System.Object vItem, EAuctionItemType eType)
    {
        m_bIsJumpSaleUI = true;
        SwitchPanelActive(1);
        targetItem = vItem;
        targetType = eType;
    }

    private void GetFirstTypeList()
    {
        List<FB_AuctionClass> result = new List<FB_AuctionClass>();
        //加载所有门派和资质的数据
        List<FB_AuctionClass> nTmpfb_AuctionClass = FB_AuctionClassProvider.Instance.ListData;
        for (int i = 0; i < nTmpfb_AuctionClass.Count; i++)
        {
            result.Add(nTmpfb_AuctionClass[i]);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateFirstList2, result, nTmpFirstData.ID);
    }

    private void SearchByChannel()
    {
        // The cached first-level category is used if one exists. Otherwise category ID 1 is loaded
        // and cached, so later tab switches reuse the same choice.
        nTmpFirstData = GameManager.gameManager.AuctionManager.CacheFirstItem;
        if (nTmpFirstData == null)
        {
            nTmpFirstData = FB_AuctionClassProvider.Instance.GetDataById(1);
            GameManager.gameManager.AuctionManager.CacheFirstItem = nTmpFirstData;
        }
    }
}
