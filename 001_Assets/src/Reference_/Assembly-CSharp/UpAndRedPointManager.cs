/*
 * Decides whether activity, shop, growth and job-change indicators should show, from mission data
 * values and bit flags, backpack item counts, server config time windows and table providers
 * reached through GameManager.gameManager. Most Check methods are plain predicates that return
 * true at the first entry that qualifies. Others also set or clear indicators through
 * AddUpAndRedPoint/DelUpAndRedPoint or AddOtherRedPoint/DelOtherRedPoint, or fire CEventManager
 * events, so that menus refresh. Time-gated checks multiply CurServerTime by 10000 into DateTime
 * ticks, so one server-time unit is one millisecond, and test the half-open window [start, end).
 * Claimed rewards are kept as bits inside mission data values, so an entry usually counts only
 * when its threshold is met and its bit is clear.
 */
using System;
using System.Collections.Generic;
using Games.Battle;
using Games.Battle.AI;
using Games.Fly;
using Games.GlobeDefine;
using Games.Network;
using Games.Package;
using Games.Pet;
using Games.Scene;
using Games.UI;
using Games.UI.BottomMenu;
using Games.UI.BottomMenu.Functional;
using Games.UI.Destiny;
using Games.UI.FullScreenDialog;
using Games.UI.LeftTop;
using Games.UI.TopTip;
using Lidgren.Network;
using Shark;
using ShuaTu;
using UnityEngine;
using UnityEngine.EventSystems;

