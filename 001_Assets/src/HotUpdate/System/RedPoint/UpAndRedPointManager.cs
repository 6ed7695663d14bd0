/*
 * Decides whether red-point badges should show for many player features. The bool methods read
 * three sources: the player data pool, packed integer mission-data values from the mission
 * manager, and config rows fetched through the provider singletons. Two packing schemes recur.
 * Some values keep a day or date above the last two (or three) digits and a count below them, read
 * back with / and %. Others are reward bitmasks where a clear bit means the reward is still
 * unclaimed. The void Check methods add or delete a top-left red point and then fire
 * Event_UpdateBottomMenuRedPoint. Some invest checks also set an "opened" flag on the pool and
 * fire Event_CheckChongZhoRedPoint once. Server time is taken as milliseconds and multiplied by
 * 10000 to get DateTime ticks.
 */
using System;
using System.Collections.Generic;
using Games.GlobeDefine;
using Shark;
using Games.Operation;
using Games.Mission;
using Games.Item;
using Games.Mail;

public partial class UpAndRedPointManager
{
    /// <summary>
    /// Returns true as soon as one equipped item in a slot below 10 qualifies. An item qualifies if
    /// the player holds enough of the recast material, or has times left today, or can newly unlock
    /// the slot. Returns false when the recast function bit is off. Items whose function-base row
    /// or recast row is missing are skipped.
    /// </summary>
    public bool IsXiLianRedPoint()
    {
        // m_FunctionOpen is a bitmask indexed by EFunctionOpenType; a clear bit means the feature
        // is locked and no badge can show.
        if(!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EFunctionOpenType.RecastOpen))
        {
            return false;
        }
        else
        {
            List<CItem> equipList = GameManager.gameManager.PlayerDataPool.m_oEquipPack.m_Items;
            for (int i = 0; i < equipList.Count; i++)
            {
                // The slot index comes from the equip pack by GUID; it chooses both the per-slot
                // mission data id and the function-base row below.
                int equipPart = GameManager.gameManager.PlayerDataPool.m_oEquipPack.GetEquipComponetByGuId(equipList[i].ItemGuid);
                // Slots 10 and above are ignored, so only the first ten slots can raise this
                // badge.
                if (equipPart < 10)
                {

                    int count = 0;
                    // Per-slot mission data ids are consecutive from LiuDaBuWei_0. Slot 3, for
                    // example, reads LiuDaBuWei_0 + 3.
                    int missonData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(EMissionDataId.LiuDaBuWei_0 + equipPart));
                    // Counts the set bits among the low four bits only. missonData 0b1101 gives
                    // count 3, and that count is used as the recast row id.
                    for (int bitIndex = 0; bitIndex < 4; ++bitIndex)
                    {
                        if (BitOperator.GetBitFlag(missonData, bitIndex))
                        {
                            count++;
                            continue;
                        }
                    }
                    FB_EquipRecast curEquipRecast = FB_EquipRecastProvider.Instance.GetDataById(count);
                    // The function-base row id is SpecilOpenType_LiudabuweiDao offset by the slot,
                    // so each slot has its own unlock level in UnlockParam.
                    FB_FunctionBase functionbase = FB_FunctionBaseProvider.Instance.GetDataById(equipPart + (int)EFunctionOpenType.SpecilOpenType_LiudabuweiDao);
                    if (functionbase != null)
                    {
                        bool levelReached = functionbase.UnlockParam <= GameManager.gameManager.PlayerDataPool.m_AttrData.m_nLevel;
                        // b1 is this slot's bit in UnLockLiuDaBuWeiFlag; levelReached with b1
                        // clear means the slot can be unlocked now.
                        bool b1 = BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.UnLockLiuDaBuWeiFlag), equipPart);
                        if (curEquipRecast != null)
                        {
                           
                            // Any one of three conditions gives a badge. The backpack holds at
                            // least MustItemNum of MustItemId. Or the last two digits of
                            // LiuDaBuWeiTimesMd are above zero. Or the slot is still locked while
                            // the level requirement is met.
                            if (GameManager.gameManager.PlayerDataPool.m_oBackPack.GetItemCountByDataId(curEquipRecast.MustItemId) >= curEquipRecast.MustItemNum || GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.LiuDaBuWeiTimesMd) % 100 > 0 ||   (!b1 & (levelReached)))
                            {
                                return true;
                            }
                            else
                            {
                                // timesData keeps a day value above the last two digits and a
                                // remaining count in them. 1234502 gives day 12345 and count 2.
                                int timesData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.LiuDaBuWeiTimesMd);
                                int refreshDay = TimeCheckHelp.CheckRefreshTime(timesData / 100, ERefreshType.RefreshTimeType_Day);
                                int leftTimes;
                                // If the stored day differs from the current daily refresh value,
                                // the count has not been reset yet, so it is treated as a full 3.
                                if (timesData / 100 != refreshDay)
                                {
                                    leftTimes = 3;
                                }
                                else
                                {
                                    leftTimes = timesData % 100;
                                }
                                if (leftTimes > 0)
                                {
                                    return true;
                                }
                                else
                                {
                                    // No times left for this item; the scan moves on to the next
                                    // equipped item.
                                    continue;
                                }
                            }
                        }
                    }
                   
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns true if any item id listed in any god-weapon row has 10 or more copies in the
    /// backpack. The loops run to the end rather than stopping at the first match. A null table
    /// gives false.
    /// </summary>
    public bool UpdateGodEngineryRedPoint()
    {
        bool canShowRedPoint = false;
        List<FB_GodWeaponBase> dataList = FB_GodWeaponBaseProvider.Instance.ListData;
        if (dataList != null)
        {
            for (int i = 0; i < dataList.Count; i++)
            {
                FB_GodWeaponBase data = dataList[i];
                for (int j = 0; j < data.ItemIDListLength; j++)
                {
                    // The threshold of 10 is fixed here; GetItemIDList(j) is read once per listed
                    // index from 0 to ItemIDListLength - 1.
                    if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data.GetItemIDList(j)) >= 10)
                    {
                        canShowRedPoint = true;
                    }
                }
            }
        }
        return canShowRedPoint;
    }

    /// <summary>
    /// A VIP gift is buyable unless this week's purchase already covers the current VIP level.
    /// Reaching a higher VIP level therefore re-enables the badge in the same week.
    /// </summary>
    public bool CheckVipGiftRedPoint()
    {
        int curVipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
        if (curVipLvl <= 0)
            return false;
        // With 0 as input, CheckRefreshTime returns the current weekly refresh value, which is
        // compared against the stored purchase time.
        int mdRefreshTime= TimeCheckHelp.CheckRefreshTime(0,Shark.ERefreshType.RefreshTimeType_Week);
        int buyLvlMd = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.PublicTempMd7);
        // PublicTempMd7 keeps the purchase time above the last two digits and the bought VIP level
        // in them. 12303 gives time 123 and level 3.
        int mdBuyTime = buyLvlMd /100;
        int buyLvl = buyLvlMd % 100;
        bool isCanBuy = curVipLvl > 0;
        // Both must hold to block the badge. With a stored level of 3 and current VIP 4, isCanBuy
        // stays true.
        if (mdBuyTime >= mdRefreshTime && buyLvl >= curVipLvl)
            isCanBuy = false;

        return isCanBuy;
    }

    public bool CheckVipInvcestRedPoint()
    {
        // VIP investment badges are only considered from VIP level 4 upward.
        if(GameManager.gameManager.PlayerDataPool.VipLvl<4)
        {
            return false;
        }
        else
        {
            VIPInvestData curData = GameManager.gameManager.PlayerDataPool.VIPInvestData;
            bool isRedPoint = false;
            // Once the investment is bought, the badge shows if today's day index has a clear bit
            // in InvestTags.
            if (curData.IsHaveVIPInvest())
            {
                int curTag = curData.InvestTags;
                int curDayIndex = curData.GetDayTags();
                // Only day indices 0 to 6 are tested, so a day index outside that range never
                // raises the badge.
                for(int i=0;i<7;i++)
                {
                    if (!BitOperator.GetBitFlag(curTag, i) && i == curDayIndex)
                        isRedPoint = true;
                }
            }
            else
            {
                // Before the investment is bought, the badge shows until
                // GameManager.FirstVipInvestRedPoint is set.
                if (!GameManager.FirstVipInvestRedPoint)
                    isRedPoint = true;
            }
            return isRedPoint;
        }
    }

    /// <summary>
    /// Walks the month-card rows and returns on the first decision. Past 30 days since the card
    /// start, the first non-null row always returns, based on the reward flags and total gold.
    /// Within 30 days, it returns true for the first row whose stage is unclaimed and due today.
    /// Otherwise it returns false.
    /// </summary>
    public bool CheckYueKaRedPoint()
    {

        List<FB_YueKa> listData = FB_YueKaProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            FB_YueKa cur = listData[i];
            if (cur != null)
            {
                // YDKTime holds the card start as YYMMDD. The year is the value / 10000 plus 2000,
                // the month is / 100 % 100 and the day is % 100.
                int curtime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.YDKTime);
                // CurServerTime is milliseconds; times 10000 converts it to DateTime ticks (100 ns
                // each).
                DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
                int curDate = curServerTime.Year % 100 * 10000 + curServerTime.Month * 100 + curServerTime.Day;
                DateTime.DaysInMonth(curDate / 10000 + 2000, curDate / 100 % 100);
                DateTime startTime = new DateTime(1, 1, 1);
                int year = curtime / 10000 + 2000;
                int month = curtime / 100 % 100;
                // The start date is built only when month and year are in range. Otherwise
                // startTime stays at year 1, and the day difference becomes far larger than 30.
                if (month <= 12 && month >= 1 && year >= 1 && year <= 9999)
                {
                    startTime = new DateTime(curtime / 10000 + 2000, curtime / 100 % 100, curtime % 100);
                }
                // The difference is truncated to whole days, so 30.9 days still counts as 30 and
                // stays in the active branch.
                if ((int)(curServerTime - startTime).TotalDays > 30)
                {
                    bool allReward = true;
                    // Checks bits 1 to 3 of YDKRewardFlag; bit 0 is not examined.
                    for (int rewardDay = 1; rewardDay <= 3; ++rewardDay)
                    {
                        if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.YDKRewardFlag) & (1 << rewardDay)) == 0)
                        {
                            allReward = false;
                            break;
                        }
                    }
                    // With no total gold value or any of those bits unset, the expired card shows
                    // no badge. Otherwise the cached pool flag IsYueKaRedPoint decides.
                    if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.TotalGoldValue) == 0 || allReward == false)
                    {
                        return false;
                    }
                    else
                    {
                        return GameManager.gameManager.PlayerDataPool.IsYueKaRedPoint;
                    }
                }
                else
                {
                    // A stage needs its bit in YueKaStage clear and at least ID - 1 days elapsed.
                    // Stage 0 then qualifies at once; other stages qualify only on exactly day ID
                    // - 1, so stage 3 shows on day 2 only.
                    if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.YueKaStage, cur.ID) == false && ((int)(curServerTime - startTime).TotalDays >= (cur.ID - 1)) && (int)(curServerTime - startTime).TotalDays <= 30)
                    {
                        if (cur.ID == 0 && BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.YueKaStage, cur.ID) == false)
                        {
                            return true;
                        }
                        else if (cur.ID != 0 && BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.YueKaStage, cur.ID) == false)
                        {
                            if ((int)(curServerTime - startTime).TotalDays == (cur.ID - 1))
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


    /// <summary>
    /// 元宝加强投资之成就td线
    /// </summary>
    /// <returns></returns>
    public bool CheckYuanBaoPlusInvestRedPoint()
    {
        // Returns true for the first row of the current plus-invest type that the player's level
        // allows and whose claim bit is still clear. A type with no type-table row gives false
        // before any other step.
        int curInvestType = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.YuanBaoTouZiPlusType);
        if (FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(curInvestType) == null)
            return false;
        // Type 13 sets IsOpenYuanBaoTouZiPlus and fires the recharge red-point event. The flag
        // stops the event from firing again on later calls.
        if(curInvestType== 13&& !GameManager.gameManager.PlayerDataPool.IsOpenYuanBaoTouZiPlus)
        {
            GameManager.gameManager.PlayerDataPool.IsOpenYuanBaoTouZiPlus = true;
            CEventManager.Instance.FireEvent(EEventType.Event_CheckChongZhoRedPoint);
        }      
        List<FB_SYHYuanBaoInvest> listData = FB_SYHYuanBaoInvestProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            // Row ids combine type and index: ID / 100 is the invest type and ID % 100 the claim
            // bit. ID 1305 is type 13, bit 5.
            if (listData[i].ID / 100 == curInvestType)
            {
                int curLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
                int investIndex = listData[i].ID % 100;
                if (curLevel >= listData[i].LevelLimit && GetYuanBaoPlusInvest(investIndex))
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when bit Index of YuanBaoTouZiPlusFlag is clear, i.e. that reward is not yet claimed.
    /// C# masks an int shift count to five bits, so Index 33 tests bit 1.
    /// </summary>
    public bool GetYuanBaoPlusInvest(int Index)
    {
        if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.YuanBaoTouZiPlusFlag) & (1 << Index)) == 0)
            return true;
        else
            return false;
    }

    /// <summary>
    /// 元宝投资线td
    /// </summary>
    /// <returns></returns>
    public bool CheckYuanBaoInvestRedPoint()
    {
        // Same scan as the plus version over YuanBaoTouZiType and YuanBaoTouZiFlag. Here the
        // type-3 open flag is set and the event fired before the type-table check, so they happen
        // even when the type row is missing.
        int curInvestType = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.YuanBaoTouZiType);
        if(curInvestType== 3&&!GameManager.gameManager.PlayerDataPool.IsOpenYuanBaoTouZi)
        {
            GameManager.gameManager.PlayerDataPool.IsOpenYuanBaoTouZi = true;
            CEventManager.Instance.FireEvent(EEventType.Event_CheckChongZhoRedPoint);
        }
           
        if (FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(curInvestType) == null)
            return false;
        List<FB_SYHYuanBaoInvest> listData = FB_SYHYuanBaoInvestProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            // ID / 100 selects rows of the current type and ID % 100 is the bit in
            // YuanBaoTouZiFlag. ID 307 is type 3, bit 7.
            if(listData[i].ID / 100 == curInvestType)
            {
                int curLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
                int investIndex = listData[i].ID % 100;
                if (curLevel >= listData[i].LevelLimit && GetYuanBaoInvest(investIndex))
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Only investment type 1 can show a badge; any other type returns false before the open flag
    /// is touched. A reward is due when the row's achievement in HonorData has progress at or above
    /// GoalNum and the row's bit in BossTouZiFlag is still clear.
    /// </summary>
    public bool CheckBOSSInvestRedPoint()
    {
        int curInvestType = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.BossTouZiType);
        if (curInvestType == 1)
        {
            // Sets IsOpenBOSSTouZi and fires the recharge red-point event only the first time type
            // 1 is seen.
            if (!GameManager.gameManager.PlayerDataPool.IsOpenBOSSTouZi)
            {
                GameManager.gameManager.PlayerDataPool.IsOpenBOSSTouZi = true;
                CEventManager.Instance.FireEvent(EEventType.Event_CheckChongZhoRedPoint);
            }
        }
        else
        {
            return false;
        }

        List<FB_BossInvest> listData = FB_BossInvestProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            FB_BossInvest tbl = FB_BossInvestProvider.Instance.GetDataById(listData[i].ID);
            if (curInvestType == 1)
            {
                HonorData columnData = GameManager.gameManager.PlayerDataPool.HonorData;
                for (int j = 0; j < columnData.AchievementData.Count; j++)
                {
                    // Achievements are matched by id against AchievementBaseId; the goal comes
                    // from the achievement table, and a missing row skips the entry.
                    SMDAchievementUnitData temp = columnData.AchievementData[j];
                    if ((temp.Id == tbl.AchievementBaseId))
                    {
                        FB_AchievementBase achive = FB_AchievementBaseProvider.Instance.GetDataById(temp.Id);
                        if (achive != null && temp.Progress >= achive.GoalNum)
                        {
                            // The bit index is the invest row's own ID, not a position in the
                            // list.
                            if (GetBOSSInvest(tbl.ID))
                                return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True when bit Index of BossTouZiFlag is clear, meaning that BOSS investment reward is
    /// unclaimed.
    /// </summary>
    public bool GetBOSSInvest(int Index)
    {
        if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.BossTouZiFlag) & (1 << Index)) == 0)
            return true;
        else
            return false;
    }

    /// <summary>
    /// 是否开启了元宝增强投资
    /// </summary>
    /// <returns></returns>
    public bool IsYuanBaoInvestPlusOpen()
    {
        // 若等级不足或没开启元宝投资,则隐藏
        int curLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
        // Config row 2600 gives the minimum level in Param; a missing row hides the entry.
        FB_ClientConfig investLevel = FB_ClientConfigProvider.Instance.GetDataById(2600);
        if (investLevel == null)
            return false;
        if (curLevel < investLevel.Param)
        {
            return false;
        }
        // The plus entry needs the base investment type to be 3.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.YuanBaoTouZiType) != 3)
            return false;
        // 没有入口则不显示        
        if (!IsCanYuanBaoInvestPlus())
            return false;
        return true;
    }

    /// <summary>
    /// Decides whether the plus entry still has anything to show. A missing type row or any type
    /// other than 13 returns true. For type 13, it returns true only while some type-13 row's claim
    /// bit is clear, so claiming every reward returns false.
    /// </summary>
    public bool IsCanYuanBaoInvestPlus()
    {
        int curInvestType = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.YuanBaoTouZiPlusType);
        if (FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(curInvestType) == null)
            return true;
        if (curInvestType != 13)
            return true;
        List<FB_SYHYuanBaoInvest> listData = FB_SYHYuanBaoInvestProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].ID / 100 == curInvestType)
            {
                 int curLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
                int investIndex = listData[i].ID % 100;
                // The player's level is not part of this test, unlike
                // CheckYuanBaoPlusInvestRedPoint, which also needs LevelLimit.
                if (GetYuanBaoInvestPlus(investIndex))
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Reads the same YuanBaoTouZiPlusFlag bit as GetYuanBaoPlusInvest: true while bit Index is
    /// clear.
    /// </summary>
    public bool GetYuanBaoInvestPlus(int Index)
    {
        if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.YuanBaoTouZiPlusFlag) & (1 << Index)) == 0)
            return true;
        else
            return false;
    }

    /// <summary>
    /// 是否开启了元宝投资
    /// </summary>
    /// <returns></returns>
    public bool IsYuanBaoInvestOpen()
    {
        // 等级不够100级则隐藏,超过350需要已经领取完成才隐藏
        int curLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
        if (curLevel < 100)
            return false;
        // Calling CheckYuanBaoInvestRedPoint can set IsOpenYuanBaoTouZi and fire the recharge
        // event as a side effect of this query.
        bool hasReward = CheckYuanBaoInvestRedPoint();
        // Levels 100 to 350 always show the entry; above 350 it shows only while a claimable
        // reward remains. Level 351 with nothing to claim returns false.
        if (curLevel > 350 && !hasReward)
            return false;
        return true;
    }

    /// <summary>
    /// 是否开启了BOSS投资
    /// </summary>
    /// <returns></returns>
    public bool IsBOSSInvestOpen()
    {
        // 等级不够50级则隐藏
        int curLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
        if (curLevel < 50)
            return false;
        // The entry therefore shows only while a BOSS investment reward is claimable. The call can
        // also set IsOpenBOSSTouZi and fire the recharge event.
        if (!CheckBOSSInvestRedPoint())
            return false;
        return true;
    }

    /// <summary>
    /// True when bit Index of YuanBaoTouZiFlag is clear, i.e. that reward is not yet claimed.
    /// </summary>
    public bool GetYuanBaoInvest(int Index)
    {
        if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.YuanBaoTouZiFlag) & (1 << Index)) == 0)
            return true;
        else
            return false;
    }
    /// <summary>
    /// 玩家的橘魂检验
    /// </summary>
    public void CheckJuHun()
    {
        //功能未开启则返回
        if(!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EFunctionOpenType.JuHunOpen))
            return;

        // When the function is locked the method returns early, so an existing Type_JuHun point is
        // left as it was and no menu event fires.
        if(GameManager.gameManager.PlayerDataPool.m_JuHunData.CanShowRedPoint())
            AddOtherRedPoint(ETopLeftRedPointType.Type_JuHun);
        else
            DelOtherRedPoint(ETopLeftRedPointType.Type_JuHun);

        // Fired after the point set changes, so the bottom menu redraws from the updated points.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
    }

    /// <summary>
    /// 玩家的经验传承检验
    /// </summary>
    public void CheckExpblessing()
    {
        // Unlike the other checks here, this one has no function-open gate, so it always updates
        // Type_Expblessing and fires the event.
        if (GameManager.gameManager.PlayerDataPool.IsShowExpBlessingRedPoint())
            AddOtherRedPoint(ETopLeftRedPointType.Type_Expblessing);
        else
            DelOtherRedPoint(ETopLeftRedPointType.Type_Expblessing);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
    }

    public void CheckAvatar()
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EFunctionOpenType.AvatarOpen))
            return;
        // Two independent points are kept. Type_Avatar follows decompose or honour-awake
        // availability, and Type_Avatar_New follows newly obtained avatars.
        bool canShowRedPoint = GameManager.gameManager.PlayerDataPool.m_AvatarData.CanShowDecomposeRedPoint() || GameManager.gameManager.PlayerDataPool.m_AvatarData.CheckRongYaoAwakeRedPoint();
        bool newCanShowRedPoint= GameManager.gameManager.PlayerDataPool.m_AvatarData.CanShowNewAvatarRedPoint();
        if (canShowRedPoint)
            AddOtherRedPoint(ETopLeftRedPointType.Type_Avatar);
        else
            DelOtherRedPoint(ETopLeftRedPointType.Type_Avatar);
        if (newCanShowRedPoint)
            AddOtherRedPoint(ETopLeftRedPointType.Type_Avatar_New);
        else
            DelOtherRedPoint(ETopLeftRedPointType.Type_Avatar_New);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
    }

    /// <summary>
    /// 玩家的神兽检验
    /// </summary>
    public void CheckShenShou()
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EFunctionOpenType.ShenShouState))
            return;

        // The battle-beast assist and strengthen checks run before Type_ShenShou is updated. The
        // single event below then covers all of them.
        bool canShowRedPoint = GameManager.gameManager.PlayerDataPool.m_ShenShouData.CanShowRedPoint();
        CheckZhanShouZhuZhan();
        CheckZhanShouQiangHua();
        if (canShowRedPoint)
            AddOtherRedPoint(ETopLeftRedPointType.Type_ShenShou);
        else
            DelOtherRedPoint(ETopLeftRedPointType.Type_ShenShou);

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
    }
    //------------------------------------------------------------------
    public bool CheckWorldBoss()
    {
        // 功能未开启则不提示
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpenType.WorldBoss))
        {
            return false;
        }

        // Either the world boss itself or a free personal boss is enough for the badge.
        return GameManager.gameManager.PlayerDataPool.WorldBossData.CanShowRedPoint() || GameManager.gameManager.PlayerDataPool.WorldBossData.CanShowFreePersonBossRedPoint();
    }

    public bool CheckMondayLuckDraw()
    {
        // 功能未开启则不提示
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpenType.MondayLuckDraw))
            return false;
        // 活动开启时间内可免费抽一次
        if(IsMLDOpenTime() && GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Md_7_CD) > 0)
            return true;
        // Indexes the first three mission rows directly, so the table must hold at least three
        // rows. GetStage returning 1 means that task's reward can be claimed.
        List<FB_MondayLuckDrawMissions> missionList = FB_MondayLuckDrawMissionsProvider.Instance.ListData;
        for(int i=0; i<3;i++)
        {
            FB_MondayLuckDrawMissions mission = missionList[i];
            if (mission != null && GetStage(mission) == 1)
                return true;
        }
        return false;
    }

    /// <summary>
    /// 福签開啟时间
    /// </summary>
    /// <returns></returns>
    private bool IsMLDOpenTime()
    {
        // The server open date is reduced to midnight of that day, so the first-day window below
        // ends at the next midnight.
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        DateTime serverOpenTime = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
        DateTime serverOpenNextDayTime = serverOpenTime.AddDays(1);

        // Maps DayOfWeek to 1 to 7 with Sunday as 7, matching the config week numbers compared
        // below.
        int week = curServerTime.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)curServerTime.DayOfWeek;
        int hour = curServerTime.Hour;

        // Config rows 5802, 5800, 5803 and 5801 hold the open week day, open hour, end week day
        // and end hour in Param.
        int openWeek = FB_ClientConfigProvider.Instance.GetDataById(5802).Param;
        int openHour = FB_ClientConfigProvider.Instance.GetDataById(5800).Param;
        int endWeek = FB_ClientConfigProvider.Instance.GetDataById(5803).Param;
        int endHour = FB_ClientConfigProvider.Instance.GetDataById(5801).Param;

        // Handles a window that wraps past Sunday. With open 5 and end 1, endWeek becomes 8.
        // Sunday (7) stays 7 and Monday (1) becomes 8, both in range. Tuesday becomes 9 and falls
        // outside.
        if (endWeek < openWeek)
        {
            week = week < openWeek ? week + 7 : week;
            endWeek += 7;
        }
        // The window is open on the server's first day from hour 5, or on the open day from
        // openHour, or on the end day before endHour, or on any day strictly between them.
        if ((curServerTime < serverOpenNextDayTime && hour >= 5 && hour < 24) || (week == openWeek && hour >= openHour) || (week == endWeek && hour < endHour) || (week > openWeek && week < endWeek))
            return true;
        else
            return false;
    }

    /// <summary>
    /// Returns 0 when the task's mission data is above zero (already claimed), 1 when the goal is
    /// met and claimable, and 2 when not yet reached. Ids other than 0 to 2 return -1.
    /// </summary>
    public int GetStage(FB_MondayLuckDrawMissions vCurTab)
    {
        int currentGet = -1;
        // Each task's claim record is at MondayLuckDrawMission0 plus the task ID.
        int md = (int)EMissionDataId.MondayLuckDrawMission0 + vCurTab.ID;
        switch (vCurTab.ID)
        {
            case 0:
                int dailyActiveVal = GetActivityVitatly();
                if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)md) > 0) 
                    currentGet = 0;
                else if (dailyActiveVal >= vCurTab.TypeParam)
                    currentGet = 1;
                else
                    currentGet = 2;
                break;
            case 1:
                int dailyRechargeVal = GetDailyRechargeMoney();
                if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)md) > 0)
                    currentGet = 0;
                else if (dailyRechargeVal > vCurTab.TypeParam)
                    currentGet = 1;
                else
                    currentGet = 2;
                break;
            case 2:
                if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)md) > 0)
                    currentGet = 0;
                else
                    currentGet = 1;
                break;
        }
        return currentGet;
    }

    private int GetActivityVitatly()
    {
        // ActivityVitality keeps a date above the last three digits and vitality in them. 12345067
        // gives date 12345 and vitality 67.
        int buffer = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ActivityVitality);
        DateTime serverNow = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        int date = buffer / 1000;
        int refresh = TimeCheckHelp.CheckRefreshTime(date, ERefreshType.RefreshTimeType_Day);
        // A stored date that is not the current daily refresh value means yesterday's vitality, so
        // 0 is returned. A date of 0 skips this reset and returns the last three digits as stored.
        if (refresh != date && date != 0)
            return 0;
        return buffer % 1000;
    }

    private int GetDailyRechargeMoney()
    {
        int buyCheckDate = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.DailyRechargeBackMoneyBuyDate);
        // CheckRefreshTime with 0 yields the current weekly refresh value. Recharge recorded under
        // any other value counts as 0.
        int dateNow = TimeCheckHelp.CheckRefreshTime(0, Shark.ERefreshType.RefreshTimeType_Week);
        if (buyCheckDate != dateNow)
            return 0;
        return GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.DailyRechargeBackMoney);
    }

   

    /// <summary>
    /// 等级限时任务
    /// </summary>
    public List<int> GetLevelMissionList()
    {
        // The list comes from MyListPool<int> rather than being newly allocated. Ids are appended
        // in a fixed order: 50, 51, 52, 53.
        List<int> curTemp = MyListPool<int>.Get();
        // 斩杀
        if (ActivityUtils.IsCanJoinActivity(4))
        {
            curTemp.Add(50);
        }
        // 镇妖塔
        if (ActivityUtils.IsCanJoinActivity(37))
        {
            curTemp.Add(51);
        }
        // 许愿池
        if (CheckRedPoint_Wish())
        {
            curTemp.Add(52);
        }
        // 诛仙台
        if (ActivityUtils.IsCanJoinActivity(41))
        {
            curTemp.Add(53);
        }
        return curTemp;
    }

    /// <summary>
    /// 道具限时任务
    /// </summary>
    public List<int> GetItemMissionList()
    {
        // Entries 56 and 57 are always added and 55 only when the guild question function is open,
        // so the list holds two or three ids.
        List<int> curTemp = MyListPool<int>.Get();
        // 仙盟答题
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpenType.GuildQuestion))
        {
            curTemp.Add(55);
        }
        // 砸金蛋
        curTemp.Add(56);
        // 宝箱砸金蛋
        curTemp.Add(57);
        return curTemp;
    }

 
    /// <summary>
    /// 充值寶典红点
    /// </summary>
    public bool CheckRechargeGiftRedPoint()
    {
        //判断是否在时间内
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        // RechargeGiftTime is milliseconds converted to ticks. 6048000000000 ticks is 604800
        // seconds, so the gift window lasts seven days from that time.
        DateTime endTime = new DateTime(GameManager.gameManager.PlayerDataPool.RechargeGiftTime * 10000L + 6048000000000L);
        if (curServerTime > endTime)
        {
            return false;
        }

        List<FB_RechargeGift> listData = FB_RechargeGiftProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            FB_RechargeGift cur = listData[i];
            // A tier is reached when TotalGoldValue is at least cur.Glod; its reward is pending
            // while bit cur.Id of RechargeGiftRewardFlag is clear.
            if (cur != null && GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.TotalGoldValue) >= cur.Glod)
            {
                if (!BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.RechargeGiftRewardFlag), cur.Id))
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Checks two sources in order. First, an unclaimed first-kill reward on a previewed world
    /// boss. Then an unclaimed opening ranking that has ended, where the main player's own entry
    /// meets the type's first goal.
    /// </summary>
    public bool CheckKaiFuPaiHang()
    {
        bool isWorldBoss = false;
        //世界BOSS
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpenType.WorldBossOpen))
        {
            // Only rows with Class / 100 equal to 1 and IsFirstKillShow set are considered; Class
            // 105 qualifies, 205 does not.
            List<FB_WorldBoss> listData = FB_WorldBossProvider.Instance.ListData;
            for (int i = 0; i < listData.Count; i++)
            {
                //是否开放预览
                if (listData[i].Class/100 == 1 && listData[i].IsFirstKillShow)
                {
                    //第一名击杀出现
                    if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((Shark.EMissionFlagId)listData[i].WorldBossKillMFid))
                    {
                        //是否领取
                        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)listData[i].GetRewardMdId) <= 0)
                        {
                            // The reward mission data at or below zero means the first-kill reward
                            // has not been taken.
                            isWorldBoss = true;                            
                            break;
                        }
                    }
                }
            }
        }
 
        if (isWorldBoss)
            return true;
        //排行榜
        List<Shark.FB_KaiFuPaiHang> listData1 = FB_KaiFuPaiHangProvider.Instance.ListData;
        for (int i = 0; i < listData1.Count; ++i)
        {
            FB_KaiFuPaiHang data = listData1[i];
            // Each ranking ID has an end time measured from midnight of the server open date.
            DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            switch (data.ID)
            {
                // End offsets by ID are: 1 and 2 add one day, 3 adds two, 4 and 5 add three, 6 and
                // 7 add four, 8 adds five, 9 adds six, and 10 adds seven. IDs outside 1 to 10 have
                // no time gate.
                case 1:
                    {
                        DateTime ActEndTime = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
                        ActEndTime = ActEndTime.AddDays(1);
                        TimeSpan tempTime = ActEndTime - curTime;
                        // A non-negative gap means the ranking has not ended. Inside the switch,
                        // continue moves the outer for loop to the next ranking.
                        if (tempTime.TotalDays >= 0)
                            continue;
                    }
                    break;
                case 2:
                    {
                        DateTime ActEndTime = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
                        ActEndTime = ActEndTime.AddDays(1);
                        TimeSpan tempTime = ActEndTime - curTime;
                        if (tempTime.TotalDays >= 0)
                            continue;
                    }
                    break;
                case 3:
                    {
                        DateTime ActEndTime = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
                        ActEndTime = ActEndTime.AddDays(2);
                        ActEndTime.AddDays(1);
                        TimeSpan tempTime = ActEndTime - curTime;
                        if (tempTime.TotalDays >= 0)
                            continue;
                    }
                    break;
                case 4:
                    {
                        DateTime ActEndTime = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
                        ActEndTime = ActEndTime.AddDays(3);
                        TimeSpan tempTime = ActEndTime - curTime;
                        ActEndTime.AddDays(1);
                        if (tempTime.TotalDays >= 0)
                            continue;
                    }
                    break;
                case 5:
                    {
                        DateTime ActEndTime = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
                        ActEndTime = ActEndTime.AddDays(3);
                        TimeSpan tempTime = ActEndTime - curTime;
                        ActEndTime.AddDays(1);
                        if (tempTime.TotalDays >= 0)
                            continue;
                    }
                    break;
                case 6:
                    {
                        DateTime ActEndTime = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
                        ActEndTime = ActEndTime.AddDays(4);
                        TimeSpan tempTime = ActEndTime - curTime;
                        ActEndTime.AddDays(1);
                        if (tempTime.TotalDays >= 0)
                            continue;
                    }
                    break;
                case 7:
                    {
                        DateTime ActEndTime = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
                        ActEndTime = ActEndTime.AddDays(4);
                        TimeSpan tempTime = ActEndTime - curTime;
                        ActEndTime.AddDays(1);
                        if (tempTime.TotalDays >= 0)
                            continue;
                    }
                    break;
                case 8:
                    {
                        DateTime ActEndTime = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
                        ActEndTime = ActEndTime.AddDays(5);
                        TimeSpan tempTime = ActEndTime - curTime;
                        ActEndTime.AddDays(1);
                        if (tempTime.TotalDays >= 0)
                            continue;
                    }
                    break;
                case 9:
                    {
                        DateTime ActEndTime = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
                        ActEndTime = ActEndTime.AddDays(6);
                        TimeSpan tempTime = ActEndTime - curTime;
                        ActEndTime.AddDays(1);
                        if (tempTime.TotalDays >= 0)
                            continue;
                    }
                    break;
                case 10:
                    {
                        DateTime ActEndTime = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
                        ActEndTime = ActEndTime.AddDays(7);
                        TimeSpan tempTime = ActEndTime - curTime;
                        ActEndTime.AddDays(1);
                        if (tempTime.TotalDays >= 0)
                            continue;
                    }
                    break;
            }
            //第几日排名 检验每个排行榜未领取的
            for (int j = 0; j < data.TypeListLength; j++)
            {
                // Each ranking lists several types. A type's reward is unclaimed while bit type.ID
                // / 100 of KaiFuPaiHangFlagMd is clear.
                FB_KaiFuPaiHangType type = FB_KaiFuPaiHangTypeProvider.Instance.GetDataById(data.GetTypeList(j));
                if (type != null)
                {
                    {
                        //等于位运算数
                        if (!BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.KaiFuPaiHangFlagMd), type.ID / 100))
                        {
                            // Rank lists are indexed by ranking ID - 1; if the pool holds fewer
                            // lists, this break ends the type loop and the next ranking is
                            // checked.
                            if ((data.ID - 1) >= GameManager.gameManager.PlayerDataPool.GetKaiFuPaiHangRank().Count)
                                break;
                            for (int k = 0; k < GameManager.gameManager.PlayerDataPool.GetKaiFuPaiHangRank()[data.ID - 1].RankList.Count; k++)
                            {
                                // Only the main player's own entry, found by GUID, is compared
                                // against the goal.
                                if (GameManager.gameManager.PlayerDataPool.GetKaiFuPaiHangRank()[data.ID - 1].RankList[k].Guid == Singleton<ObjManager>.Instance.MainPlayer.GUID)
                                {
                                    // The first goal value is met when either the int or the long
                                    // parameter of the player's entry reaches it.
                                    if (type.GetGoalList(0) <= GameManager.gameManager.PlayerDataPool.GetKaiFuPaiHangRank()[data.ID - 1].RankList[k].IntParam1
                                        || type.GetGoalList(0) <= GameManager.gameManager.PlayerDataPool.GetKaiFuPaiHangRank()[data.ID - 1].RankList[k].LongParam1)
                                    {
                                        return true;   
                                    }
                                } 
                            }
                        }
                    }                    
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 直购抢购
    /// </summary>
    /// <returns></returns>
    public bool CheckActivityReCharge()
    {
        // The badge shows only between ActivityRechargeStart (inclusive) and ActivityRechargeEnd
        // (exclusive), and only while ActivityRecharget equals exactly 1.
        ServerConfig severConfig = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime >= severConfig.ActivityRechargeStart && curServerTime < severConfig.ActivityRechargeEnd &&
            GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ActivityRecharget) == 1)
        {
            return true;
        }             
        return false;
    }

    /// <summary>
    /// 全民抢购
    /// </summary>
    /// <returns></returns>
    public bool CheckActivityAllPeople()
    {
        // Within the all-people window, returns true for the first row whose claim bit is clear
        // and whose ScoreLimit the historical pay score reaches.
        ServerConfig serverConfig = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime >= serverConfig.ActivityAllPeopleStart && curServerTime < serverConfig.ActivityAllPeopleEnd)
        {
            List<FB_SYHXianYuQmlh> listData = FB_SYHXianYuQmlhProvider.Instance.ListData;
            int score = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.HistoryPayScore);
            for (int i = 0; i < listData.Count; i++)
            {
                FB_SYHXianYuQmlh cur = listData[i];
                if(GetTreasureRecord(cur.ID)&&score>= cur.ScoreLimit)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True when bit Index of AllTreasureFlag is clear, i.e. that row's reward is unclaimed.
    /// </summary>
    public bool GetTreasureRecord(int Index)
    {
        if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.AllTreasureFlag) & (1 << Index)) == 0)
            return true;
        else
            return false;
    }

    /// <summary>
    /// 累计充值检查
    /// </summary>
    /// <returns></returns>
    public bool CheckOneRechargeRedPoint()
    {
        // Walks the mission data ids from DiamondAcceptTemp_0 to DiamondAcceptTemp_19 as
        // consecutive integers. Any value whose last two digits are above zero gives a badge;
        // 30501 counts, 30500 does not.
        for (int temp = (int)EMissionDataId.DiamondAcceptTemp_0; temp <= (int)EMissionDataId.DiamondAcceptTemp_19; ++temp)
        {
            if(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)temp) % 100 > 0)
            {
                return true;
            }
        }
        return false;
     
    }

    /// <summary>
    /// 累计消费检验
    /// </summary>
    /// <returns></returns>
    public bool CheckOneConsumeRedPoint()
    {
        // Config row 102 names, through RewardMD, the mission data whose value selects the current
        // reward row. A missing base row logs an error and hides the badge.
        FB_RechargeAndConsumeBase dataBase = FB_RechargeAndConsumeBaseProvider.Instance.GetDataById(102);
        if (dataBase == null)
        {
            LogModule.ErrorLog("FB_RechargeAndConsumeBase 102 為null");
            return false;
        }
        FB_SYHRechargeAndConsumeReward cur = FB_SYHRechargeAndConsumeRewardProvider.Instance.GetDataById(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)dataBase.RewardMD));
        if (cur == null)
            return false;
        // Reward i is due when AllGoldValue reaches GetGoldList(i), the threshold is positive, and
        // bit i of SpendRewardFlagMd is clear. Zero thresholds never trigger.
        for (int i = 0; i < cur.GoldListLength; i++)
        {
            int curRewardIndex = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.SpendRewardFlagMd);
            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.AllGoldValue) >= cur.GetGoldList(i) && cur.GetGoldList(i) > 0 && !BitOperator.GetBitFlag(curRewardIndex, i))
            {
                return true;
            }
        }
        return false;
    }
}
