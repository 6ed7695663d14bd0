/*
 * Computes red-dot hints for many game features from player state: mission data values read by id,
 * bit flags, backpack counts, table rows from providers and server-config time windows. Bool
 * methods answer a caller's query and change nothing. The void checks first test the feature's bit
 * in PlayerDataPool.FunctionOpen (or m_FunctionOpen), then set or clear a top-left flag through
 * AddOtherRedPoint/DelOtherRedPoint, for some also an up-and flag, and most end by firing
 * Event_UpdateBottomMenuRedPoint. Server time becomes a DateTime by multiplying CurServerTime by
 * 10000, which reads it as milliseconds from DateTime's year-one origin.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;
using Games;
    public partial class UpAndRedPointManager
    {
        /// <summary>
        /// Returns true when bit Index of mission data 1083 is still clear; for Index 3 the mask is
        /// 8, so a stored value of 5 (bits 0 and 2 set) gives true, and 12 gives false.
        /// </summary>
        private bool GetMergeSignInRecord(int Index)
        {
            if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)1083) & (1 << Index)) == 0)
            {
                return true;
            }
            return false;
        }

        //粽子图标冲顶检测
        public bool CheckMergeTotalRechargeRedPoint()
        {
            ServerConfig cfg = GameManager.gameManager.ServerCfg;
            var nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            // Both ends of the window are inclusive: the hint can show at exactly
            // MergeTotalRechargeStartTime or MergeTotalRechargeEndTime, and outside them the
            // method returns false before any table is read.
            if ((nowTime < cfg.MergeTotalRechargeStartTime) || (nowTime > cfg.MergeTotalRechargeEndTime))
            {
                return false;
            }
            // Row 10106 of the recharge/consume base table supplies RewardMD, the id of the
            // mission data whose value selects the reward row; with no base row the check logs an
            // error and gives false.
            FB_RechargeAndConsumeBase mData = FB_RechargeAndConsumeBaseProvider.Instance.GetDataById(10106);
            if (mData == null)
            {
                LogModule.ErrorLog("表RechargeAndConsumeBase ID 為104的數據不存在");
                return false;
            }

            // The reward row id is the current value of that mission data, so a server-side change
            // to it switches which gold tiers are compared; no matching row means no hint.
            var Reward = FB_SYHRechargeAndConsumeRewardProvider.Instance.GetDataById(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)mData.RewardMD));
            if (Reward == null)
            {
                return false;
            }

            bool isHav = false;
           
            // Tier j is claimable when the amount in mission data 2128 reaches GetGoldList(j), the
            // tier is positive, and bit j of mission data 2129 is clear. Example: amount 500,
            // tiers 300 and 600, 2129 = 0 → tier 0 matches, tier 1 does not, result true.
            for (int j = 0; j < Reward.GoldListLength; j++)
            {
                var md = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)2129);
                // Zero or negative tiers never count, and the loop keeps going after a hit, which
                // leaves the result unchanged.
                if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)2128) >= Reward.GetGoldList(j) && Reward.GetGoldList(j) > 0 && !BitOperator.GetBitFlag(md, j))
                {
                    isHav = true;
                }

            }
            return isHav;
        }
        //投资红点
        public bool CheckMergeTouZiRedPoint()
        {
            // Mission data 2130 holds the agreed start date packed as decimal digits, 2131 a
            // bitmask of claimed reward days, and 2132 the group whose investment rows apply.
            int v1 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)2130);
            int v2 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)2131);
            int v3 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)2132);
            List<Shark.FB_MergeTouZi> vTabList = FB_MergeTouZiProvider.Instance.ListData;
            var nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            DateTime date70;//约定的开服时间
            // Year = v1/10000 + 2000, month = the hundreds pair, day = the last two digits. Only
            // year and month are range-checked; when either fails, year one is used instead, which
            // puts the elapsed days far above 7 so no day can light.
            if (((v1 / 10000 + 2000) < 10000) && ((v1 / 10000 + 2000) >= 1) && (((v1 / 100) % 100) <= 12) && (((v1 / 100) % 100) >= 1))
                date70 = new DateTime(v1 / 10000 + 2000, (v1 / 100) % 100, v1 % 100);
            else
                date70 = new DateTime(1, 1, 1);

            // Rows are scanned in table order and the first claimable day returns true at once.
            for (int i = 0; i < vTabList.Count; i++)
            {
                Shark.FB_MergeTouZi vTab = vTabList[i];
                // Only rows with ID/100 equal to the group from 2132 count, so ID 305 belongs to
                // group 3; a row whose RewardDay bit is already set in 2131 is treated as claimed
                // and skipped.
                if (vTab != null && (vTab.ID / 100) == v3)
                {
                    int index = vTab.RewardDay;
                    if (BitOperator.GetBitFlag(v2, index))
                    {
                        continue;
                    }
                    // Elapsed time is truncated to whole days and must lie between RewardDay-1 and
                    // 7 inclusive for the row to be considered at all.
                    if (((int)(nowTime - date70).TotalDays >= index - 1) && (int)(nowTime - date70).TotalDays <= 7)
                    {
                       
                        // Day 0 lights for any elapsed count in that range, while a day n above 0
                        // lights only on the single day where elapsed equals n-1; so RewardDay 3
                        // shows only when exactly two whole days have passed, and a missed day
                        // stops lighting once the next day starts.
                        if ((index == 0) && !BitOperator.GetBitFlag(v2, index))
                        {
                            //第一天就領獎
                            return true;
                        }
                        else if (index != 0 && !BitOperator.GetBitFlag(v2, index))
                        {
                            if ((int)(nowTime - date70).TotalDays == index - 1)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        //超凡武器红包
        public bool CheckAcWGQiBaoRedPoint()
        {
            // The result comes wholly from the data object; no time window or function-open bit is
            // checked here.
            return GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CheckWGiBaoTotalRed();
        }
        //超凡清玄
        public bool CheckCSQingXuanRedPoint()
        {
            return GameManager.gameManager.PlayerDataPool.CSQingXuanData.IsRedCanShowMain();
        }
        //战魂红点检测
        public void CheckSoulPowerRedPoint()
        {

            // While the battle-power bit is unset the method returns before touching any flag, so
            // flags set earlier stay as they are and no event fires.
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EOPenLv.battlePowerFunOpen))
            {
                return;
            }

            // Both tests run before any flag change; the top-left flag covers either, but the
            // up-and flag below follows only the soul-power result, so a decompose hint alone
            // lights the top-left dot and clears the up-and one.
            bool isSoulPowerRedPoint = GameManager.gameManager.PlayerDataPool.SoulPowerData.CheckSoulPowerRedPoint();
            bool isDecomposeRedPoint = GameManager.gameManager.PlayerDataPool.SoulPowerData.CheckDecomposeRedPoint();
            if ((isSoulPowerRedPoint || isDecomposeRedPoint))
            {
                //add
                AddOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_SoulPower);
            }
            else
            {
                //del
                DelOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_SoulPower);
            }

            if (isSoulPowerRedPoint)
            {
                AddUpAndRedPoint(Games.GlobeDefine.EUpAndRedPointType.Type_SoulPower);
            }
            else
            {
                DelUpAndRedPoint(Games.GlobeDefine.EUpAndRedPointType.Type_SoulPower);
            }

            CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);

        }

        //气运红点检测
        public void CheckQiYuanRedPoint()
        {
            // Gated on the fate-calculator bit; while it is unset the QiYuan flag keeps its last
            // state.
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EOPenLv.FateCaculatorOpen))
            {
                return;
            }
            bool isFirstExtra = GameManager.gameManager.PlayerDataPool.XingyunData.IsFirstExtra();
            bool isHasFinish = GameManager.gameManager.PlayerDataPool.XingyunData.HasFinishMission();
            // The item-type bless counts only while its event state is false, and a guild not yet
            // accepted counts like a pending event; any one of the four conditions sets the
            // top-left dot.
            bool isItemType = GameManager.gameManager.PlayerDataPool.XingyunData.BlessTypeIsItem() && !GameManager.gameManager.PlayerDataPool.XingyunData.BlessEventData.XingYunBlessEventState;
            bool isEventType = (GameManager.gameManager.PlayerDataPool.XingyunData.HasEvent() || (!GameManager.gameManager.PlayerDataPool.XingyunData.IsGuildAccept));
            if (isFirstExtra || isHasFinish || isEventType || isItemType)
            {
                //add
                AddOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_QiYuan);
            }
            else
            {
                //del
                DelOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_QiYuan);
            }
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
        }

        //诸天宝殿红点检测
        public bool CheckZhuTianBaoLunRedPoint()
        {
            // Any positive remaining draw count lights the dot; zero or a negative value does not.
            return GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunDrawUseNum > 0;
        }

        //寄灵红点检测
        public void CheckJiLingRedPoint()
        {
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EOPenLv.JiLingFunctionOpen))
            {
                return;
            }

            // All nine data checks are evaluated before the decision, so each call runs even when
            // an earlier one is already true; any single true sets the JiLing flag, and only all
            // false clears it.
            bool isHadBoxCanGetReward = GameManager.gameManager.PlayerDataPool.JiLingData.CheckBoxRedPoint();
            bool isNeedUpLv = GameManager.gameManager.PlayerDataPool.JiLingData.CheckJingJieRedPoint();
            bool isGetQiLingReward = GameManager.gameManager.PlayerDataPool.JiLingData.CheckWuHunRedPoint();
            bool canGongMing = GameManager.gameManager.PlayerDataPool.JiLingData.QiLiCanGongMing();
            bool canLevelUp = GameManager.gameManager.PlayerDataPool.JiLingData.QiLiCanLevelUp();
            bool canDec = GameManager.gameManager.PlayerDataPool.JiLingData.QiLingDec();
            bool canUpStar = GameManager.gameManager.PlayerDataPool.JiLingData.BTianMingEnough();
            bool canTMDec = GameManager.gameManager.PlayerDataPool.JiLingData.TianMingDecom();
            bool addAttrCanUse = GameManager.gameManager.PlayerDataPool.JiLingData.HasEnoughAddAttrItem();
            if (isHadBoxCanGetReward || isNeedUpLv || isGetQiLingReward || canGongMing || canLevelUp || canDec || canUpStar || canTMDec
                || addAttrCanUse)
            {
                //add
                AddOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_JiLing);
            }
            else
            {
                //del
                DelOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_JiLing);
            }

            CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
        }

        //元神和神识红点
        public void CheckYuanShenRedPoint()
        {
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)Shark.EOPenLv.yuanshenRedPointFunOpen))
            {
                return;
            }
            bool isYuanShenCanUp = GameManager.gameManager.PlayerDataPool.YuanShenData.CanShowYuanShenRedPoint();
            bool isShenShiCanLevelUp = GameManager.gameManager.PlayerDataPool.ShenShiData.CanAnyLevelUp();
            bool isShenZhiJingCanUp = GameManager.gameManager.PlayerDataPool.YuanShenData.CanShowShenZhiJingRedPoint();
            // The ShenShi up-and flag is decided by its own combat-up test, independent of the
            // three values that drive the HuaShen top-left flag below.
            if (GameManager.gameManager.PlayerDataPool.ShenShiData.CanShowCombatUpBtn())
            {
                AddUpAndRedPoint(Games.GlobeDefine.EUpAndRedPointType.Type_ShenShi);
            }
            else
            {
                DelUpAndRedPoint(Games.GlobeDefine.EUpAndRedPointType.Type_ShenShi);
            }

            if (isYuanShenCanUp || isShenShiCanLevelUp || isShenZhiJingCanUp)
            {
                //add
                AddOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_HuaShen);
            }
            else
            {
                //del
                DelOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_HuaShen);
            }
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
        }

        //钻石镶嵌
        public void CheckDiamondRedPoint()
        {
            //镶嵌+崔练+共振
            if ((BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EOPenLv.DiamondSystem) && CheckInlayRedPoint())
                || CheckGongZhenRedPoint()
                || CheckCuiLianRedPoint()
                )
            {
                //add
                AddOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_DiamondSystem);
            }
            else
            {
                // Reached when none of inlay (counted only while the diamond bit is set),
                // resonance or refining reports a hint; the two private helpers below carry their
                // own diamond-bit gate, so all three parts stay off while the system is closed and
                // the flag is cleared rather than left alone.
                DelOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_DiamondSystem);
            }
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
        }

        //是否有可以崔练的宝石
        private bool CheckCuiLianRedPoint()
        {
            // Same diamond gate as the inlay term, read from m_FunctionOpen; when closed it
            // returns false without asking the inlay data.
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EOPenLv.DiamondSystem))
            {
                return false;
            }
            return GameManager.gameManager.PlayerDataPool.m_inlayData.CheckCuiLianRedPoint();
        }

        //是否有可以共振的宝石
        private bool CheckGongZhenRedPoint()
        {
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EOPenLv.DiamondSystem))
            {
                return false;
            }
            return GameManager.gameManager.PlayerDataPool.m_inlayData.CheckGongZhenRedPoint();
        }

        //潮凡寻宝红点检测
        public bool CheckChaoFanTreasureHunt()
        {
            // A free draw is ready when the stored free time is -1 or already at or before
            // CurServerTime; the stored value is compared directly with CurServerTime, in the same
            // units.
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)Shark.EOPenLv.FateHuntOpen))
            {
                return false;
            }
            long treasureFreeTime = GameManager.Instance.PlayerDataPool.ChaoFanTreasureFreeTime;
            if (treasureFreeTime == -1 || treasureFreeTime <= ServerTimeHelper.CurServerTime)
            {
                return true;
            }
            return false;
        }

        //化神寻宝
        public bool CheckHuaShenTreasureHunt()
        {
            // Same rule as CheckChaoFanTreasureHunt, with the evolution-treasure bit and
            // HuaShenTreasureFreeTime.
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)Shark.EOPenLv.EvolutionTreasureOpen))
            {
                return false;
            }
            long treasureFreeTime = GameManager.Instance.PlayerDataPool.HuaShenTreasureFreeTime;
            if (treasureFreeTime == -1 || treasureFreeTime <= ServerTimeHelper.CurServerTime)
            {
                return true;
            }
            return false;
        }

        //灵宝寻宝
        public bool CheckLingBaoTreasureHunt()
        {
            // Same rule again, with the soul-power-treasure bit and LingBaoTreasureFreeTime.
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)Shark.EOPenLv.SoulPowerTreasureOpen))
            {
                return false;
            }
            long treasureFreeTime = GameManager.Instance.PlayerDataPool.LingBaoTreasureFreeTime;
            if (treasureFreeTime == -1 || treasureFreeTime <= ServerTimeHelper.CurServerTime)
            {
                return true;
            }
            return false;
        }

        //斩魂寻宝
        public bool CheckZhanHunTreasureHunt()
        {
            // Same rule again, with the execution-treasure bit and ZhanHunTreasureFreeTime.
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)Shark.EOPenLv.ExecutionTreasureOpen))
            {
                return false;
            }
            long treasureFreeTime = GameManager.Instance.PlayerDataPool.ZhanHunTreasureFreeTime;
            if (treasureFreeTime == -1 || treasureFreeTime <= ServerTimeHelper.CurServerTime)
            {
                return true;
            }
            return false;
        }

        //机品寻宝
        public bool CheckJiPinTreansure()
        {
            // Owning at least one of item 102500014 is the whole condition; there is no
            // function-open gate or time window.
            return GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500014) > 0;
        }

        //神王殿红点检测
        public void CheckShenWangDianHunt()
        {
            // Sets or clears the ShenWangDian flag from the data's hint test alone; this method
            // has no function-open gate and fires no bottom-menu event.
            if (GameManager.Instance.PlayerDataPool.ShenWangDianData.CheckShenWangDianHint())
            {
                //add
                AddOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_ShenWangDian);
            }
            else
            {
                //del
                DelOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_ShenWangDian);
            }
        }

        //深渊红点检测
        public bool CheckShenYuRedPoint()
        {
            // The null test runs before the open bit, so missing data gives false without reading
            // the flags; any of the salary, reward or racing hints lights it.
            if (GameManager.gameManager.PlayerDataPool.ShenYuData == null)
                return false;
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EOPenLv.ShenYuFunOpen))
                return false;
            bool isSalaryRedPoint = GameManager.gameManager.PlayerDataPool.ShenYuData.CanShowSalaryRedPoint();
            bool isRewardRedPoint = GameManager.gameManager.PlayerDataPool.ShenYuData.RewardRedPoint();
            bool isRacingReward = GameManager.gameManager.PlayerDataPool.ShenYuData.RacingRewardRedPoint();
            return isSalaryRedPoint || isRewardRedPoint || isRacingReward;
        }

        //幸运转盘
        public bool CheckLuckyRollNewRed()
        {
            return GameManager.gameManager.PlayerDataPool.LuckyRollNewData.CheckLuckyRollRedPoint();
        }

        //古神红点检测
        public void CheckGuShenRedPoint()
        {
            // Returns without changing the flag or firing the event when the ancient-god bit is
            // unset or its data is still null.
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EOPenLv.AncientGodOpen))
            {
                return;
            }
            if (GameManager.gameManager.PlayerDataPool.GuShenData == null)
            {
                return;
            }
            var isRed = GameManager.gameManager.PlayerDataPool.GuShenData.CheckRedPoint();
            if (isRed)
            {
                //add
                AddOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_GuShen);
            }
            else
            {
                //del
                DelOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_GuShen);
            }
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
        }

        //气运宝阁
        public bool CheckQiYuanBaoGeRed()
        {
            // Count of item 105103028: ten or more returns true at once.
            var tizi = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(105103028);
            if (tizi >= 10)
            {
                return true;
            }
            // QiYuanBaoGeFreeEndTime gets the same x10000 scaling as server time, so both
            // DateTimes are on one scale.
            var FreeTime = new DateTime(GameManager.gameManager.PlayerDataPool.QiYuanBaoGeFreeEndTime * 10000);
            var NowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            // Otherwise a free end time not yet passed, or one to nine items, also lights it;
            // together any positive item count or an unexpired free time gives true, and only zero
            // items with an expired free time gives false.
            if (FreeTime >= NowTime || (tizi > 0 && tizi < 10))
            {
                return true;
            }
            return false;
        }

        //超级聚宝盆
        public bool CheckJuBaoPen()
        {
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EOPenLv.JuBaoPenOpen))
            {
                return false;
            }
            var nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            // A negative span means JuBaoPenEndTime has already passed, so no hint.
            TimeSpan tipsTS = GameManager.gameManager.ServerCfg.JuBaoPenEndTime - nowTime;
            if (tipsTS.TotalSeconds < 0)
                return false;

            if (GameManager.gameManager.PlayerDataPool.JuBaoPenData == null)
                return false;

            // Six draws is the cap used both here and by the loop and Math.Min below; reaching it
            // ends the check.
            if (GameManager.gameManager.PlayerDataPool.JuBaoPenData.DrawTimes == 6)
            {
                return false;
            }
            // JuBaoPenBuyVipId ends as the number of draws the recharged amount unlocks: rows
            // (Group+1)*100+1 to +6 are walked and the first whose Recharge exceeds
            // RechargeYuanBao stops the loop with i-1. Example: Group 0, rows 101 to 106 with
            // Recharge 100, 200, 300…; 250 recharged stops at row 103, giving 2. If no row exceeds
            // it, 6 stays; missing rows are skipped.
            int JuBaoPenBuyVipId = 6;
            FB_JuBaoPenTreasure JuBaoPenBuyVipData = null;
            for (int i = 1; i <= 6; i++)
            {
                var v1 = (GameManager.gameManager.PlayerDataPool.JuBaoPenData.Group + 1) * 100 + i;
                JuBaoPenBuyVipData = FB_JuBaoPenTreasureProvider.Instance.GetDataById(v1);
                if (JuBaoPenBuyVipData != null)
                {
                    if (JuBaoPenBuyVipData.Recharge > GameManager.gameManager.PlayerDataPool.JuBaoPenData.RechargeYuanBao)
                    {
                        JuBaoPenBuyVipId = i - 1;
                        break;
                    }
                }
            }

            // When the draws already used equal the unlocked count nothing more can be drawn; with
            // 2 unlocked and DrawTimes 2 this returns false.
            if ((Math.Min(6, JuBaoPenBuyVipId) - GameManager.gameManager.PlayerDataPool.JuBaoPenData.DrawTimes) == 0)
            {
                return false;
            }
            // The next draw's row is (Group+1)*100 + DrawTimes+1, so Group 0 and DrawTimes 1 give
            // row 102; a missing row gives false.
            var hasDrawTime = GameManager.gameManager.PlayerDataPool.JuBaoPenData.DrawTimes + 1;
            var index = ((GameManager.gameManager.PlayerDataPool.JuBaoPenData.Group + 1) * 100) + hasDrawTime;

            var tabData = FB_JuBaoPenTreasureProvider.Instance.GetDataById(index);
            if (tabData == null)
            {
                return false;
            }
            // Money type 1 pays for the draw; a cost equal to the balance still passes.
            var money = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(1);
            if (tabData.Cost > money)
            {
                return false;
            }
            return true;
        }

        //秘境商店
        public bool CheckMiJuanShop()
        {
            var ServerCfg = GameManager.gameManager.ServerCfg;
            var nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            // Inside [MiJuanShopStartTime, MiJuanShopEndTime), an entry lights when purchases
            // left, CanBuyNum minus the count in mission data 2420+ItemIndex-1, are positive and
            // the owned count of ConsumItemId covers ConsumNum. ItemIndex 1 reads 2420, ItemIndex
            // 3 reads 2422; CanBuyNum 5 with 5 bought gives nothing.
            if (nowTime >= ServerCfg.MiJuanShopStartTime && nowTime < ServerCfg.MiJuanShopEndTime)
            {
                var ItemInfos = GameManager.gameManager.PlayerDataPool.FestivalShopInfo4;
                for (int i = 0; i < ItemInfos.Count; i++)
                {
                    var tizi = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemInfos[i].ConsumItemId);
                    if (ItemInfos[i].CanBuyNum - GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(2420 + ItemInfos[i].ItemIndex - 1)) > 0 && ItemInfos[i].ConsumNum <= tizi)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        //天阶符石
        public bool CheckMiBaoShop()
        {
            var ServerCfg = GameManager.gameManager.ServerCfg;
            var nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            // Same rule as CheckMiJuanShop over FestivalShopInfo5, with bought counts starting at
            // mission data 2440.
            if (nowTime >= ServerCfg.MiBaoShopStartTime && nowTime < ServerCfg.MiBaoShopEndTime)
            {
                var ItemInfos = GameManager.gameManager.PlayerDataPool.FestivalShopInfo5;
                for (int i = 0; i < ItemInfos.Count; i++)
                {
                    var tizi = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemInfos[i].ConsumItemId);
                    if (ItemInfos[i].CanBuyNum - GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(2440 + ItemInfos[i].ItemIndex - 1)) > 0 && ItemInfos[i].ConsumNum <= tizi)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        //兑换商店
        public bool CheckXinWuDuiHuanShop()
        {
            var ServerCfg = GameManager.gameManager.ServerCfg;
            var nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            // Same rule again over FestivalShopInfo6, with bought counts starting at mission data
            // 2460; the backpack and mission lookups are held in locals before the loop.
            if (nowTime >= ServerCfg.XinWuExchangeStartTime && nowTime < ServerCfg.XinWuExchangeEndTime)
            {
                var ItemInfos = GameManager.gameManager.PlayerDataPool.FestivalShopInfo6;
                var backpack = GameManager.gameManager.PlayerDataPool.BackPack;
                var Missions = GameManager.gameManager.MissionManager.Missions;
                for (int i = 0; i < ItemInfos.Count; i++)
                {
                    var tizi = backpack.GetItemCountByDataId(ItemInfos[i].ConsumItemId);
                    if (ItemInfos[i].CanBuyNum - Missions.GetMissionDataById((EMissionDataId)(2460 + ItemInfos[i].ItemIndex - 1)) > 0 && ItemInfos[i].ConsumNum <= tizi)
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        //黑卡任务奖励红点
        public bool CheckBlackCardRewardsTask()
        {
            var ServerCfg = GameManager.gameManager.ServerCfg;
            var nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            // Inside the ticket window, any ticket bonus with Status 1 lights the dot; null card
            // data gives false.
            if (nowTime >= ServerCfg.BlackCardTicketStartTime && nowTime < ServerCfg.BlackCardTicketEndTime)
            {
                var Data = GameManager.gameManager.PlayerDataPool.BlackCardData;
                if (Data == null)
                {
                    return false;
                }

                for (int i = 0; i < Data.TicketBonus.Count; i++)
                {
                    if (Data.TicketBonus[i].Status == 1)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public bool CheckActivityPrayRedPoint()
        {
            return GameManager.gameManager.PlayerDataPool.ActivityPrayData.CheckChangeShopRedPoint();
        }

        //黑卡七日红点
        public bool CheckBlackCardSevenDayCard()
        {
            var ServerCfg = GameManager.gameManager.ServerCfg;
            var nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            if (nowTime >= ServerCfg.BlackCardBonusStartTime && nowTime < ServerCfg.BlackCardBonusEndTime)
            {
                var Data = GameManager.gameManager.PlayerDataPool.BlackCardData;
                if (Data == null)
                {
                    return false;
                }

                // A VIP card holder also gets a hint while fewer paid bonuses than login days were
                // taken; without the card only free bonuses count. Example: 3 login days, 3 free
                // and 2 paid bonuses gives true only when VipCard is set.
                if (Data.VipCard)
                {
                    return (Data.FreeBonus.Count < Data.LoginDays.Count) || (Data.PayBonus.Count < Data.LoginDays.Count);
                }
                else
                {
                    return (Data.FreeBonus.Count < Data.LoginDays.Count);
                }
            }
            return false;
        }

        //黑卡活动
        public bool CheckBlackCard()
        {
            // Either the ticket tasks or the seven-day bonuses light the combined black-card hint;
            // the task check runs first and short-circuits.
            return CheckBlackCardRewardsTask() || CheckBlackCardSevenDayCard();
        }

        //大肉红点检测
        public bool CheckActivityDaZhiGouRedPointByBaseId(int baseId)
        {
            return GameManager.gameManager.PlayerDataPool.ActivityDaZhiGouData.CheckActivityRedPointByBaseId(baseId);
        }

        //规则灵域红点检测
        public void CheckGZLYRedPoint()
        {
            // Same gate, flag and event pattern as the other void checks, here on the GuiZeLingYu
            // bit and the MaiDianGZLY flag.
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EOPenLv.GuiZeLingYu))
            {
                return;
            }
            if (GameManager.gameManager.PlayerDataPool.GuiZeLingYuData.CanShowGuiZeLingYuRedPoint())
            {
                //add
                AddOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_MaiDianGZLY);
            }
            else
            {
                //del
                DelOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_MaiDianGZLY);
            }
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
        }

        public void CheckMaiDianStarSoul()
        {
            // Gated on the star-soul bit; the flag is decided by the panel data's own test.
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EOPenLv.StarSouls))
                return;
            if (GameManager.gameManager.PlayerDataPool.MaiDianStarSoulPanelData.CheckMaiDianStarSoulRedPoint())
            {
                AddOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_MaiDianStarSoul);
            }
            else
            {
                DelOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_MaiDianStarSoul);
            }
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
        }

        public void CheckRongYaoAwake()
        {
            // Gated on the avatar-awaken bit; the flag follows the avatar data's RongYao awake
            // test.
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EOPenLv.AvatarAwaken))
                return;
            if (GameManager.gameManager.PlayerDataPool.m_AvatarData.CheckRongYaoAwakeRedPoint())
            {
                AddOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_RongYaoAwake);
            }
            else
            {
                DelOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_RongYaoAwake);
            }
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
        }

        public void CheckCollectSuit()
        {
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EOPenLv.CollectSuit))
                return;
            // With no main player the check stops before touching the flag, just as when the
            // feature is closed.
            if (Singleton<ObjManager>.Instance.MainPlayer == null)
                return;

            bool isRed = false;

            // Suits are scanned in order and the scan stops at the first one ready to unlock.
            for (int i = 0; i < GameManager.gameManager.PlayerDataPool.CollectSuitData.Suits.Count; i++)
            {
                // A suit with no base row is skipped and leaves isRed unchanged.
                FB_TaoZhuangBase baseData = FB_TaoZhuangBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CollectSuitData.Suits[i].BaseID);
                if (baseData != null)
                {
                    bool red = false;
                    int unlockQuantity = GetUnLockNum(baseData);

                    // A negative SuitID means no tier is active yet, so the first tier row
                    // BaseID*100+1 is used (BaseID 12 → 1201); otherwise the next row is SuitID+1
                    // (1203 → 1204). The suit lights when unlocked pieces reach that row's
                    // Quantity; a missing row gives no hint.
                    if (GameManager.gameManager.PlayerDataPool.CollectSuitData.Suits[i].SuitID < 0)
                    {
                        int attrBaseDataIndex = GameManager.gameManager.PlayerDataPool.CollectSuitData.Suits[i].BaseID * 100 + 1;
                        FB_TaoZhuangAttr attrData = FB_TaoZhuangAttrProvider.Instance.GetDataById(attrBaseDataIndex);
                        if (attrData != null)
                        {
                            if (unlockQuantity >= attrData.Quantity)
                            {
                                red = true;
                            }
                        }
                    }
                    else
                    {
                        int attrBaseDataIndex = GameManager.gameManager.PlayerDataPool.CollectSuitData.Suits[i].SuitID + 1;
                        FB_TaoZhuangAttr attrData = FB_TaoZhuangAttrProvider.Instance.GetDataById(attrBaseDataIndex);
                        if (attrData != null)
                        {
                            if (unlockQuantity >= attrData.Quantity)
                            {
                                red = true;
                            }
                        }
                    }
                    // isRed takes each checked suit's result, and the break keeps the first true
                    // one.
                    isRed = red;
                    if (red)
                        break;
                }
            }

            if (isRed)
            {
                AddOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_CollectSuit);
            }
            else
            {
                //del
                DelOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_CollectSuit);
            }
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);

        }

        /// <summary>
        /// Counts how many of a suit's pieces, up to seven, are unlocked.
        /// </summary>
        private int GetUnLockNum(FB_TaoZhuangBase m_data)
        {
            // m_suitItemsDict is a shared field created on first use and emptied both before
            // filling and before returning, so it holds no entries between calls.
            if (m_suitItemsDict == null)
                m_suitItemsDict = new Dictionary<int, int>();
            // Keys are item ids and values the slot: 0 to 3 from ItemIdList, 4 hair, 5 clothes, 6
            // weapon; -1 marks an empty slot and is skipped. Dictionary.Add throws
            // ArgumentException if two slots carry the same id.
            m_suitItemsDict.Clear();

            // 獲取當前Tab套裝物品
            if (m_data.GetItemIdList(0) != -1)
                m_suitItemsDict.Add(m_data.GetItemIdList(0), 0);
            if (m_data.GetItemIdList(1) != -1)
                m_suitItemsDict.Add(m_data.GetItemIdList(1), 1);
            if (m_data.GetItemIdList(2) != -1)
                m_suitItemsDict.Add(m_data.GetItemIdList(2), 2);
            if (m_data.GetItemIdList(3) != -1)
                m_suitItemsDict.Add(m_data.GetItemIdList(3), 3);

            // Slots 4 to 6 take their ids from the column chosen by
            // CollectSuitUILogic.GetTabDataIndexByMenPai, so the count depends on the tab index it
            // returns.
            int tabIndex = CollectSuitUILogic.GetTabDataIndexByMenPai();
            if (m_data.GetMenPaiHairList(tabIndex) != -1)
                m_suitItemsDict.Add(m_data.GetMenPaiHairList(tabIndex), 4);
            if (m_data.GetMenPaiClothesList(tabIndex) != -1)
                m_suitItemsDict.Add(m_data.GetMenPaiClothesList(tabIndex), 5);
            if (m_data.GetMenPaiWeaponList(tabIndex) != -1)
                m_suitItemsDict.Add(m_data.GetMenPaiWeaponList(tabIndex), 6);

            int unlockQuantity = 0;
            // 處理解鎖數據
            foreach (var itemId in m_suitItemsDict.Keys)
            {
                // A piece counts once when CollectSuitUILogic.IsUnlock accepts its item id
                // together with its slot number.
                if (CollectSuitUILogic.IsUnlock(itemId, m_suitItemsDict[itemId]))
                {
                    unlockQuantity++;
                }
            }

            m_suitItemsDict.Clear();
            return unlockQuantity;
        }

        //业血红点
        public void CheckDestinyBloodRedPoint()
        {
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EOPenLv.DestinyBlood))
                return;

            // The decision rests wholly on DestinyUI_Blood.IsMeetCondition.
            if (DestinyUI_Blood.IsMeetCondition())
            {
                AddOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_DestinyBlood);
            }
            else
            {
                DelOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_DestinyBlood);
            }

            CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
        }

        //龙魂
        public void CheckLongHunRedPoint()
        {
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EOPenLv.DragonSoul))
                return;

            // Gated on the dragon-soul bit; the flag follows the LongHun data's own test.
            if (GameManager.gameManager.PlayerDataPool.LongHunData.CanShowLongHunRedPoint())
            {
                AddOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_LongHun);
            }
            else
            {
                DelOtherRedPoint(Games.GlobeDefine.ETopLeftRedPointType.Type_LongHun);
            }

            CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
        }

        //合服排行
        public bool CheckMergeRankRedPointByBaseId(int baseId)
        {
            // The hint is looked up per activity base id in the merge consume-rank data.
            return GameManager.gameManager.PlayerDataPool.MergeConsumeRankData.CheckMergeRankRedPoint(baseId);
        }

        public bool NewRechRedPoint(int baseId)
        {
            return GameManager.gameManager.PlayerDataPool.NewRechargeDate.NewRechargeRedPoint(baseId);
        }

        //砸蛋
        public bool CheckActivityZaDanRedPoint()
        {

            // Egg and apple hints both come from ActivityZaDanData, each through its own method.
            return GameManager.gameManager.PlayerDataPool.ActivityZaDanData.CheckActivityEggRedPoint();
        }
        //苹果
        public bool CheckActivityAppleRedPoint()
        {
            return GameManager.gameManager.PlayerDataPool.ActivityZaDanData.CheckActivityAppleRedPoint();
        }

        //百万巨奖
        public bool BaiWanJiJieRedPoint()
        {
            var serverCfg = GameManager.gameManager.ServerCfg;
            var startTime = serverCfg.BaiWanJiJieStartTime;
            var nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            // TimeSpan.Days truncates toward zero, so up to a day before BaiWanJiJieStartTime also
            // counts as day 0. Day d reads mission data 2702+d and lights when it equals 1; day 2
            // reads 2704. Day 5 gives 2707, which the range check rejects, so only days 0 to 4 can
            // light.
            int day = (nowTime - startTime).Days;
            if (day >= 0 && day <= 5)
            {
                int index = 2702 + day;
                if (index >= 2702 && index <= 2706)
                {
                    if (GetMissionMD((EMissionDataId)index) == 1)
                        return true;
                }
            }
            return false;
        }
        //百万巨奖2
        public bool BaiWanJiJieRedPoint2()
        {
            var serverCfg = GameManager.gameManager.ServerCfg;
            var startTime = serverCfg.BaiWanJiJieStartTime2;
            var nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            // Same rule as BaiWanJiJieRedPoint, with BaiWanJiJieStartTime2 and mission data 2713
            // to 2717.
            int day = (nowTime - startTime).Days;
            if (day >= 0 && day <= 5)
            {
                int index = 2713 + day;
                if (index >= 2713 && index <= 2717)
                {
                    if (GetMissionMD((EMissionDataId)index) == 1)
                        return true;
                }
            }
            return false;
        }

        //聚宝
        public bool JuBaoRedPoint()
        {
            // Either the pen or the lucky-bag hint lights the JuBao dot; the pen test runs first.
            return GameManager.gameManager.PlayerDataPool.JubaoData.IsPenRedPoint() || GameManager.gameManager.PlayerDataPool.JubaoData.IsFuDaiRedPoint();
        }

        public bool CheckVIPHaoLiRedPoint()
        {
            var vipHaoLiData = GameManager.gameManager.PlayerDataPool.VipHaoliData;
            if (vipHaoLiData == null) return false;
            // Stages 0 to CurrentStage-1 are scanned and the scan stops at the first null stage.
            // Any task with Status 1 lights at once; otherwise a stage whose tasks are all Status
            // 2 with Reward still false lights too, such as 3 tasks all Status 2 and Reward false.
            for (int i = 0; i < vipHaoLiData.CurrentStage; i++)
            {
                if (vipHaoLiData.Data[i] == null)
                {
                    break;
                }
                int NoFinishCount = 0;
                for (int j = 0; j < vipHaoLiData.Data[i].TaskList.Count; j++)
                {
                    if (j >= vipHaoLiData.Data[i].TaskList.Count)
                    {
                        break;
                    }
                    if (vipHaoLiData.Data[i].TaskList[j].Status == 1)
                    {
                        return true;
                    }
                    else
                    {
                        if (vipHaoLiData.Data[i].TaskList[j].Status == 2)
                        {
                            NoFinishCount += 1;
                        }
                    }
                }
                // NoFinishCount counts Status 2 tasks; a stage with no tasks also meets this
                // equality while Reward is false.
                if (NoFinishCount == vipHaoLiData.Data[i].TaskList.Count && !vipHaoLiData.Data[i].Reward)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 充级礼包是否有红点需要提示 
        /// </summary>
        public bool ChongJiGiftRedPoint()
        {
            // Lights when any row of the ChongJiGift table is bought but not yet taken; the first
            // such row ends the scan.
            var data = FB_ChongJiGiftProvider.Instance.ListData;

            for (int i = 0; i < data.Count; i++)
            {
                if (HasBuyAndNoGet(data[i]))
                    return true;
            }
            return false;
        }

        private bool HasBuyAndNoGet(FB_ChongJiGift vTab)
        {
            var misMD = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)2803);
            // Bit MDIndex of mission data 2803 clear means the gift is not yet taken.
            bool isNotGet = (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)2803) & (1 << vTab.MDIndex)) == 0;
            int buyVipCount = 0;
            // Bought means the RMB row's MDId mission data is positive; RmbId 0 or less, or a
            // missing RMB row, keeps the count at 0 and gives false. Example: MDIndex 4, 2803 = 0
            // and a buy count of 1 → true.
            if (vTab.RmbId > 0)
            {
                var data = FB_RMBProvider.Instance.GetDataById(vTab.RmbId);
                if (data != null)
                {
                    buyVipCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)data.MDId);
                }
            }
            return buyVipCount > 0 && isNotGet;
        }

        public bool NewFirstRedPoimt()
        {
            // Tries indices 0 to 2 and returns true at the first one BuyNoGet reports.
            for (int i = 0; i < 3; i++)
            {
                if (BuyNoGet(i))
                    return true;
            }
            return false;
        }
    }


