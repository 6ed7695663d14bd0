/*
 * Runs a tabbed popup whose right-hand buttons switch one content container between ten sub-pages,
 * and keeps each tab's visibility and red dot in step with player, mission and table data. On
 * open, GetTabBtns binds scene objects from the attribute list and hides tabs whose conditions
 * fail. One frame later SwitchPanel restores the tab stored in the UI cache. Every tab change goes
 * through SetActiveContentTab, which selects the page index that InitPage builds, sets the title
 * sprite and writes the chosen tag back to the cache. Red dots are recomputed by CheckRedPoint and
 * its helpers, both directly and through the events hooked up in RegisterEvent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Games.GlobeDefine;
using Shark;
using static Games.GlobeDefine.GameDefine_Globe;
using EVIPPanelTag = Games.GlobeDefine.GameDefine_Globe.EVIPPanelTag;

public class VIPMainPanel : PopUIControl
{
    /// <summary>
    /// Bound in InitInspector from slot 0 of the attribute list; the switch handlers read its
    /// curActivePage name to decide whether a switch is allowed.
    /// </summary>
    public UIAttributePage RightTabAttributePage;
    public GameObject RightTabBtns;

    public YueKaPanel m_YueKaPanel = null;
    public VIPInvestUILogic m_VIPInvestPanel = null;
    public YuanBaoInvestLogic m_YuanBaoInvestPanel = null;
    public YuanBaoInvestPlusLogic m_YuanBaoInvestPlusPanel = null;
    public RechargePanel m_Recharge = null;
    public RechargeGiftPanel m_RechargeGift = null;
    public VipUILogic m_VIPPanel = null;
    public RMBGiftPanel m_RMBGiftPanel = null;

    /// <summary>
    /// Hidden by OnClickClose after all tabs are removed.
    /// </summary>
    public GameObject m_panelContainer = null;
    public GameObject m_YuanBaoBtn;
    public GameObject m_YuanBaoPlusBtn;
    public UIGrid m_Grid;
    public GameObject m_YueKaRedPoint;
	public GameObject m_VipInvestRedPoint;
    public GameObject m_VipRedPoint;
	public GameObject m_YuanBaoInvestRedPoint;
	public GameObject m_YuanBaoInvestPlusRedPoint;
	public GameObject m_RechargeGiftRedPoint;
    public GameObject m_RechargeGiftTag;
	public GameObject m_RechargeRedPoint;
    public GameObject m_RMBGiftRedPoint;
    public GameObject m_CloseBtn;
    public UISprite m_Title;

    /// <summary>
    /// Last tag applied by SetActiveContentTab. SwitchPanel's fallback branch only acts while this
    /// is still YueKaTag.
    /// </summary>
    private EVIPPanelTag m_currentTabIndex = EVIPPanelTag.YueKaTag;


    /// <summary>
    /// Because the open and end levels are equal, only a player exactly at level 100 skips the
    /// IsCanYuanBaoInvest check in IsYuanBaoInvestOpen. Any higher level must still have an
    /// unclaimed reward.
    /// </summary>
    public const int YuanBaoInvestOpen = 100;
    public const int YuanBaoInvestEnd = 100;
	/// <summary>
	/// The same equal open/end pattern as above, applied in IsBOSSInvestOpen at level 50.
	/// </summary>
	public const int BOSSInvestOpen = 50;
	public const int BOSSInvestEnd = 50;

    /// <summary>
    /// Every switch handler and SwitchPanel return at once while this is true.
    /// </summary>
    bool m_bLoading = false;
    public bool m_bIsFirstLoad = true;

    /// <summary>
    /// These four fields are private, so they are only reached through InitInspector's positional
    /// binding or through InitPage.
    /// </summary>
    GameObject m_BOSSInvestTag;
	GameObject m_RMBGiftTag;
	GameObject m_BOSSInvestRedPoint;
	BOSSInvestPanel m_BOSSInvestPanel;

	private GameObject m_TianyuRecharge;
	private GameObject m_TianyuRechargeRedPoint;

    private GameObject m_GiftPrivilegeTag;

    /// <summary>
    /// Value handed to the base popup class as this panel's sub-panel base id.
    /// </summary>
    protected override int SubPanelBaseId
    {
        get
        {
            return 200;
        }
    }

    /// <summary>
    /// Order matters here. InitInspector must bind the fields before the Is...Open checks hide
    /// tabs, and the grid is repositioned only after those hides so the remaining buttons close up.
    /// The tab restore is deferred to a coroutine rather than called directly.
    /// </summary>
    protected override void GetTabBtns()
    {
        MainPanel = transform.Find("PanelContainer");
        RightTabButtons = transform.Find("Right/TabBtns/RightTabBtns");

        InitInspector();

        IsYuanBaoInvestOpen();
        IsYuanBaoInvestPlusOpen();
		IsRMBGiftOpen();
		IsBOSSInvestOpen();
        IsGiftPrivilegeOpen();

        m_Grid.Reposition();

        AddAndProcessCoroutine(Delay());

        // Sends an investment request with OptType 2 on every open, then fires the VIP UI update
        // event.
        CG_VIPInvest_Ask role = new CG_VIPInvest_Ask();
        role.OptType = 2;
        NetworkSystem.Instance.SendMessage(role);

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateVipUIPanel);
    }

    /// <summary>
    /// Binds fields by fixed position in the attribute list, so the list order set up on the prefab
    /// must match these indices exactly. A reordered list silently binds the wrong objects. Each
    /// tab's click target is its child named "InactiveBtn".
    /// </summary>
    void InitInspector()
    {
        // Asks the honor data for its achievement list before any tab is built.
        GameManager.gameManager.PlayerDataPool.HonorData.RequestAchievementList();

        List<GameObject> lstGameObjAttr = GetAttrList().m_lstGameObj;

        RightTabAttributePage = lstGameObjAttr[0].GetComponent<UIAttributePage>();
        RightTabBtns = lstGameObjAttr[1];
        m_panelContainer = lstGameObjAttr[2];
        m_YuanBaoBtn = lstGameObjAttr[3];
        m_YuanBaoPlusBtn = lstGameObjAttr[4];
        m_Grid = lstGameObjAttr[5].GetComponent<UIGrid>();

        m_YueKaRedPoint = lstGameObjAttr[6];
		m_VipInvestRedPoint = lstGameObjAttr[7];
		m_YuanBaoInvestRedPoint = lstGameObjAttr[8];
		m_YuanBaoInvestPlusRedPoint = lstGameObjAttr[9];
		m_RechargeGiftRedPoint = lstGameObjAttr[10];
		m_RechargeGiftTag = lstGameObjAttr[11];
  		m_RechargeRedPoint = lstGameObjAttr[12];
        m_CloseBtn = lstGameObjAttr[13];
        m_VipRedPoint = lstGameObjAttr[14];
        m_Title = lstGameObjAttr[15].GetComponent<UISprite>();
        m_RMBGiftRedPoint = lstGameObjAttr[16];

        m_BOSSInvestTag = lstGameObjAttr[17];
        m_BOSSInvestRedPoint = lstGameObjAttr[18];
        m_RMBGiftTag = lstGameObjAttr[19];

        m_GiftPrivilegeTag = lstGameObjAttr[22];

        UIEventListener.Get(m_CloseBtn).onClick = OnClickClose;

        // Each tab node's name here equals an EVIPPanelTag name. SwitchPanel relies on that when
        // it looks up a tab node with etag.ToString().
        UIEventListener.Get(RightTabBtns.transform.Find("Recharge/InactiveBtn").gameObject).onClick = SwitchRechargeTag;
        UIEventListener.Get(RightTabBtns.transform.Find("RechargeGiftTag/InactiveBtn").gameObject).onClick = SwitchRechargeGiftTag;
        UIEventListener.Get(RightTabBtns.transform.Find("YuanBaoInvestTag/InactiveBtn").gameObject).onClick = SwitchYuanBaoInvestTag;
        UIEventListener.Get(RightTabBtns.transform.Find("YueKaTag/InactiveBtn").gameObject).onClick = SwitchYueKaTag;
        UIEventListener.Get(RightTabBtns.transform.Find("VipTag/InactiveBtn").gameObject).onClick = SwitchVIPPanel;
        UIEventListener.Get(RightTabBtns.transform.Find("VIPInvestTag/InactiveBtn").gameObject).onClick = SwitchVIPInvestTag;
        UIEventListener.Get(RightTabBtns.transform.Find("YuanBaoInvestPlusTag/InactiveBtn").gameObject).onClick = SwitchYuanBaoInvestPlusTag;
        UIEventListener.Get(RightTabBtns.transform.Find("RMBGift/InactiveBtn").gameObject).onClick = SwitchRMBGiftPanel;
        UIEventListener.Get(RightTabBtns.transform.Find("BOSSInvestTag/InactiveBtn").gameObject).onClick = SwitchBOSSInvestTag;
        UIEventListener.Get(RightTabBtns.transform.Find("GiftPrivilegeTag/InactiveBtn").gameObject).onClick = SwitchGiftPrivilegeTag;

        GameManager.gameManager.SoundManager.PlaySoundEffect(22017);
    }

    /// <summary>
    /// Waiting for the end of the frame lets the grid and the tab visibility changes made in
    /// GetTabBtns settle before a tab is chosen.
    /// </summary>
    private IEnumerator Delay()
    {
        yield return new WaitForEndOfFrame();

        SwitchPanel();
    }

	/// <summary>
	/// Handler for Event_SwitchVipMainPanelTab. It skips the loading flag, the YueKa guard and the
	/// sound that the button handlers apply.
	/// </summary>
	private void SwitchPanelTab(EVIPPanelTag nTab)
	{
		SetActiveContentTab(nTab);
	}

    /// <summary>
    /// The cached UI info is reduced with % 10 to get a tag value. For example, a cache of 25 gives
    /// 5, which is cast straight to EVIPPanelTag. In C# the remainder keeps the sign of the
    /// dividend, so only a negative cached value, such as -3, reaches the else branch.
    /// </summary>
    private void SwitchPanel()
    {
        int index = UIManager.GetCacheUIInfo() % 10;
		if (index >= 0)
		{
			if (m_bLoading)
			{
				return;
			}

			EVIPPanelTag etag = (EVIPPanelTag)index;
			// Sets the content first, then simulates a click on the matching tab button so that
			// button's own handler also runs.
			SetActiveContentTab((EVIPPanelTag)index);
			GameObject go = RightTabBtns.transform.Find(etag.ToString()).gameObject;
			if (null != go)
			{
				// The click goes through the ProUIButton's onClickObj delegate. It is skipped when
				// the component or the delegate is absent.
				ProUIButton sc = go.transform.Find("InactiveBtn").GetComponent<ProUIButton>();
				if (null != sc && null != sc.onClickObj)
				{
					sc.onClickObj(sc);
				}
			}		
        }
        else if (m_currentTabIndex == EVIPPanelTag.YueKaTag
            && !m_bLoading)
        {
            // Fallback used when the cached value gives no valid tag: Recharge is opened, but only
            // if the panel is still on its default YueKaTag.
            SetActiveContentTab(EVIPPanelTag.Recharge);
		}
    }

    /// <summary>
    /// Every registration here has a matching UnRegisterEvent call. A handler added in one method
    /// must be removed in the other, or it will keep firing after the panel closes.
    /// </summary>
    protected override void  RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckChongZhoRedPoint, CheckRedPoint);
        CEventManager.Instance.RegisterEvent<GameObject>(EEventType.Event_OpenRechargeUI, SwitchRechargeTag);
		CEventManager.Instance.RegisterEvent<GameObject>(EEventType.Event_OpenYuanBaoTouZi, SwitchYuanBaoInvestTag);
		CEventManager.Instance.RegisterEvent<GameObject>(EEventType.Event_OpenYuanBaoTouZiPlus, SwitchYuanBaoInvestPlusTag);

		CEventManager.Instance.RegisterEvent(EEventType.Event_ShowRechargeRedPoint, ShowRechargeRedPoint);

        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_RefreshVIPRedPoint, VipRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ClearRMBGiftRedPoint, SetRMBGiftTagRedPoint);

        CEventManager.Instance.RegisterEvent(EEventType.Event_SwitchPanel, SwitchPanel);
   
		CEventManager.Instance.RegisterEvent<EVIPPanelTag>(EEventType.Event_SwitchVipMainPanelTab, SwitchPanelTab);
    }

    /// <summary>
    /// The red-point event is fired only after this panel's own handler is removed, so the event
    /// reaches the other listeners. The panel then refreshes itself with the direct CheckRedPoint
    /// call.
    /// </summary>
    protected override void UnRegisterEvent()
    {        
        CEventManager.Instance.UnRegisterEvent<GameObject>(EEventType.Event_OpenYuanBaoTouZi, SwitchYuanBaoInvestTag);
		CEventManager.Instance.UnRegisterEvent<GameObject>(EEventType.Event_OpenYuanBaoTouZiPlus, SwitchYuanBaoInvestPlusTag);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckChongZhoRedPoint, CheckRedPoint);
        CEventManager.Instance.UnRegisterEvent<GameObject>(EEventType.Event_OpenRechargeUI, SwitchRechargeTag);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowRechargeRedPoint, ShowRechargeRedPoint);

        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_RefreshVIPRedPoint, VipRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ClearRMBGiftRedPoint, SetRMBGiftTagRedPoint);
        
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwitchPanel, SwitchPanel);

		CEventManager.Instance.UnRegisterEvent<EVIPPanelTag>(EEventType.Event_SwitchVipMainPanelTab, SwitchPanelTab);

        CEventManager.Instance.FireEvent(EEventType.Event_CheckChongZhoRedPoint);
        CheckRedPoint();
    }

    /// <summary>
    /// The index argument is ignored; every red dot is recomputed.
    /// </summary>
    protected override void RefreshRedPoint(int index = -1)
    {
        CheckRedPoint();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        RemoveCoroutine(Delay());

        // Fires the main-screen investment update after the base teardown.
        CEventManager.Instance.FireEvent(EEventType.Event_Update_MainYuanBaoTouZi);
    }

	/// <summary>
	/// The tag is active only while the gap between the server time and RechargeGiftTime is not
	/// more than 604800000L.
	/// </summary>
	public void IsRechargeGiftOpen()
	{
		bool IsOpen = ServerTimeHelper.CurServerTime - GameManager.gameManager.PlayerDataPool.RechargeGiftTime > 604800000L;
		m_RechargeGiftTag.SetActive(!IsOpen);
	}

	/// <summary>
	/// With IsRed true the method only reports the state and never touches the tag, which lets the
	/// red-point code call it. It can only hide the tag, never show it. Example: level 40 hides it,
	/// level 50 returns true without checking rewards, and level 60 hides it once every reward bit
	/// is set.
	/// </summary>
	public bool IsBOSSInvestOpen(bool IsRed = false)
	{
		int PlayerLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
		if (PlayerLevel < BOSSInvestOpen)
		{
			if (!IsRed)
				m_BOSSInvestTag.SetActive(false);
			return false;
		}
		if (PlayerLevel > BOSSInvestOpen)
		{
			if (!IsCanBOSSInvest())
			{
				if (!IsRed)
					m_BOSSInvestTag.SetActive(false);
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Returns true as soon as any table row's ID bit is clear in the mission data. For example,
	/// row ID 2 tests mask 4, so data 3 gives 0 and returns true. An empty table returns false.
	/// </summary>
	public bool IsCanBOSSInvest()
	{
		List<FB_BossInvest> data = FB_BossInvestProvider.Instance.ListData;
		for (int i = 0; i < data.Count; ++i)
		{
			FB_BossInvest Data = FB_BossInvestProvider.Instance.GetDataById(data[i].ID);
			int Flag = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_vip_boss_tz) & (1 << Data.ID);
			if (Flag == 0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Hidden outside the editor when IsTiShenFu reports true. Otherwise the tag is shown if at
	/// least one table item passes RMBGiftPanel.CanShowItem, and it is hidden when the list is
	/// empty or no item qualifies.
	/// </summary>
	public void IsRMBGiftOpen()
	{
		if (!EnvUtils.IsUnity_Editor() && GfxLogicBrige.Instance.IsTiShenFu())
		{
			m_RMBGiftTag.SetActive(false);
			return;
		}
		List<FB_RMB> RMBItemList = FB_RMBProvider.Instance.ListData;
		for (int i = 0; i < RMBItemList.Count; i++)
		{
			if (RMBGiftPanel.CanShowItem(RMBItemList[i]))
			{
				m_RMBGiftTag.SetActive(true);
				return;
			}
		}
		m_RMBGiftTag.SetActive(false);
	}

    /// <summary>
    /// Visibility follows the EBFE_VipCardFunction bit of FunctionOpen.
    /// </summary>
    public void IsGiftPrivilegeOpen()
    {
        bool IsOpen = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, BitOperator.EBitFlagEnum.EBFE_VipCardFunction);
        UIChecker.SetActive(m_GiftPrivilegeTag, IsOpen);
    }

	/// <summary>
	/// Three gates, checked in order: the player level must reach the configured open level, the
	/// investment mission number must be exactly 3, and a Plus reward must still be claimable. If
	/// the config row is missing, it returns false without hiding the button. As in the other
	/// checks, isRed suppresses the hide.
	/// </summary>
	public bool IsYuanBaoInvestPlusOpen(bool isRed = false)
	{
		int PlayerLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
		FB_ClientConfig Data = FB_ClientConfigProvider.Instance.GetDataById((int)EClientConfig.ECC_YuanBaoInvestPlusOpenLevel);
		if (Data == null)
		{
			return false;
		}

		int OpenLevel = Data.Param;
		if (PlayerLevel < OpenLevel)
		{
			if (!isRed)
				m_YuanBaoPlusBtn.SetActive(false);
			return false;
		}
		int curMissionNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Mission_YuanBaoInvestNumber);
		if (curMissionNum != 3)
		{
			if (!isRed)
				m_YuanBaoPlusBtn.SetActive(false);
			return false;
		}
		if (!IsCanYuanBaoInvestPlus())
		{
			if (!isRed)
				m_YuanBaoPlusBtn.SetActive(false);
			return false;
		}

		return true;
	}

	/// <summary>
	/// The level gate follows the same pattern as IsBOSSInvestOpen, using the YuanBao constants and
	/// IsCanYuanBaoInvest.
	/// </summary>
	public bool IsYuanBaoInvestOpen(bool IsRed = false)
	{
		int PlayerLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
		if (PlayerLevel < YuanBaoInvestOpen)
		{
			if (!IsRed)
				m_YuanBaoBtn.SetActive(false);
			return false;
		}
		if (PlayerLevel > YuanBaoInvestEnd)
		{
			if (!IsCanYuanBaoInvest())
			{
				if (!IsRed)
					m_YuanBaoBtn.SetActive(false);
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Returns true when the current mission value has no type row, or when it is anything other
	/// than 13. For 13, rows are grouped by ID / 100, and ID % 100 is the bit index. For example,
	/// ID 1305 belongs to group 13 and tests bit 5 (mask 32). Any clear bit returns true.
	/// </summary>
	public bool IsCanYuanBaoInvestPlus()
	{
		int NowCurMission = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Mission_StarwishMapNeedAwardsMissionData);
		if (FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(NowCurMission) == null)
			return true;
		if (NowCurMission != 13)
			return true;

		List<FB_SYHYuanBaoInvest> SYHDatas = FB_SYHYuanBaoInvestProvider.Instance.ListData;
		for (int i = 0; i < SYHDatas.Count; ++i)
		{
			if (SYHDatas[i].ID / 100 == NowCurMission)
			{
				int Index = SYHDatas[i].ID % 100;
				if (GetYuanBaoInvestPlus(Index))
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Same scheme as IsCanYuanBaoInvestPlus, but for group 3 and the plain investment number. For
	/// example, ID 302 tests bit 2 (mask 4) through GetYuanBaoInvest.
	/// </summary>
	public bool IsCanYuanBaoInvest()
	{
		int NowCurMission = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Mission_YuanBaoInvestNumber);
		if (FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(NowCurMission) == null)
			return true;
		if (NowCurMission != 3)
			return true;

		List<FB_SYHYuanBaoInvest> SYHDatas = FB_SYHYuanBaoInvestProvider.Instance.ListData;
		for (int i = 0; i < SYHDatas.Count; ++i)
		{
			if (SYHDatas[i].ID / 100 == NowCurMission)
			{
				int Index = SYHDatas[i].ID % 100;
				if (GetYuanBaoInvest(Index))
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// A clear bit at Index in the receive-flag mission data returns true. For example, flags 5
	/// (bits 0 and 2) with Index 1 gives 5 &amp; 2 = 0, so the result is true.
	/// </summary>
	public bool GetYuanBaoInvest(int Index)
	{
		int curMissionNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Mission_YuanBaoInvestReceiveFlag);
		if ((curMissionNum & (1 << Index)) == 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same bit test as GetYuanBaoInvest, but against the V9 receive-flag data.
	/// </summary>
	public bool GetYuanBaoInvestPlus(int Index)
	{
		int curMissionNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Mission_YuanBaoInvestReceiveFlagV9);
		if ((curMissionNum & (1 << Index)) == 0)
		{
			return true;
		}
		return false;
	}

    /// <summary>
    /// The nIndex values match the SetPanel numbers in SetActiveContentTab; for example, 5 is YueKa
    /// and 6 is BOSS investment. Each page's component is found or added on go. Its ForceInit and
    /// OnDisable are then hooked into the page's show and hide callbacks, and the component is
    /// added to the panel's component list.
    /// </summary>
    protected override void InitPage(int nIndex, GameObject go, UIPageControl page)
    {
        if (null == page)
        {
            return;
        }

        switch (nIndex)
        {
            case 1:
                {
                    // Recharge is the one case initialized immediately and activated, instead of
                    // being wired to page callbacks.
                    RechargePanel panel = CheckAndAddComp<RechargePanel>(go);
                    panel.ProcessInit(null);
                    AddCompentList(panel);
                    go.SetActive(true);
                }
                break;
			case 2:
				{
					RMBGiftPanel panel = CheckAndAddComp<RMBGiftPanel>(go);
					page.InitControl(go, new EventDelegate(panel.ForceInit), null, new EventDelegate(panel.OnDisable));
					AddCompentList(panel);
				}
                break;
			case 3:
				{
					RechargeGiftPanel panel = CheckAndAddComp<RechargeGiftPanel>(go);
					page.InitControl(go, new EventDelegate(panel.ForceInit), null, new EventDelegate(panel.OnDisable));
					AddCompentList(panel);
				}
            	break;
            case 4:
                {
                    // The YuanBao and BOSS components are kept in fields; the other page
                    // components are held only through the component list.
                    m_YuanBaoInvestPanel = CheckAndAddComp<YuanBaoInvestLogic>(go);
                    page.InitControl(go, new EventDelegate(m_YuanBaoInvestPanel.ForceInit), null, new EventDelegate(m_YuanBaoInvestPanel.OnDisable));
                    AddCompentList(m_YuanBaoInvestPanel);
                }
                break;
            case 5:
                {
                    YueKaPanel panel = CheckAndAddComp<YueKaPanel>(go);
                    page.InitControl(go, new EventDelegate(panel.ForceInit), null, new EventDelegate(panel.OnDisable));
                    AddCompentList(panel);
                }
                break;
			case 6:
				{
					m_BOSSInvestPanel = CheckAndAddComp<BOSSInvestPanel>(go);
					page.InitControl(go, new EventDelegate(m_BOSSInvestPanel.ForceInit), null, new EventDelegate(m_BOSSInvestPanel.OnDisable));
					AddCompentList(m_BOSSInvestPanel);
				}
                break;
			case 7:
                {
                    VipUILogic panel = CheckAndAddComp<VipUILogic>(go);
                    page.InitControl(go, new EventDelegate(panel.ForceInit), null, new EventDelegate(panel.OnDisable));
                    AddCompentList(panel);
                }
                break;
			case 8:
				{
					VIPInvestUILogic panel = CheckAndAddComp<VIPInvestUILogic>(go);
					page.InitControl(go, new EventDelegate(panel.ForceInit), null, new EventDelegate(panel.OnDisable));
					AddCompentList(panel);
				}
                break;
			case 9:
				{
					YuanBaoInvestPlusLogic panel = CheckAndAddComp<YuanBaoInvestPlusLogic>(go);
					page.InitControl(go, new EventDelegate(panel.ForceInit), null, new EventDelegate(panel.OnDisable));
					AddCompentList(panel);
				}
				break;
			case 10:
				{
					GiftPrivilegePanel panel = CheckAndAddComp<GiftPrivilegePanel>(go);
					page.InitControl(go, new EventDelegate(panel.ForceInit), null, new EventDelegate(panel.OnDisable));
					AddCompentList(panel);
				}
				break;

        }
    }

    /// <summary>
    /// An unmatched tag changes no page and no title, but it is still stored and written to the UI
    /// cache. SwitchPanel reads that cache back with % 10.
    /// </summary>
    private void SetActiveContentTab(EVIPPanelTag tabIndex)
    {
        switch (tabIndex)
        {
            case EVIPPanelTag.YueKaTag:
                m_Title.spriteName = "YueKa";
                {
                    SetPanel(5);
                }
                break;
            case EVIPPanelTag.BOSSInvestTag:
                m_Title.spriteName = "BOSSInvest";
                {
                    // The first visit sets the opened flag and fires the red-point check. That
                    // clears the "not yet opened" part of the BOSSInvestRedPoint formula. The
                    // tab's dot is then refreshed immediately.
                    if (!GameManager.gameManager.PlayerDataPool.IsOpenBOSSTouZi)
                    {
                        GameManager.gameManager.PlayerDataPool.IsOpenBOSSTouZi = true;
                        CEventManager.Instance.FireEvent(EEventType.Event_CheckChongZhoRedPoint);
                    }
                    BOSSInvestRedPoint();
                    SetPanel(6);
                }
                break;
            case EVIPPanelTag.VIPInvestTag:
                m_Title.spriteName = "VIPInvest";
                {
                    SetPanel(8);
                }
                break;
            case EVIPPanelTag.Recharge:
                m_Title.spriteName = "Recharge";
                {
                    SetPanel(1);
                }
                break;
            case EVIPPanelTag.YuanBaoInvestTag:
                m_Title.spriteName = "YuanBaoInvest";
                {
                    if (!GameManager.gameManager.PlayerDataPool.IsOpenYuanBaoTouZi)
                    {
                        GameManager.gameManager.PlayerDataPool.IsOpenYuanBaoTouZi = true;
                        CEventManager.Instance.FireEvent(EEventType.Event_CheckChongZhoRedPoint);
                    }
                    YuanBaoInvestRedPoint();
                    SetPanel(4);
                }
                break;
            case EVIPPanelTag.RechargeGiftTag:
                m_Title.spriteName = "RechargeGift";
                {
                    SetPanel(3);
                }
                break;
            case EVIPPanelTag.VipTag:
                m_Title.spriteName = "VIP";
                {
                    SetPanel(7);
                }
                break;
            case EVIPPanelTag.YuanBaoInvestPlusTag:
                m_Title.spriteName = "YuanBaoInvestPlus";
                {
                    // Unlike the two cases above, no red-point helper runs here directly; only the
                    // event refreshes it.
                    if (!GameManager.gameManager.PlayerDataPool.IsOpenYuanBaoTouZiPlus)
                    {
                        GameManager.gameManager.PlayerDataPool.IsOpenYuanBaoTouZiPlus = true;
                        CEventManager.Instance.FireEvent(EEventType.Event_CheckChongZhoRedPoint);
                    }
                    SetPanel(9);
                }
                break;
			case EVIPPanelTag.RMBGift:
				m_Title.spriteName = "RMBGift";
				{
					SetPanel(2);
				}
                break;
            case EVIPPanelTag.GiftPrivilegeTag:
                m_Title.spriteName = "GiftPrivilege";
                {
                    SetPanel(10);
                }
                break;
        }
        // Resizes the title sprite after the name change. The grid is repositioned in case tab
        // visibility changed during the switch.
        m_Title.MakePixelPerfect();
        m_currentTabIndex = tabIndex;
        UIManager.AddCacheUIInfo((int)m_currentTabIndex);
        m_Grid.Reposition();
	}

    /// <summary>
    /// Tabs are removed before the container is hidden and the UI is closed through UIManager.
    /// </summary>
    public void OnClickClose(GameObject vObj)
    {
        SetMainPanelClose();
        RemoveAllTab();
        m_panelContainer.SetActive(false);

        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI(EUIPathDefine.VIPMainPanel);
    }

    /// <summary>
    /// The switch is refused and logged when the active page already resolves to YueKaTag. This
    /// handler reads RightTabAttributePage without the null check that the later handlers have.
    /// </summary>
    public void SwitchYueKaTag(GameObject vObj)
    {
        if (m_bLoading)
        {
            return;
        }
        // GetTabType maps unknown names to YueKaTag as well. So this guard, like the identical
        // guards in the other handlers, also blocks switching when the active page has an
        // unrecognized name.
        string TagName1 = RightTabAttributePage.curActivePage.gameObject.name;
        if (EVIPPanelTag.YueKaTag == GetTabType(TagName1))
        {
            LogModule.ErrorLog("TattooPanel : SwitchInlayTab () is error TabType .");
            return;
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetActiveContentTab(EVIPPanelTag.YueKaTag);
    }

    public void SwitchBOSSInvestTag(GameObject vObj)
    {
        if (m_bLoading)
        {
            return;
        }
        string TagName = RightTabAttributePage.curActivePage.gameObject.name;
        if (EVIPPanelTag.YueKaTag == GetTabType(TagName))
        {
            LogModule.ErrorLog("BOSSInvestPanel : SwitchBOSSInvestTag () is error TabType .");
            return;
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetActiveContentTab(EVIPPanelTag.BOSSInvestTag);
    }

    /// <summary>
    /// The red dot is cleared and recomputed before the guard, so it updates even when the switch
    /// itself is refused. GameManager.FirstVipInvestRedPoint is set only when a dot was showing.
    /// </summary>
    public void SwitchVIPInvestTag(GameObject vObj)
    {
        if (m_bLoading)
        {
            return;
        }

        if (m_VipInvestRedPoint.activeSelf)
        {
            GameManager.FirstVipInvestRedPoint = true;
            m_VipInvestRedPoint.SetActive(false);
        }
        // The dot is recomputed only for players who own VIP investment; otherwise it stays
        // cleared.
        if (GameManager.gameManager.PlayerDataPool.VIPInvestData.IsHaveVIPInvest())
        {
            bool IsRedShow = GameManager.gameManager.UpAndRedPointManager.CheckVipInvcestRedPoint();
            m_VipInvestRedPoint.SetActive(IsRedShow);
        }

        string TagName = RightTabAttributePage.curActivePage.gameObject.name;
        if (EVIPPanelTag.YueKaTag == GetTabType(TagName))
        {
            LogModule.ErrorLog("TattooPanel : SwitchInlayTab () is error TabType .");
            return;
        }    

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetActiveContentTab(EVIPPanelTag.VIPInvestTag);
    }

	/// <summary>
	/// The default null argument lets this be called both as a button handler and from the
	/// Event_OpenYuanBaoTouZi event.
	/// </summary>
	public void SwitchYuanBaoInvestTag(GameObject vObj = null)
    {
        if (m_bLoading)
        {
            return;
        }
		if (null != RightTabAttributePage)
		{
			string TagName = RightTabAttributePage.curActivePage.gameObject.name;
			if (EVIPPanelTag.YueKaTag == GetTabType(TagName))
			{
				LogModule.ErrorLog("TattooPanel : SwitchInlayTab () is error TabType .");
				return;
			}
		}

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetActiveContentTab(EVIPPanelTag.YuanBaoInvestTag);
    }

	public void SwitchYuanBaoInvestPlusTag(GameObject vObj)
	{
		if (m_bLoading)
		{
			return;
		}
		if (null != RightTabAttributePage)
		{
			string TagName = RightTabAttributePage.curActivePage.gameObject.name;
			if (EVIPPanelTag.YueKaTag == GetTabType(TagName))
			{
				LogModule.ErrorLog("TattooPanel : SwitchInlayTab () is error TabType .");
				return;
			}
		}

		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		SetActiveContentTab(EVIPPanelTag.YuanBaoInvestPlusTag);
	}

    /// <summary>
    /// The sound plays before the loading check, so it plays even when the switch is refused.
    /// </summary>
    public void SwitchRechargeTag(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22017);

        if (m_bLoading)
        {
            return;
        }

		if (null != RightTabAttributePage)
		{
			string TagName = RightTabAttributePage.curActivePage.gameObject.name;
			if (EVIPPanelTag.YueKaTag == GetTabType(TagName))
			{
				LogModule.ErrorLog("VipMainPanel : SwitchRechargeTag () is error TabType .");
				return;
			}
		}
        SetActiveContentTab(EVIPPanelTag.Recharge);
    }

	public void SwitchRechargeGiftTag(GameObject vObj)
	{
		if (m_bLoading)
		{
			return;
		}

		if (null != RightTabAttributePage)
		{
			string TagName = RightTabAttributePage.curActivePage.gameObject.name;
			if (EVIPPanelTag.YueKaTag == GetTabType(TagName))
			{
				LogModule.ErrorLog("VipMainPanel : SwitchRechargeGiftTag () is Error TabType .");
				return;
			}
		}

		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		SetActiveContentTab(EVIPPanelTag.RechargeGiftTag);
	}

	public void SwitchVIPPanel(GameObject vObj)
	{
		if (m_bLoading)
		{
			return;
		}

		if (null != RightTabAttributePage)
		{
			string TagName = RightTabAttributePage.curActivePage.gameObject.name;
			if (EVIPPanelTag.YueKaTag == GetTabType(TagName))
			{
				LogModule.ErrorLog("VIPMainPanel: SwitchVIPPanel() is Error TabType");
				return;
			}
		}
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		SetActiveContentTab(EVIPPanelTag.VipTag);
	}

	public void SwitchRMBGiftPanel(GameObject vObj)
	{

		if (m_bLoading)
		{
			return;
		}

		if (null != RightTabAttributePage)
		{
			string TagName = RightTabAttributePage.curActivePage.gameObject.name;
			if (EVIPPanelTag.YueKaTag == GetTabType(TagName))
			{
				LogModule.ErrorLog("VIPMainPanel: SwitchVIPPanel() is Error TabType");
				return;
			}
		}

		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		SetActiveContentTab(EVIPPanelTag.RMBGift);
	}

	/// <summary>
	/// Plays the click sound after the guards, but calls no SetActiveContentTab.
	/// </summary>
	void SwitchTianyuRechargeTag(GameObject vObj)
	{
		if (m_bLoading)
		{
			return;
		}

		string TagName = RightTabAttributePage.curActivePage.gameObject.name;
		if (EVIPPanelTag.YueKaTag == GetTabType(TagName))
		{
			LogModule.ErrorLog("TianYuRechargePanel : SwitchTianYuRechargeTag () is error TabType .");
			return;
		}

		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
	}

    public void SwitchGiftPrivilegeTag(GameObject vObj)
    {
        if (m_bLoading)
        {
            return;
        }

        if (null != RightTabAttributePage)
        {
            string TagName = RightTabAttributePage.curActivePage.gameObject.name;
            if (EVIPPanelTag.YueKaTag == GetTabType(TagName))
            {
                LogModule.ErrorLog("VIPMainPanel: SwitchGiftPrivilegeTag() is Error TabType");
                return;
            }
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetActiveContentTab(EVIPPanelTag.GiftPrivilegeTag);
    }

    /// <summary>
    /// Inverse of the tag-name lookup used in SwitchPanel. Any name not listed falls to YueKaTag.
    /// </summary>
    EVIPPanelTag GetTabType(string FB_Name)
    {
        switch (FB_Name)
        {
            case "YueKaTag":
                return EVIPPanelTag.YueKaTag;
            case "VIPInvestTag":
                return EVIPPanelTag.VIPInvestTag;
            case "Recharge":
                return EVIPPanelTag.Recharge;
            case "YuanBaoInvestTag":
                return EVIPPanelTag.YuanBaoInvestTag;
            case "RechargeGiftTag":
                return EVIPPanelTag.RechargeGiftTag;
            case "VipTag":
                return EVIPPanelTag.VipTag;
            case "RMBGift":
                return EVIPPanelTag.RMBGift;
            case "BOSSInvestTag":
                return EVIPPanelTag.BOSSInvestTag;
            case "GiftPrivilegeTag":
                return EVIPPanelTag.GiftPrivilegeTag;
            case "YuanBaoInvestPlusTag":
                return EVIPPanelTag.YuanBaoInvestPlusTag;
            default:
                return EVIPPanelTag.YueKaTag;
        }
    }

    /// <summary>
    /// Recomputes every tab dot in one pass. Null checks guard only the first two dots and the
    /// helpers' own checked objects; the VIP, RMB gift and recharge dots are set without them.
    /// </summary>
    void CheckRedPoint()
    {
        bool IsRed = GameManager.gameManager.UpAndRedPointManager.CheckVipInvcestRedPoint();
        if (null != m_VipInvestRedPoint)
            m_VipInvestRedPoint.SetActive(IsRed);

        bool IsYueKaRed = GameManager.gameManager.UpAndRedPointManager.CheckYueKaRedPoint();
        if (null != m_YueKaRedPoint)
            m_YueKaRedPoint.SetActive(IsYueKaRed);

        YuanBaoInvestRedPoint();
        BOSSInvestRedPoint();
        VipRedPoint();
		SetRMBGiftTagRedPoint();
        ShowRechargeRedPoint();
        // The recharge-gift check is delegated to UpAndRedPointManager; this panel does not set
        // m_RechargeGiftRedPoint here.
        GameManager.gameManager.UpAndRedPointManager.CheckRechargeGiftRedPoint();
    }

    public void YuanBaoInvestRedPoint()
    {
        // The dot shows when the manager reports one, or when the page has never been opened and
        // the investment is available. Passing true asks the open check not to hide the button.
        bool isShowYuanBaoInvest = GameManager.gameManager.UpAndRedPointManager.CheckYuanBaoInvestRedPoint() || ((!GameManager.gameManager.PlayerDataPool.IsOpenYuanBaoTouZi) && this.IsYuanBaoInvestOpen(true));
        if (null != m_YuanBaoInvestRedPoint)
        {
            m_YuanBaoInvestRedPoint.SetActive(isShowYuanBaoInvest);
        }
        bool isShowYuanBaoInvestPlus = GameManager.gameManager.UpAndRedPointManager.CheckYuanBaoPlusInvestRedPoint() || ((!GameManager.gameManager.PlayerDataPool.IsOpenYuanBaoTouZiPlus) && this.IsYuanBaoInvestPlusOpen(true));
        if (null != m_YuanBaoInvestPlusRedPoint)
        {
            m_YuanBaoInvestPlusRedPoint.SetActive(isShowYuanBaoInvestPlus);
        }
    }

    public void BOSSInvestRedPoint()
    {
        // Same formula as the YuanBao dot, using the BOSS flags and IsBOSSInvestOpen(true).
        bool IsRed = GameManager.gameManager.UpAndRedPointManager.CheckBOSSInvestRedPoint() || ((!GameManager.gameManager.PlayerDataPool.IsOpenBOSSTouZi) && IsBOSSInvestOpen(true));
        if (null != m_BOSSInvestRedPoint)
            m_BOSSInvestRedPoint.SetActive(IsRed);
    }

    /// <summary>
    /// The Event_RefreshVIPRedPoint argument arrives here. True hides the dot outright; false
    /// recomputes it from the VIP gift check.
    /// </summary>
    private void VipRedPoint(bool isForceDisable = false)
    {
        if(isForceDisable)
        {
            m_VipRedPoint.SetActive(false);
            return;
        }

        bool canShow = GameManager.gameManager.UpAndRedPointManager.CheckVipGiftRedPoint();
        m_VipRedPoint.SetActive(canShow);
    }

	/// <summary>
	/// Considered only when the EMDI_ChongZhiGift mission data is non-zero. The dot then shows if
	/// any item is showable, still buyable under its refresh limit, and flagged by GetRMBRedPoint;
	/// the loop stops at the first match. ShowRechargeRedPoint uses the opposite zero test, so the
	/// two dots are never both shown.
	/// </summary>
	private void SetRMBGiftTagRedPoint()
	{
		bool IsShowRed = (0 != GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_ChongZhiGift)) ? true : false;

		if (IsShowRed)
		{
			IsShowRed = false;

			List<FB_RMB> RMBItemList = FB_RMBProvider.Instance.ListData;
			for (int i = 0; i < RMBItemList.Count; i++)
			{
				if (RMBGiftPanel.CanShowItem(RMBItemList[i]))
				{
					int MaxNum;
					int NowNum;
					int RefreshType;
					if (CanBuyItemByRefresh(RMBItemList[i], out MaxNum, out NowNum, out RefreshType))
					{
						if (GameManager.gameManager.PlayerDataPool.GetRMBRedPoint(RMBItemList[i].ID))
						{
							IsShowRed = true;
							break;
						}
					}
				}
			}
		}
		m_RMBGiftRedPoint.SetActive(IsShowRed);
	}

	/// <summary>
	/// Types 1 to 3 read packed mission data. For example, 12345 passes 12 (/1000) to
	/// CheckRefreshTime, compares the result with 123 (/100), and takes the count as 45 (%100). The
	/// limit is checked only when the comparison matches; otherwise the count stays 0 and the item
	/// is buyable.
	/// </summary>
	private bool CanBuyItemByRefresh(FB_RMB vCurRMB, out int MaxNum, out int NowNum, out int RefreshType)
	{
		bool IsCanBuy = true;
		int MissionData = -1;
		int RefreshTime = -1;
		RefreshType = vCurRMB.RefreshType;
		MaxNum = 0;
		NowNum = 0;
		switch (vCurRMB.RefreshType)
		{
			case 1:	//4点刷新
				{
					// A negative MDId marks the item as not buyable under every refresh type.
					if (vCurRMB.MDId < 0)
					{
						IsCanBuy = false;
					}
					else
					{
						MaxNum = vCurRMB.LimitValue;
						MissionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
						RefreshTime = TimeCheckHelp.CheckRefreshTime((MissionData / 1000), ERefreshType.ERT_4);
						if (MissionData / 100 == RefreshTime)
						{
							NowNum = (MissionData % 100);
							if ((MissionData % 100) >= vCurRMB.LimitValue)
							{
								IsCanBuy = false;
							}
						}
					}
                }
                break;
			case 2:		//0点刷新
				{
					if (vCurRMB.MDId < 0)
					{
						IsCanBuy = false;
					}
					else
					{
						MaxNum = vCurRMB.LimitValue;
						MissionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
						RefreshTime = TimeCheckHelp.CheckRefreshTime((MissionData / 1000), ERefreshType.ERT_1);
						if (MissionData / 100 == RefreshTime)
						{
							NowNum = (MissionData % 100);
							if ((MissionData % 100) >= vCurRMB.LimitValue)
							{
								IsCanBuy = false;
							}
						}
					}
				}
				break;
			case 3:	//周
				{
					if (vCurRMB.MDId < 0)
					{
						IsCanBuy = false;
					}
					else
					{
						MaxNum = vCurRMB.LimitValue;
						MissionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
						RefreshTime = TimeCheckHelp.CheckRefreshTime((MissionData / 1000), ERefreshType.ERT_5);
						if (MissionData / 100 == RefreshTime)
						{
							NowNum = (MissionData % 100);
							if ((MissionData % 100) >= vCurRMB.LimitValue)
							{
								IsCanBuy = false;
							}
						}
					}
				}
				break;
			// Types 4 and 5 use the raw mission value as the bought count, with no refresh check.
			// Any other type leaves the item buyable, with both counts at 0.
			case 4:
			case 5:
				{
					if (vCurRMB.MDId < 0)
					{
						IsCanBuy = false;
					}
					else
					{
						MaxNum = vCurRMB.LimitValue;
						MissionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
						NowNum = MissionData;
						if (MissionData >= vCurRMB.LimitValue)
							IsCanBuy = false;
					}
				}
				break;
		}
		return IsCanBuy;
	}

	/// <summary>
	/// Shown only while the EMDI_ChongZhiGift mission data is zero.
	/// </summary>
	private void ShowRechargeRedPoint()
	{
		bool IsShowRed = (0 == GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_ChongZhiGift)) ? true : false;
		m_RechargeRedPoint.SetActive(IsShowRed);
	}

	private void ShowTianYuRechargeRedPoint()
	{
		m_TianyuRechargeRedPoint.SetActive(false);
	}

	private void IsTianYuRechargeOpen()
	{
	}
}
