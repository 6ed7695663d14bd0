/*
 * Decides whether each feature should show a red-point hint by reading player state from
 * GameManager.gameManager.PlayerDataPool, per-player mission data and the FB_*Provider config
 * tables. Most checks first test a function-open bit and return early when it is clear, leaving
 * that feature's point as it was. Some checks only return a bool; others also call
 * AddUpAndRedPoint/DelUpAndRedPoint or AddOtherRedPoint/DelOtherRedPoint, and the top-left ones
 * then fire Event_UpdateBottomMenuRedPoint. Lists taken from MyListPool are handed back with
 * Recycle once the check is done.
 */
using System;
using ChanConnectTools;
using ComponentEvent;
using Games;
using Games.DataCenter;
using Games.GlobeDefine;
using Games.Item;
using Newtonsoft.Json;
using Games.LogicObj;
using Games.Activity;
using Games.Gse;
using Shark;
using UnityEngine;
using System.Collections.Generic;
using Games.ArtifactSys;
using Games.UI;
using ExitGames.Client.Photon.LoadBalancing;

public partial class UpAndRedPointManager
{
	/// <summary>
	/// True only if the item is in the backpack, has a common-item row and an equip-attr row,
	/// matches the player's job, and fits the realm and level ranges. Checks run cheapest-first and
	/// stop at the first failure.
	/// </summary>
	private static bool CanEquipItem(CItem item)
	{
		if (!GameManager.gameManager.PlayerDataPool.m_oBackPack.m_Items.Contains(item))
			return false;

		FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(item.m_nItemId);
		if (commonItem == null)
			return false;

		int nCurrentMenpai = GameManager.gameManager.PlayerDataPool.ChangeJobId;
		if (commonItem.MenPaiRequire > 0)
		{
			// Jobs are compared by their tens digit, so any job in the same group passes: job 23
			// against a requirement of 21 gives 2 == 2 and passes, while a requirement of 31
			// fails. A requirement of 0 or less skips this test.
			if (nCurrentMenpai / 10 != commonItem.MenPaiRequire / 10)
				return false;
		}

		// Whatever the lookups below find, a requirement that IsFitMenPai rejects always makes the
		// item unequippable.
		if (!EquipUtils.IsFitMenPai(commonItem.MenPaiRequire))
		{
			FB_ChangeJobBase menPaiData = FB_ChangeJobBaseProvider.Instance.GetDataById(commonItem.MenPaiRequire);
			if (menPaiData != null)
			{
				FB_MissionBase missionData = FB_MissionBaseProvider.Instance.GetDataById(menPaiData.OpenMissionID);

				if (missionData != null)
				{
					FB_MissionLimitProvider.Instance.GetDataById(missionData.LimitID);
				}
			}
			return false;
		}

		//检查大境界
		int nBigRealm = (int)GameManager.gameManager.PlayerDataPool.m_realmData.BigLevel;
		// Both bounds are inclusive; a realm equal to MinAdvRequire or MaxAdvRequire passes.
		if (nBigRealm < commonItem.MinAdvRequire || nBigRealm > commonItem.MaxAdvRequire)
			return false;

		//检查等级
		if (GameManager.gameManager.PlayerDataPool.m_AttrData.m_nLevel < commonItem.MinLevelRequire
			|| GameManager.gameManager.PlayerDataPool.m_AttrData.m_nLevel > commonItem.MaxLevelRequire)
		{
			return false;
		}

		if (FB_EquipAttrProvider.Instance.GetDataById(item.m_nItemId) == null)
			return false;

		return true;
	}

