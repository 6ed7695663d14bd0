/*
 * Drives a three-tab card event window: tab 0 hosts a lazily loaded FanPai sub-panel, tab 1 a
 * leaderboard with tiered reward tags, and tab 2 a lazily loaded JiBan sub-panel. Awake binds
 * widgets from the attribute list, then OnEnable registers event handlers and runs Init, which
 * sends CG_GetCardRank and picks the starting tab. Rank data handed to InitPanel fills vCurRank
 * and MyRank, which GetTagStage and ShowRank read, and then tags, red points and the tab layout
 * are refreshed. Update redraws the countdown to the rank activity's end whenever the remaining
 * second changes. The selected tab is kept in nIndex, which many methods read.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Text;
using Shark;
using UnityEngine;

public class CardRankUI : ComponentBase
{
	/// <summary>
	/// InitAttr must run first because Init, reached through OnEnable here, reads m_TypeList,
	/// m_Grid and the other bound widgets. The four item roots are created only when still null, so
	/// each grid keeps one root across refreshes. OnEnable is invoked directly so handlers are
	/// registered and Init runs as part of Awake.
	/// </summary>
	public override void Awake()
	{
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
		this.OnEnable();
		base.CreateUpdateTimer(UpdateTimerType.FRAME);
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent<SMDKaiFuPaiHangRankData>(EEventType.Event_UpdateCardRankData, new Action<SMDKaiFuPaiHangRankData>(this.InitPanel));
		CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_UpdateCardRankRedPoint, new Action<bool>(this.UpdateRedPoint));
		CEventManager.Instance.RegisterEvent(EEventType.Event_CardChangeTabToFanPai, new Action(this.ChangeTabToFanPaiTab));
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateKaiFuPaiHangRedPoint, new Action<int>(this.CloseRedPoint));
		this.Init();
	}

	/// <summary>
	/// Each removal builds a new delegate over the same instance method, which compares equal to
	/// the registered one, so the handlers are removed.
	/// </summary>
	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<SMDKaiFuPaiHangRankData>(EEventType.Event_UpdateCardRankData, new Action<SMDKaiFuPaiHangRankData>(this.InitPanel));
		CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_UpdateCardRankRedPoint, new Action<bool>(this.UpdateRedPoint));
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_CardChangeTabToFanPai, new Action(this.ChangeTabToFanPaiTab));
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateKaiFuPaiHangRedPoint, new Action<int>(this.CloseRedPoint));
	}

	/// <summary>
	/// Multiplying by 10000 converts milliseconds to DateTime ticks (100 ns each), so CurServerTime
	/// is read as milliseconds counted from DateTime's zero point, the same base the configured end
	/// time is compared against.
	/// </summary>
	public override void Update()
	{
		this.NowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
		if (this.NowTime < GameManager.gameManager.ServerCfg.CardRankActivityEndTime)
		{
			TimeSpan timeSpan = GameManager.gameManager.ServerCfg.CardRankActivityEndTime - this.NowTime;
			// The label is rebuilt only when the seconds component changes; LastSecond starts at
			// -1, so the first frame inside the window always draws.
			if (this.LastSecond != timeSpan.Seconds)
			{
				// Leading zero units are dropped: 1 day 2 h 3 min 4 s prints all four parts, while
				// 0 days 0 h 5 min 9 s prints only the minutes and seconds parts.
				if (timeSpan.Days != 0)
				{
					StringBuilder sb = MyStrBuilder.Get();
					sb.Append("[5FFFB9]");
					sb.Append(timeSpan.Days);
					sb.Append(Utils.Day);
					sb.Append(timeSpan.Hours);
					sb.Append(Utils.Hour);
					sb.Append(timeSpan.Minutes);
					sb.Append(Utils.Minute);
					sb.Append(timeSpan.Seconds);
					sb.Append(Utils.Second);
					string timeText = sb.ToString();
					MyStrBuilder.Recycle(sb);
					this.m_TimeLabel.text = timeText;
				}
				else if (timeSpan.Hours != 0)
				{
					StringBuilder sb = MyStrBuilder.Get();
					sb.Append("[5FFFB9]");
					sb.Append(timeSpan.Hours);
					sb.Append(Utils.Hour);
					sb.Append(timeSpan.Minutes);
					sb.Append(Utils.Minute);
					sb.Append(timeSpan.Seconds);
					sb.Append(Utils.Second);
					string timeText = sb.ToString();
					MyStrBuilder.Recycle(sb);
					this.m_TimeLabel.text = timeText;
				}
				else if (timeSpan.Minutes != 0)
				{
					StringBuilder sb = MyStrBuilder.Get();
					sb.Append("[5FFFB9]");
					sb.Append(timeSpan.Minutes);
					sb.Append(Utils.Minute);
					sb.Append(timeSpan.Seconds);
					sb.Append(Utils.Second);
					string timeText = sb.ToString();
					MyStrBuilder.Recycle(sb);
					this.m_TimeLabel.text = timeText;
				}
				else
				{
					StringBuilder sb = MyStrBuilder.Get();
					sb.Append("[5FFFB9]");
					sb.Append(timeSpan.Seconds);
					sb.Append(Utils.Second);
					string timeText = sb.ToString();
					MyStrBuilder.Recycle(sb);
					this.m_TimeLabel.text = timeText;
				}
				this.LastSecond = timeSpan.Seconds;
				return;
			}
		}
		else
		{
			// Once the end time has passed, the countdown label is hidden and the fixed dictionary
			// text replaces the left-time caption on every frame.
			if (this.m_TimeLabel.gameObject.activeSelf)
			{
				this.m_TimeLabel.gameObject.SetActive(false);
			}
			this.m_LeftTimeLabel.text = StrDictionary.GetClientDictionaryString(170308);
			if (this.m_CardRankJiBanPanel != null)
			{
				this.m_CardRankJiBanPanel.DisableUnLockCountLabel();
			}
		}
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		// OnDisable is called here so the event handlers are removed even when the object is
		// destroyed directly.
		this.OnDisable();
		this.m_FristRedIndex = -1;
		this.m_FristEnter = false;
	}

	private void InitAttr()
	{
		// Widgets are bound by fixed positions in the attribute lists, so the prefab's list order
		// must match these indexes exactly.
		AttributeList attrList = base.GetAttrList();
		List<GameObject> lstGameObj = attrList.m_lstGameObj;
		List<UILabel> lstLabel = attrList.m_lstLabel;
		this.m_ScrollView = lstGameObj[0].GetComponent<UIScrollView>();
		this.m_Grid = lstGameObj[1].GetComponent<UIGrid>();
		this.m_Tag = lstGameObj[2];
		this.m_RecommendGrid = lstGameObj[3].GetComponent<UIGrid>();
		this.m_GetPathItem = lstGameObj[4];
		this.m_RankScrollView = lstGameObj[5].GetComponent<UIScrollView>();
		this.m_RankGrid = lstGameObj[6].GetComponent<UIGrid>();
		this.m_noRankDataShowGo = lstGameObj[10];
		this.m_Info = lstGameObj[11];
		this.m_rankPanel = lstGameObj[12];
		this.m_NewIcon = lstGameObj[13];
		this.m_MainPanelRoot = lstGameObj[14];
		this.m_ContentBg1 = lstGameObj[15];
		this.m_ContentBg2 = lstGameObj[16];
		this.m_RighFenGe = lstGameObj[17];
		this.m_FanPaiBg = lstGameObj[18];
		this.m_TimeInfo = lstGameObj[19];
		this.m_TimeLabel = lstLabel[0];
		this.m_LeftTimeLabel = lstLabel[1];
		this.m_MyInfo = lstLabel[2];
		this.m_MyRank = lstLabel[3];
		this.m_RecommendTips = lstLabel[4];
		List<UIButton> lstUIButton = attrList.m_lstUIButton;
		lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.CloseRank)));
		lstUIButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickClose)));
		lstUIButton[2].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickHelp)));
		lstUIButton[3].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.ShowRank)));
		// The objects at positions 7, 8 and 9 are passed to OnClickTag, which parses their names
		// as the tab index, so those names must be integers.
		lstUIButton[4].onClick.Add(new EventDelegate(new EventDelegate.CallbackWithGO(this.OnClickTag), lstGameObj[7]));
		lstUIButton[5].onClick.Add(new EventDelegate(new EventDelegate.CallbackWithGO(this.OnClickTag), lstGameObj[8]));
		lstUIButton[6].onClick.Add(new EventDelegate(new EventDelegate.CallbackWithGO(this.OnClickTag), lstGameObj[9]));
		this.m_FanPaiTabBtn = lstGameObj[9];
		this.m_TypeList = base.transform.Find("TagList").gameObject;
		this.m_TextList = base.transform.Find("MainPanel/RankPanel/TextureList").gameObject;
		this.m_RankInfo = base.transform.Find("MainPanel/RankPanel/RankInfo").gameObject;
		this.m_RankTag_1 = base.transform.Find("MainPanel/RankPanel/RankInfo/RankTag_1").gameObject;
		this.m_RankTag_2 = base.transform.Find("MainPanel/RankPanel/RankInfo/RankTag_2").gameObject;
		this.m_SpriteList = base.transform.Find("MainPanel/RankPanel/RecommendInfo/Grid").gameObject;
		UIManager.SetLabel(this.m_LeftTimeLabel, StrDictionary.GetClientDictionaryString(171017));
	}

	/// <summary>
	/// Order matters: the parameterless UpdateTagList hides finished tabs before
	/// UpdateRedPoint(true) checks tab visibility. A cached UI index then overrides any tab the
	/// red-point pass picked, and 1 is the fallback when nIndex is still -1. When UpdateRedPoint
	/// runs here, IsCanGetRankReward still holds its value from the last UpdateTagList(int) run,
	/// false on first open.
	/// </summary>
	public void Init()
	{
		this.UpdateTagList();
		CG_GetCardRank protocol = new CG_GetCardRank();
		NetworkSystem.Instance.SendMessage(protocol);
		this.UpdateRedPoint(true);
		if (UIManager.GetCacheUIInfo() != -1)
		{
			this.nIndex = UIManager.GetCacheUIInfo();
		}
		if (this.nIndex == -1)
		{
			this.nIndex = 1;
		}
		this.UpdateTagList(-1);
		this.UpdateRightList();
		this.UpdateRecommend();
	}

	/// <summary>
	/// C# overload resolution picks this parameterless method for a call with no arguments, not
	/// UpdateTagList(int Stage = -1), so the two calls in Init do different work.
	/// </summary>
	private void UpdateTagList()
	{
		for (int i = 0; i < 3; i++)
		{
			// A tab is hidden only when its state is 6, i.e. its activity has fully ended; the tab
			// child must be named by its index.
			bool isActivityOver = this.GetActivityState(i) == 6;
			this.m_TypeList.transform.Find(i.ToString()).gameObject.SetActive(!isActivityOver);
		}
	}

	/// <summary>
	/// Returns 6 when the activity is over, 1 while it is running, 2 for index 1 between
	/// CardRankActivityEndTime and CardRankActivityContinueTime, and 0 otherwise, including before
	/// the start and for any other index. Indexes 0 and 2 use the same JiBan window. Example for
	/// index 1: a time after EndTime but before ContinueTime skips the first two checks and returns
	/// 2.
	/// </summary>
	public int GetActivityState(int index)
	{
		this.NowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
		switch (index)
		{
		case 0:
			if (this.NowTime >= GameManager.gameManager.ServerCfg.CardJiBanActivityEndTime)
			{
				return 6;
			}
			if (this.NowTime >= GameManager.gameManager.ServerCfg.CardJiBanActivityStartTime && this.NowTime < GameManager.gameManager.ServerCfg.CardJiBanActivityEndTime)
			{
				return 1;
			}
			return 0;
		case 1:
			if (this.NowTime >= GameManager.gameManager.ServerCfg.CardRankActivityContinueTime)
			{
				return 6;
			}
			if (this.NowTime >= GameManager.gameManager.ServerCfg.CardRankActivityStartTime && this.NowTime < GameManager.gameManager.ServerCfg.CardRankActivityEndTime)
			{
				return 1;
			}
			if (this.NowTime >= GameManager.gameManager.ServerCfg.CardRankActivityEndTime && this.NowTime < GameManager.gameManager.ServerCfg.CardRankActivityContinueTime)
			{
				return 2;
			}
			return 0;
		case 2:
			if (this.NowTime >= GameManager.gameManager.ServerCfg.CardJiBanActivityEndTime)
			{
				return 6;
			}
			if (this.NowTime >= GameManager.gameManager.ServerCfg.CardJiBanActivityStartTime && this.NowTime < GameManager.gameManager.ServerCfg.CardJiBanActivityEndTime)
			{
				return 1;
			}
			return 0;
		default:
			return 0;
		}
	}

	/// <summary>
	/// Outside the rank phase the result is fixed: 4 before the activity starts and -1 while it
	/// runs or after ContinueTime. In phase 2 the tier comes from vTab.ID % 10 and the player's
	/// score from vCurRank[MyRank].IntParam1, so MyRank must index the current vCurRank. The shared
	/// flag allows only one claimable result (2, or 5 when CardRankStatu is 1) per pass: the first
	/// tab that qualifies clears it, and later tabs get 3 when their goal is met or 4 when it is
	/// not.
	/// </summary>
	public int GetTagStage(FB_CardRankRewardBase vTab, bool IsUpdateIndex = true)
	{
		int activityState = this.GetActivityState(1);
		int result = -1;
		if (activityState == 0)
		{
			return 4;
		}
		if (activityState == 2)
		{
			if (this.MyRank == -1)
			{
				return 4;
			}
			long intParam = this.vCurRank[this.MyRank].IntParam1;
			// Tier ranges by zero-based MyRank: case 0 needs 0, case 1 needs 1 to 4, case 2 needs
			// 5 to 19, case 3 has no rank bound, and case 4 compares goal index 1 instead of 0.
			// Example: MyRank 2 with score 500 and a tab ID ending in 1 whose goal is 300 gives 2
			// if flag is still set.
			switch (vTab.ID % 10)
			{
			case 0:
				if (this.flag)
				{
					if (this.MyRank == 0 && (long)vTab.GetGoalList(0) <= intParam)
					{
						if (GameManager.gameManager.PlayerDataPool.CardGameData.CardRankStatu == 1)
						{
							result = 5;
						}
						else
						{
							result = 2;
						}
						this.flag = false;
					}
					else
					{
						result = 4;
					}
				}
				else if (this.MyRank > 0)
				{
					result = 4;
				}
				break;
			case 1:
				if (this.flag)
				{
					if (this.MyRank >= 1 && this.MyRank < 5 && (long)vTab.GetGoalList(0) <= intParam)
					{
						if (GameManager.gameManager.PlayerDataPool.CardGameData.CardRankStatu == 1)
						{
							result = 5;
						}
						else
						{
							result = 2;
						}
						this.flag = false;
					}
					else
					{
						result = 4;
					}
				}
				else if (this.MyRank >= 5 || (long)vTab.GetGoalList(0) > intParam)
				{
					result = 4;
				}
				else
				{
					result = 3;
				}
				break;
			case 2:
				if (this.flag)
				{
					if (this.MyRank >= 5 && this.MyRank < 20 && (long)vTab.GetGoalList(0) <= intParam)
					{
						if (GameManager.gameManager.PlayerDataPool.CardGameData.CardRankStatu == 1)
						{
							result = 5;
						}
						else
						{
							result = 2;
						}
						this.flag = false;
					}
					else
					{
						result = 4;
					}
				}
				else if (this.MyRank >= 20 || (long)vTab.GetGoalList(0) > intParam)
				{
					result = 4;
				}
				else
				{
					result = 3;
				}
				break;
			case 3:
				if (this.flag)
				{
					if ((long)vTab.GetGoalList(0) <= intParam)
					{
						if (GameManager.gameManager.PlayerDataPool.CardGameData.CardRankStatu == 1)
						{
							result = 5;
						}
						else
						{
							result = 2;
						}
						this.flag = false;
					}
					else
					{
						result = 4;
					}
				}
				else if ((long)vTab.GetGoalList(0) > intParam)
				{
					result = 4;
				}
				else
				{
					result = 3;
				}
				break;
			case 4:
				if (this.flag)
				{
					if ((long)vTab.GetGoalList(1) <= intParam)
					{
						if (GameManager.gameManager.PlayerDataPool.CardGameData.CardRankStatu == 1)
						{
							result = 5;
						}
						else
						{
							result = 2;
						}
						this.flag = false;
					}
					else
					{
						result = 4;
					}
				}
				else
				{
					result = 3;
				}
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// The Stage argument is not read. The first loop finds the tab that scores 2 and moves it to
	/// the front of the list. Because a 2 clears flag, at most one tab per pass scores 2, so a
	/// single variable is enough. The first loop runs with whatever flag the previous pass left;
	/// flag is reset before the second loop so the displayed stages come from a fresh pass in list
	/// order.
	/// </summary>
	public void UpdateTagList(int Stage = -1)
	{
		this.IsCanGetRankReward = false;
		NGUITools.HideChildren(this.m_Grid, this.itemRoot04, 0);
		List<FB_CardRankRewardBase> rewardTabs = new List<FB_CardRankRewardBase>();
		FB_CardRankRewardBase claimableReward = null;
		FB_KaiFuPaiHang rankConfig = FB_KaiFuPaiHangProvider.Instance.GetDataById(11);
		// Without rank config 11 the tag grid is left empty and IsCanGetRankReward stays false.
		if (rankConfig == null)
		{
			return;
		}
		for (int i = 0; i < rankConfig.TypeListLength; i++)
		{
			// Entries of -1 in the type list are empty slots and are skipped.
			if (rankConfig.GetTypeList(i) != -1)
			{
				FB_CardRankRewardBase rewardBase = FB_CardRankRewardBaseProvider.Instance.GetDataById(rankConfig.GetTypeList(i));
				if (this.GetTagStage(rewardBase, false) == 2)
				{
					claimableReward = rewardBase;
				}
				else
				{
					rewardTabs.Add(rewardBase);
				}
			}
		}
		if (claimableReward != null)
		{
			rewardTabs.Insert(0, claimableReward);
		}
		this.flag = true;
		for (int j = 0; j < rewardTabs.Count; j++)
		{
			FB_CardRankRewardBase rewardTab = rewardTabs[j];
			int tagStage = this.GetTagStage(rewardTab, false);
			// IsCanGetRankReward drives tab 1's red point in UpdateRedPoint, so this method must
			// run before it when the rank data changes.
			if (tagStage == 2)
			{
				this.IsCanGetRankReward = true;
			}
			GameObject child = NGUITools.GetChild(this.m_Grid.gameObject, this.itemRoot04, this.m_Tag);
			this.CheckAndAddComp<CardRankActivityTag>(child, true, null).Init(rewardTab, tagStage);
		}
		this.m_Grid.Reposition();
		this.m_ScrollView.ResetPosition();
	}

	/// <summary>
	/// Tab children are looked up by the names "0", "1", "2"…, so childCount must match that
	/// naming. The selected tab gets its ActiveBg shown and Bg hidden. Each branch then shows the
	/// widgets for that tab and hides the other sub-panel. The FanPai panel is switched off with
	/// ResetPosition(false) wherever the JiBan panel is deactivated. The null checks cover
	/// sub-panels still loading asynchronously.
	/// </summary>
	public void UpdateRightList()
	{
		for (int i = 0; i < this.m_TypeList.transform.childCount; i++)
		{
			this.m_TypeList.transform.Find(i + "/ActiveBg").gameObject.SetActive(false);
			this.m_TypeList.transform.Find(i + "/Bg").gameObject.SetActive(true);
		}
		this.m_TypeList.transform.Find(this.nIndex + "/ActiveBg").gameObject.SetActive(true);
		this.m_TypeList.transform.Find(this.nIndex + "/Bg").gameObject.SetActive(false);
		switch (this.nIndex)
		{
		case 0:
			this.m_TextList.SetActive(false);
			this.m_rankPanel.SetActive(false);
			this.m_ContentBg1.SetActive(false);
			this.m_RighFenGe.SetActive(false);
			this.m_ContentBg2.SetActive(false);
			this.m_FanPaiBg.SetActive(true);
			this.m_TimeInfo.SetActive(true);
			if (this.m_CardRankJiBanPanel != null)
			{
				this.m_CardRankJiBanPanel.gameObject.SetActive(false);
			}
			this.ShowFanPaiPanel();
			break;
		case 1:
			this.m_rankPanel.SetActive(true);
			this.m_TextList.SetActive(true);
			this.m_ContentBg1.SetActive(true);
			this.m_ContentBg2.SetActive(false);
			this.m_RighFenGe.SetActive(true);
			this.m_FanPaiBg.SetActive(false);
			this.m_TimeInfo.SetActive(false);
			if (this.m_CardRankJiBanPanel != null)
			{
				this.m_CardRankJiBanPanel.gameObject.SetActive(false);
			}
			if (this.m_CardRankFanPaiPanel != null)
			{
				this.m_CardRankFanPaiPanel.ResetPosition(false);
			}
			this.m_rankPanel.SetActive(true);
			break;
		case 2:
			this.m_rankPanel.SetActive(false);
			this.m_TextList.SetActive(false);
			this.m_ContentBg1.SetActive(false);
			this.m_ContentBg2.SetActive(true);
			this.m_FanPaiBg.SetActive(false);
			this.m_RighFenGe.SetActive(false);
			this.m_TimeInfo.SetActive(false);
			if (this.m_CardRankFanPaiPanel != null)
			{
				this.m_CardRankFanPaiPanel.ResetPosition(false);
			}
			this.ShowJiabanPanel();
			break;
		}
	}

	/// <summary>
	/// All three red points are cleared, then turned on again independently. When isInit is set and
	/// nIndex is still -1, the first matching tab becomes the start tab. Tab 1 is checked first,
	/// then 2, then 0, and later checks require -1, so earlier choices win. Tab 2's point lights
	/// when any JiBan has level 0 and every listed card (ignoring -1 slots) has a nonzero level, or
	/// when an activation reward not yet taken needs no more than the count of JiBans with a
	/// nonzero level.
	/// </summary>
	public void UpdateRedPoint(bool isInit = false)
	{
		for (int i = 0; i < 3; i++)
		{
			this.m_TypeList.transform.Find(i + "/RedPoint").gameObject.SetActive(false);
		}
		this.m_TypeList.transform.Find(1 + "/RedPoint").gameObject.SetActive(this.IsCanGetRankReward);
		if ((this.nIndex == -1 && this.IsCanGetRankReward) && isInit)
		{
			this.nIndex = 1;
		}
		int activatedJiBanCount = 0;
		for (int j = 0; j < this.JiBanBases.Count; j++)
		{
			if (GameManager.gameManager.PlayerDataPool.CardGameData.GetJiBanLevel(this.JiBanBases[j].ID) == 0)
			{
				bool isAllCardsOwned = true;
				for (int k = 0; k < this.JiBanBases[j].CardIDListLength; k++)
				{
					if (this.JiBanBases[j].GetCardIDList(k) != -1 && GameManager.gameManager.PlayerDataPool.CardGameData.GetCardLevel(this.JiBanBases[j].GetCardIDList(k)) == 0)
					{
						isAllCardsOwned = false;
					}
				}
				if (isAllCardsOwned)
				{
					if ((this.nIndex == -1 && this.m_TypeList.transform.Find(2.ToString()).gameObject.activeSelf) && isInit)
					{
						this.nIndex = 2;
					}
					this.m_TypeList.transform.Find(2 + "/RedPoint").gameObject.SetActive(true);
				}
			}
			else
			{
				activatedJiBanCount++;
			}
		}
		// A new List built from the collection holds its own copy of the taken reward ids, so
		// Contains checks a snapshot.
		List<int> gotRewardIds = new List<int>(GameManager.gameManager.PlayerDataPool.CardGameData.m_AlreadyGetRewardList);
		List<FB_CardJiBanActivateReward> listData = FB_CardJiBanActivateRewardProvider.Instance.ListData;
		for (int i2 = 0; i2 < listData.Count; i2++)
		{
			if (!gotRewardIds.Contains(listData[i2].Id) && activatedJiBanCount >= listData[i2].ActivateLimitNum)
			{
				if ((this.nIndex == -1 && this.m_TypeList.transform.Find(2.ToString()).gameObject.activeSelf) && isInit)
				{
					this.nIndex = 2;
				}
				this.m_TypeList.transform.Find(2 + "/RedPoint").gameObject.SetActive(true);
			}
		}
		// Only the last three decimal digits of mission value 306 are compared: 2345 % 1000 gives
		// 345.
		int flopProgress = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)306) % 1000;
		this.curAlreadyOpenCardList = GameManager.gameManager.PlayerDataPool.CardGameData.m_CardFlopRewardIdList;
		for (int l = 0; l < this.cardFlopBases.Count; l++)
		{
			// curAlreadyOpenCardList is indexed in step with cardFlopBases, so it needs at least
			// as many entries; a 0 entry marks a slot that has reached its limit but is not yet
			// opened.
			if (flopProgress >= this.cardFlopBases[l].ActiveLimit && this.curAlreadyOpenCardList[l] == 0)
			{
				if ((this.nIndex == -1 && this.m_TypeList.transform.Find(0.ToString()).gameObject.activeSelf) && isInit)
				{
					this.nIndex = 0;
				}
				this.m_TypeList.transform.Find(0 + "/RedPoint").gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// For any nIndex other than 0, 1 or 2, the help box opens with empty title and text.
	/// </summary>
	public void OnClickHelp()
	{
		string titleText = "";
		string msg = "";
		switch (this.nIndex)
		{
		case 0:
			titleText = StrDictionary.GetClientDictionaryString(170304);
			msg = StrDictionary.GetClientDictionaryString(170305);
			break;
		case 1:
			titleText = StrDictionary.GetClientDictionaryString(170302);
			msg = StrDictionary.GetClientDictionaryString(170303);
			break;
		case 2:
			titleText = StrDictionary.GetClientDictionaryString(170306);
			msg = StrDictionary.GetClientDictionaryString(170307);
			break;
		}
		GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
		HelpTipsUI.OpenWaitBox(msg, titleText, NGUIText.Alignment.Left, 0);
	}

	public void CloseRank()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
		this.m_RankInfo.SetActive(false);
	}

	/// <summary>
	/// Resetting CurKaiFuPaiHangIndex to -1 clears the index stored in the shared player data pool
	/// when the window is closed.
	/// </summary>
	public void OnClickClose()
	{
		UIManager.CloseUI(516, true, false, null, new object[0]);
		GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
		GameManager.gameManager.PlayerDataPool.CurKaiFuPaiHangIndex = -1;
	}

	public void CloseRedPoint(int nCurIndex)
	{
	}

	/// <summary>
	/// int.Parse throws FormatException if the clicked object's name is not an integer. Tab 1
	/// reuses the rank data cached in PlayerDataPool instead of requesting it again. InitPanel
	/// already calls UpdateRightList, so tab 1 refreshes its layout twice.
	/// </summary>
	public void OnClickTag(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		this.nIndex = int.Parse(go.name);
		switch (this.nIndex)
		{
		case 0:
			this.ShowFanPaiPanel();
			break;
		case 1:
			this.InitPanel(GameManager.gameManager.PlayerDataPool.GetCardRank());
			break;
		case 2:
			this.ShowJiabanPanel();
			break;
		}
		this.UpdateRightList();
	}

	/// <summary>
	/// MyRank must be recomputed from the new list before UpdateTagList, because GetTagStage
	/// indexes vCurRank with it. UpdateRedPoint follows so tab 1's point reflects the
	/// IsCanGetRankReward just computed.
	/// </summary>
	public void InitPanel(SMDKaiFuPaiHangRankData vRank)
	{
		this.ProcessInit(base.gameObject);
		this.vCurRank.Clear();
		this.vCurRank.AddRange(vRank.RankList);
		this.MyRank = this.GetMyRank();
		this.UpdateRankInfo();
		this.UpdateTagList(-1);
		this.UpdateRedPoint(false);
		this.UpdateRightList();
	}

	/// <summary>
	/// Linear search by GUID; the result is the zero-based list position, or -1 when the main
	/// player is not in the list.
	/// </summary>
	public int GetMyRank()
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

	/// <summary>
	/// The rank text shows MyRank + 1, so position 0 reads as 1; positions of 50 and above and -1
	/// use fixed dictionary texts instead. m_MyInfo is rewritten only on tab 1. MyRankStr copies
	/// the label either way and is what ShowRank displays.
	/// </summary>
	public void UpdateRankInfo()
	{
		if (this.MyRank == -1)
		{
			this.m_MyRank.text = StrDictionary.GetClientDictionaryString(1669184);
		}
		else if (this.MyRank >= 50)
		{
			this.m_MyRank.text = StrDictionary.GetClientDictionaryString(1669185);
		}
		else
		{
			this.m_MyRank.text = StrDictionary.GetClientDictionaryString(1669186, new object[]
			{
				this.MyRank + 1
			});
		}
		if (this.nIndex == 1)
		{
			if (this.MyRank == -1)
			{
				this.m_MyInfo.text = StrDictionary.GetClientDictionaryString(1669184);
			}
			else
			{
				this.m_MyInfo.text = this.vCurRank[this.MyRank].IntParam1.ToString();
			}
		}
		this.MyRankStr = this.m_MyInfo.text;
		this.m_Info.SetActive(true);
	}

	public void UpdateRecommend()
	{
		// Rank config 7 supplies the recommend list; if it is missing, the recommend section is
		// left unchanged.
		FB_KaiFuPaiHang rankConfig = FB_KaiFuPaiHangProvider.Instance.GetDataById(7);
		if (rankConfig != null)
		{
			NGUITools.HideChildren(this.m_RecommendGrid, this.itemRoot01, 0);
			this.m_RecommendTips.text = rankConfig.RecommendName;
			// Sprite slots are named "1" to "4" and pair with recommend positions 0 to 3; each is
			// hidden first and shown again only for a valid entry.
			for (int i = 1; i <= 4; i++)
			{
				this.m_SpriteList.transform.Find(i.ToString()).gameObject.SetActive(false);
			}
			for (int j = 0; j < rankConfig.RecommendListLength; j++)
			{
				if (rankConfig.GetRecommendList(j) >= 0)
				{
					FB_GetPathBase pathBase = FB_GetPathBaseProvider.Instance.GetDataById(rankConfig.GetRecommendList(j));
					// A missing path entry stops the loop and returns before
					// m_RecommendGrid.Reposition, so entries already added keep their old layout.
					if (pathBase == null)
					{
						return;
					}
					this.m_SpriteList.transform.Find((j + 1).ToString()).gameObject.SetActive(true);
					GameObject child = NGUITools.GetChild(this.m_RecommendGrid.gameObject, this.itemRoot01, this.m_GetPathItem);
					this.CheckAndAddComp<GetPathItem>(child, true, null).InitItem(pathBase, rankConfig.ItemId, 0, true, false, false, "");
				}
			}
			this.m_RecommendGrid.Reposition();
		}
	}

	/// <summary>
	/// Every existing row first has its medals and backgrounds hidden. Rows named "itemRoot02" are
	/// handed back through itemRoot02 and all others through itemRoot03. Rows are then rebuilt from
	/// vCurRank in order.
	/// </summary>
	public void ShowRank()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
		List<Transform> childList = this.m_RankGrid.GetChildList();
		for (int i = 0; i < childList.Count; i++)
		{
			childList[i].Find("Num1").gameObject.SetActive(false);
			childList[i].Find("Num2").gameObject.SetActive(false);
			childList[i].Find("Num3").gameObject.SetActive(false);
			childList[i].Find("BG1").gameObject.SetActive(false);
			childList[i].Find("BG2").gameObject.SetActive(false);
			if (childList[i].name == "itemRoot02")
			{
				NGUITools.HideChild(this.itemRoot02, childList[i].gameObject);
			}
			else
			{
				NGUITools.HideChild(this.itemRoot03, childList[i].gameObject);
			}
		}
		if (this.vCurRank.Count > 0)
		{
			this.m_noRankDataShowGo.SetActive(false);
		}
		else
		{
			this.m_noRankDataShowGo.SetActive(true);
		}
		// When the last entry of the list is the main player, that entry gets no row in the list.
		int selfRowCount = 0;
		if (this.vCurRank.Count != 0 && this.vCurRank[this.vCurRank.Count - 1].Guid == Singleton<ObjManager>.Instance.MainPlayer.GUID)
		{
			selfRowCount = 1;
		}
		for (int j = 0; j < this.vCurRank.Count - selfRowCount; j++)
		{
			GameObject child = NGUITools.GetChild(this.m_RankGrid.gameObject, this.itemRoot03, this.m_RankTag_1);
			UILabel idLabel = child.transform.Find("Id").GetComponent<UILabel>();
			int rankNo = j + 1;
			idLabel.text = rankNo.ToString();
			child.transform.Find("Name").GetComponent<UILabel>().text = this.vCurRank[j].StrParam1;
			// Ranks 1 to 3 show the medal sprites Num1 to Num3; lower rows alternate backgrounds
			// by j, so rank 4 (j = 3) gets BG1 and rank 5 (j = 4) gets BG2.
			if (j + 1 == 1)
			{
				child.transform.Find("Num1").gameObject.SetActive(true);
			}
			else if (j + 1 == 2)
			{
				child.transform.Find("Num2").gameObject.SetActive(true);
			}
			else if (j + 1 == 3)
			{
				child.transform.Find("Num3").gameObject.SetActive(true);
			}
			else if (j % 2 == 1)
			{
				child.transform.Find("BG1").gameObject.SetActive(true);
			}
			else
			{
				child.transform.Find("BG2").gameObject.SetActive(true);
			}
			if (this.nIndex == 1)
			{
				UILabel lvlLabel = child.transform.Find("Lvl").GetComponent<UILabel>();
				int i = this.vCurRank[j].IntParam1;
				lvlLabel.text = i.ToString();
			}
			child.SetActive(true);
		}
		this.m_RankInfo.transform.Find("1").gameObject.SetActive(true);
		this.m_RankInfo.transform.Find("2").gameObject.SetActive(false);
		if (this.nIndex == 1)
		{
			this.m_RankInfo.transform.Find("1/Lvl").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(171015);
		}
		this.m_RankInfo.transform.Find("MyRank/1/Num1").gameObject.SetActive(false);
		this.m_RankInfo.transform.Find("MyRank/1/Num2").gameObject.SetActive(false);
		this.m_RankInfo.transform.Find("MyRank/1/Num3").gameObject.SetActive(false);
		this.m_RankInfo.transform.Find("MyRank/2/Num1").gameObject.SetActive(false);
		this.m_RankInfo.transform.Find("MyRank/2/Num2").gameObject.SetActive(false);
		this.m_RankInfo.transform.Find("MyRank/2/Num3").gameObject.SetActive(false);
		// Both branches show MyRank/1 and hide MyRank/2. Unranked players and positions of 50 or
		// more get a fixed caption; otherwise the caption is the one-based rank, plus a medal for
		// the top three.
		if (this.MyRank == -1 || this.MyRank >= 50)
		{
			this.m_RankInfo.transform.Find("MyRank/1").gameObject.SetActive(true);
			this.m_RankInfo.transform.Find("MyRank/2").gameObject.SetActive(false);
			this.m_RankInfo.transform.Find("MyRank/1/Label1").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662375);
			this.m_RankInfo.transform.Find("MyRank/1/Name").GetComponent<UILabel>().text = Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.RoleName;
			this.m_RankInfo.transform.Find("MyRank/1/Rank").GetComponent<UILabel>().text = this.MyRankStr;
		}
		else
		{
			this.m_RankInfo.transform.Find("MyRank/1").gameObject.SetActive(true);
			this.m_RankInfo.transform.Find("MyRank/2").gameObject.SetActive(false);
			if (this.MyRank < 3)
			{
				this.m_RankInfo.transform.Find("MyRank/1/Num" + (this.MyRank + 1)).gameObject.SetActive(true);
			}
			UILabel myRankLabel = this.m_RankInfo.transform.Find("MyRank/1/Label1").GetComponent<UILabel>();
			int i = this.MyRank + 1;
			myRankLabel.text = i.ToString();
			this.m_RankInfo.transform.Find("MyRank/1/Name").GetComponent<UILabel>().text = Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.RoleName;
			this.m_RankInfo.transform.Find("MyRank/1/Rank").GetComponent<UILabel>().text = this.MyRankStr;
		}
		this.m_RankInfo.SetActive(true);
		this.m_RankGrid.Reposition();
		this.m_RankScrollView.ResetPosition();
	}

	/// <summary>
	/// The JiBan sub-panel is created on first use through an asynchronous load; later calls only
	/// reactivate it.
	/// </summary>
	private void ShowJiabanPanel()
	{
		if (this.m_CardRankJiBanPanel == null)
		{
			UIManager.LoadUISubPanel(6001, new UILoadTask.OnLoadUIItemDelegate(this.OnLoadJiBanOverBackCall), null);
			return;
		}
		this.m_CardRankJiBanPanel.gameObject.SetActive(true);
	}

	/// <summary>
	/// The guard recycles a duplicate load, for example when two clicks start loads before the
	/// first one completes, and also recycles when the main root is gone, since a destroyed Unity
	/// object compares equal to null. If the user switched away from tab 2 while loading, the panel
	/// is attached but hidden.
	/// </summary>
	private void OnLoadJiBanOverBackCall(GameObject resItem, object param1)
	{
		if (this.m_AlreadyLoadPanel.Contains(6001) || this.m_MainPanelRoot == null)
		{
			GameManager.gameManager.ABManager.Recycle(resItem);
			return;
		}
		this.m_AlreadyLoadPanel.Add(6001);
		this.m_JiBanPanel = resItem;
		Transform panelTr = this.m_JiBanPanel.transform;
		panelTr.parent = this.m_MainPanelRoot.transform;
		panelTr.localPosition = Vector3.zero;
		panelTr.localScale = Vector3.one;
		panelTr.localRotation = Quaternion.identity;
		this.m_JiBanPanel.SetActive(true);
		this.m_CardRankJiBanPanel = this.CheckAndAddComp<CardRankJiBanPanel>(this.m_JiBanPanel, true, null);
		if (this.nIndex != 2)
		{
			this.m_CardRankJiBanPanel.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Like the JiBan panel, the FanPai panel is loaded once; once loaded, ResetPosition(true) is
	/// the call used to show it.
	/// </summary>
	private void ShowFanPaiPanel()
	{
		if (this.m_CardRankFanPaiPanel == null)
		{
			UIManager.LoadUISubPanel(6002, new UILoadTask.OnLoadUIItemDelegate(this.OnLoadFanPaiOverBackCall), null);
			return;
		}
		this.m_CardRankFanPaiPanel.ResetPosition(true);
	}

	/// <summary>
	/// Handles Event_CardChangeTabToFanPai by running the same path as a click on the tab object
	/// bound at position 9.
	/// </summary>
	private void ChangeTabToFanPaiTab()
	{
		this.OnClickTag(this.m_FanPaiTabBtn);
	}

	/// <summary>
	/// Same duplicate and destroyed-root guard as the JiBan callback, but the panel sits at a fixed
	/// offset of (100, 15, 0) inside the main root. If the user switched away from tab 0 while
	/// loading, it is switched off with ResetPosition(false).
	/// </summary>
	private void OnLoadFanPaiOverBackCall(GameObject resItem, object param1)
	{
		if (this.m_AlreadyLoadPanel.Contains(6002) || this.m_MainPanelRoot == null)
		{
			GameManager.gameManager.ABManager.Recycle(resItem);
			return;
		}
		this.m_AlreadyLoadPanel.Add(6002);
		this.m_FanPaiPanel = resItem;
		Transform panelTr = this.m_FanPaiPanel.transform;
		panelTr.parent = this.m_MainPanelRoot.transform;
		panelTr.localPosition = new Vector3(100f, 15f, 0f);
		panelTr.localScale = Vector3.one;
		panelTr.localRotation = Quaternion.identity;
		this.m_FanPaiPanel.SetActive(true);
		this.m_CardRankFanPaiPanel = this.CheckAndAddComp<CardRankFanPaiPanel>(this.m_FanPaiPanel, true, null);
		if (this.nIndex != 0)
		{
			this.m_CardRankFanPaiPanel.ResetPosition(false);
		}
	}

	/// <summary>
	/// While true, the next tab in a GetTagStage pass that qualifies becomes the claimable one;
	/// reset to true by UpdateTagList(int) before its display pass.
	/// </summary>
	private bool flag = true;

	private UIScrollView m_ScrollView;

	private UIGrid m_Grid;

	private GameObject m_Tag;

	private UILabel m_TimeLabel;

	private UILabel m_LeftTimeLabel;

	private UILabel m_MyInfoTips;

	private UILabel m_MyInfo;

	private UILabel m_MyRank;

	private GameObject m_TypeList;

	private UILabel m_RecommendTips;

	private UIGrid m_RecommendGrid;

	private GameObject m_TextList;

	private GameObject m_GetPathItem;

	private GameObject m_Info;

	private GameObject m_RankInfo;

	private UIScrollView m_RankScrollView;

	private UIGrid m_RankGrid;

	private GameObject m_RankTag_1;

	private GameObject m_RankTag_2;

	private GameObject m_SpriteList;

	/// <summary>
	/// Selected tab: 0 FanPai, 1 rank, 2 JiBan; -1 means none chosen yet.
	/// </summary>
	private int nIndex = -1;

	/// <summary>
	/// Zero-based position of the main player in vCurRank, or -1 when absent; set by InitPanel.
	/// </summary>
	private int MyRank = -1;

	private int nTagStage = -1;

	private int CanOpenIndexId = -1;

	/// <summary>
	/// Seconds component last drawn by Update, so the label is rebuilt once per second instead of
	/// every frame.
	/// </summary>
	private int LastSecond = -1;

	/// <summary>
	/// True when the last UpdateTagList(int) pass produced a claimable rank tag; read by
	/// UpdateRedPoint for tab 1.
	/// </summary>
	private bool IsCanGetRankReward;

	public DateTime NowTime;

	/// <summary>
	/// Leaderboard entries from the last InitPanel call, in rank order; GetMyRank, GetTagStage and
	/// ShowRank all read this list.
	/// </summary>
	private List<SMDRankUnit> vCurRank = new List<SMDRankUnit>();

	/// <summary>
	/// Separate item roots for the recommend grid (01), two kinds of rank rows (02 and 03) and the
	/// tag grid (04).
	/// </summary>
	private GameObject itemRoot01;

	private GameObject itemRoot02;

	private GameObject itemRoot03;

	private GameObject itemRoot04;

	private UILabel m_ZheKouShopName;

	private GameObject m_ZheKouShopPanel;

	private Animator m_ZheKouAnimator;

	private GameObject m_noRankDataShowGo;

	private GameObject m_MainPanelRoot;

	private GameObject m_rankPanel;

	private GameObject m_NewIcon;

	/// <summary>
	/// Copy of m_MyInfo's text taken in UpdateRankInfo and shown in the own-rank row of ShowRank.
	/// </summary>
	private string MyRankStr;

	private GameObject m_JiBanPanel;

	private GameObject m_FanPaiPanel;

	private GameObject m_ContentBg1;

	private GameObject m_ContentBg2;

	private GameObject m_RighFenGe;

	private GameObject m_FanPaiTabBtn;

	private GameObject m_FanPaiBg;

	private CardRankJiBanPanel m_CardRankJiBanPanel;

	private CardRankFanPaiPanel m_CardRankFanPaiPanel;

	private GameObject m_TimeInfo;

	/// <summary>
	/// Sub-panel ids (6001, 6002) already attached, so a late duplicate load is recycled instead of
	/// attached twice.
	/// </summary>
	private List<int> m_AlreadyLoadPanel = new List<int>();

	private bool m_FristEnter = true;

	private int m_FristRedIndex = -1;

	private int m_lastSecond = -1;

	/// <summary>
	/// Per-slot open markers from CardGameData, indexed in step with cardFlopBases.
	/// </summary>
	private List<int> curAlreadyOpenCardList;

	/// <summary>
	/// Both config lists are read from their providers when the component instance is constructed.
	/// </summary>
	private List<FB_JiBanBase> JiBanBases = FB_JiBanBaseProvider.Instance.ListData;

	private List<FB_CardFlopBase> cardFlopBases = FB_CardFlopBaseProvider.Instance.ListData;

	/// <summary>
	/// Ordinal positions 0 to 6, the same range as the raw numbers returned by GetActivityState and
	/// GetTagStage.
	/// </summary>
	private enum ECardRank_Stage
	{
		EType_NoOpen,
		EType_Opening,
		EType_CanOpen,
		EType_dacheng,
		EType_NodaCheng,
		EType_Opened,
		EType_NoOpening
	}

	/// <summary>
	/// Values start at 1, so EType_JiBan is 2 and EType_FanPai is 3.
	/// </summary>
	private enum ECardRank_Type
	{
		EType_Tulu = 1,
		EType_JiBan,
		EType_FanPai
	}
}
