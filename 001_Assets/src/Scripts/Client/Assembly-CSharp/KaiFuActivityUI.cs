/*
 * Runs a server-opening event window with a left column of twelve tabs. Tab 0 shows a boss
 * first-kill panel, tab 11 a recharge gift panel, and tabs 1 to 10 a ranking panel with award
 * tiers, consumption offers, a shop list and a preview model, title or portrait. Awake binds
 * widgets, registers handlers, requests shop 800's goods, builds the tabs and picks a starting
 * tab. Clicking a ranking tab sets m_CurPaiHangConfig and sends a rank request. The reply,
 * RefreshRankDataByMsg, refills vCurRank and MyRank, which GetTagStage and InitRightAwardList then
 * read together with the shared nTagStage and CanOpenIndexId.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Games.GlobeDefine;
using Shark;
using UnityEngine;

public class KaiFuActivityUI : ComponentBase
{
	/// <summary>
	/// Reads through to the player data pool on every access, so it always reflects the pool's
	/// current object.
	/// </summary>
	private KaiFuActivityData KaiFuActivityData
	{
		get
		{
			return GameManager.gameManager.PlayerDataPool.KaiFuActivityData;
		}
	}

	public override void Awake()
	{
		// InitAttr must run first, because every later step in Awake uses widgets that it assigns,
		// such as renderTex and m_LeftTabGrid.
		this.InitAttr();
		if (this.itemRoot01 == null)
		{
			this.itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
		}
		if (this.itemRoot02 == null)
		{
			this.itemRoot02 = UIManager.CreateEmptyNode(base.gameObject);
		}
		if (this.itemRoot03 == null)
		{
			this.itemRoot03 = UIManager.CreateEmptyNode(base.gameObject);
		}
		if (this.itemRoot04 == null)
		{
			this.itemRoot04 = UIManager.CreateEmptyNode(base.gameObject);
		}
		// The UI texture shows whatever the fake-object camera renders, so the model that
		// ShowRankPanelModel loads appears inside this window.
		this.renderTex.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<global::UnityEngine.Camera>().targetTexture;
		// When the grid sorts its children, the tab order comes from OnSortCompare.
		this.m_LeftTabGrid.onCustomSort = new global::System.Comparison<global::UnityEngine.Transform>(this.OnSortCompare);
		// Handlers are registered before Init sends the shop request, so InitShopInfo is already
		// listening for the reply.
		this.OnEnable();
		this.Init();
		this.fakeObj.ResetPosition();
		// Update only does work once a ranking tab has set m_CurPaiHangConfig.
		this.CreateUpdateTimer(UpdateTimerType.OneThousand);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		// Unregisters the handlers and hides the fake object when the window is destroyed.
		this.OnDisable();
	}

	/// <summary>
	/// Each RegisterEvent here pairs with an UnRegisterEvent in OnDisable that uses the same event
	/// type and method, so adding a handler means changing both places.
	/// </summary>
	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateBossFirstKillTabRedPoint, new global::System.Action(this.UpdateBossFirstKillRedPoint));
		CEventManager.Instance.RegisterEvent<SMDKaiFuPaiHangRankData>(EEventType.Event_UpdateKaiFuActivity, new global::System.Action<SMDKaiFuPaiHangRankData>(this.RefreshRankDataByMsg));
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateKaiFuPaiHangRedPoint, new global::System.Action<int>(this.CloseRedPoint));
		CEventManager.Instance.RegisterEvent(EEventType.Event_OpenKaiFuActivityZheKouShop, new global::System.Action(this.OnClickZheKouShopBtn));
		CEventManager.Instance.RegisterEvent(EEventType.Event_ShowRechargeRedPoint, new global::System.Action(this.ShowRechargeRedPoint));
		CEventManager.Instance.RegisterEvent<GC_RetShopGoods>(EEventType.Event_UpdateDiamondShopList, new global::System.Action<GC_RetShopGoods>(this.InitShopInfo));
		CEventManager.Instance.RegisterEvent<bool, int, int, int>(EEventType.Event_ShopBuy, new global::System.Action<bool, int, int, int>(this.ShowBoughtItem));
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateRMBGift, new global::System.Action(this.UpdateRightConsumeState));
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateBossFirstKillTabRedPoint, new global::System.Action(this.UpdateBossFirstKillRedPoint));
		CEventManager.Instance.UnRegisterEvent<SMDKaiFuPaiHangRankData>(EEventType.Event_UpdateKaiFuActivity, new global::System.Action<SMDKaiFuPaiHangRankData>(this.RefreshRankDataByMsg));
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateKaiFuPaiHangRedPoint, new global::System.Action<int>(this.CloseRedPoint));
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenKaiFuActivityZheKouShop, new global::System.Action(this.OnClickZheKouShopBtn));
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowRechargeRedPoint, new global::System.Action(this.ShowRechargeRedPoint));
		CEventManager.Instance.UnRegisterEvent<GC_RetShopGoods>(EEventType.Event_UpdateDiamondShopList, new global::System.Action<GC_RetShopGoods>(this.InitShopInfo));
		CEventManager.Instance.UnRegisterEvent<bool, int, int, int>(EEventType.Event_ShopBuy, new global::System.Action<bool, int, int, int>(this.ShowBoughtItem));
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateRMBGift, new global::System.Action(this.UpdateRightConsumeState));
		// Hides the preview texture and the fake model when the window goes inactive.
		this.ClearFakeObjects();
	}

	public override void Update()
	{
		if (this.m_CurPaiHangConfig == null)
		{
			return;
		}
		// The time of day is dropped from the server open date, so the end falls at midnight. For
		// example, a server opened on the 10th at 15:00 with EndDays 7 ends on the 17th at 00:00.
		DateTime d = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
		this.EndTime = d.AddDays((double)this.m_CurPaiHangConfig.EndDays);
		// Server time is treated as milliseconds and multiplied into 100 ns ticks. DateTime(long)
		// counts ticks from 0001-01-01, so the server value must share that origin.
		DateTime dateTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
		// Once the end has passed, a fixed string is shown and m_lastSecond is left untouched.
		if (this.EndTime <= dateTime)
		{
			this.m_TimeLabel.text = StrDictionary.GetClientDictionaryString(1667049, new object[0]);
			return;
		}
		TimeSpan timeSpan = this.EndTime - dateTime;
		// The label is rebuilt only when the seconds component changes. Because only Seconds is
		// compared, a change in any other unit alone would not trigger a rebuild.
		if (this.m_lastSecond == timeSpan.Seconds)
		{
			return;
		}
		global::System.Text.StringBuilder stringBuilder = MyStrBuilder.Get();
		// Leading zero units are dropped, but inner zeros are kept. A span of 1d 0h 3m 4s prints
		// all four units, while 0d 0h 5m 0s prints only minutes and seconds.
		if (timeSpan.Days != 0)
		{
			stringBuilder.Append(timeSpan.Days);
			stringBuilder.Append(Utils.Day);
			stringBuilder.Append(timeSpan.Hours);
			stringBuilder.Append(Utils.Hour);
			stringBuilder.Append(timeSpan.Minutes);
			stringBuilder.Append(Utils.Minute);
			stringBuilder.Append(timeSpan.Seconds);
			stringBuilder.Append(Utils.Second);
		}
		else if (timeSpan.Hours != 0)
		{
			stringBuilder.Append(timeSpan.Hours);
			stringBuilder.Append(Utils.Hour);
			stringBuilder.Append(timeSpan.Minutes);
			stringBuilder.Append(Utils.Minute);
			stringBuilder.Append(timeSpan.Seconds);
			stringBuilder.Append(Utils.Second);
		}
		else if (timeSpan.Minutes != 0)
		{
			stringBuilder.Append(timeSpan.Minutes);
			stringBuilder.Append(Utils.Minute);
			stringBuilder.Append(timeSpan.Seconds);
			stringBuilder.Append(Utils.Second);
		}
		else
		{
			stringBuilder.Append(timeSpan.Seconds);
			stringBuilder.Append(Utils.Second);
		}
		string timeText = stringBuilder.ToString();
		// The pooled builder is returned only after its text has been copied out with ToString.
		MyStrBuilder.Recycle(stringBuilder);
		this.m_TimeLabel.text = timeText;
		this.m_lastSecond = timeSpan.Seconds;
	}

	/// <summary>
	/// Binds widgets by fixed position in the prefab's attribute lists. Inserting or removing an
	/// entry there shifts every later index used below.
	/// </summary>
	private void InitAttr()
	{
		// The shop cache exists before any shop reply arrives, so InitShopInfo and ShowBoughtItem
		// can use it right away.
		this.mListShopInfo = new List<ShopGoodsInfo>();
		AttributeList attrList = this.GetAttrList();
		List<GameObject> lstGameObj = attrList.m_lstGameObj;
		this.m_AwardScrollView = lstGameObj[0].GetComponent<UIScrollView>();
		this.m_AwardGrid = lstGameObj[1].GetComponent<UIGrid>();
		this.m_AwardTag = lstGameObj[2];
		this.m_RecommendGrid = lstGameObj[3].GetComponent<UIGrid>();
		this.m_GetPathItem = lstGameObj[4];
		this.m_RankScrollView = lstGameObj[5].GetComponent<UIScrollView>();
		this.m_RankGrid = lstGameObj[6].GetComponent<UIGrid>();
		this.m_LeftTabScrollView = lstGameObj[7].GetComponent<UIScrollView>();
		this.m_LeftTabGrid = lstGameObj[8].GetComponent<UIGrid>();
		this.m_LeftTabPref = lstGameObj[9];
		this.m_ZheKouShopPanel = lstGameObj[13];
		this.m_noRankDataShowGo = lstGameObj[15];
		this.m_Info = lstGameObj[16];
		this.m_rankPanel = lstGameObj[17];
		this.m_bossFirstKillPanel = base.CheckAndAddComp<BossFirstKillPanel>(lstGameObj[18], true, null);
		this.m_RechargeGiftPanel = base.CheckAndAddComp<RechargeGiftPanel>(lstGameObj[22], true, null);
		this.m_TextList = lstGameObj[29];
		this.m_RankInfo = lstGameObj[30];
		this.m_RankTag_1 = lstGameObj[31];
		this.m_RankTag_2 = lstGameObj[32];
		this.m_RightAwardBtn = lstGameObj[34];
		this.m_RightConsumeBtn = lstGameObj[35];
		this.m_RightAwardBtnRedPoint = lstGameObj[36];
		this.m_AwardPanel = lstGameObj[37];
		this.m_ConsumePanel = lstGameObj[38];
		this.m_TitleParent = lstGameObj[39];
		this.m_TitleEffectObj = lstGameObj[40];
		this.m_HeadParent = lstGameObj[41];
		this.m_ConsumeScrollView = lstGameObj[42].GetComponent<UIScrollView>();
		this.m_ConsumeGrid = lstGameObj[43].GetComponent<UIGrid>();
		this.m_ConsumeTag = lstGameObj[44];
		this.m_ShopScrollView = lstGameObj[45].GetComponent<UIScrollView>();
		this.m_ShopGrid = lstGameObj[46].GetComponent<UIGrid>();
		this.m_ShopItem = lstGameObj[47];
		List<UILabel> lstLabel = attrList.m_lstLabel;
		this.m_TimeLabel = lstLabel[0];
		this.m_MyInfoTips = lstLabel[1];
		this.m_MyInfo = lstLabel[2];
		this.m_MyRank = lstLabel[3];
		this.m_RecommendTips = lstLabel[4];
		this.m_HeadDesc1 = lstLabel[6];
		this.m_HeadDesc2 = lstLabel[7];
		this.m_HeadPlayerName = lstLabel[8];
		this.m_HeadLevelLabel = lstLabel[9];
		this.m_HeadVipLabel = lstLabel[10];
		List<UISprite> lstSprite = attrList.m_lstSprite;
		this.m_TitleFramesSpr = lstSprite[0];
		this.m_TitleImageSpr = lstSprite[1];
		this.m_HeadPeiShi = lstSprite[2];
		this.m_ChatPeiShi = lstSprite[3];
		this.m_HeadLevelBg = lstSprite[4];
		this.m_headIcon = lstSprite[5];
		List<UITexture> lstTexture = attrList.m_lstTexture;
		this.renderTex = lstTexture[0];
		List<UIButton> lstUIButton = attrList.m_lstUIButton;
		// Only buttons 0 to 3, 16 and 17 get click handlers here.
		lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.RankTipHide)));
		lstUIButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnCloseBtnClick)));
		lstUIButton[2].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnHelpBtnClick)));
		lstUIButton[3].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.RankTipShow)));
		lstUIButton[16].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnRightAwardBtnClick)));
		lstUIButton[17].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnRightConsumeBtnClick)));
	}

	private void Init()
	{
		CG_RequestShopGoods cg_RequestShopGoods = new CG_RequestShopGoods();
		// The reply comes back through Event_UpdateDiamondShopList to InitShopInfo, which fills
		// mListShopInfo and rebuilds the shop grid.
		cg_RequestShopGoods.ShopId = 800;
		NetworkSystem.Instance.SendMessage(cg_RequestShopGoods);
		this.InitLeftTabList();
		int firstClickTypeTab = this.GetFirstClickTypeTab();
		this.SetIndex(firstClickTypeTab);
		this.UpdateLeftTabState();
		// The row of the selected tab assumes the order 11, 0, 1, 2 and so on, which OnSortCompare
		// gives when all tabs share a stage. That puts tab 11 at row 0 and tab n at row n+1.
		int tabRow = -1;
		if (this.nIndex == 11)
		{
			tabRow = 0;
		}
		else
		{
			tabRow = this.nIndex + 1;
		}
		// Each row is 64 units high and the visible area is 552. For example, nIndex 8 gives row
		// 9, whose bottom is 640, so the view scrolls by 88. nIndex 6 gives row 7, whose bottom is
		// 512, so no scroll happens.
		if ((tabRow + 1) * 64 > 552)
		{
			int scrollY = (tabRow + 1) * 64 - 552;
			this.m_LeftTabScrollView.transform.localPosition = new Vector3(-532f, (float)scrollY, 0f);
			// The panel is moved up and its clip offset down by the same amount, so the content
			// shifts while the clipped window stays in place on screen.
			this.m_LeftTabScrollView.panel.clipOffset = new Vector2(0f, (float)(-scrollY));
		}
		// Tabs are named by their index in InitLeftTabList. If nIndex has no matching tab, Find
		// returns null and no tab is opened.
		Transform tabTr = this.m_LeftTabGrid.transform.Find(this.nIndex.ToString());
		if (tabTr != null)
		{
			if (this.nIndex == 0)
			{
				this.OnClickBossFirstKillTag(tabTr.gameObject);
			}
			else if (this.nIndex == 11)
			{
				this.RechargeGiftTabClick(tabTr.gameObject);
			}
			else
			{
				this.OnLeftTabClick(tabTr.gameObject);
			}
		}
		this.UpdateTabRedPoint();
	}

	private void RefreshRankDataByMsg(SMDKaiFuPaiHangRankData vRank)
	{
		// 1000 is the value left when no tier matches in GetTagStage. The second pass of
		// InitRightAwardList forces any tier ID above it to stage 3.
		this.CanOpenIndexId = 1000;
		this.vCurRank.Clear();
		this.vCurRank.AddRange(vRank.RankList);
		this.UpdateMyRankInfo();
		// The award and consume lists are not refreshed while the boss first-kill tab is selected.
		if (this.nIndex != 0)
		{
			this.InitRightAwardList(0);
			this.UpdateRightConsumeState();
		}
		this.UpdateTabRedPoint();
	}

	private void SetIndex(int value)
	{
		this.nIndex = value;
	}

	/// <summary>
	/// Creates or reuses the twelve tab objects and names each one by its index. The red-point
	/// methods, Init and OnLeftTabClick all find tabs by that name.
	/// </summary>
	private void InitLeftTabList()
	{
		int tabCount = 0;
		for (int i = 0; i < 12; i++)
		{
			GameObject orCreateGo = UITool.GetOrCreateGo(tabCount, this.m_LeftTabGrid.transform, this.m_LeftTabPref);
			orCreateGo.name = i.ToString();
			base.CheckAndAddComp<KaiFuActivityTypeTab>(orCreateGo, true, null).Init(i);
			// The click goes on the Bg child, not on the tab root. OnLeftTabClick therefore reads
			// the tab index from the parent's name.
			Transform bgTr = orCreateGo.transform.Find("Bg");
			if (bgTr != null)
			{
				if (i == 0)
				{
					UIEventListener.Get(bgTr.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickBossFirstKillTag);
				}
				else if (i == 11)
				{
					UIEventListener.Get(bgTr.gameObject).onClick = new UIEventListener.VoidDelegate(this.RechargeGiftTabClick);
				}
				else
				{
					UIEventListener.Get(bgTr.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnLeftTabClick);
				}
			}
			tabCount++;
		}
		this.m_LeftTabGrid.Reposition();
	}

	/// <summary>
	/// Refreshes each tab's highlight against nIndex and its new-icon state.
	/// </summary>
	private void UpdateLeftTabState()
	{
		for (int i = 0; i < this.m_LeftTabGrid.transform.childCount; i++)
		{
			Transform child = this.m_LeftTabGrid.transform.GetChild(i);
			if (!(child == null))
			{
				KaiFuActivityTypeTab kaiFuActivityTypeTab = base.CheckAndAddComp<KaiFuActivityTypeTab>(child.gameObject, true, null);
				kaiFuActivityTypeTab.UpdateShowActiveBg(this.nIndex);
				kaiFuActivityTypeTab.ShowNewIcon();
			}
		}
	}

	/// <summary>
	/// Returns the display stage of one award tier. The values follow EKaiFuPaiHang_Stage: 2 is
	/// reached, 3 is reached but not first, 4 is not reached, and 5 means the reward bit is set.
	/// vTab.ID / 100 is the ranking category, so ID 512 belongs to category 5.
	/// </summary>
	private int GetTagStage(FB_KaiFuPaiHangType vTab, bool IsUpdateIndex = true)
	{
		int tagStage = this.KaiFuActivityData.GetCommonTagStage(vTab.ID / 100);
		// Common stages -1, 0 and 1 apply to every tier of the category. They are returned as they
		// are and stored in nTagStage.
		if (tagStage == -1 || tagStage == 0 || tagStage == 1)
		{
			this.nTagStage = tagStage;
			return tagStage;
		}
		// A player who is not on the list can never reach a tier.
		if (this.MyRank == -1)
		{
			return 4;
		}
		long rankValue = (long)this.vCurRank[this.MyRank].IntParam1;
		// Categories 4, 5 and 10 keep their ranking value in LongParam1, and all others keep it in
		// IntParam1.
		if (vTab.ID / 100 == 5 || vTab.ID / 100 == 4 || vTab.ID / 100 == 10)
		{
			rankValue = this.vCurRank[this.MyRank].LongParam1;
		}
		bool isFirstMatch = true;
		// PaiHangIndex -1 means the tier has no rank limit. Otherwise MyRank is zero-based, so a
		// PaiHangIndex of 3 admits ranks 0, 1 and 2, which display as places 1 to 3.
		bool isRankInRange = vTab.PaiHangIndex == -1 || (vTab.PaiHangIndex != -1 && this.MyRank < vTab.PaiHangIndex);
		int goalValue;
		// Tier IDs ending in 6 use goal entry 1, and all other tiers use entry 0.
		if (vTab.ID % 10 == 6)
		{
			int goalList = vTab.GetGoalList(1);
			goalValue = goalList;
		}
		else
		{
			int goalList = vTab.GetGoalList(0);
			goalValue = goalList;
		}
		// The tier is reached when both the rank limit and the goal are met. For example, a goal
		// of 100 with a ranking value of 120 gives stage 2. With IsUpdateIndex set, the tier's ID
		// becomes CanOpenIndexId.
		if (isRankInRange && rankValue >= (long)goalValue && isFirstMatch)
		{
			if (IsUpdateIndex)
			{
				this.CanOpenIndexId = vTab.ID;
			}
			isFirstMatch = false;
			tagStage = 2;
		}
		else
		{
			tagStage = 4;
		}
		// nTagStage carries the result of earlier calls in the same pass, because
		// InitRightAwardList resets it to -1 first. After one tier reaches stage 2, later reached
		// tiers become 3, or 5 when the category's RankRwdState bit is set.
		if (this.nTagStage == (int)KaiFuActivityUI.EKaiFuPaiHang_Stage.EType_CanOpen)
		{
			if (tagStage == 2)
			{
				tagStage = 3;
			}
			if (BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.RankRwdState), vTab.ID / 100) && tagStage != 4)
			{
				tagStage = 5;
			}
		}
		else if (tagStage != 4)
		{
			this.nTagStage = tagStage;
		}
		return tagStage;
	}

	/// <summary>
	/// Orders the tabs by sort stage, with stage 0 ranked as 2. Within a stage, tab 11 comes first,
	/// then tab 0, then the rest in numeric order. For example, tabs 3 and 5 at equal stage return
	/// -2. A name that fails to parse makes the comparison return -1 or 1 straight away.
	/// </summary>
	private int OnSortCompare(Transform a, Transform b)
	{
		int result = -1;
		if (!int.TryParse(a.name, out result))
		{
			return -1;
		}
		int result2 = -1;
		if (!int.TryParse(b.name, out result2))
		{
			return 1;
		}
		int sortActivityTagStage = this.KaiFuActivityData.GetSortActivityTagStage(result);
		int sortActivityTagStage2 = this.KaiFuActivityData.GetSortActivityTagStage(result2);
		if (sortActivityTagStage == 0)
		{
			sortActivityTagStage = 2;
		}
		if (sortActivityTagStage2 == 0)
		{
			sortActivityTagStage2 = 2;
		}
		if (sortActivityTagStage != sortActivityTagStage2)
		{
			return sortActivityTagStage - sortActivityTagStage2;
		}
		if (result == 11)
		{
			return -1;
		}
		if (result2 == 11)
		{
			return 1;
		}
		if (result == 0)
		{
			return -1;
		}
		if (result2 == 0)
		{
			return 1;
		}
		return result - result2;
	}

	/// <summary>
	/// Picks the opening tab in order of preference. The first is the current nIndex if it is 0 or
	/// more. Next comes the first tab, in grid order, that has a red point. Then the boss
	/// first-kill tab if IsInitBossFirstKill allows it, then the stored CurKaiFuPaiHangIndex if it
	/// is above 0. Last comes the first child's name.
	/// </summary>
	private int GetFirstClickTypeTab()
	{
		int tabIndex = this.nIndex;
		int firstTabId = -1;
		if (tabIndex < 0)
		{
			for (int i = 0; i < this.m_LeftTabGrid.transform.childCount; i++)
			{
				Transform child = this.m_LeftTabGrid.transform.GetChild(i);
				if (!(child == null))
				{
					int tabId = int.Parse(child.name);
					if (i == 0)
					{
						// Records the first child's index as the last fallback.
						firstTabId = tabId;
					}
					if (this.KaiFuActivityData.CheckTabRedPoint(tabId))
					{
						tabIndex = tabId;
						break;
					}
				}
			}
		}
		if (tabIndex < 0 && this.IsInitBossFirstKill())
		{
			tabIndex = 0;
			// Tells the boss panel to refresh, since it is about to be shown.
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateBossFirstKill, null);
		}
		if (tabIndex < 0)
		{
			if (GameManager.gameManager.PlayerDataPool.CurKaiFuPaiHangIndex > 0)
			{
				tabIndex = GameManager.gameManager.PlayerDataPool.CurKaiFuPaiHangIndex;
			}
			else
			{
				// When no positive index is stored, the negative value found so far is written
				// back to the pool.
				GameManager.gameManager.PlayerDataPool.CurKaiFuPaiHangIndex = tabIndex;
			}
		}
		if (tabIndex < 0)
		{
			tabIndex = firstTabId;
		}
		return tabIndex;
	}

	private void ShowRankPanelModel()
	{
		if (this.m_CurPaiHangConfig == null)
		{
			return;
		}
		// ShowModelType picks the preview: 1 is a 3D model, 2 is a title and 3 is a portrait
		// frame. Only the matching widget is active.
		this.renderTex.gameObject.SetActive(this.m_CurPaiHangConfig.ShowModelType == 1);
		this.m_TitleParent.SetActive(this.m_CurPaiHangConfig.ShowModelType == 2);
		this.m_HeadParent.SetActive(this.m_CurPaiHangConfig.ShowModelType == 3);
		if (this.m_CurPaiHangConfig.ShowModelType == 1)
		{
			// Derives a job index from MenPai. For example, MenPai 23 gives 23 / 10 - 1 = 1.
			int jobIndex = (int)(GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1);
			int showJobIDList = this.m_CurPaiHangConfig.GetShowJobIDList(jobIndex);
			// For job indexes 3 and 4, a player with Sex 2 uses the next model ID in the table.
			if (jobIndex == 3 || jobIndex == 4)
			{
				if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 2)
				{
					showJobIDList++;
				}
			}
			this.fakeObj.initFakeObject(showJobIDList, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, new CharModelLoadTask.LoadSingleFinish(this.LoadModelFinish), null, -1, -1);
			return;
		}
		if (this.m_CurPaiHangConfig.ShowModelType == 2)
		{
			FB_TitleBase titleBase = FB_TitleBaseProvider.Instance.GetDataById(this.m_CurPaiHangConfig.ShowParam);
			if (titleBase == null)
			{
				return;
			}
			// A title with an effect name plays the animated frames and hides the static image.
			// Otherwise the static icon is shown at its native size.
			if (!string.IsNullOrEmpty(titleBase.EffectName))
			{
				UIManager.SetTitleAtlas(this.m_TitleFramesSpr, titleBase.AtlasId);
				this.m_TitleFramesSpr.GetComponent<UISpriteAnimation>().namePrefix = titleBase.EffectName;
				this.m_TitleEffectObj.SetActive(true);
				this.m_TitleImageSpr.gameObject.SetActive(false);
				return;
			}
			this.m_TitleImageSpr.spriteName = titleBase.Icon;
			this.m_TitleImageSpr.MakePixelPerfect();
			this.m_TitleImageSpr.gameObject.SetActive(true);
			this.m_TitleEffectObj.SetActive(false);
			return;
		}
		else
		{
			if (this.m_CurPaiHangConfig.ShowModelType != 3)
			{
				return;
			}
			FB_PeiShiCompoundBase peiShiCompound = FB_PeiShiCompoundBaseProvider.Instance.GetDataById(this.m_CurPaiHangConfig.ShowParam);
			if (peiShiCompound == null)
			{
				return;
			}
			// Type / 100 picks which ornament is previewed. For 1, the config's head ornament is
			// shown beside the player's current chat ornament. For 2, the config's chat ornament
			// is shown beside the current head ornament.
			switch (peiShiCompound.Type / 100)
			{
			case 1:
			{
				this.m_HeadDesc1.text = StrDictionary.GetClientDictionaryString(8108, new object[0]);
				this.m_HeadDesc2.text = StrDictionary.GetClientDictionaryString(8109, new object[0]);
				PeiShiDatacs.SetPeiShi_Head(this.m_HeadPeiShi, peiShiCompound.ID);
				PeiShiDatacs.SetPeiShi_Chat(this.m_ChatPeiShi, GameManager.gameManager.PlayerDataPool.PeiShiData.CurChatPeiShiID, true);
				break;
			}
			case 2:
			{
				this.m_HeadDesc1.text = StrDictionary.GetClientDictionaryString(8123, new object[0]);
				this.m_HeadDesc2.text = StrDictionary.GetClientDictionaryString(8124, new object[0]);
				PeiShiDatacs.SetPeiShi_Chat(this.m_ChatPeiShi, peiShiCompound.ID, true);
				PeiShiDatacs.SetPeiShi_Head(this.m_HeadPeiShi, GameManager.gameManager.PlayerDataPool.PeiShiData.CurHeadPeiShiID);
				break;
			}
			}
			this.m_HeadPlayerName.text = Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.RoleName.ToString();
			int peakLevelBase = 350;
			// Levels above 350 are shown as the amount past 350 on a different background. For
			// example, level 362 shows 12 with DianFengLvl_00.
			if (GameManager.gameManager.PlayerDataPool.AttrData.Level > peakLevelBase)
			{
				this.m_HeadLevelLabel.text = string.Concat(GameManager.gameManager.PlayerDataPool.AttrData.Level - peakLevelBase);
				this.m_HeadLevelBg.spriteName = "DianFengLvl_00";
			}
			else
			{
				this.m_HeadLevelLabel.text = string.Concat(GameManager.gameManager.PlayerDataPool.AttrData.Level);
				this.m_HeadLevelBg.spriteName = "DianFengLvl_01";
			}
			// At VIP 0 the label is hidden. Otherwise it shows V followed by the VIP level.
			if (GameManager.gameManager.PlayerDataPool.VipLvl == 0)
			{
				this.m_HeadVipLabel.gameObject.SetActive(false);
			}
			else
			{
				this.m_HeadVipLabel.text = "V" + GameManager.gameManager.PlayerDataPool.VipLvl.ToString();
			}
			global::System.Text.StringBuilder stringBuilder = new global::System.Text.StringBuilder();
			// Builds the portrait sprite name from MenPai rounded down to tens and from Sex. For
			// example, MenPai 23 with Sex 1 gives touxiang_icon_20_01.
			stringBuilder.Append("touxiang_icon_");
			stringBuilder.Append(Singleton<ObjManager>.Instance.MainPlayer.MenPai / 10 * 10);
			stringBuilder.Append("_0");
			stringBuilder.Append(GameManager.gameManager.PlayerDataPool.AttrData.Sex);
			this.m_headIcon.spriteName = stringBuilder.ToString();
			stringBuilder.Clear();
			return;
		}
	}

	private void LoadModelFinish(string modelName, GameObject resObj, object param1, object param2, object param3 = null)
	{
	}

	private void ClearFakeObjects()
	{
		this.renderTex.gameObject.SetActive(false);
		this.fakeObj.HideFakeObj(true);
	}

	/// <summary>
	/// Tab 0 shows the boss first-kill panel, tab 11 the recharge gift panel, and tabs 1 to 10 the
	/// ranking panel. Only the ranking tabs rebuild the right-side lists.
	/// </summary>
	private void SelectRightPanel()
	{
		this.m_rankPanel.SetActive(this.nIndex > 0 && this.nIndex < 11);
		this.m_bossFirstKillPanel.gameObject.SetActive(this.nIndex == 0);
		this.m_RechargeGiftPanel.gameObject.SetActive(this.nIndex == 11);
		if (this.nIndex != 0 && this.nIndex != 11)
		{
			// Stage -1 first fills the list without rank-based stages. SetRightTabIndex(0) then
			// rebuilds it with stage 0 straight away.
			this.InitRightAwardList(-1);
			this.InitRightConsumeList();
			this.CreateShopItemList();
			this.UpdateMyRankInfo();
			this.ShowRankPanelModel();
			this.SetRightTabIndex(0);
		}
	}

	/// <summary>
	/// Lays out the award tiers in two passes. The first pass finds the first tier at stage 2 and
	/// places it at the top. The second pass adds every tier except CanOpenIndexId, forcing tiers
	/// with IDs above it to stage 3. A Stage of -1 shows every entry at stage -1.
	/// </summary>
	private void InitRightAwardList(int Stage)
	{
		// Hides all pooled children. NGUITools.GetChild below then reuses them under itemRoot04
		// before creating new ones.
		NGUITools.HideChildren(this.m_AwardGrid.gameObject, this.itemRoot04, 0);
		if (this.m_CurPaiHangConfig == null)
		{
			return;
		}
		// Resetting nTagStage starts the ordering rule in GetTagStage afresh for this pass.
		this.nTagStage = -1;
		for (int i = 0; i < this.m_CurPaiHangConfig.TypeListLength; i++)
		{
			FB_KaiFuPaiHangType awardType = FB_KaiFuPaiHangTypeProvider.Instance.GetDataById(this.m_CurPaiHangConfig.GetTypeList(i));
			if (awardType != null)
			{
				int tagStage = this.GetTagStage(awardType, true);
				if (Stage == -1)
				{
					tagStage = -1;
				}
				if (tagStage == 2)
				{
					if (BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.RankRwdState), awardType.ID / 100))
					{
						tagStage = 5;
					}
					GameObject child = NGUITools.GetChild(this.m_AwardGrid.gameObject, this.itemRoot04, this.m_AwardTag);
					base.CheckAndAddComp<KaiFuActivityAwardInfo>(child, true, null).Init(awardType, tagStage);
					break;
				}
			}
		}
		for (int j = 0; j < this.m_CurPaiHangConfig.TypeListLength; j++)
		{
			FB_KaiFuPaiHangType awardType = FB_KaiFuPaiHangTypeProvider.Instance.GetDataById(this.m_CurPaiHangConfig.GetTypeList(j));
			if (awardType != null)
			{
				// IsUpdateIndex is false here, so CanOpenIndexId stays as the first pass left it.
				int tagStage = this.GetTagStage(awardType, false);
				if (this.CanOpenIndexId < awardType.ID)
				{
					tagStage = 3;
				}
				if (Stage == -1)
				{
					tagStage = -1;
				}
				if (awardType.ID != this.CanOpenIndexId)
				{
					GameObject awardTagGo = NGUITools.GetChild(this.m_AwardGrid.gameObject, this.itemRoot04, this.m_AwardTag);
					base.CheckAndAddComp<KaiFuActivityAwardInfo>(awardTagGo, true, null).Init(awardType, tagStage);
				}
			}
		}
		this.m_AwardGrid.Reposition();
		this.m_AwardScrollView.ResetPosition();
	}

	/// <summary>
	/// Creates one entry per consumption ID that has a row in FB_RMB. Missing rows do not take a
	/// slot, and leftover children past the count are hidden.
	/// </summary>
	private void InitRightConsumeList()
	{
		if (this.m_CurPaiHangConfig == null)
		{
			return;
		}
		int consumeCount = 0;
		for (int i = 0; i < this.m_CurPaiHangConfig.RMBIdListLength; i++)
		{
			int rmbidList = this.m_CurPaiHangConfig.GetRMBIdList(i);
			FB_RMB dataById = FB_RMBProvider.Instance.GetDataById(rmbidList);
			if (dataById != null)
			{
				GameObject orCreateGo = UITool.GetOrCreateGo(consumeCount, this.m_ConsumeGrid.transform, this.m_ConsumeTag);
				// Every entry gets the common stage of the ranking config's own ID, not a per-tier
				// stage.
				base.CheckAndAddComp<KaiFuPaiHangConsumeInfo>(orCreateGo, true, null).Init(dataById, (int)this.KaiFuActivityData.GetCommonTagStage(this.m_CurPaiHangConfig.ID));
				consumeCount++;
			}
		}
		UITool.SetChildActiveFalse(consumeCount, this.m_ConsumeGrid.transform);
		this.m_ConsumeGrid.Reposition();
		this.m_ConsumeScrollView.ResetPosition();
	}

	private void UpdateRightConsumeState()
	{
		// Refreshes button state on every child, including ones hidden by SetChildActiveFalse.
		for (int i = 0; i < this.m_ConsumeGrid.transform.childCount; i++)
		{
			Transform child = this.m_ConsumeGrid.transform.GetChild(i);
			base.CheckAndAddComp<KaiFuPaiHangConsumeInfo>(child.gameObject, true, null).UpdateButtonState();
		}
	}

	private void InitShopInfo(GC_RetShopGoods msg)
	{
		// The cache is replaced wholesale by each server reply.
		this.mListShopInfo.Clear();
		this.mListShopInfo.AddRange(msg.GoodsList);
		for (int i = 0; i < this.mListShopInfo.Count; i++)
		{
			// Goods without a discount field get 10, so every cached entry carries a value.
			if (!this.mListShopInfo[i].DiscountSpecified)
			{
				this.mListShopInfo[i].Discount = 10;
			}
		}
		this.CreateShopItemList();
	}

	/// <summary>
	/// An item is listed only when it has both a table row and a matching goods entry from the
	/// server. Until the shop reply arrives, the grid stays empty.
	/// </summary>
	private void CreateShopItemList()
	{
		if (this.m_CurPaiHangConfig == null)
		{
			return;
		}
		int shopItemCount = 0;
		for (int i = 0; i < this.m_CurPaiHangConfig.ShopItemIDListLength; i++)
		{
			int shopItemIDList = this.m_CurPaiHangConfig.GetShopItemIDList(i);
			FB_ShopItem dataById = FB_ShopItemProvider.Instance.GetDataById(shopItemIDList);
			if (dataById != null)
			{
				ShopGoodsInfo shopGoodsInfoById = this.GetShopGoodsInfoById(shopItemIDList);
				if (shopGoodsInfoById != null)
				{
					GameObject orCreateGo = UITool.GetOrCreateGo(shopItemCount, this.m_ShopGrid.transform, this.m_ShopItem);
					// Naming the item by its shop ID lets ShowBoughtItem find it after a purchase.
					orCreateGo.name = shopItemIDList.ToString();
					base.CheckAndAddComp<KaiFuPaiHangShopItem>(orCreateGo, true, null).Init(dataById, shopGoodsInfoById);
					shopItemCount++;
				}
			}
		}
		UITool.SetChildActiveFalse(shopItemCount, this.m_ShopGrid.transform);
		this.m_ShopGrid.Reposition();
		this.m_ShopScrollView.ResetPosition();
	}

	/// <summary>
	/// A linear search that returns the first entry with a matching GoodsId, or null.
	/// </summary>
	private ShopGoodsInfo GetShopGoodsInfoById(int itemId)
	{
		if (this.mListShopInfo != null)
		{
			for (int i = 0; i < this.mListShopInfo.Count; i++)
			{
				if (this.mListShopInfo[i].GoodsId == itemId)
				{
					return this.mListShopInfo[i];
				}
			}
		}
		return null;
	}

	public void ShowBoughtItem(bool mSucc, int bResult, int id, int num)
	{
		// Known failure codes 88, 39 and 136 each show a tip. Code 90 and any other code show
		// nothing.
		if (!mSucc)
		{
			if (bResult == 88)
			{
				MessageTipManager.ShowTips(3103, new object[0]);
			}
			else if (bResult == 90)
			{
			}
			else if (bResult == 39)
			{
				MessageTipManager.ShowTips(11636, new object[0]);
			}
			else if (bResult == 136)
			{
				MessageTipManager.ShowTips(3115, new object[0]);
			}
			return;
		}
		MessageTipManager.ShowTips(3117, new object[0]);
		GameManager.gameManager.SoundManager.PlaySoundEffect(22030, 1f);
		// Stores the new count on the first cached entry with this ID, so a rebuilt grid shows the
		// same limit.
		for (int i = 0; i < this.mListShopInfo.Count; i++)
		{
			if (this.mListShopInfo[i].GoodsId == id)
			{
				this.mListShopInfo[i].Count = num;
				break;
			}
		}
		Transform transform = this.m_ShopGrid.transform.Find(id.ToString());
		// Purchases of items not in the current ranking's grid end here, with an error log.
		if (transform == null)
		{
			LogModule.ErrorLog("Not Get ShopItemInfo.", new object[0]);
			return;
		}
		base.CheckAndAddComp<KaiFuPaiHangShopItem>(transform.gameObject, true, null).UpdateLimitBuyNum(num);
	}

	private void InitRecommendList()
	{
		if (this.m_CurPaiHangConfig != null)
		{
			NGUITools.HideChildren(this.m_RecommendGrid.gameObject, this.itemRoot01, 0);
			this.m_RecommendTips.text = this.m_CurPaiHangConfig.RecommendName;
			for (int i = 0; i < this.m_CurPaiHangConfig.RecommendListLength; i++)
			{
				// Negative recommend IDs are skipped. A missing path row ends the method before
				// Reposition and before the event is fired.
				if (this.m_CurPaiHangConfig.GetRecommendList(i) >= 0)
				{
					FB_GetPathBase dataById = FB_GetPathBaseProvider.Instance.GetDataById(this.m_CurPaiHangConfig.GetRecommendList(i));
					if (dataById == null)
					{
						return;
					}
					GameObject child = NGUITools.GetChild(this.m_RecommendGrid.gameObject, this.itemRoot01, this.m_GetPathItem);
					base.CheckAndAddComp<GetPathItem>(child, true, null).InitItem(dataById, this.m_CurPaiHangConfig.ItemId, 0, true, false, false, "");
				}
			}
			this.m_RecommendGrid.Reposition();
		}
		// The recommendation flag is on unless CheckCurZheKouShopIsSellOut reports the current
		// discount day as sold out.
		CEventManager.Instance.FireEvent<bool>(EEventType.Event_SetGetPathItemTuiJianState, !this.CheckCurZheKouShopIsSellOut(), null);
	}

	private void UpdateTexture()
	{
	}

	/// <summary>
	/// Index 0 shows the award panel and rebuilds its tiers. Any other index shows the consume
	/// panel and refreshes its buttons. Each tab button swaps its ActiveBg and Bg children to
	/// match.
	/// </summary>
	private void SetRightTabIndex(int index)
	{
		this.m_RightTabIndex = index;
		bool isAwardTab = this.m_RightTabIndex == 0;
		this.m_RightAwardBtn.transform.Find("ActiveBg").gameObject.SetActive(isAwardTab);
		this.m_RightAwardBtn.transform.Find("Bg").gameObject.SetActive(!isAwardTab);
		this.m_RightConsumeBtn.transform.Find("ActiveBg").gameObject.SetActive(!isAwardTab);
		this.m_RightConsumeBtn.transform.Find("Bg").gameObject.SetActive(isAwardTab);
		this.m_AwardPanel.SetActive(isAwardTab);
		this.m_ConsumePanel.SetActive(!isAwardTab);
		if (isAwardTab)
		{
			this.InitRightAwardList(0);
		}
		else
		{
			this.UpdateRightConsumeState();
		}
	}

	/// <summary>
	/// Returns the player's zero-based position in vCurRank by GUID, or -1 when absent.
	/// </summary>
	private int GetMyRank()
	{
		int result = -1;
		for (int i = 0; i < this.vCurRank.Count; i++)
		{
			if (this.vCurRank[i].Guid == Singleton<ObjManager>.Instance.MainPlayer.GUID)
			{
				result = i;
				break;
			}
		}
		return result;
	}

	private void UpdateMyRankInfo()
	{
		this.MyRank = this.GetMyRank();
		string rankText = "";
		if (this.MyRank == -1)
		{
			rankText = StrDictionary.GetClientDictionaryString(1669184, new object[0]);
		}
		else if (this.MyRank >= 50)
		{
			rankText = StrDictionary.GetClientDictionaryString(1669185, new object[0]);
		}
		else
		{
			rankText = StrDictionary.GetClientDictionaryString(1669186, new object[]
			{
				this.MyRank + 1
			});
		}
		this.m_MyRank.text = rankText;
		// num is reused as a scratch variable for formatted values in the cases below.
		int num = this.nIndex;
		switch (num)
		{
		case 1:
			this.m_MyInfoTips.text = StrDictionary.GetClientDictionaryString(1669187, new object[0]);
			if (this.MyRank == -1)
			{
				this.MyRankStr = StrDictionary.GetClientDictionaryString(1669184, new object[0]);
			}
			else
			{
				// Tab 1 formats IntParam1 as a level string followed by the Ji suffix.
				this.MyRankStr = Utils.GetLvlString(this.vCurRank[this.MyRank].IntParam1, true) + Utils.Ji;
			}
			break;
		case 2:
			this.m_MyInfoTips.text = StrDictionary.GetClientDictionaryString(1669189, new object[0]);
			if (this.MyRank == -1)
			{
				this.MyRankStr = StrDictionary.GetClientDictionaryString(1669184, new object[0]);
			}
			else
			{
				num = this.vCurRank[this.MyRank].IntParam1;
				this.MyRankStr = num.ToString();
			}
			break;
		case 3:
			this.m_MyInfoTips.text = StrDictionary.GetClientDictionaryString(1669191, new object[0]);
			if (this.MyRank == -1)
			{
				this.MyRankStr = StrDictionary.GetClientDictionaryString(1669184, new object[0]);
			}
			else
			{
				num = this.vCurRank[this.MyRank].IntParam1;
				this.MyRankStr = num.ToString();
			}
			break;
		case 4:
			this.m_MyInfoTips.text = StrDictionary.GetClientDictionaryString(1669192, new object[0]);
			if (this.MyRank == -1)
			{
				this.MyRankStr = StrDictionary.GetClientDictionaryString(1669184, new object[0]);
			}
			else
			{
				this.MyRankStr = this.vCurRank[this.MyRank].LongParam1.ToString();
			}
			break;
		case 5:
			this.m_MyInfoTips.text = StrDictionary.GetClientDictionaryString(1669302, new object[0]);
			if (this.MyRank == -1)
			{
				this.MyRankStr = StrDictionary.GetClientDictionaryString(1669184, new object[0]);
			}
			else
			{
				this.MyRankStr = this.vCurRank[this.MyRank].LongParam1.ToString();
			}
			break;
		case 6:
			this.m_MyInfoTips.text = StrDictionary.GetClientDictionaryString(1669188, new object[0]);
			if (this.MyRank == -1)
			{
				this.MyRankStr = StrDictionary.GetClientDictionaryString(1669184, new object[0]);
			}
			else
			{
				// Tab 6 looks up IntParam1 as a pet ID and shows its step and level. If the row is
				// missing, MyRankStr keeps its earlier value.
				FB_PetBase petBase = FB_PetBaseProvider.Instance.GetDataById(this.vCurRank[this.MyRank].IntParam1);
				if (petBase != null)
				{
					num = petBase.Step;
					string stepText = num.ToString();
					string clientDictionaryString = StrDictionary.GetClientDictionaryString(1662355, new object[0]);
					num = petBase.Level;
					this.MyRankStr = stepText + clientDictionaryString + num.ToString() + Utils.Ji;
				}
			}
			break;
		case 7:
			this.m_MyInfoTips.text = StrDictionary.GetClientDictionaryString(1669190, new object[0]);
			if (this.MyRank == -1)
			{
				this.MyRankStr = StrDictionary.GetClientDictionaryString(1669184, new object[0]);
			}
			else
			{
				FB_WingBase wingBase = FB_WingBaseProvider.Instance.GetDataById(this.vCurRank[this.MyRank].IntParam1);
				if (wingBase != null)
				{
					// Tab 7 shows the wing's name, with a suffix added when FloorLevel is 1.
					if (wingBase.FloorLevel == 1)
					{
						this.MyRankStr = wingBase.Name + "一星";
					}
					else
					{
						this.MyRankStr = wingBase.Name;
					}
				}
			}
			break;
		case 8:
			this.m_MyInfoTips.text = StrDictionary.GetClientDictionaryString(1669303, new object[0]);
			if (this.MyRank == -1)
			{
				this.MyRankStr = StrDictionary.GetClientDictionaryString(1669184, new object[0]);
			}
			else
			{
				num = this.vCurRank[this.MyRank].IntParam1;
				this.MyRankStr = num.ToString();
			}
			break;
		case 9:
			this.m_MyInfoTips.text = StrDictionary.GetClientDictionaryString(1669301, new object[0]);
			if (this.MyRank == -1)
			{
				this.MyRankStr = StrDictionary.GetClientDictionaryString(1669184, new object[0]);
			}
			else
			{
				num = this.vCurRank[this.MyRank].IntParam1;
				this.MyRankStr = num.ToString();
			}
			break;
		case 10:
			this.m_MyInfoTips.text = StrDictionary.GetClientDictionaryString(1669192, new object[0]);
			if (this.MyRank == -1)
			{
				this.MyRankStr = StrDictionary.GetClientDictionaryString(1669184, new object[0]);
			}
			else
			{
				this.MyRankStr = this.vCurRank[this.MyRank].LongParam1.ToString();
			}
			break;
		}
		// Any nIndex outside 1 to 10 leaves MyRankStr as it was before.
		this.m_MyInfo.text = this.MyRankStr;
		this.m_Info.SetActive(true);
	}

	private void RechargeGiftTabClick(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		// While the recharge gift is not open, a tip is shown and the current tab stays selected.
		if (!this.KaiFuActivityData.BRechargeGiftOpen())
		{
			MessageTipManager.ShowTips(30040100, new object[0]);
			return;
		}
		this.SetIndex(11);
		this.UpdateLeftTabState();
		this.SelectRightPanel();
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateRechargeModel, null);
	}

	private void OnClickBossFirstKillTag(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		this.SetIndex(0);
		this.UpdateLeftTabState();
		this.SelectRightPanel();
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateBossFirstKill, null);
	}

	/// <summary>
	/// Decides whether the boss first-kill tab opens first, and shows or hides that tab. The tab is
	/// hidden when function 522 is not open.
	/// </summary>
	private bool IsInitBossFirstKill()
	{
		this.m_bossFirstKillTag = this.m_LeftTabGrid.transform.Find("0").gameObject;
		bool showBossFirstKill = false;
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 522))
		{
			this.m_bossFirstKillTag.SetActive(false);
			return false;
		}
		FB_FunctionBase dataById = FB_FunctionBaseProvider.Instance.GetDataById(522);
		if (dataById == null)
		{
			return false;
		}
		// The start value comes from the function's mission flag only when MFId is 400 to 799 and
		// IsShowNewIcon is set. Otherwise it is false.
		if (dataById.MFId >= 400 && dataById.MFId <= 799 && dataById.IsShowNewIcon)
		{
			showBossFirstKill = GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)dataById.MFId);
		}
		this.m_bossFirstKillTag.SetActive(true);
		List<FB_WorldBoss> listData = FB_WorldBossProvider.Instance.ListData;
		for (int i = 0; i < listData.Count; i++)
		{
			// Any boss of class 100 to 199 shown for first kill qualifies when its kill flag is
			// set and its reward data is 0 or below.
			if (listData[i].Class / 100 == 1)
			{
				if (listData[i].IsFirstKillShow)
				{
					if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)listData[i].WorldBossKillMFid) && GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)listData[i].GetRewardMdId) <= 0)
					{
						showBossFirstKill = true;
						break;
					}
				}
			}
		}
		return showBossFirstKill;
	}

	private void OnClickZheKouShopBtn()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
		// Adds ZheKouShopUI to the panel when it is missing, then shows the panel.
		base.CheckAndAddComp<ZheKouShopUI>(this.m_ZheKouShopPanel, true, null);
		this.m_ZheKouShopPanel.SetActive(true);
	}

	/// <summary>
	/// Returns false if the discount-shop row ending within the next day still has stock. For
	/// example, with the server opened on the 10th and KaiFuPaiHangId 3, the row ends on the 13th
	/// at 00:00. At 15:00 on the 12th it is 9h away, so Days is 0 and it is checked.
	/// </summary>
	private bool CheckCurZheKouShopIsSellOut()
	{
		DateTime d = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
		DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
		List<FB_ZheKouShangDian> listData = FB_ZheKouShangDianProvider.Instance.ListData;
		for (int i = 0; i < listData.Count; i++)
		{
			DateTime dateTime = d.AddDays((double)listData[i].KaiFuPaiHangId);
			if (dateTime > curTime)
			{
				TimeSpan timeSpan = dateTime - curTime;
				if (timeSpan.Days == 0)
				{
					SMDZheKouShangDianUnit zheKouShangDianUnit = GameManager.gameManager.PlayerDataPool.GetZheKouShangDianUnit(listData[i].ID);
					if (zheKouShangDianUnit == null || zheKouShangDianUnit.BuyCount != listData[i].MaxCount)
					{
						return false;
					}
				}
			}
		}
		return true;
	}

	private void UpdateTabRedPoint()
	{
		for (int i = 0; i < this.m_LeftTabGrid.transform.childCount; i++)
		{
			Transform child = this.m_LeftTabGrid.transform.GetChild(i);
			if (!(child == null))
			{
				base.CheckAndAddComp<KaiFuActivityTypeTab>(child.gameObject, true, null).UpdateShowRedPoint();
			}
		}
	}

	/// <summary>
	/// Updates only tab 0's red point, which Event_UpdateBossFirstKillTabRedPoint triggers.
	/// </summary>
	private void UpdateBossFirstKillRedPoint()
	{
		Transform tabTr = this.m_LeftTabGrid.transform.Find("0");
		if (tabTr == null)
		{
			return;
		}
		KaiFuActivityTypeTab kaiFuActivityTypeTab = base.CheckAndAddComp<KaiFuActivityTypeTab>(tabTr.gameObject, true, null);
		kaiFuActivityTypeTab.UpdateShowRedPoint();
	}

	private void ShowRechargeRedPoint()
	{
		// Updates only tab 11's red point.
		Transform transform = this.m_LeftTabGrid.transform.Find("11");
		if (transform == null)
		{
			return;
		}
		KaiFuActivityTypeTab kaiFuActivityTypeTab = base.CheckAndAddComp<KaiFuActivityTypeTab>(transform.gameObject, true, null);
		kaiFuActivityTypeTab.UpdateShowRedPoint();
	}

	/// <summary>
	/// The event's index is matched to a tab by name, and unknown indexes are ignored.
	/// </summary>
	private void CloseRedPoint(int nCurIndex)
	{
		Transform tabTr = this.m_LeftTabGrid.transform.Find(nCurIndex.ToString());
		if (tabTr == null)
		{
			return;
		}
		KaiFuActivityTypeTab kaiFuActivityTypeTab = base.CheckAndAddComp<KaiFuActivityTypeTab>(tabTr.gameObject, true, null);
		kaiFuActivityTypeTab.CloseRedPoint();
	}

	private void OnLeftTabClick(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		int tabIndex = -1;
		// go is the clicked Bg, so the tab index comes from its parent's name.
		GameObject tabGo = go.transform.parent.gameObject;
		if (!int.TryParse(tabGo.name, out tabIndex))
		{
			return;
		}
		if (this.KaiFuActivityData.IsLock(tabIndex))
		{
			// A locked tab opens the tip box and sends it the tab index once the box is shown.
			// Selection stays unchanged.
			UIManager.ShowUI(UIInfo.TipMessageBox, delegate(bool bSync, object[] vParam)
			{
				CEventManager.Instance.FireEvent<int>(EEventType.Event_OpenKaiFuActivityTip, int.Parse(tabGo.name), null);
			}, new object[0]);
			return;
		}
		FB_KaiFuPaiHang dataById = FB_KaiFuPaiHangProvider.Instance.GetDataById(tabIndex);
		if (dataById != null)
		{
			CG_GetKaiFuPaiHang_Ask cg_GetKaiFuPaiHang_Ask = new CG_GetKaiFuPaiHang_Ask();
			cg_GetKaiFuPaiHang_Ask.RankId = dataById.RankId;
			// The rank data arrives later through Event_UpdateKaiFuActivity, which calls
			// RefreshRankDataByMsg.
			NetworkSystem.Instance.SendMessage(cg_GetKaiFuPaiHang_Ask);
		}
		List<SMDKaiFuPaiHangRankData> kaiFuPaiHangRank = GameManager.gameManager.PlayerDataPool.GetKaiFuPaiHangRank();
		// The index must not exceed the number of cached rank lists in the pool. Otherwise an
		// error is logged and nothing is selected.
		if (tabIndex <= kaiFuPaiHangRank.Count)
		{
			// The config is set before SetIndex, because SelectRightPanel and Update read
			// m_CurPaiHangConfig.
			this.m_CurPaiHangConfig = FB_KaiFuPaiHangProvider.Instance.GetDataById(tabIndex);
			this.SetIndex(tabIndex);
			this.UpdateLeftTabState();
			this.SelectRightPanel();
			CEventManager.Instance.FireEvent<bool>(EEventType.Event_SetGetPathItemTuiJianState, !this.CheckCurZheKouShopIsSellOut(), null);
			return;
		}
		Debug.LogError(string.Format("KaiFuActivityUI index:{0}, lstCount:{1}", tabIndex, kaiFuPaiHangRank.Count));
	}

	private void OnRightAwardBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
		this.SetRightTabIndex(0);
	}

	private void OnRightConsumeBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
		this.SetRightTabIndex(1);
	}

	private void OnHelpBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
		HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(13002, new object[0]).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(13001, new object[0]), NGUIText.Alignment.Left, 0);
	}

	private void OnCloseBtnClick()
	{
		UIManager.CloseUI(UIInfo.KaiFuActivityUI, true, false, null, new object[0]);
		GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
		// Clearing the stored index to -1 makes GetFirstClickTypeTab fall through to its first-tab
		// default on the next open.
		GameManager.gameManager.PlayerDataPool.CurKaiFuPaiHangIndex = -1;
	}

	private void RankTipHide()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
		this.m_RankInfo.SetActive(false);
	}

	private void RankTipShow()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
		UIManager.ShowUI(UIInfo.KaiFuActivityTipUI, delegate(bool bSync, object[] vParam)
		{
			// Once the tip UI is shown, it receives the selected tab and the current rank list.
			CEventManager.Instance.FireEvent<int, List<SMDRankUnit>>(EEventType.Event_OpenKaiFuActivityTip, this.nIndex, this.vCurRank, null);
		}, new object[0]);
	}

	private UIScrollView m_AwardScrollView;

	private UIGrid m_AwardGrid;

	private GameObject m_AwardTag;

	private GameObject m_RightAwardBtn;

	private GameObject m_RightConsumeBtn;

	private GameObject m_RightAwardBtnRedPoint;

	private GameObject m_AwardPanel;

	private GameObject m_ConsumePanel;

	private UILabel m_TimeLabel;

	private UILabel m_MyInfoTips;

	private UILabel m_MyInfo;

	private UILabel m_MyRank;

	private UILabel m_RecommendTips;

	private UIGrid m_RecommendGrid;

	private GameObject m_TextList;

	private GameObject m_GetPathItem;

	private GameObject m_Info;

	private GameObject itemRoot01;

	private GameObject itemRoot02;

	private GameObject itemRoot03;

	/// <summary>
	/// Pool root for award tier entries, created in Awake when the prefab does not assign one.
	/// </summary>
	private GameObject itemRoot04;

	private UILabel m_ZheKouShopName;

	private GameObject m_ZheKouShopPanel;

	private Animator m_ZheKouAnimator;

	private UIScrollView m_RankScrollView;

	private UIGrid m_RankGrid;

	private GameObject m_RankInfo;

	private GameObject m_RankTag_1;

	private GameObject m_RankTag_2;

	private GameObject m_noRankDataShowGo;

	private UIGrid m_LeftTabGrid;

	private GameObject m_LeftTabPref;

	private UIScrollView m_ConsumeScrollView;

	private UIGrid m_ConsumeGrid;

	private GameObject m_ConsumeTag;

	private UIScrollView m_ShopScrollView;

	private UIGrid m_ShopGrid;

	private GameObject m_ShopItem;

	private UITexture renderTex;

	private GameObject m_TitleParent;

	private GameObject m_TitleEffectObj;

	private UISprite m_TitleFramesSpr;

	private UISprite m_TitleImageSpr;

	private GameObject m_HeadParent;

	private UILabel m_HeadDesc1;

	private UILabel m_HeadDesc2;

	private UISprite m_HeadPeiShi;

	private UISprite m_ChatPeiShi;

	private UILabel m_HeadVipLabel;

	private UILabel m_HeadPlayerName;

	private UILabel m_HeadLevelLabel;

	private UISprite m_HeadLevelBg;

	private UISprite m_headIcon;

	/// <summary>
	/// Recomputed on every Update from the server open date plus EndDays.
	/// </summary>
	public DateTime EndTime;

	/// <summary>
	/// Rank entries from the last server reply, in server order. Its positions are the ranks that
	/// MyRank refers to.
	/// </summary>
	private List<SMDRankUnit> vCurRank = new List<SMDRankUnit>();

	private string MyRankStr;

	private GameObject m_rankPanel;

	private BossFirstKillPanel m_bossFirstKillPanel;

	private GameObject m_bossFirstKillTag;

	private RechargeGiftPanel m_RechargeGiftPanel;

	private UIScrollView m_LeftTabScrollView;

	private FB_KaiFuPaiHang m_CurPaiHangConfig;

	private int m_RightTabIndex;

	/// <summary>
	/// The selected tab: 0 is boss first kill, 11 is recharge gift, and 1 to 10 are rankings. -1
	/// means none is selected yet.
	/// </summary>
	private int nIndex = -1;

	/// <summary>
	/// Zero-based position in vCurRank, or -1 when the player is not listed.
	/// </summary>
	private int MyRank = -1;

	/// <summary>
	/// Carries stage state between successive GetTagStage calls within one pass of
	/// InitRightAwardList.
	/// </summary>
	private int nTagStage = -1;

	/// <summary>
	/// ID of the tier that the first pass marked as reached, or 1000 after a rank reply when none
	/// has matched yet.
	/// </summary>
	private int CanOpenIndexId = -1;

	private bool m_FristEnter = true;

	private int m_FristRedIndex = -1;

	/// <summary>
	/// Seconds component last drawn by Update, used to skip unchanged redraws.
	/// </summary>
	private int m_lastSecond = -1;

	private List<ShopGoodsInfo> mListShopInfo;

	/// <summary>
	/// Renders the ShowModelType 1 preview for the camera whose texture renderTex displays.
	/// </summary>
	private Games.FakeObject.FakeObject fakeObj = new Games.FakeObject.FakeObject();

	/// <summary>
	/// The order matches the tab indexes, from 0 for boss kill to 11 for recharge.
	/// </summary>
	private enum EKaiFuPaiHang_Type
	{
		EType_BossKill,
		EType_Level,
		EType_StarSoul,
		EType_Diamonds,
		EType_Combat,
		EType_ShenShou,
		EType_Mount,
		EType_Wing,
		EType_ShenWen,
		EType_CombatPet,
		EType_Combat2,
		EType_Recharge,
		EType_Max
	}

	/// <summary>
	/// The implicit values 0 to 6 match the stage numbers that GetTagStage returns.
	/// </summary>
	private enum EKaiFuPaiHang_Stage
	{
		EType_NoOpen,
		EType_Opening,
		EType_CanOpen,
		EType_dacheng,
		EType_NodaCheng,
		EType_Opened,
		EType_End
	}
}