    /// <summary>
    /// Gated by the EquipFusion bit in m_FunctionOpen; the answer itself comes from
    /// EquipFusionManager with false as its argument.
    /// </summary>
    public bool CheckEquipFusionRedPoint()
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EOpenFunctionType.EquipFusion))
        {
            return false;
        }
        return GameManager.gameManager.EquipFusionManager.IsHaveCanActiveEquip(false);
    }

	/// <summary>
	/// Only reports; it does not add or remove any point itself.
	/// </summary>
	public bool CheckInlayRedPoint()
	{
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EOpenFunctionType.ShenFuXiangDorvera))
		{
			return false;
		}
		return GameManager.gameManager.PlayerDataPool.m_inlayData.CheckShowHints();
	}

	public void AddOrDelDiamondRedPoint(bool bIsAdd)
	{
		if (bIsAdd)
		{
			AddUpAndRedPoint(Games.GlobeDefine.EUpAndRedPointType.Type_Diamond);
		}
		else
		{
			DelUpAndRedPoint(Games.GlobeDefine.EUpAndRedPointType.Type_Diamond);
		}
	}

	/// <summary>
	/// Both updates the Type_EquipQH point and returns the same answer, so callers can use either.
	/// No point is touched when the function is not yet open.
	/// </summary>
	public bool CheckEquipQH()
	{
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EOpenFunctionType.ZhuangBeiQiangHua))
		{
			return false;
		}

		bool bShowHints = false;

		// The coin floor rises with level: max(1,000,000, (level − 50) × 20,000). Level 80 gives
		// 600,000, so the floor stays 1,000,000; level 150 gives 2,000,000. Below the floor no
		// slot is examined and the point is removed.
		if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)EMoneyType.Coin) >= Mathf.Max(1000000, (GameManager.gameManager.PlayerDataPool.AttrData.Level - 50) * 20000))
		{
			// The loop index is used as the equip component, so EquipStrengthenLvl must hold one
			// strengthen level per component index.
			for (int i = 0; i < GameManager.gameManager.PlayerDataPool.EquipStrengthenLvl.Count; i++)
			{
				CItem EquipItem = GameManager.gameManager.PlayerDataPool.m_oEquipPack.GetEquipedItemByComponent(i);

				if (EquipItem != null)
				{
					FB_EquipAttr EquipAttr = FB_EquipAttrProvider.Instance.GetDataById(EquipItem.ItemId);

					// The strengthen row id is component × 1000 + current strengthen level; slot 3
					// at level 12 reads row 3012. A missing row skips the slot.
					FB_EquipSlotStrengthen EquipStrength = FB_EquipSlotStrengthenProvider.Instance.GetDataById(i * 1000 + GameManager.gameManager.PlayerDataPool.EquipStrengthenLvl[i]);

					if (EquipAttr != null && EquipStrength != null)
					{
						FB_CommonItem CommonItem = FB_CommonItemProvider.Instance.GetDataById(EquipItem.ItemId);
						if (CommonItem == null)
							continue;

						// Divine-gear items use ShenZhuangNeedLevel; the loop keeps going
						// afterwards, but since every branch only sets the flag to true, the
						// result is unchanged.
						if (EquipAttr.IsShenZhuang)
						{
							if (EquipStrength.ShenZhuangNeedLevel <= EquipAttr.JieLvl)
							{
								bShowHints = true;
							}
						}
						else
						{
							// Quality below 5 is judged against LowEquipNeedLevel, quality 5 and
							// up against HighEquipNeedLevel; the first qualifying slot ends the
							// loop.
							if(CommonItem.Quality < 5)
							{
								if(EquipAttr.JieLvl < EquipStrength.LowEquipNeedLevel){
									continue;
								}
								else
								{
									bShowHints = true;

									break;
								}
							}
							else {
								if(EquipAttr.JieLvl >= EquipStrength.HighEquipNeedLevel)
								{
									bShowHints = true;

									break;
								}
							}
						}
					}
				}
			}
		}

		if (bShowHints)
		{
			AddUpAndRedPoint(Games.GlobeDefine.EUpAndRedPointType.Type_EquipQH);
		}
		else
		{
			DelUpAndRedPoint(Games.GlobeDefine.EUpAndRedPointType.Type_EquipQH);
		}

		return bShowHints;
	}

	/// <summary>
	/// All three CheckXxx methods below share this shape: each sub-check is evaluated into a local,
	/// their OR decides the top-left point, and the bottom menu is told to refresh.
	/// </summary>
	public void CheckBlood()
	{
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EOpenFunctionType.BloodEssence))
		{
			return;
		}

		bool bPrefix = GameManager.gameManager.PlayerDataPool.BloodData.JudgeLevelUpRedPoint();
		bool bSuffix = GameManager.gameManager.PlayerDataPool.BloodData.JudgeMixRedPoint();

		if (bPrefix
                || bSuffix)
		{
			AddOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_Blood);
		}
		else
		{
			DelOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_Blood);
		}
		// Fired on both branches so the bottom menu re-reads the point state after every change.
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint, null);
	}
	
	public void CheckXingHun()
	{
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EOpenFunctionType.XingHun))
		{
			return;
		}

		bool bLevelUpRedPoint = GameManager.gameManager.PlayerDataPool.XingHunData.JudgeLevelUpRedPoint();
		bool bHuanHua = GameManager.gameManager.PlayerDataPool.XingHunData.CheckHuanHuaRedPoint();
		bool bZhuanJing = GameManager.gameManager.PlayerDataPool.XingHunData.CheckZhuanJingRedPoint();
		bool bTeZhi = GameManager.gameManager.PlayerDataPool.XingHunData.CheckTeZhiRedPoint();

		if (bHuanHua || bLevelUpRedPoint || bTeZhi || bZhuanJing)		
		{
			AddOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_XingHun);
		}
		else
		{
			DelOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_XingHun);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint, null);
	}

	/// <summary>
	/// Sets three points from different tests: Type_ShenTong from the ShenTong UI check,
	/// Type_TianFu from CanShowCombatUpBtn, and the top-left Type_Skill from the ShenTong result,
	/// star-sky and any TianFu level-up.
	/// </summary>
	public void CheckShenTong()
	{
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EOpenFunctionType.ShenTong))
		{
			return;
		}

		bool bLevelUpRedPoint = ShenTongUI.CheckRedPoint_1();
		bool bStarSky = GameManager.gameManager.PlayerDataPool.StarSoulData.CanShowStarSkyRedPoint();

		if (bLevelUpRedPoint)
		{
			AddUpAndRedPoint(Games.GlobeDefine.EUpAndRedPointType.Type_ShenTong);
		}
		else
		{
			DelUpAndRedPoint(Games.GlobeDefine.EUpAndRedPointType.Type_ShenTong);
		}
		// Computed separately from CanShowCombatUpBtn, so the Skill point can be on while
		// Type_TianFu is off, or the reverse.
		bool bTianFuLevelUp = GameManager.gameManager.PlayerDataPool.TianFuData.CanAnyLevelUp();
		if (GameManager.gameManager.PlayerDataPool.TianFuData.CanShowCombatUpBtn())
		{
			AddUpAndRedPoint(Games.GlobeDefine.EUpAndRedPointType.Type_TianFu);
		}
		else
		{
			DelUpAndRedPoint(Games.GlobeDefine.EUpAndRedPointType.Type_TianFu);
		}

		if (bLevelUpRedPoint || bStarSky || bTianFuLevelUp)
		{
			AddOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_Skill);
		}
		else
		{
			DelOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_Skill);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint, null);
	}

	public void CheckCard()
	{
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EOpenFunctionType.LingKaXiTong))
		{
			return;
		}

		bool bCard = GameManager.gameManager.PlayerDataPool.CardGameData.CheckCardBtnHint();
		bool bCardExpand = GameManager.gameManager.PlayerDataPool.m_CardExpandData.CheckRedPointOfMainIcon();

		if (bCard || bCardExpand)
		{
			AddOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_Card);
		}
		else
		{
			DelOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_Card);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint, null);
	}

	/// <summary>
	/// Wraps CheckLevelGift and drops its bool, so it can be used where a void method is needed.
	/// </summary>
	void CheckLevelGiftFunc()
	{
		CheckLevelGift();
	}

	/// <summary>
	/// Looks only at gifts of type 1. The position of each gift in the filtered list is the index
	/// used for its claim limit and its claimed bit, so the order of the provider's ListData
	/// matters.
	/// </summary>
	public bool CheckLevelGift()
	{
		bool bIsShowHints = false;

		List<FB_OperationActivityGift> giftList = GetCommonGiftList(1);

		for (int i = 0; i < giftList.Count; i++)
		{
			// NumLimit of −1 means no claim limit; otherwise the gift counts only while its
			// claimed count is below NumLimit.
			if (giftList[i].NumLimit == -1 || GameManager.gameManager.PlayerDataPool.GetLvlGiftLimit(i) < giftList[i].NumLimit)
			{
				// Shows when bit i of EFD_LevelGiftFlag is clear and the gift's Param is at or
				// below the player's level; the first such gift is enough.
				if (!BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EFD_LevelGiftFlag), i)
					&& giftList[i].Param <= GameManager.gameManager.PlayerDataPool.m_AttrData.m_nLevel)
				{
					bIsShowHints = true;
					break;
				}
			}
		}

		if (bIsShowHints)
		{
			AddUpAndRedPoint(Games.GlobeDefine.EUpAndRedPointType.Type_LevelGift);
		}
		else
		{
			DelUpAndRedPoint(Games.GlobeDefine.EUpAndRedPointType.Type_LevelGift);
		}
		// The pooled list goes back to the pool here and must not be read after this call.
		RecycleGiftList(giftList);

		return bIsShowHints;
	}

	void RecycleGiftList(List<FB_OperationActivityGift> list)
	{
		MyListPool<FB_OperationActivityGift>.Recycle(list);
	}

	/// <summary>
	/// Returns a list from MyListPool holding the type-matching rows in ListData order; the caller
	/// owns it and must pass it to RecycleGiftList.
	/// </summary>
	List<FB_OperationActivityGift> GetCommonGiftList(int nGiftType)
	{
		List<FB_OperationActivityGift> giftList = MyListPool<FB_OperationActivityGift>.Get();

		List<FB_OperationActivityGift> commonGiftList = FB_OperationActivityGiftProvider.Instance.ListData;
		for (int i = 0; i < commonGiftList.Count; i++)
		{
			FB_OperationActivityGift giftZhu = commonGiftList[i];
			if (nGiftType == giftZhu.Type)
			{
				giftList.Add(giftZhu);
			}
		}
		return giftList;
	}

	public bool CheckSignRedPoint()
	{
		// The stored value is integer-divided by 100, dropping its last two decimal digits, e.g.
		// 123456 becomes 1234, before the daily refresh check. The hint shows whenever
		// CheckRefreshTime returns a different value.
		int diff = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EFD_FestivalSignInFlags) / 100;
		int refreshTime = TimeCheckHelp.CheckRefreshTime(diff, ERefreshType.Day);
		if (diff == refreshTime)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Scans the ShenQiRenZhu classes that are available and whose reward artifact is not yet
	/// activated, and returns true at the first one with something to claim.
	/// </summary>
	public bool CheckShenQiRenZhu()
	{
		List<FB_ShenQiRenZhuClass> listData = FB_ShenQiRenZhuClassProvider.Instance.ListData;
		for (int i = 0; i < listData.Count; i++)
		{
			FB_ShenQiRenZhuClass classZhu = listData[i];
			if (GameManager.gameManager.PlayerDataPool.ArtifactData.IsArtifactTabDataAvailable(classZhu))
			{
				int nTypeNum = 0;
				int cbType0 = 0;
				if (!GameManager.gameManager.PlayerDataPool.ArtifactData.IsArtifactActivated(classZhu.RewardId))
				{
					for (int j = 0; j < classZhu.TypeIdListLength; j++)
					{
						// A type id of −1 ends that class's list; later slots are not read.
						if (classZhu.GetTypeIdList(j) == -1)
							break;

						FB_ShenQiRenZhuType typeZhu = FB_ShenQiRenZhuTypeProvider.Instance.GetDataById(classZhu.GetTypeIdList(j));
						if (typeZhu != null)
						{
							nTypeNum++;
							// The flag word and bit both come from the type ID: the word is
							// EFD_ShenQiRenZhuTab0Flags + ID / 100 − 1 and the bit is ID % 10, so
							// type 203 reads bit 3 of the second tab's flags.
							if (BitOperator.GetBitFlag(
								GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)((int)EMissionDataId.EFD_ShenQiRenZhuTab0Flags + typeZhu.ID / 100 - 1)),
								typeZhu.ID % 10))
							{
								cbType0++;
							}
							else
							{
								int param = -1;
								// Only class 4 passes the type's Param to the condition check; all
								// other classes pass −1.
								if (classZhu.ID == 4)
									param = typeZhu.Param;
								if (ArtifactData.CheckArtifactConditionOK(typeZhu.GoalType, typeZhu.GoalNum, param))
								{
									return true;
								}
							}
						}
					}
					// When every found type is already flagged, the class counts as ready, which
					// also holds when no type id resolved, since then both counts are 0.
					if (nTypeNum == cbType0)
					{
						return true;
					}
				}
			}

		}
		return false;

	}

	/// <summary>
	/// Times here are milliseconds; multiplying by 10,000 turns them into DateTime ticks of 100 ns.
	/// </summary>
	public bool CheckOnLineRedPoint()
	{
		DateTime loginTicksTime = new DateTime(GameManager.gameManager.PlayerDataPool.LoginTime * 10000);
		DateTime now = new DateTime(ServerTimeHelper.CurServerTime * 10000);

		// This check has a side effect: on a calendar-day change it moves LoginTime up to the
		// current server time, so the session part of the count below restarts from zero.
		if (loginTicksTime.Year != now.Year || loginTicksTime.Month != now.Month || loginTicksTime.Day != now.Day)
		{
			GameManager.gameManager.PlayerDataPool.LoginTime = ServerTimeHelper.CurServerTime;
		}

		bool bShowHints = false;

		FB_OperationActivityList onlineListZhu = FB_OperationActivityListProvider.Instance.GetDataById((int)ActivityType.ETked_OnlineGiftInfo);

		if (onlineListZhu == null)
			return bShowHints;

		// Online seconds = the stored award time plus (now − LoginTime) / 1000; 600 stored plus
		// 120,000 ms gives 720.
		int nCurCumulation = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_OnlineAwardTime)
			+ (int)((ServerTimeHelper.CurServerTime - GameManager.gameManager.PlayerDataPool.LoginTime) / 1000);

		int nLevelingTime = 0;
		// Thresholds are cumulative: each gift's Param is added to the sum of the earlier gifts'
		// Params. Params 300, 600, 900 give thresholds 300, 900 and 1800. A gift whose bit i in
		// EFD_OnlineAwardFlag is clear and whose threshold is reached turns the hint on.
		for (int i = 0; i < onlineListZhu.RewardTime; i++)
		{
			FB_OperationActivityGift giftZhu = FB_OperationActivityGiftProvider.Instance.GetDataById((int)OnlineGiftIDType.Base + i);
			if (giftZhu == null)
			{
				continue;
			}

			if (i != 0)
			{
				FB_OperationActivityGift preGiftZhu = FB_OperationActivityGiftProvider.Instance.GetDataById((int)OnlineGiftIDType.Base + i - 1);
				nLevelingTime += preGiftZhu.Param;
			}
			int nGetFlag = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EFD_OnlineAwardFlag);
			if (!BitOperator.GetBitFlag(nGetFlag, i)
				&& giftZhu.Param + nLevelingTime <= nCurCumulation)
			{
				bShowHints = true;
			}
		}


		return bShowHints;
	}

	/// <summary>
	/// Shorthand for reading one mission-data value of the player.
	/// </summary>
	static int GetMissionMD(EMissionDataId eMissionDataId)
	{
		return GameManager.gameManager.MissionManager.Missions.GetMissionDataById(eMissionDataId);
	}
	/// <summary>
	/// Two separate boxes: the night box shows from 19:00 up to 21:59 while unclaimed, and the
	/// Monday box shows all Monday while unclaimed. The hour and day come from server time.
	/// </summary>
	public bool CheckDingShiBaoXiang()
	{
		DateTime now = new DateTime(ServerTimeHelper.CurServerTime * 10000);

		int hour = Convert.ToInt32(now.Hour);
		if (!GameManager.gameManager.PlayerDataPool.IsAreadyGetNightBox)
		{
			// 夜晚红点
			if (hour >= 19 && hour < 22)
			{
				return true;
			}
		}

		int dayOfWeek = Convert.ToInt32(now.DayOfWeek);
		// DayOfWeek numbers Sunday as 0; it is moved to 7 so the week runs Monday = 1 to Sunday =
		// 7.
		if (dayOfWeek < 1)
		{
			dayOfWeek = 7;
		}
		if (!GameManager.gameManager.PlayerDataPool.IsAreadyGetMondayBox)
		{
			if (dayOfWeek == 1)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True if the extra reward or any entry in either the growth-gift or combat-gift state list is
	/// in the CanGet state.
	/// </summary>
	public bool CheckGrowGift()
	{
		if (GameManager.gameManager.PlayerDataPool.ChengZhangLiBaoExtraRewardState == (int)MissionActivityRewardState.CanGet)
			return true;

		for(int i=0;i< GameManager.gameManager.PlayerDataPool.ChengZhangLiBaoStateList.Count; ++i)
		{
			if(GameManager.gameManager.PlayerDataPool.ChengZhangLiBaoStateList[i] == (int)MissionActivityRewardState.CanGet)
			{
				return true;
			}
		}

        for (int i = 0; i < GameManager.gameManager.PlayerDataPool.ZhanDouLiBaoStateList.Count; ++i)
        {
            if (GameManager.gameManager.PlayerDataPool.ZhanDouLiBaoStateList[i] == (int)MissionActivityRewardState.CanGet)
            {
                return true;
            }
        }

        return false;
	}

	/// <summary>
	/// Each non-null entry is either claimed (its ID bit set in EShenWangLiLianGetFlag), claimable
	/// (condition met) or pending. The first claimable entry returns true at once.
	/// </summary>
	public bool CheckShenWangLiLian()
	{
		int totalNum = 0;
		int nState3Num = 0;

		FB_ShenWangLiLianProvider provider = FB_ShenWangLiLianProvider.Instance;
		List<FB_ShenWangLiLian> commonReward = provider.ListData;
		for (int i = 0; i < commonReward.Count; ++i)
		{
			FB_ShenWangLiLian rewardZhu = commonReward[i];
			if (rewardZhu != null)
			{
				totalNum++;
				int nFlag = 0;
				if (BitOperator.GetBitFlag(
					GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)((int)EMissionDataId.EShenWangLiLianGetFlag)),
					rewardZhu.ID))
				{
					nState3Num++;
					nFlag = 1;
				}
				else
				{
					bool bOK = ArtifactData.CheckArtifactConditionOK(rewardZhu.GoalType, rewardZhu.GoalNum, -1);

					if (bOK)
					{
						nFlag = 2;
					}
					else
					{
						nFlag = 3;
					}
				}

				if (nFlag == 2)
				{
					return true;
				}
			}
		}

		//判断是否已经全部完成
		if (GameManager.gameManager.PlayerDataPool.ArtifactData.IsArtifactActivated(205))
		{
			return false;
		}

		bool bFinish = false;

		// Shows when every non-null entry is claimed, which is also the case for an empty table,
		// since both counts stay 0.
		if (totalNum <= nState3Num)
			bFinish = true;

		if (bFinish)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Checks only after the reward is taken. Config row 1 supplies the question count. Answering
	/// all questions shows the hint and clears IsSurveyFristOpen; otherwise the hint shows only
	/// while that first-open flag is still set.
	/// </summary>
	public bool CheckRewardSurveyRedPoint()
	{
		if (GameManager.gameManager.PlayerDataPool.SurveyRewardState == (int)EResultRewardState.Reward)
		{
			return false;
		}

		FB_RewardSurveyConfig cfgzhu = FB_RewardSurveyConfigProvider.Instance.GetDataById(1);
		if (cfgzhu != null)
		{
			if (GameManager.gameManager.PlayerDataPool.SurveyAnswerNum == cfgzhu.TitleNum)
			{
				GameManager.gameManager.PlayerDataPool.IsSurveyFristOpen = false;

				return true;
			}
			else
			{
				if (GameManager.gameManager.PlayerDataPool.IsSurveyFristOpen)
				{
					return true;
				}
			}
		}

		return false;
	}

	public bool CheckOppoRedPoint()
	{
		bool noticeRedPoint = false;
		bool dailyRecordRedPoint = false;
		bool signRedPoint = false;
		//判断是否来自oppo游戏中心
		if (ChanConnector.IsFromOppoGameCenter())
		{
			int nCurNotice = GetMissionMD(EMissionDataId.OppoScanAttentionNotice);
			int refreshTime = TimeCheckHelp.CheckRefreshTime(nCurNotice, ERefreshType.Day);
			if (nCurNotice == refreshTime)
			{
				noticeRedPoint = false;
			}
			else
			{
				noticeRedPoint = true;
			}
		}

		DateTime now = new DateTime(ServerTimeHelper.CurServerTime * 10000);
		int dayOfWeek = Convert.ToInt32(now.DayOfWeek);
		if (dayOfWeek == 0)
		{
			dayOfWeek = 7;
		}
		dailyRecordRedPoint = !BitOperator.GetBitFlag(GetMissionMD(EMissionDataId.OppoDailySignFlag), dayOfWeek - 1) ? true : false;

		int nCurSignIn = GetMissionMD(EMissionDataId.OppoMonthSignDay);
		int signRefreshTime = TimeCheckHelp.CheckRefreshTime(nCurSignIn, ERefreshType.Month);
		if (nCurSignIn == signRefreshTime)
		{
			signRedPoint = false;
		}
		else
		{
			signRedPoint = true;
		}

		return false;
	}



	/// <summary>
	/// The config rows are copied into a pooled list, which is recycled on both the early-true path
	/// and the normal exit.
	/// </summary>
	public bool CheckKaiFuJiZiRedPoint()
	{
		if (IsOpenCollect())
		{
			List<FB_CollectActivity> commonColletZhu = FB_CollectActivityProvider.Instance.ListData;
			List<FB_CollectActivity> tmpColletZhu = MyListPool<FB_CollectActivity>.Get();

			for (int i = 0; i < commonColletZhu.Count; i++)
			{
				tmpColletZhu.Add(commonColletZhu[i]);
			}

			bool bShowHints = true;
			if (tmpColletZhu.Count > 0)
			{
				// The loop stops at Count − 2, so the last two rows are never checked; with 5 rows
				// only indexes 0 to 2 are read.
				for (int i = 0; i < tmpColletZhu.Count - 2; i++)
				{
					bShowHints = true;
					for (int j = 0; j < tmpColletZhu[i].ShowItemIDListLength; j++)
					{
						// Item slots holding −1 are skipped, so a row whose slots are all −1
						// counts as collectable. Otherwise every listed item must be in the
						// backpack in at least its ShowItemNumList amount.
						if (tmpColletZhu[i].GetShowItemIDList(j) != -1)
						{
							if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(tmpColletZhu[i].GetShowItemIDList(j))
								< tmpColletZhu[i].GetShowItemNumList(j))
							{
								bShowHints = false;
								break;
							}
						}
					}

					if (bShowHints)
					{
						MyListPool<FB_CollectActivity>.Recycle(tmpColletZhu);
						return true;
					}
				}
			}
			MyListPool<FB_CollectActivity>.Recycle(tmpColletZhu);
		}
		return false;
	}

	public bool IsOpenCollect()
	{
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EOpenFunctionType.ShouMiJiZi))
		{
			return false;
		}

		// The end time is used as DateTime ticks directly, while server time is scaled from
		// milliseconds; a value of 0 or less means no active event. The end instant itself still
		// counts as open.
		long nCollectEnd = GameManager.gameManager.PlayerDataPool.CollectActivityEnd;
		if (nCollectEnd > 0)
		{
			DateTime nEndTime = new DateTime(nCollectEnd);
			DateTime now = new DateTime(ServerTimeHelper.CurServerTime * 10000);
			if (now <= nEndTime)
			{
				return true;
			}
		}
		return false;
	}

	void CheckEquipExchangeFunc()
	{
		CheckEquipExchange();
	}

	/// <summary>
	/// With bIsCheck false, returns false while m_bIsGotoCopySceneShop is set, without changing the
	/// point. The early returns for a missing row 1 or too few consume items also leave the point
	/// as it was.
	/// </summary>
	public bool CheckEquipExchange(bool bIsCheck = true)
	{
		bool bIsShowHint = false;

		if (GameManager.gameManager.PlayerDataPool.m_bIsGotoCopySceneShop && !bIsCheck)
			return false;

		FB_CopySceneShop OneItem = FB_CopySceneShopProvider.Instance.GetDataById(1);
		if (OneItem == null)
			return false;

		// Row 1's consume item and count act as a gate for the whole shop: having fewer than that
		// count means no entry is examined.
		int nBangjin = GameManager.gameManager.PlayerDataPool.m_oBackPack.GetItemCountByDataId(OneItem.ConsumItemId);
		if (nBangjin < OneItem.ConsumNum)
			return false;

		int pLevel = GameManager.gameManager.PlayerDataPool.m_AttrData.m_nLevel;
		int pMenpai = GameManager.gameManager.PlayerDataPool.ChangeJobId;

		List<FB_CopySceneShop> vShopList = FB_CopySceneShopProvider.Instance.ListData;

		for (int i = 0; i < vShopList.Count; i++)
		{
			FB_CopySceneShop vShop = vShopList[i];
			FB_CommonItem vCommonItem = FB_CommonItemProvider.Instance.GetDataById(vShop.AwardItemId);
			if (vCommonItem == null)
				continue;

			// Only job-specific rewards count: items with no job requirement are skipped. The job
			// must be at least the requirement and in the same tens group, so job 23 passes a
			// requirement of 21 but not 24.
			if (vCommonItem.MenPaiRequire > 0)
			{
				if (pMenpai < vCommonItem.MenPaiRequire || pMenpai / 10 != vCommonItem.MenPaiRequire / 10)
					continue;
			}
			else
			{
				continue;
			}

			if (pLevel < vShop.LevelLimit)
				continue;

			// Up to tier 6 the player must hold three times the entry's cost, above it six times;
			// ConsumNum 50 at tier 7 needs 300.
			int ConsumeTimes = (vShop.JieLvl <= 6 ? 3 : 6);

			if(IsEquipTiSheng(vShop) && nBangjin >= vShop.ConsumNum * ConsumeTimes)
			{
				bIsShowHint = true;

				break;
			}
		}

        if (bIsShowHint)
        {
            AddUpAndRedPoint(Games.GlobeDefine.EUpAndRedPointType.Type_EquipExchange);
        }
        else
        {
            DelUpAndRedPoint(Games.GlobeDefine.EUpAndRedPointType.Type_EquipExchange);
        }

        return bIsShowHint;
	}

    /// <summary>
    /// True when the shop reward would raise combat value. Tier 7 and up checks every head, arm,
    /// wrist, leg or foot piece in the equip pack against the entry's Score. Lower tiers compare
    /// only the piece equipped in the reward's own slot.
    /// </summary>
    public bool IsEquipTiSheng(FB_CopySceneShop vShop)
    {
        FB_CommonItem vCommonItem = FB_CommonItemProvider.Instance.GetDataById(vShop.AwardItemId);
        if (vCommonItem == null) return false;

        if (vShop.JieLvl >= 7)
        {
            for (int i = 0; i < GameManager.gameManager.PlayerDataPool.EquipPack.GetList().Count; i++)
            {
                CItem pItem2 = GameManager.gameManager.PlayerDataPool.EquipPack.GetList()[i];
                if (pItem2.GetEquipAttrTab.Component == (int)EComponetType.Head
                    || pItem2.GetEquipAttrTab.Component == (int)EComponetType.Arm
                    || pItem2.GetEquipAttrTab.Component == (int)EComponetType.Wrist
                    || pItem2.GetEquipAttrTab.Component == (int)EComponetType.Leg
                    || pItem2.GetEquipAttrTab.Component == (int)EComponetType.Foot)
                {
                    if (pItem2.GetCombatValue() < vShop.Score)
                        return true;
                }
            }
            return false;
        }
        else
        {
            FB_EquipAttr equipTab = FB_EquipAttrProvider.Instance.GetDataById(vShop.AwardItemId);
            if (equipTab == null) return false;
            int Component = equipTab.Component;
            CItem equipItem = GameManager.gameManager.PlayerDataPool.m_oEquipPack.GetEquipedItemByComponent(Component);
            long pScore = 0;
            long nScore = vShop.Score;
            // An empty slot keeps a score of 0, so any reward with a positive Score counts as an
            // upgrade.
            if (equipItem != null)
            {
                pScore = equipItem.GetCombatValue();
            }

            if (pScore < nScore)
                return true;
        }

        return false;
    }

    /// <summary>
    /// The caller must set MaxJie and MaxCount first; they change only when a qualifying entry has
    /// a strictly higher tier, so on ties the first entry in list order wins. Entries are filtered
    /// by job and level in the same way as CheckEquipExchange.
    /// </summary>
    public void GetRecommendMaxJie(ref int MaxJie, ref int MaxCount)
	{
		List<FB_CopySceneShop> xvList = FB_CopySceneShopProvider.Instance.ListData;
		if (xvList == null || xvList.Count <= 0)
		{
			return;
		}

		int pLevel = GameManager.gameManager.PlayerDataPool.m_AttrData.m_nLevel;
		int pMenpai = GameManager.gameManager.PlayerDataPool.ChangeJobId;

		FB_CopySceneShop kongkong = null;
		FB_CommonItem vCommonItem = null;

		for (int i = 0; i < xvList.Count; i++)
		{
			kongkong = xvList[i];
			vCommonItem = FB_CommonItemProvider.Instance.GetDataById(kongkong.AwardItemId);

			if (vCommonItem == null || vCommonItem.MenPaiRequire <= 0 || pMenpai < vCommonItem.MenPaiRequire || pMenpai / 10 != vCommonItem.MenPaiRequire / 10)
				continue;

			if (pLevel < kongkong.LevelLimit)
				continue;

			if (kongkong.JieLvl > MaxJie)
			{
				MaxJie = kongkong.JieLvl;
				MaxCount = kongkong.ConsumNum;
			}
		}
	}

	public void CheckXunYang()
	{
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EOpenFunctionType.BaiGeXuanYang))
		{
			return;
		}

		bool bHasXunYangItem = GameManager.gameManager.PlayerDataPool.m_PetData.CanShowTrainRedPoint();

		// The || chain stops at the first true test, so later pet checks, including
		// CheckShengLingRedPoint, may not run.
		bool bPet = bHasXunYangItem ||
            GameManager.gameManager.PlayerDataPool.m_PetSoulStoneData.CanShowRedPoint(1)
            || GameManager.gameManager.PlayerDataPool.m_PetData.CanUnlockAnyPetMount()
			|| CheckShengLingRedPoint();
		if (bHasXunYangItem)
		{
			AddUpAndRedPoint(Games.GlobeDefine.EUpAndRedPointType.Type_ZuoQiXunYang);
		}
		else
		{
			DelUpAndRedPoint(Games.GlobeDefine.EUpAndRedPointType.Type_ZuoQiXunYang);
		}

		if (bPet)
		{
			AddOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_Pet);
		}
		else
		{
			DelOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_Pet);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint, null);
	}

	/// <summary>
	/// Uses the same BaiGeXuanYang open bit as CheckXunYang, and CanShowRedPoint(1) is the same
	/// soul-stone check that also feeds the Pet point there.
	/// </summary>
	public void CheckShouHun()
	{
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EOpenFunctionType.BaiGeXuanYang))
		{
			return;
		}

		if (GameManager.gameManager.PlayerDataPool.PetSoulStoneData.CanShowRedPoint(1))
		{
			AddUpAndRedPoint(Games.GlobeDefine.EUpAndRedPointType.Type_ZuoQiShouHun);
		}
		else
		{
			DelUpAndRedPoint(Games.GlobeDefine.EUpAndRedPointType.Type_ZuoQiShouHun);
		}
	}

	public void CheckSuiCong()
	{
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EOpenFunctionType.SuiCong))
		{
			return;
		}

		if (GameManager.gameManager.PlayerDataPool.StarSoulData.CanShowStarSoulRedPonit())
		{
			AddOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_StarSoul);
		}
		else
		{
			DelOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_StarSoul);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint, null);
	}

	public void CheckShenWen()
	{
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EOpenFunctionType.ShenWen))
		{
			return;
		}

		if (GameManager.gameManager.PlayerDataPool.RuneData.CanShowRedPoint())
		{
			AddUpAndRedPoint(Games.GlobeDefine.EUpAndRedPointType.Type_ShenWen);
			AddOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_Rune);
		}
		else
		{
			DelUpAndRedPoint(Games.GlobeDefine.EUpAndRedPointType.Type_ShenWen);
			DelOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_Rune);
		}

		CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint, null);
	}

	/// <summary>
	/// Without a guild (GuildId below 1) the Guild point is always removed. Inside a guild each
	/// test runs on its own, and any one of them turns the hint on.
	/// </summary>
	public void CheckGuild()
	{
		bool bHint = false;
		if (GameManager.gameManager.PlayerDataPool.GuildId >= 1)
		{
			int nMd = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EDF_GuildSendRewardDay);
			// The stored guild reward value is checked against an hourly refresh; any difference
			// shows the hint.
			int refreshTime = TimeCheckHelp.CheckRefreshTime(nMd, ERefreshType.Hour);
			if (nMd != refreshTime)
			{
				bHint = true;
			}

			if (GuildInfoPanel.GuildUpgradeRedPoint())
			{
				bHint = true;
			}

            if (GuildLuckyPacketUI.CheckGuildLuckyPacketAlert() || GuildLuckyPacketUI.CheckGlobalLuckyPacketAlert())
            {
                bHint = true;
            }

			if (GuildBlessPanel.CheckGuildBlessAlert())
			{
				bHint = true;
			}

			if(GuildFormationUpgradeUI.CheckGuildFormationAlert())
			{
				bHint = true;
			}

			if(GuildBossUI.CheckGuildDonationAlert())
			{
				bHint = true;
			}

			// The member alert counts only for a GuildPosition below 3.
			if(GameManager.Instance.PlayerDataPool.GuildPosition < 3 &&GameManager.gameManager.PlayerDataPool.GuildAlert.MemberAlert)
			{
				bHint = true;
			}
		}

		if (bHint)
		{
			AddOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_Guild);
		}
		else
		{
			DelOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_Guild);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint, null);
	}

	public void CheckZhanZhen()
	{
		if(GuildFormationUpgradeUI.CheckGuildFormationAlert())
		{
			AddUpAndRedPoint(EUpAndRedPointType.Type_ShiLiZhanZhen);
			return;
		}

		DelUpAndRedPoint(EUpAndRedPointType.Type_ShiLiZhanZhen);
	}

	public void CheckWing()
	{
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EOpenFunctionType.Wing))
		{
			return;
		}

		bool bUnlock = GameManager.gameManager.PlayerDataPool.m_wingData.CheckUnLockWingBtnHint();
		bool bBreak = GameManager.gameManager.PlayerDataPool.m_wingData.CheckWingBreakBtnHint();
		bool bSoulSelect = GameManager.gameManager.PlayerDataPool.m_PetSoulStoneData.CanShowRedPoint(4);

		// Wing level-up is handled by its own call here and is not part of the top-left Wing
		// decision below.
		CheckWingLevelUp();

		if (bUnlock || bBreak || bSoulSelect)
		{
			AddOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_Wing);
		}
		else
		{
			DelOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_Wing);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint, null);
	}

	/// <summary>
	/// Only adds the Equip point; this method never removes it.
	/// </summary>
	public void UpdateEquipRedPoint()
	{
		AddOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_Equip);
	}
	

	/// <summary>
	/// Only reports, without changing any point. It walks the equip pack rather than the component
	/// indexes used by CheckEquipQH. It charges in the row's MoneyType, and that money must reach
	/// both the level-based floor and the row's MoneyNum.
	/// </summary>
	public bool IsStrengthenRedPoint()
	{
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EOpenFunctionType.ZhuangBeiQiangHua))
		{
			return false;
		}

		List<CItem> bagItem = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
		for (int i = 0; i < bagItem.Count; i++)
		{
			int nThisComponent = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(bagItem[i].ItemGuid);
			// Components outside 0 to WeaponCount − 1, including −1 for an item not found, are
			// skipped before they are used as an index into EquipStrengthenLvl.
			if (nThisComponent > -1 && nThisComponent < (int)EComponetType.WeaponCount)
			{
				// Same row id rule as CheckEquipQH: component × 1000 + strengthen level.
				FB_EquipSlotStrengthen strengthenData = FB_EquipSlotStrengthenProvider.Instance.GetDataById(nThisComponent * 1000 + GameManager.gameManager.PlayerDataPool.EquipStrengthenLvl[nThisComponent]);
				if (strengthenData != null)
				{
					if (bagItem[i].GetCommonItemTab.Quality < 5)
					{
						if (strengthenData.LowEquipNeedLevel <= bagItem[i].GetEquipAttrTab.JieLvl)
						{
							long money = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(strengthenData.MoneyType);
							if (money >=
								Mathf.Max(1000000, (GameManager.gameManager.PlayerDataPool.AttrData.Level - 50) * 20000)
								&& money >= strengthenData.MoneyNum)
							{
								return true;
							}
						}
					}
					else
					{
						if (strengthenData.HighEquipNeedLevel <= bagItem[i].GetEquipAttrTab.JieLvl)
						{
							long money = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(strengthenData.MoneyType);
							if (money >=
								Mathf.Max(1000000, (GameManager.gameManager.PlayerDataPool.AttrData.Level - 50) * 20000)
								&& money >= strengthenData.MoneyNum)
							{
								return true;
							}
						}
					}
					
				}
			}
		}

		return false;
	}
}
