/*
 * Static helpers that decide which activities the player is shown and may join, and what happens
 * when one is clicked. GetCanJoinList is the main filter: each entry passes through
 * CanInsertActivity, CanJoinAfterSomeDayOpen and CanJoinActivity, which in turn calls
 * ActivityLimit, IsActivityTime and TomorrowActivity. The class holds no state of its own;
 * everything is read from the GameManager.gameManager singleton (player data, server config,
 * missions) and from the table providers. Many helpers read a mission-data integer that packs a
 * day stamp and a count, split as value / 1000 and value % 1000. Current time is built by
 * multiplying ServerTimeHelper.CurServerTime by 10000, the factor from milliseconds to DateTime
 * ticks.
 */
using Games.Item;
using Shark;
using UnityEngine;

public class ActivityUtils
{
	/// <summary>
	/// Same host check as IsOpenOtherWorld, plus a player-level floor; a player below level 351
	/// gets false even when a world host is configured.
	/// </summary>
	public static bool IsOpenOtherWorldFunc()
	{
		if (GameManager.gameManager.PlayerDataPool.AttrData.Level < 351)
		{
			return false;
		}
		if (string.IsNullOrEmpty(GameManager.gameManager.ServerCfg.WorldServerHost) 
			|| GameManager.gameManager.ServerCfg.WorldServerHost.Equals("127.0.0.1"))
		{
			return false;
		}
		return true;
	}