public partial class UpAndRedPointManager
{
	/// <summary>
	/// Base row 103's RewardMD names a mission data slot, and that slot's value is the ID of the
	/// reward row. Example: GoldList {100, 300}, recharge total 150 and flags 0 give true at tier
	/// 0. With flags 1, tier 1 needs 300, so the result is false.
	/// </summary>
	public bool CheckTotalRechargeRedPoint()
	{
		FB_RechargeAndConsumeBase dataById = FB_RechargeAndConsumeBaseProvider.Instance.GetDataById(103);
		if (dataById == null)
		{
			LogModule.ErrorLog("FB_RechargeAndConsumeBase 103為null");
			return false;
		}
		FB_SYHRechargeAndConsumeReward dataById2 = FB_SYHRechargeAndConsumeRewardProvider.Instance.GetDataById(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)dataById.RewardMD));
		if (dataById2 == null)
		{
			// A missing reward row is treated as nothing to claim and, unlike a missing base row,
			// is not logged.
			return false;
		}
		for (int i = 0; i < dataById2.GoldListLength; i++)
		{
			int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_FB_SYHRechargeAndConsume);
			// Tiers of zero or below are skipped, so an unfilled GoldList slot can never light the
			// indicator.
			if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_FB_SYHRechargeAndConsumeRecharge) >= dataById2.GetGoldList(i) && dataById2.GetGoldList(i) > 0 && !BitOperator.GetBitFlag(missionDataById, i))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Mirrors CheckTotalRechargeRedPoint, but uses base row 104 and the consume total and consume
	/// flag slots instead of the recharge ones.
	/// </summary>
	public bool CheckTotalConsumeRedPoint()
	{
		FB_RechargeAndConsumeBase dataById = FB_RechargeAndConsumeBaseProvider.Instance.GetDataById(104);
		if (dataById == null)
		{
			LogModule.ErrorLog("表RechargeAndConsumeBase ID 為104的數據不存在");
			return false;
		}
		FB_SYHRechargeAndConsumeReward dataById2 = FB_SYHRechargeAndConsumeRewardProvider.Instance.GetDataById(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)dataById.RewardMD));
		if (dataById2 == null)
		{
			return false;
		}
		for (int i = 0; i < dataById2.GoldListLength; i++)
		{
			int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_FB_SYHRechargeAndConsumeConsume);
			if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_FB_SYHRechargeAndConsumeConsumeRecharge) >= dataById2.GetGoldList(i) && dataById2.GetGoldList(i) > 0 && !BitOperator.GetBitFlag(missionDataById, i))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True for the first free gift with Available above zero. A null entry ends the scan with
	/// false, so entries after it are never looked at.
	/// </summary>
	public bool CheckShangChengTab()
	{
		for (int i = 0; i < GameManager.gameManager.PlayerDataPool.FreeGiftList.Count; i++)
		{
			SMDFreeGiftUnit sMDFreeGiftUnit = GameManager.gameManager.PlayerDataPool.FreeGiftList[i];
			if (sMDFreeGiftUnit == null)
			{
				return false;
			}
			if (sMDFreeGiftUnit.Available > 0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Scans the whole list, so if two gifts share a ShopItemId the last one decides. An ID that is
	/// not in the list gives false.
	/// </summary>
	public bool IsShangChengItemCanBuy(int vItemId)
	{
		SMDFreeGiftUnit freeGiftUnit = null;
		for (int i = 0; i < GameManager.gameManager.PlayerDataPool.FreeGiftList.Count; i++)
		{
			if (GameManager.gameManager.PlayerDataPool.FreeGiftList[i].ShopItemId == vItemId)
			{
				freeGiftUnit = GameManager.gameManager.PlayerDataPool.FreeGiftList[i];
			}
		}
		if (freeGiftUnit == null)
		{
			return false;
		}
		if (freeGiftUnit.Available > 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Inside the window, an item qualifies when purchases remain and the backpack holds at least
	/// ConsumNum of the consume item.
	/// </summary>
	public bool CheckFestivalShop()
	{
		ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
		DateTime dateTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
		if (dateTime >= serverCfg.FestivalShopStart && dateTime < serverCfg.FestivalShopEnd)
		{
			List<FestivalShopItemInfo> festivalShopInfo = GameManager.gameManager.PlayerDataPool.FestivalShopInfo;
			GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_FestivalShpResetDouble);
			for (int i = 0; i < festivalShopInfo.Count; i++)
			{
				int itemCountByDataId = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(festivalShopInfo[i].ConsumItemId);
				// The bought count sits in mission data slot 612 + ItemIndex - 1, so ItemIndex 1
				// maps to 612. Example: ItemIndex 3 reads slot 614; with CanBuyNum 5 and 5 bought,
				// nothing remains and the item is skipped.
				if (festivalShopInfo[i].CanBuyNum - GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(612 + festivalShopInfo[i].ItemIndex - 1)) > 0 && festivalShopInfo[i].ConsumNum <= itemCountByDataId)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Same rule as CheckFestivalShop, but with the second window, FestivalShopInfo2, and bought
	/// counts starting at slot 1677.
	/// </summary>
	public bool CheckFestivalShop2()
	{
		ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
		DateTime dateTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
		if (dateTime >= serverCfg.FestivalShopStart2 && dateTime < serverCfg.FestivalShopEnd2)
		{
			List<FestivalShopItemInfo> festivalShopInfo = GameManager.gameManager.PlayerDataPool.FestivalShopInfo2;
			GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_FestivalShpResetDouble);
			for (int i = 0; i < festivalShopInfo.Count; i++)
			{
				int itemCountByDataId = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(festivalShopInfo[i].ConsumItemId);
				if (festivalShopInfo[i].CanBuyNum - GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(1677 + festivalShopInfo[i].ItemIndex - 1)) > 0 && festivalShopInfo[i].ConsumNum <= itemCountByDataId)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Same rule again, with the third window, FestivalShopInfo3, and bought counts starting at
	/// slot 1984.
	/// </summary>
	public bool CheckFestivalShop3()
	{
		ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
		DateTime dateTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
		if (dateTime >= serverCfg.FestivalShopStart3 && dateTime < serverCfg.FestivalShopEnd3)
		{
			List<FestivalShopItemInfo> festivalShopInfo = GameManager.gameManager.PlayerDataPool.FestivalShopInfo3;
			for (int i = 0; i < festivalShopInfo.Count; i++)
			{
				int itemCountByDataId = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(festivalShopInfo[i].ConsumItemId);
				if (festivalShopInfo[i].CanBuyNum - GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(1984 + festivalShopInfo[i].ItemIndex - 1)) > 0 && festivalShopInfo[i].ConsumNum <= itemCountByDataId)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Returns true when bit Index of the sign-in record is clear. The shift is on an int, and C#
	/// masks the shift count to five bits, so only Index 0 to 31 are distinct.
	/// </summary>
	public bool GetSignInRecord(int Index)
	{
		return (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_XianYuSignInRecord) & (1 << Index)) == 0;
	}

	/// <summary>
	/// Row 5 gives the day span EndId - StartId. Day i counts when the progress counter has reached
	/// i and record bit i is clear. Example: StartId 10 and EndId 17 test days 1 to 7; with the
	/// counter at 3 and bits 1 and 2 set, day 3 gives true. Bit 0 is never tested.
	/// </summary>
	public bool CheckFestivalSignIn()
	{
		ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
		DateTime dateTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
		if (dateTime >= serverCfg.FestivalSignInStart && dateTime < serverCfg.FestivalSignInEnd)
		{
			FB_SYHXianYuShengHuiBase dataById = FB_SYHXianYuShengHuiBaseProvider.Instance.GetDataById(5);
			if (dataById == null)
			{
				return false;
			}
			int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_IsFirstPaiHangBang);
			for (int i = 1; i <= dataById.EndId - dataById.StartId; i++)
			{
				if (missionDataById >= i && GetSignInRecord(i))
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Same as CheckFestivalSignIn, but with the second window and row 40, reading the same counter
	/// and record slots.
	/// </summary>
	public bool CheckFestivalSignIn2()
	{
		ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
		DateTime dateTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
		if (dateTime >= serverCfg.FestivalSignInStart2 && dateTime < serverCfg.FestivalSignInEnd2)
		{
			FB_SYHXianYuShengHuiBase dataById = FB_SYHXianYuShengHuiBaseProvider.Instance.GetDataById(40);
			if (dataById == null)
			{
				return false;
			}
			int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_IsFirstPaiHangBang);
			for (int i = 1; i <= dataById.EndId - dataById.StartId; i++)
			{
				if (missionDataById >= i && GetSignInRecord(i))
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Makes two passes. The first finds a mission row that GetTreasureRecord(ID, 1131) accepts and
	/// whose ScoreLimit the score has reached. The second finds a reward row for the player's world
	/// bracket whose counter has reached CountLimit.
	/// </summary>
	public bool CheckFescarnical()
	{
		List<FB_SYHFestivalCarnivalMission> listData = FB_SYHFestivalCarnivalMissionProvider.Instance.ListData;
		int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.FB_SYHFestivalCarnivalScore);
		for (int i = 0; i < listData.Count; i++)
		{
			FB_SYHFestivalCarnivalMission fB_SYHFestivalCarnivalMission = listData[i];
			if (GetTreasureRecord(fB_SYHFestivalCarnivalMission.ID, 1131) && missionDataById >= fB_SYHFestivalCarnivalMission.ScoreLimit)
			{
				return true;
			}
		}
		// The reward pass runs only when row 16 exists, because that row names the slot that holds
		// the world level.
		FB_SYHXianYuShengHuiBase dataById = FB_SYHXianYuShengHuiBaseProvider.Instance.GetDataById(16);
		if (dataById != null)
		{
			int worldLevel = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)dataById.StartWordLevelMd);
			int adaptWorldLvl = GetAdaptWorldLvl(worldLevel);
			List<FB_SYHFestivalCarnivalReward> listData2 = FB_SYHFestivalCarnivalRewardProvider.Instance.ListData;
			for (int j = 0; j < listData2.Count; j++)
			{
				FB_SYHFestivalCarnivalReward fB_SYHFestivalCarnivalReward = listData2[j];
				int rewardCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)fB_SYHFestivalCarnivalReward.MDId);
				// A counter of -1 is excluded outright, so such a row never counts even when
				// CountLimit is negative.
				if (rewardCount != -1 && rewardCount >= fB_SYHFestivalCarnivalReward.CountLimit && fB_SYHFestivalCarnivalReward.WorldLimit == adaptWorldLvl)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the last WorldLimit that does not exceed Lvl and stops at the first larger one, so
	/// it finds the highest bracket only when ListData is in ascending WorldLimit order. Example:
	/// limits {0, 100, 200} and Lvl 150 give 100. An empty list, or a first limit above Lvl, gives
	/// -1.
	/// </summary>
	public int GetAdaptWorldLvl(int Lvl)
	{
		int result = -1;
		List<FB_SYHFestivalCarnivalReward> listData = FB_SYHFestivalCarnivalRewardProvider.Instance.ListData;
		for (int i = 0; i < listData.Count; i++)
		{
			if (listData[i].WorldLimit > Lvl)
			{
				break;
			}
			result = listData[i].WorldLimit;
		}
		return result;
	}

	/// <summary>
	/// Row 26 is only checked for existence. Inside the lucky-roll window, any mission whose
	/// ScoreLimit the score has reached and that GetTreasureRecord(ID, 1452) accepts gives true.
	/// </summary>
	public bool CheckRollMission()
	{
		ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
		DateTime dateTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
		if (dateTime >= serverCfg.LuckyRollStartTime && dateTime < serverCfg.LuckyRollEndTime)
		{
			FB_SYHXianYuShengHuiBase dataById = FB_SYHXianYuShengHuiBaseProvider.Instance.GetDataById(26);
			if (dataById == null)
			{
				return false;
			}
			int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.LuckyRollScore);
			foreach (FB_LuckyRollMission value in FB_LuckyRollMissionProvider.Instance.GetData().Values)
			{
				if (value.ScoreLimit <= missionDataById && GetTreasureRecord(value.ID, 1452))
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// The Param values of config rows 3400 and 3401 are item IDs. Inside the window the result is
	/// true when either item reaches 8 in the backpack, or when play is allowed: today's score is
	/// at least 150 and the finish flag is not 1.
	/// </summary>
	public bool CheckLuckyRoll()
	{
		FB_ClientConfig dataById = FB_ClientConfigProvider.Instance.GetDataById(3400);
		FB_ClientConfig dataById2 = FB_ClientConfigProvider.Instance.GetDataById(3401);
		if (dataById == null || dataById2 == null)
		{
			return false;
		}
		bool canPlay = false;
		bool hasEnoughItems = false;
		ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
		DateTime dateTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
		if (dateTime >= serverCfg.LuckyRollStartTime && dateTime < serverCfg.LuckyRollEndTime)
		{
			int refreshDay = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.ERefreshType_Day);
			int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EveryDayEarthSpiritScore);
			// The slot packs refreshDay * 1000 + score. Example: refreshDay 42 and a stored 42137
			// give a score of 137, which is below 150, so play is not allowed. A stored 41190
			// belongs to an earlier day and counts as 0.
			if (missionDataById / 1000 == refreshDay)
			{
				missionDataById %= 1000;
			}
			else
			{
				missionDataById = 0;
			}
			if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.LuckyRollPlayFinish) == 1 || missionDataById < 150)
			{
				canPlay = false;
			}
			else
			{
				canPlay = true;
			}
			int itemCountByDataId = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataById2.Param);
			int itemCountByDataId2 = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataById.Param);
			if (itemCountByDataId2 >= 8 || itemCountByDataId >= 8)
			{
				hasEnoughItems = true;
			}
			return hasEnoughItems || canPlay;
		}
		return false;
	}

	/// <summary>
	/// Works only while activity group 33 is open. Here the price is paid from the LuckyRollCoin
	/// mission data value, not from backpack items. Bought counts start at slot 1401 + ItemIndex -
	/// 1.
	/// </summary>
	public bool CheckStarGrain()
	{
		if (GameManager.gameManager.PlayerDataPool.ActivityTimeManager.GetOpenActivityByGroup(33))
		{
			List<FestivalShopItemInfo> xingWenShopInfo = GameManager.gameManager.PlayerDataPool.XingWenShopInfo;
			for (int i = 0; i < xingWenShopInfo.Count; i++)
			{
				long missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.LuckyRollCoin);
				int remainNum = xingWenShopInfo[i].CanBuyNum - GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(1401 + xingWenShopInfo[i].ItemIndex - 1));
				if (remainNum < 0)
				{
					remainNum = 0;
				}
				if (remainNum > 0 && xingWenShopInfo[i].ConsumNum <= missionDataById)
				{
					return true;
				}
			}
		}
		return false;
	}

	public bool CheckTianXingBaoGe()
	{
		ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
		DateTime dateTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
		// Needs all three conditions: the time window, the mission flag being set, and the reward
		// not yet taken.
		return dateTime >= serverCfg.TianXingBaoGeStartTime && dateTime < serverCfg.TianXingBaoGeEndTime && GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.Mission_TianXingBaoGe) && !GameManager.gameManager.PlayerDataPool.bTianXingBaoGeReward;
	}

	/// <summary>
	/// The score type picks which flag value to use. Any type outside 0 to 3 leaves awardFlags at
	/// -1, whose two's-complement value has every bit set.
	/// </summary>
	public bool CheckTreasurePlace()
	{
		bool result = false;
		List<FB_SYHCangBaoHuiAward> cutLayerGift = ActivityUtils.GetCutLayerGift();
		int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_TreasurePlaceScoreType);
		int missionDataById2 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_CutLayerScore);
		int awardFlags = -1;
		switch (missionDataById)
		{
		case 0:
			awardFlags = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_CutLayerFlag_Week);
			break;
		case 1:
			awardFlags = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_CutLayerFlag_Everyday);
			break;
		case 2:
			awardFlags = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_CutLayerFlag_Gang);
			break;
		case 3:
			awardFlags = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_CutLayerFlag_Rare);
			break;
		}
		for (int i = 0; i < cutLayerGift.Count; i++)
		{
			FB_SYHCangBaoHuiAward fB_SYHCangBaoHuiAward = cutLayerGift[i];
			// A gift is considered only once the cut-layer score reaches its TargetPoint.
			if (missionDataById2 >= fB_SYHCangBaoHuiAward.TargetPoint)
			{
				bool bitFlag = BitOperator.GetBitFlag(awardFlags, fB_SYHCangBaoHuiAward.GetIndex);
				bool bitFlag2 = BitOperator.GetBitFlag(awardFlags, fB_SYHCangBaoHuiAward.GetIndex + 1);
				// Both bit GetIndex and bit GetIndex + 1 must be clear. Example: GetIndex 4 with
				// flags 0b10000 has bit 4 set, so the gift is skipped.
				if (!bitFlag && !bitFlag2)
				{
					result = true;
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Besides returning the result, this pushes it to activity menu entry 49 through an event, so
	/// each call also updates that menu. Because of the || short-circuit, the honor check is
	/// skipped when a mission already qualifies.
	/// </summary>
	public bool CheckLadderRedPoint()
	{
		bool result = CheckLadderMissionRedPoint() || CheckLadderHonorRedPoint();
		if (result)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_CloseActivityMenuRedPoint, 49, true);
		}
		else
		{
			CEventManager.Instance.FireEvent(EEventType.Event_CloseActivityMenuRedPoint, 49, false);
		}
		return result;
	}

	/// <summary>
	/// Without ladder data the result is false. A mission counts when its progress has reached its
	/// target and it has not been awarded.
	/// </summary>
	public bool CheckLadderMissionRedPoint()
	{
		SMDLadderData ladderData = GameManager.gameManager.PlayerDataPool.LadderData;
		if (ladderData == null)
		{
			return false;
		}
		List<SMDLadderMissionUnit> ladderMission = ladderData.LadderMission;
		for (int i = 0; i < ladderMission.Count; i++)
		{
			SMDLadderMissionUnit sMDLadderMissionUnit = ladderMission[i];
			if (sMDLadderMissionUnit.CurProgress >= sMDLadderMissionUnit.MissionTarget && !sMDLadderMissionUnit.IsAward)
			{
				return true;
			}
		}
		return false;
	}

	public bool CheckLadderHonorRedPoint()
	{
		SMDLadderData ladderData = GameManager.gameManager.PlayerDataPool.LadderData;
		if (ladderData == null)
		{
			return false;
		}
		List<FB_LadderHonor> listData = FB_LadderHonorProvider.Instance.ListData;
		for (int i = 0; i < listData.Count; i++)
		{
			FB_LadderHonor fB_LadderHonor = listData[i];
			// The bit index is the honor row's ID itself. Example: ID 3 with Honor reached and bit
			// 3 of HonorBonusFlag clear gives true.
			if (fB_LadderHonor.HonorNeed <= ladderData.Honor && !BitOperator.GetBitFlag(ladderData.HonorBonusFlag, fB_LadderHonor.ID))
			{
				return true;
			}
		}
		return false;
	}

	public bool CheckWorldCupRedPoint()
	{
		bool hotGameRedPoint = GameManager.gameManager.PlayerDataPool.WorldCupHotGameRedPoint;
		bool shopRedPoint = GameManager.gameManager.PlayerDataPool.WorldCupShopRedPoint;
		return hotGameRedPoint || shopRedPoint;
	}

	/// <summary>
	/// When function-open bit 516 is clear the method returns at once, so an artifact indicator
	/// that is already set stays as it is. Otherwise it syncs the top-left indicator and then asks
	/// the bottom menu to refresh.
	/// </summary>
	public void CheckArtifactRedPoint()
	{
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, 516))
		{
			return;
		}
		if (GameManager.gameManager.PlayerDataPool.ArtifactData.CanShowMainUIArtifactRedPoint())
		{
			AddOtherRedPoint(ETopLeftRedPointType.Type_Artifact);
		}
		else
		{
			DelOtherRedPoint(ETopLeftRedPointType.Type_Artifact);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
	}

	/// <summary>
	/// When function bit 11 is off it returns false without clearing Type_WingLevelUp. Otherwise it
	/// makes the stored indicator match the returned value.
	/// </summary>
	public bool CheckWingLevelUp()
	{
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, 11))
		{
			return false;
		}
		bool showHint = GameManager.gameManager.PlayerDataPool.m_wingData.CheckWingBreakBtnHint();
		if (showHint)
		{
			AddUpAndRedPoint(EUpAndRedPointType.Type_WingLevelUp);
		}
		else
		{
			DelUpAndRedPoint(EUpAndRedPointType.Type_WingLevelUp);
		}
		return showHint;
	}

	/// <summary>
	/// Same pattern as CheckWingLevelUp, gated by function bit 163 and based on the unit red-point
	/// check.
	/// </summary>
	public bool CheckZhanShouZhuZhan()
	{
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, 163))
		{
			return false;
		}
		bool showRedPoint = GameManager.gameManager.PlayerDataPool.m_ShenShouData.CanShowShenShouUnitRedPoint();
		if (showRedPoint)
		{
			AddUpAndRedPoint(EUpAndRedPointType.Type_ZhanShouZhuZhuan);
		}
		else
		{
			DelUpAndRedPoint(EUpAndRedPointType.Type_ZhanShouZhuZhuan);
		}
		return showRedPoint;
	}

	/// <summary>
	/// Same gate, bit 163, but based on the strengthen check, and it drives Type_ZhanShouQiangHua.
	/// </summary>
	public bool CheckZhanShouQiangHua()
	{
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, 163))
		{
			return false;
		}
		bool showRedPoint = GameManager.gameManager.PlayerDataPool.m_ShenShouData.CanShowStrengthenRedPoint();
		if (showRedPoint)
		{
			AddUpAndRedPoint(EUpAndRedPointType.Type_ZhanShouQiangHua);
		}
		else
		{
			DelUpAndRedPoint(EUpAndRedPointType.Type_ZhanShouQiangHua);
		}
		return showRedPoint;
	}

	/// <summary>
	/// This gate reads the FunctionOpen member at bit 173, while other checks read m_FunctionOpen.
	/// Both sub-checks run before the branch, so each one is evaluated on every call.
	/// </summary>
	public bool CheckEquipGhostRedPoint()
	{
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 173))
		{
			return false;
		}
		bool canOpen = CheckEquipGhostCanOpen();
		bool canLevelUp = CheckFuLingLevelUp();
		if (canOpen || canLevelUp)
		{
			AddUpAndRedPoint(EUpAndRedPointType.Type_EquipGhost);
		}
		else
		{
			DelUpAndRedPoint(EUpAndRedPointType.Type_EquipGhost);
		}
		return canOpen || canLevelUp;
	}

	private bool CheckEquipGhostCanOpen()
	{
		// Tests slots 0 to 7 inclusive, eight in all, and stops at the first slot that can open.
		for (int i = 0; i <= 7; i++)
		{
			if (EquipGhostData.CheckEquipGhostCanOpen(i))
			{
				return true;
			}
		}
		return false;
	}

	private bool CheckFuLingLevelUp()
	{
		bool gongCanLevelUp = EquipGhostData.CheckFuLingLevelUp_Gong();
		bool yuCanLevelUp = EquipGhostData.CheckFuLingLevelUp_Yu();
		return gongCanLevelUp || yuCanLevelUp;
	}

	public bool CheckHuLingLevelUp()
	{
		return EquipGhostData.CheckHuLingLevelUp();
	}

	/// <summary>
	/// Dispatches on ProcessingChangeJobLevel. Levels 2 and 3 use the stored IsChangeJobRedPoint.
	/// Levels 4 to 8 use their own checks. Any other level gives false.
	/// </summary>
	public bool IsChangeJobRedPoint()
	{
		if (GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel <= 3 && GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel > 1)
		{
			return GameManager.gameManager.PlayerDataPool.IsChangeJobRedPoint;
		}
		if (GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel == 4)
		{
			return Is4ChangeJob();
		}
		if (GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel == 5)
		{
			return Is5ChangeJob();
		}
		if (GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel == 6)
		{
			return Is6ChangeJob();
		}
		if (GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel == 7)
		{
			return Is7ChangeJob();
		}
		if (GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel == 8)
		{
			return Is8ChangeJob();
		}
		return false;
	}

	private bool Is8ChangeJob()
	{
		return false;
	}

	/// <summary>
	/// A ChangeJobId whose last digit is 7 or more gives false; for example, 47 gives false and 36
	/// goes on. Elements 1 to 5 are then tested at bits 1 to 5, not i - 1.
	/// </summary>
	private bool Is7ChangeJob()
	{
		if (GameManager.gameManager.PlayerDataPool.ChangeJobId % 10 >= 7)
		{
			return false;
		}
		for (int i = 1; i <= 5; i++)
		{
			FB_WuXingYuanLi dataById = FB_WuXingYuanLiProvider.Instance.GetDataById(i);
			// An unlit element with enough items gives true. An unlit element 1 to 4 without
			// enough items does not stop the scan, but an unlit element 5 without enough items
			// gives false.
			if (dataById != null && !BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_WuXingYuanLi), i))
			{
				if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataById.NeedItemId) >= dataById.NeedItemCount)
				{
					return true;
				}
				if (i == 5)
				{
					return false;
				}
			}
		}
		// Reached only when every element that has a row is lit. Then YuanShen level 0 or level 50
		// and above gives true, and levels 1 to 49 give false.
		if (GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel == 0)
		{
			return true;
		}
		if (GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel < 50)
		{
			return false;
		}
		return true;
	}

	public bool Is6ChangeJob()
	{
		return GameManager.gameManager.PlayerDataPool.ChangeJobData.Is6ChangeJobRedPoint();
	}

	public bool Is5ChangeJob()
	{
		int processingChangeJobLevel = GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel;
		int processingChangeJobStage = GameManager.gameManager.PlayerDataPool.ProcessingChangeJobStage;
		// False once past level 5, or when the stage is int.MaxValue.
		if (processingChangeJobLevel > 5 || processingChangeJobStage == int.MaxValue)
		{
			return false;
		}
		for (int i = 1; i <= 9; i++)
		{
			FB_MingGeBase dataById = FB_MingGeBaseProvider.Instance.GetDataById(i);
			// The first MingGe row whose bit i - 1 is clear decides the result alone, true only if
			// the backpack holds its NeedItemCount. Later rows are not tested.
			if (dataById != null && !BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_MingGe), i - 1))
			{
				if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataById.NeedItemId) >= dataById.NeedItemCount)
				{
					return true;
				}
				return false;
			}
		}
		// Reached only when every row that exists is lit, and then the result hinges on player
		// level 480.
		if (GameManager.gameManager.PlayerDataPool.AttrData.Level < 480)
		{
			return false;
		}
		return true;
	}

	public bool Is4ChangeJob()
	{
		bool result = true;
		int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_Geqi);
		int litCount = 0;
		// Counts the lit bits 0 to 11. All twelve lit plus level 350 or more returns true at once.
		for (int i = 0; i < 12; i++)
		{
			if (BitOperator.GetBitFlag(missionDataById, i))
			{
				litCount++;
			}
		}
		if (litCount < 12)
		{
			result = false;
		}
		if (GameManager.gameManager.PlayerDataPool.AttrData.Level < 350)
		{
			result = false;
		}
		if (result)
		{
			return result;
		}
		// Otherwise the first unlit HunGe row, at bit j - 1, decides: true if either its item or
		// its experience need is met. Example: all 12 lit but level 300 leaves no unlit row, so
		// the result is false.
		for (int j = 1; j <= 12; j++)
		{
			FB_HunGeBase dataById = FB_HunGeBaseProvider.Instance.GetDataById(j);
			if (dataById != null && !BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_Geqi), j - 1))
			{
				if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataById.NeedItemId) >= dataById.NeedItemCount || GameManager.gameManager.PlayerDataPool.AttrData.CurExp >= dataById.NeedExp)
				{
					return true;
				}
				return false;
			}
		}
		return false;
	}

	/// <summary>
	/// The join reward counts when it is not done and the find count is at least 1. The round
	/// reward counts when it is not done, the round is above 3 and some rounds are done. Menu entry
	/// 55 gets the OR of the two.
	/// </summary>
	public void CheckMemoryChallengeRedPoint()
	{
		bool show = false;
		bool show2 = false;
		if (!ActivityUtils.IsJoinRewareDone() && ActivityUtils.GetMemoryChallengeFindCount() >= 1)
		{
			show = true;
		}
		int doneRounCout = ActivityUtils.GetDoneRounCout();
		if (!ActivityUtils.IsRoundRewardDone() && ActivityUtils.GetMemoryChallengeRound() > 3 && doneRounCout > 0)
		{
			show2 = true;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_CloseActivityMenuRedPoint, 55, show || show2);
	}

	public void CheckBenYuanRedPoint()
	{
		// With no BenYuan data nothing is changed, so any indicators that are already set stay.
		if (GameManager.gameManager.PlayerDataPool.BenYuanData == null)
		{
			return;
		}
		if (GameManager.gameManager.PlayerDataPool.BenYuanData.CheckRedPoint())
		{
			AddOtherRedPoint(ETopLeftRedPointType.Type_BenYuan);
		}
		else
		{
			DelOtherRedPoint(ETopLeftRedPointType.Type_BenYuan);
		}
		// The bottom-menu event fires right after the top-left sync, before the three up-point
		// syncs that follow.
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
		if (GameManager.gameManager.PlayerDataPool.BenYuanData.CheckEquipRedPoint())
		{
			AddUpAndRedPoint(EUpAndRedPointType.Type_BenYuanEquip);
		}
		else
		{
			DelUpAndRedPoint(EUpAndRedPointType.Type_BenYuanEquip);
		}
		if (GameManager.gameManager.PlayerDataPool.BenYuanData.CheckLevelUpByItemCount())
		{
			AddUpAndRedPoint(EUpAndRedPointType.Type_BenYuanLevelUp);
		}
		else
		{
			DelUpAndRedPoint(EUpAndRedPointType.Type_BenYuanLevelUp);
		}
		if (GameManager.gameManager.PlayerDataPool.BenYuanData.CheckStepUpRedPoint())
		{
			AddUpAndRedPoint(EUpAndRedPointType.Type_BenYuanStepUp);
		}
		else
		{
			DelUpAndRedPoint(EUpAndRedPointType.Type_BenYuanStepUp);
		}
	}

	/// <summary>
	/// Clears all ten destiny types first, so only the current winners remain set: at most one
	/// natal or galaxy type, plus at most one blood type.
	/// </summary>
	private void CheckDestinyUpRedPoint()
	{
		DelUpAndRedPoint(EUpAndRedPointType.Type_Destiny_Total);
		DelUpAndRedPoint(EUpAndRedPointType.Type_Destiny_LvUp);
		DelUpAndRedPoint(EUpAndRedPointType.Type_Destiny_CuiLian);
		DelUpAndRedPoint(EUpAndRedPointType.Type_Destiny_CuiYuan);
		DelUpAndRedPoint(EUpAndRedPointType.Type_Destiny_Galaxy_Total);
		DelUpAndRedPoint(EUpAndRedPointType.Type_Destiny_Galaxy_LvUp);
		DelUpAndRedPoint(EUpAndRedPointType.Type_Destiny_Galaxy_CuiLian);
		DelUpAndRedPoint(EUpAndRedPointType.Type_Destiny_Galaxy_CuiYuan);
		DelUpAndRedPoint(EUpAndRedPointType.Type_Destiny_BloodMix);
		DelUpAndRedPoint(EUpAndRedPointType.Type_Destiny_BloodUp);
		int natalType;
		int conditionResult = DestinyUI_NatalChart.IsMeetCondition(out natalType);
		// A non-negative result with a natalType outside 1 to 4 adds nothing.
		if (conditionResult >= 0)
		{
			switch (natalType)
			{
			case 1:
				AddUpAndRedPoint(EUpAndRedPointType.Type_Destiny_Total);
				break;
			case 2:
				AddUpAndRedPoint(EUpAndRedPointType.Type_Destiny_LvUp);
				break;
			case 3:
				AddUpAndRedPoint(EUpAndRedPointType.Type_Destiny_CuiLian);
				break;
			case 4:
				AddUpAndRedPoint(EUpAndRedPointType.Type_Destiny_CuiYuan);
				break;
			}
		}
		int subType;
		// The galaxy check runs only when the natal chart condition is negative, so the natal and
		// galaxy indicators never show together.
		if (conditionResult < 0 && DestinyUI_Galaxy.IsMeetCondition(out subType) >= 0)
		{
			switch (subType)
			{
			case 1:
				AddUpAndRedPoint(EUpAndRedPointType.Type_Destiny_Galaxy_Total);
				break;
			case 2:
				AddUpAndRedPoint(EUpAndRedPointType.Type_Destiny_Galaxy_LvUp);
				break;
			case 3:
				AddUpAndRedPoint(EUpAndRedPointType.Type_Destiny_Galaxy_CuiLian);
				break;
			case 4:
				AddUpAndRedPoint(EUpAndRedPointType.Type_Destiny_Galaxy_CuiYuan);
				break;
			}
		}
		conditionResult = DestinyUI_Blood.IsMeetCondition(out subType);
		if (conditionResult >= 0)
		{
			switch (subType)
			{
			case 1:
				AddUpAndRedPoint(EUpAndRedPointType.Type_Destiny_BloodMix);
				break;
			case 2:
				AddUpAndRedPoint(EUpAndRedPointType.Type_Destiny_BloodUp);
				break;
			}
		}
	}

	/// <summary>
	/// Returns without changes when function bit 180 is off or LingBao data is null. Otherwise it
	/// uses the same order as CheckBenYuanRedPoint: top-left sync, bottom-menu event, then the
	/// level-up and QiLing up-point syncs.
	/// </summary>
	public void CheckLingBaoRedPoint()
	{
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 180))
		{
			return;
		}
		if (GameManager.gameManager.PlayerDataPool.LingBaoData == null)
		{
			return;
		}
		if (GameManager.gameManager.PlayerDataPool.LingBaoData.CanShowLingBaoTabRedPoint())
		{
			AddOtherRedPoint(ETopLeftRedPointType.Type_LingBao);
		}
		else
		{
			DelOtherRedPoint(ETopLeftRedPointType.Type_LingBao);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
		if (GameManager.gameManager.PlayerDataPool.LingBaoData.CanLevelUp())
		{
			AddUpAndRedPoint(EUpAndRedPointType.Type_LingBaoLevelUp);
		}
		else
		{
			DelUpAndRedPoint(EUpAndRedPointType.Type_LingBaoLevelUp);
		}
		if (GameManager.gameManager.PlayerDataPool.LingBaoData.CanQiLing())
		{
			AddUpAndRedPoint(EUpAndRedPointType.Type_LingBaoQiLing);
		}
		else
		{
			DelUpAndRedPoint(EUpAndRedPointType.Type_LingBaoQiLing);
		}
	}
}