	public static bool IsOpenOtherWorld()
	{	
		// An empty host or the loopback address counts as no world server, so the other world is
		// reported closed.
		if (string.IsNullOrEmpty(GameManager.gameManager.ServerCfg.WorldServerHost) 
			|| GameManager.gameManager.ServerCfg.WorldServerHost.Equals("127.0.0.1"))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// OpenType -1 always passes, 0 passes only while the other world is closed, and 1 passes only
	/// while it is open and the player level lies within [MinLvlLimit, MaxLvlLimit] with neither
	/// bound set to -1. Any other OpenType gives false.
	/// </summary>
	public static bool CanInsertActivity(FB_ActivityBase vData)
	{
		bool canInsert = false;
		switch (vData.OpenType)
		{
		case -1:
			return true;
		case 0:
			if (!IsOpenOtherWorld())
			{
				canInsert = true;
			}
			break;
		case 1:
			if (IsOpenOtherWorld() 
				&& vData.MinLvlLimit != -1 
				&& vData.MaxLvlLimit != -1 
				&& GameManager.gameManager.PlayerDataPool.AttrData.Level >= vData.MinLvlLimit 
				&& GameManager.gameManager.PlayerDataPool.AttrData.Level <= vData.MaxLvlLimit)
			{
				canInsert = true;
			}
			break;
		default:
			return canInsert;
		}
		return canInsert;
	}

	/// <summary>
	/// Appends to the caller's list and never clears it, so entries already present are kept. Only
	/// ID 56 is guarded against duplicates; any other entry is added again if it is already in the
	/// list.
	/// </summary>
	public static void GetCanJoinList(System.Collections.Generic.List<FB_ActivityBase> vDataList, 
		ref System.Collections.Generic.List<FB_ActivityBase> vCanJoinList, bool CheckRed = false)
	{
		for (int i = 0; i < vDataList.Count; i++)
		{
			FB_ActivityBase fB_ActivityBase = vDataList[i];
			if (!CanInsertActivity(fB_ActivityBase))
			{
				continue;
			}
			// When CheckRed is set, ID 49 is left out, and the same flag is passed on to
			// CanJoinActivity.
			if (CheckRed && fB_ActivityBase.ID == 49)
			{
				continue;
			}
			if (fB_ActivityBase.ID == 56)
			{
				// ID 56 bypasses the time and count checks: it is listed only while the FuLiDaTing
				// list is non-empty and IsFuLiDaTingActivityDone returns false.
				if (GameManager.gameManager.PlayerDataPool.FuLiDaTing.FuLiDataList.Count <= 0 || IsFuLiDaTingActivityDone() || vCanJoinList.Contains(fB_ActivityBase))
				{
					continue;
				}
				vCanJoinList.Add(fB_ActivityBase);
			}
			else if (CanJoinAfterSomeDayOpen(fB_ActivityBase.ID) 
			&& fB_ActivityBase.OpenTimeType != 6 && CanJoinActivity(fB_ActivityBase, CheckRed))
			{
				vCanJoinList.Add(fB_ActivityBase);
			}
		}
	}

	/// <summary>
	/// The join-limit and open-time checks must pass first. Then the first true branch wins: a new
	/// period, remaining points, remaining rounds, zero rounds, or InitLogic 7 when not checking
	/// the red mark.
	/// </summary>
	public static bool CanJoinActivity(FB_ActivityBase vData, bool checkRed = false)
	{
		bool canJoin = false;
		if (!ActivityLimit(vData, false))
		{
			return false;
		}
		if (!IsActivityTime(vData.ID))
		{
			return false;
		}
		int nJoinCount = 0;
		// TomorrowActivity sets nJoinCount even when it returns false, so the branches below use
		// the stored count of the current period.
		if (TomorrowActivity(vData, out nJoinCount))
		{
			canJoin = true;
		}
		else if (vData.TotalPoint != 0 && (nJoinCount * vData.ActivityPoint) < vData.TotalPoint)
		{
			canJoin = true;
		}
		else if (nJoinCount < vData.Rounds)
		{
			canJoin = true;
		}
		else if (vData.TotalPoint == 0 && vData.Rounds == 0 || vData.Rounds == 0)
		{
			canJoin = true;
		}
		else if (vData.InitLogic == 7 && !checkRed)
		{
			canJoin = true;
		}
		return canJoin;
	}

	/// <summary>
	/// Unpacks the activity's mission data into a join count (low three digits) and a last-join
	/// stamp (the rest). It returns true when a non-zero stamp differs from what CheckRefreshTime
	/// gives for it, weekly when RefreshType is 2 and daily otherwise. In that case nJoinCount is
	/// set to -1. Example: 19876003 gives count 3 and stamp 19876.
	/// </summary>
	public static bool TomorrowActivity(FB_ActivityBase vData, out int nJoinCount)
	{
		bool isNewPeriod = false;
		nJoinCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vData.AddActivityId) % 1000;
		int lastJoinTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vData.AddActivityId) / 1000;
		if (vData.RefreshType == 2)
		{
			int weekRefreshTime = TimeCheckHelp.CheckRefreshTime(lastJoinTime, ERefreshType.Week);
			// A stamp of 0 means no join was recorded, so it never starts a new period and the raw
			// count is kept.
			if ((lastJoinTime != 0) && (lastJoinTime != weekRefreshTime))
			{
				isNewPeriod = true;
				nJoinCount = -1;
			}
		}
		else
		{
			int dayRefreshTime = TimeCheckHelp.CheckRefreshTime(lastJoinTime, ERefreshType.Day);
			if ((lastJoinTime != 0) && (lastJoinTime != dayRefreshTime))
			{
				isNewPeriod = true;
				nJoinCount = -1;
			}
		}
		return isNewPeriod;
	}

	/// <summary>
	/// Returns false while function bit 183 is off. Otherwise it sums TotalPoint over every
	/// FuLiDaTing entry that has a table row. It adds earned points (join count times
	/// ActivityPoint) only until the first entry whose stamp is not the current day; from then on
	/// hasOldRecord stays set and no more points are added.
	/// </summary>
	public static bool IsFuLiDaTingActivityDone()
	{
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 183))
		{
			return false;
		}
		bool hasOldRecord = false;
		int today = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.Day);
		int totalPoints = 0;
		int gotPoints = 0;
		var fuLiList = GameManager.gameManager.PlayerDataPool.FuLiDaTing.FuLiDataList;
		for (int i = 0; i < fuLiList.Count; i++)
		{
			FB_ActivityBase dataById = FB_ActivityBaseProvider.Instance.GetDataById(fuLiList[i].ActivityId);
			if (dataById != null)
			{
				totalPoints += dataById.TotalPoint;
				if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)dataById.AddActivityId) / 1000 != today)
				{
					hasOldRecord = true;
				}
				// The count here is taken with % 100, while the stamp uses / 1000.
				int joinCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)dataById.AddActivityId) % 100;
				if (!hasOldRecord)
				{
					gotPoints += (joinCount * dataById.ActivityPoint);
				}
			}
			else if(!GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)(fuLiList[i].MFId)))
			{
				return false;
			}
		}
		// With an empty list, or only flag-checked entries, both sums are 0, so the result is
		// true.
		return gotPoints >= totalPoints;
	}

	/// <summary>
	/// True when the current time falls inside any of three hard-coded weekly begin/end pairs,
	/// checked in order.
	/// </summary>
	public static bool IsLadderActivityTime()
	{
		if (TimeCheckHelp.Instance.IsTrigger_BeginTime(ETimeType.EEveryWeek, 12100)
		 && TimeCheckHelp.Instance.IsTrigger_EndTime(ETimeType.EEveryWeek, 12200))
		{
			return true;
		}
		if (TimeCheckHelp.Instance.IsTrigger_BeginTime(ETimeType.EEveryWeek, 32100)
		 && TimeCheckHelp.Instance.IsTrigger_EndTime(ETimeType.EEveryWeek, 32200))
		{
			return true;
		}
		if (TimeCheckHelp.Instance.IsTrigger_BeginTime(ETimeType.EEveryWeek, 52100)
		 && TimeCheckHelp.Instance.IsTrigger_EndTime(ETimeType.EEveryWeek, 52200))
		{
			return true;
		}
		return false;
	}

	public static bool IsChiJiActivityTime()
	{
		// Reads the windows of activity 63 from the table. It uses the same loop as IsActivityTime
		// but accepts any non-negative time instead of rejecting only -1.
		var data = FB_ActivityBaseProvider.Instance.GetDataById(63);
		if (data == null) 
			return false;

		for (int i = 0; i < data.OpenTimeListLength; i++)
		{
			var begetTime = data.GetOpenTimeList(i);
			var endTime = data.GetEndTimeList(i);
			if(begetTime >= 0 && endTime >= 0 
			&& TimeCheckHelp.Instance.IsTrigger_BeginTime((ETimeType)(data.OpenTimeType), begetTime)
			&& TimeCheckHelp.Instance.IsTrigger_EndTime((ETimeType)(data.OpenTimeType), endTime))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True if any open/end pair of the activity's row is currently triggered under its
	/// OpenTimeType. Pairs holding -1 are skipped. A missing row gives false.
	/// </summary>
	public static bool IsActivityTime(int nActivityID)
	{
		FB_ActivityBase dataById = FB_ActivityBaseProvider.Instance.GetDataById(nActivityID);
		if (dataById == null)
		{
			return false;
		}
		// During the first three days after server open, activities 47, 29 and 24 take their time
		// windows from rows 80, 81 and 82 instead.
		if (nActivityID == 47 || nActivityID == 29 || nActivityID == 24)
		{
			if (SeverOpenedThreeDay(out int day, out int openDayOfWeek))
			{
				int actId = -1;
				switch (nActivityID)
				{
				case 47:  actId = 80; break;
				case 29:  actId = 81; break;
				case 24:  actId = 82; break;
				}
				dataById = FB_ActivityBaseProvider.Instance.GetDataById(actId);
				if (dataById == null)
					return false;
			}
		}

		for (int i = 0; i < dataById.OpenTimeListLength; i++)
		{
			if (dataById.GetOpenTimeList(i) != -1 && dataById.GetEndTimeList(i) != -1 
			&& TimeCheckHelp.Instance.IsTrigger_BeginTime((ETimeType)dataById.OpenTimeType, dataById.GetOpenTimeList(i)) 
			&& TimeCheckHelp.Instance.IsTrigger_EndTime((ETimeType)dataById.OpenTimeType, dataById.GetEndTimeList(i)))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Same as SeverOpenedThreeDay except that the current time is moved back 5 hours first, so the
	/// window closes at 05:00 on the fourth day instead of at midnight. Example: open date Jan 10
	/// gives a cutoff of Jan 13 05:00.
	/// </summary>
	public static bool SeverOpenedThreeDayAtFive(out int nDay, out int nOpenDayOfWeek)
	{
		System.DateTime serverOpenDate = GameManager.gameManager.ServerCfg.ServerOpenDate;
		System.DateTime left = new System.DateTime(serverOpenDate.Year, serverOpenDate.Month, serverOpenDate.Day);
		System.DateTime t = left.AddDays(3.0);
		System.DateTime time2 = new System.DateTime(ServerTimeHelper.CurServerTime * 10000L);
		System.DateTime time3 = time2.AddHours(-5.0);
		// Within the same month nDay counts the open day as day 1 (opened the 30th, now the 31st
		// gives 2). Across a month it uses whole elapsed days instead (opened Mar 30, now Apr 1
		// 10:00 gives 2).
		nDay = (time2.Month != left.Month) ? ((int)(time2 - left).TotalDays) : (time2.Day - left.Day + 1);
		// Maps DayOfWeek to 1..7 with Monday as 1 and Sunday as 7.
		nOpenDayOfWeek = (left.DayOfWeek == System.DayOfWeek.Sunday) ? 7 : ((int)left.DayOfWeek);
		return time3 < t;
	}

	/// <summary>
	/// Truncates the open date to midnight and returns true while the server time is before
	/// midnight three days later. Example: opened Jan 10 15:00, the window ends Jan 13 00:00.
	/// </summary>
	public static bool SeverOpenedThreeDay(out int nDay, out int nOpenDayOfWeek)
	{
		System.DateTime serverOpenDate = GameManager.gameManager.ServerCfg.ServerOpenDate;
		System.DateTime left = new System.DateTime(serverOpenDate.Year, serverOpenDate.Month, serverOpenDate.Day);
		System.DateTime t = left.AddDays(3.0);
		System.DateTime time2 = new System.DateTime(ServerTimeHelper.CurServerTime * 10000L);
		nDay = (time2.Month != left.Month) ? ((int)(time2 - left).TotalDays) : (time2.Day - left.Day + 1);
		nOpenDayOfWeek = (left.DayOfWeek == System.DayOfWeek.Sunday) ? 7 : ((int)left.DayOfWeek);
		return time2 < t;
	}

	/// <summary>
	/// True only for the three substitute rows 80, 81 and 82 that IsActivityTime switches to.
	/// </summary>
	public static bool SeverOpenedFixedAct(FB_ActivityBase vData)
	{
		if (vData.ID != 80 && vData.ID != 81 && vData.ID != 82)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Single-activity form of the list filter. It checks function bit 45, row existence, the
	/// days-after-open gate and OpenTimeType 6, then calls CanJoinActivity with checkRed false.
	/// Unlike GetCanJoinList it does not call CanInsertActivity.
	/// </summary>
	public static bool IsCanJoinActivity(int nActivityId)
	{
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 45))
		{
			return false;
		}
		FB_ActivityBase dataById = FB_ActivityBaseProvider.Instance.GetDataById(nActivityId);
		if (dataById == null)
		{
			return false;
		}
		if (!CanJoinAfterSomeDayOpen(nActivityId))
		{
			return false;
		}
		if (dataById.OpenTimeType == 6)
		{
			return false;
		}
		return CanJoinActivity(dataById);
	}

	public static void ActivityOnClick(FB_ActivityBase m_Data)
	{
		// The click sound plays before the other-world check, so a blocked click still makes a
		// sound.
		GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
		if (!m_Data.IsSupportOtherWorld && Utils.IsInOtherWorld(true, 0))
		{
			return;
		}
		int searchType = m_Data.SearchType;
		AutoSearchPoint autoSearchPoint;
		MissionUnit roundMission;
		// Dispatches on SearchType. Several branches close UI 142 before acting. Types with no
		// case, and case 2 with MissionID -1, do nothing after the sound.
		switch (searchType)
		{
			case 0:
			{
				switch (m_Data.UIID)
				{
					case 41:
						UIManager.CloseUI(142);
						int perfectGuaJiSceneId = MiniMapData.GetPerfectGuaJiSceneId();
						// When no preferred scene is found (-1), the minimap falls back to the
						// scene currently running.
						if (perfectGuaJiSceneId == -1)
						{
							GameManager.gameManager.PlayerDataPool.MiniMapData.SceneId = GameManager.gameManager.RunningScene;
						}else
						{
							GameManager.gameManager.PlayerDataPool.MiniMapData.SceneId = perfectGuaJiSceneId;
						}
						UIManager.ShowUI(41);
						return;
					case 73:
						// The event is fired from the ShowUI callback, so it reaches panel 73 only
						// after that UI has been shown.
						UIManager.ShowUI(73, (bool bSync, object[] vParam) =>
						{
							CEventManager.Instance.FireEvent(EEventType.Event_GotoCombatSetPanel, null);
						});
						return;
				}
				UIManager.ShowUI(m_Data.UIID);
				return;
			}
			case 1:
				UIManager.CloseUI(142);
				autoSearchPoint = new AutoSearchPoint(m_Data.TargetNpcSceneID, m_Data.TargetNpcPosX, m_Data.TargetNpcPosZ, -1);
				// Scene 100 uses change type 3 and every other scene uses 2. OnSelectNPC is handed
				// to BuildPath together with TargetNpcDataID.
				autoSearchPoint.ChangeSenceType = 2;
				if (m_Data.TargetNpcSceneID == 100)
				{
					autoSearchPoint.ChangeSenceType = 3;
				}
				GameManager.gameManager.AutoSearch.BuildPath(autoSearchPoint, true, true, 2f, OnSelectNPC, m_Data.TargetNpcDataID);
				return;
			case 5:
				UIManager.CloseUI(142);
				roundMission = GameManager.gameManager.MissionManager.GetRoundMission(m_Data.MissionID);
				if (roundMission == null)
				{
					GameManager.gameManager.MissionManager.Mission_Accept(-1, null, m_Data.MissionID);
					return;
				}
				GameManager.gameManager.MissionManager.OnMissionPathSearch(roundMission, false, false);
				return;
			case 6:
				// Case 6 repeats case 5 but first requires a guild; GuildId below 0 shows tip 2201
				// and stops.
				if (GameManager.gameManager.PlayerDataPool.GuildId < 0L)
				{
					MessageTipManager.ShowTips(2201);
					return;
				}
				UIManager.CloseUI(142);
				roundMission = GameManager.gameManager.MissionManager.GetRoundMission(m_Data.MissionID);
				if (roundMission == null)
				{
					GameManager.gameManager.MissionManager.Mission_Accept(-1, null, m_Data.MissionID);
					return;
				}
				GameManager.gameManager.MissionManager.OnMissionPathSearch(roundMission, false, false);
				return;
			case 2:
				UIManager.CloseUI(142);
				if (m_Data.MissionID != -1)
				{
					// A mission that is already held shows tip 8710 instead of being accepted a
					// second time.
					if (GameManager.gameManager.MissionManager.GetRoundMission(m_Data.MissionID) != null)
					{
						MessageTipManager.ShowTips(8710);
						return;
					}
					GameManager.gameManager.MissionManager.Mission_Accept(-1, null, m_Data.MissionID);
					return;
				}
				break;
			case 3:
				// UI 135 is not opened directly here; a rank-data request is sent to the server
				// instead.
				if (m_Data.UIID == 135)
				{
					CG_GetPvpRankData cG_GetPvpRankData = new CG_GetPvpRankData();
					NetworkSystem.Instance.SendMessage(cG_GetPvpRankData);
					return;
				}
				UIManager.ShowUI(m_Data.UIID);
				return;
			case 4:
				// Case 4 rejects GuildId below 1, a stricter bound than case 6 uses. Only UIID 270
				// sends a request; other UIIDs do nothing.
				if (GameManager.gameManager.PlayerDataPool.GuildId < 1L)
				{
					MessageTipManager.ShowTips(2201);
					return;
				}
				if (m_Data.UIID == 270)
				{
					CG_GetGuildBossData cG_GetGuildBossData = new CG_GetGuildBossData();
					NetworkSystem.Instance.SendMessage(cG_GetGuildBossData);
				}
				break;
		}
	}

	private static void OnSelectNPC(object[] vParams)
	{
		// vParams[0] is cast straight to int as a role base id. If the character is not found in
		// the scene, no target is selected.
		int baseId = (int)vParams[0];
		Games.LogicObj.Obj_Character obj_Character = Singleton<ObjManager>.Instance.FindObjCharacterInSceneByRoleBaseId(baseId, true);
		if (obj_Character != null)
		{
			Singleton<ObjManager>.Instance.MainPlayer.OnSelectTarget(obj_Character, true);
		}
	}

	/// <summary>
	/// Acts only when the CopySceneID has a limit row. It then opens UI 314 and, in the show
	/// callback, fires Event_SelectEnterPanel with an enter type chosen by InitLogic, passing
	/// m_Data along.
	/// </summary>
	public static void CopySceneOnClick(FB_ActivityBase m_Data)
	{
		if (!m_Data.IsSupportOtherWorld && Utils.IsInOtherWorld(true, 0))
		{
			return;
		}
		if (FB_CopySceneLimitProvider.Instance.GetDataById(m_Data.CopySceneID) != null)
		{
			switch (m_Data.InitLogic)
			{
				// InitLogic 6 and 7 behave the same: ID 37 maps to Type_Exp, ID 39 to
				// Type_TaiGuJiTanXu, and any other ID does nothing. InitLogic 8 and 9 apply to any
				// ID.
				case 6:
					if (m_Data.ID == 37)
					{
						UIManager.ShowUI(314, (bool bSync, object[] vParam) =>
						{
							CEventManager.Instance.FireEvent(EEventType.Event_SelectEnterPanel, Games.GlobeDefine.ECopySceneEnterType.Type_Exp, m_Data);
						});
					}else if (m_Data.ID == 39)
					{
						UIManager.ShowUI(314, (bool bSync, object[] vParam) =>
						{
							CEventManager.Instance.FireEvent(EEventType.Event_SelectEnterPanel, Games.GlobeDefine.ECopySceneEnterType.Type_TaiGuJiTanXu, m_Data);
						});
					}
					return;
				case 7:
					if (m_Data.ID == 37)
					{
						UIManager.ShowUI(314, (bool bSync, object[] vParam) =>
						{
							CEventManager.Instance.FireEvent(EEventType.Event_SelectEnterPanel, Games.GlobeDefine.ECopySceneEnterType.Type_Exp, m_Data);
						});
					}else if (m_Data.ID == 39)
					{
						UIManager.ShowUI(314, (bool bSync, object[] vParam) =>
						{
							CEventManager.Instance.FireEvent(EEventType.Event_SelectEnterPanel, Games.GlobeDefine.ECopySceneEnterType.Type_TaiGuJiTanXu, m_Data);
						});
					}
					return;
				case 8:
					UIManager.ShowUI(314, (bool bSync, object[] vParam) =>
					{
						CEventManager.Instance.FireEvent(EEventType.Event_SelectEnterPanel, Games.GlobeDefine.ECopySceneEnterType.Type_LiTianHuanJing, m_Data);
					});
					return;
				case 9:
					UIManager.ShowUI(314, (bool bSync, object[] vParam) =>
					{
						CEventManager.Instance.FireEvent(EEventType.Event_SelectEnterPanel, Games.GlobeDefine.ECopySceneEnterType.Type_XueShiBaoKu, m_Data);
					});
					return;
			}
		}
	}

	/// <summary>
	/// A missing row gives false. AfterSomeDayOpen -1 means no delay. Otherwise the server time
	/// must be strictly after midnight of the open date plus that many days. Example: opened Jan 10
	/// with a value of 2 becomes joinable after Jan 12 00:00.
	/// </summary>
	public static bool CanJoinAfterSomeDayOpen(int nActivityId)
	{
		bool canJoin = false;
		FB_ActivityBase dataById = FB_ActivityBaseProvider.Instance.GetDataById(nActivityId);
		if (dataById != null)
		{
			if (dataById.AfterSomeDayOpen != -1)
			{
				long new_time = ServerTimeHelper.CurServerTime * 10000L;
				System.DateTime dt = new System.DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
				dt = dt.AddDays((double)dataById.AfterSomeDayOpen);
				long ticks = dt.Ticks;
				if (new_time > ticks)
				{
					canJoin = true;
				}
			}
			else
			{
				canJoin = true;
			}
		}
		return canJoin;
	}

	/// <summary>
	/// Keeps award rows whose layer matches the stored layer id, whose AwardIndex matches the
	/// server index, and whose [MinLevel, MaxLevel] range contains the world level. The rows are
	/// then sorted by ascending TargetPoint.
	/// </summary>
	public static System.Collections.Generic.List<FB_SYHCangBaoHuiAward> GetCutLayerGift()
	{
		System.Collections.Generic.List<FB_SYHCangBaoHuiAward> giftList = new System.Collections.Generic.List<FB_SYHCangBaoHuiAward>();
		int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Miss_CMAssignLayerId);
		int treasurePlaceNumOfIndex = GameManager.gameManager.ServerCfg.TreasurePlaceNumOfIndex;
		int treasurePlaceWorldLvl = GameManager.gameManager.ServerCfg.TreasurePlaceWorldLvl;
		var allAwards = FB_SYHCangBaoHuiAwardProvider.Instance.ListData;
		for (int i = 0; i < allAwards.Count; i++)
		{
			FB_SYHCangBaoHuiAward item = allAwards[i];
			if (item.LayerId == missionDataById && item.AwardIndex == treasurePlaceNumOfIndex && item.MinLevel <= treasurePlaceWorldLvl && item.MaxLevel >= treasurePlaceWorldLvl)
			{
				giftList.Add(item);
			}
		}
		giftList.Sort((FB_SYHCangBaoHuiAward left, FB_SYHCangBaoHuiAward right) =>
		{
			return left.TargetPoint - right.TargetPoint;
		});
		return giftList;
	}

	/// <summary>
	/// True only when the stored stamp equals the current day stamp and the low three digits are
	/// non-zero.
	/// </summary>
	public static bool IsJoinRewareDone()
	{
		int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Miss_JiYiJoinRewardStamp);
		int today = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.Day);
		if (missionDataById / 1000 != today)
		{
			return false;
		}
		if (missionDataById % 1000 == 0)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Returns the low three digits as a count, or 0 when the stored stamp is not the current
	/// day's.
	/// </summary>
	public static int GetMemoryChallengeFindCount()
	{
		int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Miss_JiYiRewardLeiJi);
		int today = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.Day);
		if (missionDataById / 1000 != today)
		{
			return 0;
		}
		return missionDataById % 1000;
	}

	/// <summary>
	/// Rounds 1 to 3 read their own mission data. Any other round leaves -1, and -1 / 1000 is 0 in
	/// C#, so 0 is returned unless the day stamp is itself 0.
	/// </summary>
	public static int GetRountFingerCout(int nRound)
	{
		int missionDataById = -1;
		int today = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.Day);
		switch (nRound)
		{
		case 1:
			missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Miss_Jiyi1Finger);
			break;
		case 2:
			missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Miss_Jiyi2Finger);
			break;
		case 3:
			missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Miss_Jiyi3Finger);
			break;
		}
		if (missionDataById / 1000 != today)
		{
			return 0;
		}
		return missionDataById % 1000;
	}

	public static int GetRoundFingerLimit(int nRound)
	{
		// A round with no table row has a limit of 0.
		FB_JiYiBase dataById = FB_JiYiBaseProvider.Instance.GetDataById(nRound);
		if (dataById != null)
		{
			return dataById.LimitFinger;
		}
		return 0;
	}

	/// <summary>
	/// A round counts as done when its count for the day is non-zero and within its finger limit,
	/// and its round flag is set. The result is 0 to 3.
	/// </summary>
	public static int GetDoneRounCout()
	{
		int doneRounds = 0;
		if ((0 != GetRountFingerCout(1)) && ((GetRountFingerCout(1) <= GetRoundFingerLimit(1)) && GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MF_JiYiRoundFinger1)))
		{
			doneRounds++;
		}
		if ((0 != GetRountFingerCout(2)) && ((GetRountFingerCout(2) <= GetRoundFingerLimit(2)) && GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MF_JiYiRoundFinger2)))
		{
			doneRounds++;
		}
		if ((0 != GetRountFingerCout(3)) && ((GetRountFingerCout(3) <= GetRoundFingerLimit(3)) && GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MF_JiYiRoundFinger3)))
		{
			doneRounds++;
		}
		return doneRounds;
	}

	public static bool IsRoundRewardDone()
	{
		int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Miss_JiYiCountStamp);
		int today = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.Day);
		if (missionDataById / 1000 != today)
		{
			return false;
		}
		if (missionDataById % 1000 == 0)
		{
			return false;
		}
		return true;
	}

	public static int GetMemoryChallengeRound()
	{
		int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Miss_JiYiLastRound);
		int today = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.Day);
		// This value is packed with a factor of 100, not 1000: the stamp is value / 100 and the
		// round is value % 100.
		if (missionDataById / 100 != today)
		{
			return 0;
		}
		return missionDataById % 100;
	}

	public static bool IsBagEnough()
	{
		// Needs at least two free bag slots. Otherwise it shows tip 1662032 and returns false.
		bool isEnough = GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() >= 2;
		if (!isEnough)
		{
			MessageTipManager.ShowTips(1662032);
		}
		return isEnough;
	}

	/// <summary>
	/// Checks the one requirement named by JoinLimitType; any type without a case passes. Tips
	/// appear only when bShowTips is set and the check fails.
	/// </summary>
	public static bool ActivityLimit(FB_ActivityBase vData, bool bShowTips = false)
	{
		bool meetsLimit = true;
		int nTipsId = -1;
		string tipsParam = string.Empty;
		Games.GlobeDefine.EActivityJoinType joinLimitType = (Games.GlobeDefine.EActivityJoinType)(vData.JoinLimitType);
		switch (joinLimitType)
		{
			case Games.GlobeDefine.EActivityJoinType.Type_Level:
				meetsLimit = (GameManager.gameManager.PlayerDataPool.AttrData.Level >= vData.JoinLimit);
				if (!meetsLimit)
				{
					nTipsId = 1671023;
					tipsParam = vData.JoinLimit.ToString();
				}
				break;
			case Games.GlobeDefine.EActivityJoinType.Type_Realm:
				meetsLimit = (GameManager.gameManager.PlayerDataPool.RealmData.AdvancedData.ID >= vData.JoinLimit);
				// The advanced row is looked up before the result is known, and its Name is used
				// only as the tip parameter.
				FB_AdvancedBase dataById = FB_AdvancedBaseProvider.Instance.GetDataById(vData.JoinLimit);
				if (!meetsLimit)
				{
					nTipsId = 1671025;
					tipsParam = dataById.Name;
				}
				break;
			case Games.GlobeDefine.EActivityJoinType.Type_ChangeJob:
				// Only the last decimal digit of ChangeJobId is compared; for example, 23 is
				// compared as 3.
				meetsLimit = (GameManager.gameManager.PlayerDataPool.ChangeJobId % 10 >= vData.JoinLimit);
				if (!meetsLimit)
				{
					nTipsId = 1671024;
					tipsParam = vData.JoinLimit.ToString();
				}
				break;
			case Games.GlobeDefine.EActivityJoinType.Type_CompleteMission:
				meetsLimit = GameManager.gameManager.MissionManager.IsMissionHaveDone(vData.JoinLimit);
				if (!meetsLimit)
				{
					// This case sets no tip parameter, so the tip string gets an empty one.
					nTipsId = 8521;
				}
				break;
		}
		if (bShowTips && !meetsLimit)
		{
			MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(nTipsId, tipsParam));
		}
		return meetsLimit;
	}

	/// <summary>
	/// Returns the seconds left until EndTime for the first direct-purchase entry of the given type
	/// that is running now (StartTime &lt;= now &lt; EndTime) and whose world-level range contains
	/// the server level. Returns -1 when none matches. StartTime and EndTime are used directly as
	/// DateTime ticks. Example: an end 90 minutes away gives 5400.
	/// </summary>
	public static double GetResidueTime(int type)
	{
		double num = -1.0;
		ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
		System.DateTime time = new System.DateTime(ServerTimeHelper.CurServerTime * 10000L);
		for (int i = 0; i < serverCfg.DirectPurchaseActivities.Count; i++)
		{
			FB_IapGift2 dataById = FB_IapGift2Provider.Instance.GetDataById(serverCfg.DirectPurchaseActivities[i].Kind);
			if (dataById == null)
			{
				continue;
			}
			if (dataById.Type == type)
			{
				System.DateTime left = new System.DateTime(serverCfg.DirectPurchaseActivities[i].StartTime);
				System.DateTime right = new System.DateTime(serverCfg.DirectPurchaseActivities[i].EndTime);
				if (!(time >= left) || !(time < right))
				{
					continue;
				}
				int serverLevel = GameManager.gameManager.PlayerDataPool.ServerLevel;
				if (serverLevel >= dataById.GetWorldLvList(0) && serverLevel <= dataById.GetWorldLvList(1))
				{
					num = (right - time).TotalSeconds;
					break;
				}
			}
		}
		return num;
	}

	/// <summary>
	/// Uses the same matching rules as GetResidueTime but returns only whether any entry matches,
	/// after first requiring an activity row and Utils.IsActCanOpen. The loop does not stop early,
	/// but once the result is true nothing sets it back to false.
	/// </summary>
	public static bool IsXianshiActOopen(int nActId, int type)
	{
		if (FB_ActivityBaseProvider.Instance.GetDataById(nActId) == null)
		{
			return false;
		}
		if (!Utils.IsActCanOpen(nActId))
		{
			return false;
		}
		bool result = false;
		ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
		System.DateTime time = new System.DateTime(ServerTimeHelper.CurServerTime * 10000L);
		FB_IapGift2 dataById = null;
		ServerConfig serverCfg2 = GameManager.gameManager.ServerCfg;
		for (int i = 0; i < serverCfg2.DirectPurchaseActivities.Count; i++)
		{
			dataById = FB_IapGift2Provider.Instance.GetDataById(serverCfg2.DirectPurchaseActivities[i].Kind);
			if (dataById == null)
			{
				continue;
			}
			if (dataById.Type == type)
			{
				System.DateTime left = new System.DateTime(serverCfg2.DirectPurchaseActivities[i].StartTime);
				System.DateTime right = new System.DateTime(serverCfg2.DirectPurchaseActivities[i].EndTime);
				if (!(time < left) && !(time >= right))
				{
					int serverLevel = GameManager.gameManager.PlayerDataPool.ServerLevel;
					if (serverLevel >= dataById.GetWorldLvList(0) && serverLevel <= dataById.GetWorldLvList(1))
					{
						result = true;
					}
				}
			}
		}
		return result;
	}
}
