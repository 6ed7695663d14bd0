/*
 * Decides, feature by feature, whether a red notification point should show, reading the player
 * data pool, mission counters, server config and static FB_ tables. Methods that return bool only
 * report a result to their caller. Void methods write the outcome into the manager's point sets
 * through AddOtherRedPoint/DelOtherRedPoint and AddUpAndRedPoint/DelUpAndRedPoint, and most of
 * them then fire Event_UpdateBottomMenuRedPoint so the bottom menu redraws. Many checks first test
 * a module bit in the function-open mask and stop when that module is locked. Time-window checks
 * scale the server's millisecond clock to DateTime ticks before comparing it with configured
 * times, and lists taken from MyListPool are recycled before the method exits.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.Item;
using Games.GlobeDefine;

//界面右上角小红点管理类
public partial class UpAndRedPointManager
{
    /// <summary>
    /// 铸魂小红点提示
    /// </summary>
    public bool CheckEquipZhuHun()
    {
        // The Forge bit of the function-open mask gates the whole check, so while the module is
        // locked no equipment is examined and the result is false.
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EModuleCodeDefine.Forge))
        {
            return false;
        }

        // Each listed item is tested through the slot component from its equip-attribute data, so
        // the result is true as soon as one slot qualifies for either tier. The list is cleared on
        // both exits.
        List<CItem> tempList = ItemTool.GetZhuHunEquipList();
        for (int i = 0; i < tempList.Count; i++)
        {
            CItem item = tempList[i];
            if (item.GetEquipAttrTab != null && CanShowZhuHunUnitRedPoint(item.GetEquipAttrTab.Component))
            {
                tempList.Clear();
                return true;
            }
        }
        tempList.Clear();
        return false;
    }

    /// <summary>
    /// Combines the two upgrade tracks of one equipment slot. The low track is tested first, and ||
    /// skips the high test when the low one already passes.
    /// </summary>
    public bool CanShowZhuHunUnitRedPoint(int vComponent)
    {
        return CanShowZhuHunUnitLowRedPoint(vComponent) || CanShowZhuHunUnitHighRedPoint(vComponent);
    }

    public bool CanShowZhuHunUnitLowRedPoint(int vComponent)
    {
        // Reads the item currently equipped in the slot, not a bag item. An empty slot, or an item
        // without attribute data, never shows a point.
        CItem eitem = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent(vComponent);
        if (eitem == null || eitem.GetEquipAttrTab == null)
        {
            return false;
        }
        // Config row 18001 supplies a threshold that is compared with JieLvl. If the row is
        // absent, the check returns false.
        FB_ClientConfig tab = FB_ClientConfigProvider.Instance.GetDataById(18001);
        if (tab == null)
        {
            return false;
        }
        // The item is excluded only when both conditions hold: JieLvl is below the threshold and
        // RMBAttribute is not positive. Either a high enough JieLvl or a positive RMBAttribute
        // lets it through.
        if (eitem.GetEquipAttrTab.JieLvl < tab.Param
            && eitem.GetEquipAttrTab.RMBAttribute <= 0)
        {
            return false;
        }

        // The slot's current level defaults to 0 when EquipShenBingLevel has no entry at this
        // component index.
        int index = 0;
        if (GameManager.gameManager.PlayerDataPool.EquipShenBingLevel.Count > vComponent)
        {
            index = GameManager.gameManager.PlayerDataPool.EquipShenBingLevel[vComponent];
        }
        // Row ids pack slot and level as component*1000+level. For component 2 at level 4, the
        // current row is 2004 and the next row is 2005.
        FB_EquipPartZhuHun curTab = FB_EquipPartZhuHunProvider.Instance.GetDataById(vComponent *
            1000 + index);
        FB_EquipPartZhuHun nextTab = FB_EquipPartZhuHunProvider.Instance.GetDataById(vComponent *
            1000 + index + 1);
        
        //已满级
        if (curTab == null || nextTab == null)
        {
            return false;
        }

        // Both the star requirement and the item cost come from the current-level row, so they are
        // the price of moving from this level to the next.
        if (eitem.StartCount < curTab.StarNeed)
        {
            return false;
        }
        // True when the bag holds at least ItemCount of ItemId. With a cost of 5, five items in
        // the bag show the point and four do not.
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(curTab.ItemId)
            >= curTab.ItemCount)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Uses the same gating as the low tier, but reads the level from EquipBaoShiLevel and the rows
    /// from the ZhuHunBaoShi table, so the two tracks level independently per slot.
    /// </summary>
    public bool CanShowZhuHunUnitHighRedPoint(int vComponent)
    {
        CItem eitem = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent(vComponent);
        if (eitem == null || eitem.GetEquipAttrTab == null)
        {
            return false;
        }
        FB_ClientConfig tab = FB_ClientConfigProvider.Instance.GetDataById(18001);
        if (tab == null)
        {
            return false;
        }
        if (eitem.GetEquipAttrTab.JieLvl < tab.Param
            && eitem.GetEquipAttrTab.RMBAttribute <= 0)
        {
            return false;
        }

        int index = 0;
        // Defaults to level 0 when the list has fewer than component+1 entries.
        if (GameManager.gameManager.PlayerDataPool.EquipBaoShiLevel.Count > vComponent)
        {
            index = GameManager.gameManager.PlayerDataPool.EquipBaoShiLevel[vComponent];
        }
        // Uses the same packing: component 3 at level 0 reads rows 3000 and 3001. A missing next
        // row means there is no further level.
        FB_EquipPartZhuHunBaoShi curTab = FB_EquipPartZhuHunBaoShiProvider.Instance.GetDataById(vComponent *
            1000 + index);
        FB_EquipPartZhuHunBaoShi nextTab = FB_EquipPartZhuHunBaoShiProvider.Instance.GetDataById(vComponent *
            1000 + index + 1);

        //已满级
        if (curTab == null || nextTab == null)
        {
            return false;
        }

        if (eitem.StartCount < curTab.StarNeed)
        {
            return false;
        }
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(curTab.ItemId)
            >= curTab.ItemCount)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 装备收宝的小红点判断
    /// </summary>
    public void CheckEquipCollectBool()
    {
        // When the module is locked the method returns without touching the EquipCollect point, so
        // that point keeps whatever state it had.
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EModuleCodeDefine.TreasureHunting))
        {
            return;
        }

        // The collect condition itself lives in SuitEquipData. This method only mirrors its result
        // into the EquipCollect point.
        if (GameManager.gameManager.PlayerDataPool.SuitEquipData.CheckCollectRedPoint())
        {
            AddOtherRedPoint(ETopLeftRedPointType.Type_EquipCollect);
        }
        else
        {
            DelOtherRedPoint(ETopLeftRedPointType.Type_EquipCollect);
        }
        // Fired after the add or delete, so listeners redraw from the updated set.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
    }

    /// <summary>
    /// 神装的小红点判断
    /// </summary>
    public bool CheckShenZhuangEquipBool()
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EModuleCodeDefine.GodEquip))
        {
            return false;
        }
        // Once the module is open, the decision rests entirely on the ShenZhuang data object.
        return GameManager.gameManager.PlayerDataPool.ShenZhuangData.CanShowStrengthenRedPoint();
    }

    /// <summary>
    /// 每日充值小红点的判断
    /// </summary>
    public bool CheckDailyRecharge()
    {
        // The table rows are gathered into a pooled list. That list must go back through
        // RecleRechargeList, which is why the return comes after the recycle call.
        List<FB_DailyRecharge> CopySceneTabList = GetCopySceneList();
        bool bRed = false;
        if (CopySceneTabList.Count > 0)
        {
            // Only the low six decimal digits of the counter are used; a stored value of 2000015
            // gives 15.
            int BossCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDFAGongTimes) % 1000000; //讨伐的会次数
            // Only the last two decimal digits are used; a stored value of 305 gives 5.
            int GongCoin = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDDailyGetRecharge) % 100; //工会贡献

            for (int i = 0; i < CopySceneTabList.Count; i++)
            {
                // Type 2 rows are scored with GongCoin and their claim bits are read from
                // EMDDailyRightRaward. Type 1 rows use BossCount and EMDDailyLeftRaward. Other
                // types are ignored. The loop has no break, so every row is examined even after a
                // match.
                if (CopySceneTabList[i].Type == 2)
                {
                    if (GongCoin >= CopySceneTabList[i].ScoreLimit && GetTreasureRecord(CopySceneTabList[i].ID, (int)EMissionDataId.EMDDailyRightRaward))
                    {
                        bRed = true;
                    }
                }
                else if (CopySceneTabList[i].Type == 1)
                {
                    if (BossCount >= CopySceneTabList[i].ScoreLimit && GetTreasureRecord(CopySceneTabList[i].ID, (int)EMissionDataId.EMDDailyLeftRaward))
                    {
                        bRed = true;
                    }
                }
            }
        }
        RecleRechargeList(CopySceneTabList);
        return bRed;
    }

    /// <summary>
    /// 回收从MyListPool里面取的表数据
    /// </summary>
    private void RecleRechargeList(List<FB_DailyRecharge> list)
    {
        // Hands the list back to MyListPool, so the caller should not use it after this call.
        MyListPool<FB_DailyRecharge>.Recycle(list);
    }

    /// <summary>
    /// 获得这个表的数据
    /// </summary>
    private List<FB_DailyRecharge> GetCopySceneList()
    {
        // The returned pooled list holds every row of FB_DailyRecharge in table order and belongs
        // to the caller until it is recycled.
        List<FB_DailyRecharge> CopySceneTabList = MyListPool<FB_DailyRecharge>.Get();
        List<FB_DailyRecharge> tempList = FB_DailyRechargeProvider.Instance.ListData;
        for (int i = 0; i < tempList.Count; i++)
        {
            FB_DailyRecharge tab = tempList[i];
            CopySceneTabList.Add(tab);
        }
        return CopySceneTabList;
    }

    /// <summary>
    /// 判断是不是领取过了 true为可以领
    /// </summary>
    public bool GetTreasureRecord(int Index, int Md)
    {
        // In C#, << binds tighter than &, so this tests data & (1 << Index). For Index 3 the mask
        // is 8. A clear bit means not yet claimed and returns true. C# masks an int shift count to
        // its low five bits, so an Index of 32 or more wraps around.
        if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)Md) & 1 << Index) == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 看看封印副本结算是不是第一次
    /// </summary>
    public bool CheckLevelSealCopySceneFristEnter()
    {
        // The base row is keyed by the current world seal level. Without that row nothing further
        // is checked.
        FB_LevelSealBase baseTab = FB_LevelSealBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.WorldSealLevel);
        if (baseTab == null)
        {
            return false;
        }

        // The player must be no more than 50 levels below the seal's LevelLimit; a limit of 300
        // requires at least level 250.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < baseTab.LevelLimit - 50)
        {
            return false;
        }

        // Copy-scene rows pack the seal level as level*100+1, so seal level 7 reads row 701.
        int Id = GameManager.gameManager.PlayerDataPool.WorldSealLevel * 100 + 1;
        FB_LevelSealCopyScene CopySceneTab = FB_LevelSealCopySceneProvider.Instance.GetDataById(Id);
        if (CopySceneTab == null)
        {
            return false;
        }

        FB_CopySceneLimit sceneTab = FB_CopySceneLimitProvider.Instance.GetDataById(CopySceneTab.CopySceneId);
        if (sceneTab == null)
        {
            return false;
        }

        // The last two decimal digits of this attend counter are the number of times already used.
        int nTimes = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)sceneTab.MDId);
        // True only when exactly three attempts remain, for example AttendTimes 3 with none used,
        // or 5 with two used. Any other remainder returns false.
        if (sceneTab.AttendTimes - (nTimes % 100) == 3)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 获取是否需要显示圣灵副本小红点
    /// </summary>
    public bool CheckShengLingRedPoint()
    {
        // The decision is made entirely by the pet data object.
        return GameManager.gameManager.PlayerDataPool.PetData.CheckShengLingRedPoint();
    }

    /// <summary>
    /// 是否显示云购红点
    /// </summary>
    public bool CheckYunGouRedPoint()
    {
        // With no cached reply there is nothing to claim, so the result is false.
        GC_YunGou_Ret vData = GameManager.gameManager.PlayerDataPool.CacheYunGouData;
        if (vData == null)
        {
            return false;
        }

        // The time helper gates the point by a daily begin time. Before that trigger the method
        // returns false regardless of the data.
        if (TimeCheckHelp.Instance.IsTrigger_BeginTime(ETimeType.EEveryDay, 2100)) //晚上9点才显示红点
        {
            bool bValidWin = false;

            // Any non-empty winner list sets bValidWin; only an empty list leaves it false.
            List<SMDYunGouPlayerData> tempList = vData.BigGiftWinners;
            if (tempList.Count == 0)
            {
                bValidWin = false;
            }
            else if (tempList.Count == 1)
            {
                bValidWin = true;
            }
            else
            {
                bValidWin = true;
            }

            // The point needs three things: the reply not marked IsGetSuccess, a non-empty winner
            // list, and the player's own gift record present but not yet collected.
            if (!vData.IsGetSuccess)
            {
                if (bValidWin && vData.MySelfGiftData != null && !vData.MySelfGiftData.IsGet)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 检测结缘界面红点
    /// </summary>
    public void CheckJieYuanRedPoint()
    {
        // Both data objects must exist. If either is missing, the method returns and leaves every
        // JieYuan point unchanged.
        if (GameManager.gameManager.PlayerDataPool.JieYuanData == null)
        {
            return;
        }
        if (GameManager.gameManager.PlayerDataPool.JieSoulStoneData == null)
        {
            return;
        }
        bool redPoint = GameManager.gameManager.PlayerDataPool.JieYuanData.CheckRedPoint();
        bool redPointSoul = GameManager.gameManager.PlayerDataPool.JieSoulStoneData.CanShowRedPoint();
        // The top-left JieYuan point is the OR of the general JieYuan check and the soul-stone
        // check. redPointSoul is reused below for the soul sub-point, so CanShowRedPoint runs only
        // once per call.
        if (redPoint || redPointSoul)
        {
            AddOtherRedPoint(ETopLeftRedPointType.Type_JieYuan);
        }
        else
        {
            DelOtherRedPoint(ETopLeftRedPointType.Type_JieYuan);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
        // The equipment and level-up sub-points are recomputed from JieYuanData on each call,
        // independent of the aggregate result above.
        if (GameManager.gameManager.PlayerDataPool.JieYuanData.CheckEquipRedPoint())
        {
            AddUpAndRedPoint(EUpAndRedPointType.Type_JieYuanEquip);
        }
        else
        {
            DelUpAndRedPoint(EUpAndRedPointType.Type_JieYuanEquip);
        }
        if (GameManager.gameManager.PlayerDataPool.JieYuanData.CheckLevelUpBtnRedPoint())
        {
            AddUpAndRedPoint(EUpAndRedPointType.Type_JieYuanLevelUp);
        }
        else
        {
            DelUpAndRedPoint(EUpAndRedPointType.Type_JieYuanLevelUp);
        }
        if (redPointSoul)
        {
            AddUpAndRedPoint(EUpAndRedPointType.Type_JieYuanSoul);
        }
        else
        {
            DelUpAndRedPoint(EUpAndRedPointType.Type_JieYuanSoul);
        }
    }

    /// <summary>
    /// 祈福红点检测
    /// </summary>
    public void CheckBlessingRed()
    {
        bool bRed = false;

        // The attribute row for the current blessing level must exist; otherwise the Blessing
        // point is left as it was.
        FB_LevelSealAttr UpIDTab = FB_LevelSealAttrProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.BlessingLevel);
        if (UpIDTab == null)
        {
            return;
        }
        // At or above BlessingMax, bRed stays false and the point is removed.
        if (GameManager.gameManager.PlayerDataPool.BlessingLevel < GameDefines.BlessingMax)
        {
            // Checks three consecutive item ids, 103000710 through 103000712. Owning any one of
            // them is enough.
            int item = 103000710;
            for (int i = 0; i < 3; i++)
            {
                if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(item) > 0)
                {
                    bRed = true;
                }
                item++;
            }

            // Stored exp plus current exp is compared with the row's Exp. For example, 80 plus 30
            // against a requirement of 100 shows the point.
            if (GameManager.gameManager.PlayerDataPool.BlessingExp + GameManager.gameManager.PlayerDataPool.curBlessingExp >= UpIDTab.Exp)
            {
                bRed = true;
            }
        }

        if (bRed)
        {
            AddOtherRedPoint(ETopLeftRedPointType.Type_Blessing);
        }
        else
        {
            DelOtherRedPoint(ETopLeftRedPointType.Type_Blessing);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
    }

    /// <summary>
    /// 传承的红点检测
    /// </summary>
    public bool CheckTheInheritRed(int curChapter)
    {
        // A chapter id with no table row returns false.
        FB_TheInherit data = FB_TheInheritProvider.Instance.GetDataById(curChapter);
        if (data != null)
        {
            HonorData honorData = GameManager.gameManager.PlayerDataPool.HonorData;
            int achvCout = 0;
            for (int i = 0; i < data.AchievementIDListLength; i++)
            {
                SMDAchievementUnitData achvSMD = honorData.GetAchvSMDDataById(data.GetAchievementIDList(i));
                if (achvSMD != null)
                {
                    // Status 1 returns true immediately, so only statuses above 1 reach the
                    // counter. Achievements with no record are never counted.
                    if (achvSMD.Status == 1)
                    {
                        return true;
                    }
                    if (achvSMD.Status >= 1)
                    {
                        achvCout++;
                    }
                }
            }
            // Only chapters with curChapter % 3 == 2 carry the extra reward check, and only once
            // all listed achievements are counted. For chapter 5, 5 / 3 is 1, so the point shows
            // while RewList holds 0 or 1 entries.
            if (curChapter % 3 == 2 && achvCout == data.AchievementIDListLength)
            {
                if (GameManager.gameManager.PlayerDataPool.InheritData.RewList.Count <= curChapter / 3)
                {
                    return true;
                }
                // With five or more rewards, the point also shows while PassiveSkillList lacks the
                // id 409000 + MenPai.
                if (GameManager.gameManager.PlayerDataPool.InheritData.RewList.Count >= 5
                && !GameManager.gameManager.PlayerDataPool.PassiveSkillList.Contains(409000 + GameManager.gameManager.PlayerDataPool.AttrData.MenPai))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 检测领取领奖小红点
    /// </summary>
    public void CheckLingGangRedPoint()
    {
        // While the module is locked, the LingGang point keeps its current state and no event is
        // fired.
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EModuleCodeDefine.LingGang))
        {
            return;
        }
        if (GameManager.gameManager.PlayerDataPool.m_LingGangData.CanShowLingGangRedPoint())
        {
            AddOtherRedPoint(ETopLeftRedPointType.Type_LingGang);
        }
        else
        {
            DelOtherRedPoint(ETopLeftRedPointType.Type_LingGang);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
    }

    /// <summary>
    /// 灵元阁的红点显示
    /// </summary>
    public bool CheckPurchaseAndRestitutRed()
    {
        // Only entries in state 0 are considered. The first one whose return time has arrived ends
        // the loop with true.
        List<SMDLingYuanGou> LingYuanGouData = GameManager.gameManager.PlayerDataPool.LingYuanGouData;
        for (int i = 0; i < LingYuanGouData.Count; i++)
        {
            SMDLingYuanGou data = LingYuanGouData[i];
            if (data.state == 0)
            {
                FB_PurchaseAndRestitut baseTab = FB_PurchaseAndRestitutProvider.Instance.GetDataById(data.Id);

                // Both the server time and the buy time are millisecond values scaled to ticks
                // (10,000 per millisecond) before they are compared.
                DateTime curTim = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
                DateTime oldTim = new DateTime(data.buytime * TimeSpan.TicksPerMillisecond);
                // An entry becomes due RestituteTime days after purchase, inclusive. With 3 days,
                // a purchase at noon is due from noon three days later.
                oldTim = oldTim.AddDays(baseTab.RestituteTime);

                if (curTim >= oldTim)
                {
                    return true;
                }
            }
        }
        return false;
    }


    /// <summary>
    /// 通知QQ游戏里面检测红点
    /// </summary>
    private void CheckQQGameRedPoint()
    {
        // Only raises the event; listeners of Event_CheckQQGameRedPoint decide the points
        // themselves.
        CEventManager.Instance.FireEvent(EEventType.Event_CheckQQGameRedPoint);
    }

    /// <summary>
    /// 乾坤夺宝红点
    /// </summary>
    public bool CheckQKZBRedPoint()
    {
        // With no cached activity data the result is false.
        GC_DorveraKunDuoBao QKZBData = GameManager.gameManager.PlayerDataPool.DorveraKunDuoBaoData;
        if (QKZBData != null)
        {
            DateTime curTim = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);

            // The activity counts as running only while new DateTime(ActEndTime) is strictly later
            // than the server time.
            if (new DateTime(QKZBData.ActEndTime) > curTim)
            {
                // Base row 1 gives the number of rewards. Once RewList reaches that count, no
                // point shows.
                int nCount = FB_DorveraKunDuoBaoBaseProvider.Instance.GetDataById(1).RewItemListListLength;

                if (QKZBData.DuoBaoData.RewList.Count < nCount)
                {
                    // Otherwise the point depends only on Integral reaching 3000.
                    return GameManager.gameManager.PlayerDataPool.DorveraKunDuoBaoData.DuoBaoData.Integral >= 3000;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 判断遗宝界面有没有免费的
    /// </summary>
    public bool CheckTaiGuYiBaoFreeItem()
    {
        List<RelicShopData> RelicShopList = GameManager.gameManager.PlayerDataPool.TaiGuRelicData;
        for (int i = 0; i < RelicShopList.Count; i++)
        {
            RelicShopData data = RelicShopList[i];
            // Shop entries without a table row are skipped rather than failing the whole check.
            FB_TaiGuRelicShopItem tab = FB_TaiGuRelicShopItemProvider.Instance.GetDataById(data.TabId);
            if (tab == null)
                continue;

            // A free item (price 0) with purchases left shows the point; for example, a limit of 1
            // with 0 bought.
            if (tab.CcurPrice == 0 && tab.LimitBuyNum - data.BuyCount > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 七星积分的显示红点
    /// </summary>
    public void CheckSevenStarRedPoint()
    {
        // A return of -1 from IsRedCanActiveOrLvUp means nothing can be activated or upgraded; any
        // other value adds the point. Unlike most setters here, this one fires no bottom-menu
        // event.
        if (GameManager.gameManager.SevenStarData.IsRedCanActiveOrLvUp() != -1)
        {
            AddOtherRedPoint(ETopLeftRedPointType.Type_SevenStar);
        }
        else
        {
            DelOtherRedPoint(ETopLeftRedPointType.Type_SevenStar);
        }
    }

    /// <summary>
    ///  卡牌寻宝
    /// </summary>
    public bool CheckCardTreasureHunt()
    {
        // Row 1 names the required item, and owning at least one of it shows the point.
        FB_CardXunBaoBase baseTab = FB_CardXunBaoBaseProvider.Instance.GetDataById(1);
        if (baseTab != null && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(baseTab.NeedItemId) > 0)
        {
            return true;
        }
        return false;
    }

    public bool CheckCardRankRedPoint()
    {
        // Only the last three decimal digits of the kill counter are used.
        int killLimiteNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDMonsterKillNumLimit) % 1000;
        List<int> AlreadyGetRankReward = GameManager.gameManager.PlayerDataPool.CardGameData.m_CardFlopRewardIdList;
        List<FB_CardFlopBase> tableRewardList = FB_CardFlopBaseProvider.Instance.ListData;
        // This section runs only when the claim list has at least 4 entries. Entry i belongs to
        // table row i, and 0 means not yet claimed.
        if (AlreadyGetRankReward.Count >= 4)
        {
            for (int i = 0; i < tableRewardList.Count; i++)
            {
                if (killLimiteNum >= tableRewardList[i].ActiveLimit)
                {
                    if (AlreadyGetRankReward[i] == 0)
                    {
                        return true;
                    }
                }
            }
        }

        CardGameData vData = GameManager.gameManager.PlayerDataPool.CardGameData;
        List<FB_JiBanBase> tempList = FB_JiBanBaseProvider.Instance.ListData;
        int nUpCouN = 0;
        // A bond at level 0 can be activated when every listed card id other than -1 has a nonzero
        // card level. Bonds that already have a level add to nUpCouN instead.
        for (int i = 0; i < tempList.Count; i++)
        {
            if (vData.GetJiBanLevel(tempList[i].ID) == 0)
            {
                bool bFull = true;
                int nLenth = tempList[i].CardIDListLength;
                for (int j = 0; j < nLenth; j++)
                {
                    int nCardID = tempList[i].GetCardIDList(j);
                    if (nCardID != -1 && vData.GetCardLevel(nCardID) == 0)
                    {
                        bFull = false;
                    }
                }

                if (bFull)
                {
                    return true;
                }
            }
            else
            {
                nUpCouN++;
            }
        }

        List<int> AlreadyGetRewardList = GameManager.gameManager.PlayerDataPool.CardGameData.m_AlreadyGetRewardList;
        List<FB_CardJiBanActivateReward> sTabList = FB_CardJiBanActivateRewardProvider.Instance.ListData;
        // Each activation reward whose Id is not in the claimed list becomes available once
        // nUpCouN reaches ActivateLimitNum; three activated bonds meet a limit of 3.
        for (int i = 0; i < sTabList.Count; i++)
        {
            if (AlreadyGetRewardList != null && !AlreadyGetRewardList.Contains(sTabList[i].Id) && nUpCouN >= sTabList[i].ActivateLimitNum)
            {
                return true;
            }
        }

        //荣耀谱
        DateTime curTim = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);

        // The rank reward section applies from CardRankActivityEndTime (inclusive) to
        // CardRankActivityContinueTime (exclusive), and only while CardRankStatu is 0.
        if (curTim >= GameManager.gameManager.ServerCfg.CardRankActivityEndTime && curTim < GameManager.gameManager.ServerCfg.CardRankActivityContinueTime && GameManager.gameManager.PlayerDataPool.CardGameData.CardRankStatu == 0)
        {
            FB_KaiFuPaiHang kfpm = FB_KaiFuPaiHangProvider.Instance.GetDataById(7); //卡牌排行活动
            List<SMDRankUnit> list = GameManager.gameManager.PlayerDataPool.GetCardRank().RankList;
            if (list != null)
            {
                long playerGuid = Singleton<ObjManager>.Instance.MainPlayer.GUID;
                FB_CardRankRewardBaseProvider CardRewardTab = FB_CardRankRewardBaseProvider.Instance;

                for (int i = 0; i < list.Count; i++)
                {
                    // The player's position i in the list is passed as the rank, so position 0 is
                    // first place.
                    if (list[i].Guid == playerGuid)
                    {
                        long plyMaxValue = list[i].IntParam1;

                        //需求修改与1020/4/3，条件只要满足某一条排行，就可以显示红点
                        for (int j = 0; j < kfpm.TypeListLength; j++)
                        {
                            // Each type id in the rank activity row names a reward row, and one
                            // satisfied row is enough to return true.
                            FB_CardRankRewardBase vRankTab = CardRewardTab.GetDataById(kfpm.GetTypeList(j));
                            if (vRankTab != null)
                            {
                                if (GetTagStage(vRankTab, i, plyMaxValue))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
        }
        return false;
    }

    public bool GetTagStage(FB_CardRankRewardBase vTab, int MyRank, long value)
    {
        // The last decimal digit of the row ID picks a rank bracket: 0 is position 0, 1 is
        // positions 1 to 4, 2 is positions 5 to 19, and 3 and 4 are position 20 and beyond. Digits
        // 5 to 9 return false. For example, ID 72 at rank 7 passes if value is at least goal 0.
        switch (vTab.ID % 10)
        {
            case 0:
                {
                    if (MyRank == 0)
                    {
                        if (value >= vTab.GetGoalList(0))
                            return true;
                    }
                }
                break;
            case 1:
                {
                    if (MyRank >= 1 && MyRank < 5)
                    {
                        if (value >= vTab.GetGoalList(0))
                            return true;
                    }
                }
                break;
            case 2:
                {
                    if (MyRank >= 5 && MyRank < 20)
                    {
                        if (value >= vTab.GetGoalList(0))
                            return true;
                    }
                }
                break;
            case 3:
                {
                    if (MyRank >= 20)
                    {
                        if (value >= vTab.GetGoalList(0))
                            return true;
                    }
                }
                break;
            // Digit 4 covers the same bracket as digit 3 but compares value against the second
            // goal, at index 1.
            case 4:
                {
                    if (MyRank >= 20)
                    {
                        if (value >= vTab.GetGoalList(1))
                            return true;
                    }
                }
                break;
        }
        return false;
    }

    /// <summary>
    /// 婚礼的红点显示
    /// </summary>
    public void CheckMarryBtnRedPoint()
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EModuleCodeDefine.Marriage))
        {
            return;
        }
        // Either the keepsake check or the gift-box check is enough to add the Marry point.
        if (GameManager.gameManager.PlayerDataPool.MarryBaseData.CanShowMarryXinWuRedPoint() || GameManager.gameManager.PlayerDataPool.MarryBaseData.CanShowMarryGiftBoxRedPoint())
        {
            AddOtherRedPoint(ETopLeftRedPointType.Type_Marry);
        }
        else
        {
            DelOtherRedPoint(ETopLeftRedPointType.Type_Marry);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
    }

    /// <summary>
    /// 战宠界面的红点显示
    /// </summary>
    public void CheckWarPetBtnRedPoint()
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EModuleCodeDefine.WarPet))
        {
            return;
        }
        WarPetData WarPetData = GameManager.gameManager.PlayerDataPool.WarPetData;
        // Each flag is computed once and then used both for the aggregate WarPet point and for its
        // own sub-point.
        bool bWarPetLevelUpRedPoint = WarPetData.WarPetLevelUpTabsCanShowRedPoint();   //战宠升级红点
        bool bWarPetSkillLevelUpRedPoint = WarPetData.WarPetSkillTabsCanShowRedPoint();   //战宠技能升级红点
        bool bWarPetTacticalRedPoint = WarPetData.CanShowTacticalTabRedPoint();     //战宠兵法红点
        // Tactic level-up and JinJie share one flag and therefore one sub-point.
        bool bWarPetTacticalLevelUpRedPoint = WarPetData.CanShowTacticalLevelUpRedPoint() || WarPetData.CanShowTacticalJinJieRedPoint();
        bool bWarPetTacticalUnLockRedPoint = WarPetData.CanShowTacticalItemUnLockRedPoint();    //战宠兵法解锁红点
        bool bWarPetEquipRedPoint = WarPetData.CanShowWarPetEquipBagRedPoint(false);    //战宠装备红点
        bool bWarPetEquipStrengthenRedPoint = WarPetData.CanShowWarPetEquipStrengthenRedPoint();    //战宠装备强化红点
        bool bWarPetEquipStarUpgradeRedPoint = WarPetData.CanShowWarPetEquipStarUpgradeRedPoint();  //战宠装备升星红点
        // The unlock flag combines three checks and only feeds the aggregate WarPet point; no
        // sub-point of its own is set from it.
        bool bWarPetUnLockRedPoint = WarPetData.HasWarPetJingYanDan() || WarPetData.CanUnLockWarPet() || WarPetData.CanShowRedPointOfShowWarPetLearnSkill();
        if (bWarPetUnLockRedPoint || bWarPetLevelUpRedPoint || bWarPetSkillLevelUpRedPoint || bWarPetTacticalRedPoint || bWarPetTacticalLevelUpRedPoint || bWarPetTacticalUnLockRedPoint || bWarPetEquipRedPoint || bWarPetEquipStrengthenRedPoint || bWarPetEquipStarUpgradeRedPoint)
        {
            AddOtherRedPoint(ETopLeftRedPointType.Type_WarPet);
        }
        else
        {
            DelOtherRedPoint(ETopLeftRedPointType.Type_WarPet);
        }
        // Each remaining flag is mirrored into its own UpAndRed point, so sub-points are cleared
        // as well as set on every call.
        if (bWarPetEquipRedPoint)
        {
            AddUpAndRedPoint(EUpAndRedPointType.Type_WarPetEquip);
        }
        else
        {
            DelUpAndRedPoint(EUpAndRedPointType.Type_WarPetEquip);
        }
        if (bWarPetEquipStrengthenRedPoint)
        {
            AddUpAndRedPoint(EUpAndRedPointType.Type_WarPetEquipStrengthen);
        }
        else
        {
            DelUpAndRedPoint(EUpAndRedPointType.Type_WarPetEquipStrengthen);
        }
        if (bWarPetEquipStarUpgradeRedPoint)
        {
            AddUpAndRedPoint(EUpAndRedPointType.Type_WarPetEquipStarUpgrade);
        }
        else
        {
            DelUpAndRedPoint(EUpAndRedPointType.Type_WarPetEquipStarUpgrade);
        }

        if (bWarPetLevelUpRedPoint)
        {
            AddUpAndRedPoint(EUpAndRedPointType.Type_WarPetLevelUp);
        }
        else
        {
            DelUpAndRedPoint(EUpAndRedPointType.Type_WarPetLevelUp);
        }
        if (bWarPetSkillLevelUpRedPoint)
        {
            AddUpAndRedPoint(EUpAndRedPointType.Type_WarPetSkillLevelUp);
        }
        else
        {
            DelUpAndRedPoint(EUpAndRedPointType.Type_WarPetSkillLevelUp);
        }
        if (bWarPetTacticalRedPoint)
        {
            AddUpAndRedPoint(EUpAndRedPointType.Type_WarPetTactical);
        }
        else
        {
            DelUpAndRedPoint(EUpAndRedPointType.Type_WarPetTactical);
        }
        if (bWarPetTacticalLevelUpRedPoint)
        {
            AddUpAndRedPoint(EUpAndRedPointType.Type_WarPetTacticalLevelUp);
        }
        else
        {
            DelUpAndRedPoint(EUpAndRedPointType.Type_WarPetTacticalLevelUp);
        }
        if (bWarPetTacticalUnLockRedPoint)
        {
            AddUpAndRedPoint(EUpAndRedPointType.Type_WarPetTacticalUnLock);
        }
        else
        {
            DelUpAndRedPoint(EUpAndRedPointType.Type_WarPetTacticalUnLock);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
    }

    /// <summary>
    /// 活动寻宝
    /// </summary>
    public bool CheckActivityTreasureHunt()
    {
        return GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.IsRedCanShowMain();
    }

    /// <summary>
    /// 我要许愿
    /// </summary>
    public bool CheckRedPoint_Wish()
    {
        // While the Wish module is locked the result is false, even if free wishes remain.
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EModuleCodeDefine.Wish))
        {
            return false;
        }
        // At least one free gold wish shows the point.
        if (GameManager.gameManager.PlayerDataPool.WishGoldFreeCount > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 节日红包
    /// </summary>
    public bool CheckAcRedBag()
    {
        return GameManager.gameManager.PlayerDataPool.AcRedBagData.IsRedCanShowMain();
    }

    /// <summary>
    /// 聚星许愿瓶
    /// </summary>
    public bool CheckStarWishRedPoint()
    {
        List<SMDStarWishBottleData> stwbList = GameManager.gameManager.PlayerDataPool.StarWishBottlesData;
        List<FB_StarWishItem> swiList = FB_StarWishItemProvider.Instance.ListData;
        int nWorldLevel = GameManager.gameManager.ServerCfg.StarWishWorldLevel;
        int nGroupID = GameManager.gameManager.ServerCfg.StarWishGroup;
        for (int i = 0; i < stwbList.Count; i++)
        {
            //判断同名结心瓶是否满级
            if (stwbList[i].StarWishBottleRate >= 100)
            {
                //判断商店购买次数是否不为0
                for (int j = 0; j < swiList.Count; j++)
                {
                    // A shop row matches when its RewardType equals the bottle id, the server
                    // world level lies within WorldMin to WorldMax inclusive, and ParamSec equals
                    // the configured group.
                    if (swiList[j].RewardType == stwbList[i].StarWishBottleId
                        && nWorldLevel >= swiList[j].WorldMin
                        && nWorldLevel <= swiList[j].WorldMax
                        && swiList[j].ParamSec == nGroupID)
                    {
                        // Remaining purchases are CountLimit minus the mission counter. A limit of
                        // 5 with 5 used gives 0 and no point.
                        int canBuyCount = swiList[j].CountLimit - GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)swiList[j].MDId);
                        if (canBuyCount > 0)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        int nCountTmp = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500038);  //许愿晶
        // Holding the item counts only while the activity has not ended.
        if (IsStarWishEnd() == false && nCountTmp > 0)
        {
            return true;
        }
        return false;
    }
    private bool IsStarWishEnd()
    {
        // Starts as ended. Only an end time strictly later than server time makes it false, so an
        // exactly equal time counts as ended.
        bool IsEnd = true;
        DateTime EndTime = GameManager.gameManager.ServerCfg.StarWishEndTime;
        DateTime serverTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        if (EndTime > serverTime)
        {
            IsEnd = false;
        }
        return IsEnd;
    }

    /// <summary>
    /// 吃鸡小奖励每日任务检验红点
    /// </summary>
    public bool CheckChickenLittleDailyMissionRedPoint()
    {
        SMDChickenFightReward chickenMissionData = GameManager.gameManager.PlayerDataPool.ChickenLittleMissionData;
        if (chickenMissionData == null)
        {
            return false;
        }
        // The three lists are parallel: index i of ChickenTaskId, ChickenRewardState and
        // ChickenProgress all describe the same task. The loop length is taken from
        // ChickenProgress.
        for (int i = 0, count = chickenMissionData.ChickenProgress.Count; i < count; i++)
        {
            FB_ActivityChickenMission data = FB_ActivityChickenMissionProvider.Instance.GetDataById(chickenMissionData.ChickenTaskId[i]);
            if (data == null) continue;
            // A task shows the point when its reward state is not 1 and its progress has reached
            // LimitTimes.
            if (chickenMissionData.ChickenRewardState[i] != 1
                && chickenMissionData.ChickenProgress[i] >= data.LimitTimes) return true;
        }
        return false;
    }

    /// <summary>
    /// 吃鸡小奖励神秘礼物小红点检查
    /// </summary>
    public bool CheckChickenLittleMysteriousGiftRedPoint()
    {
        if (GameManager.gameManager.PlayerDataPool.ChickenLittleGiftData == null) return false;
        int curScore = GameManager.gameManager.PlayerDataPool.ChickenLittleGiftData.MysteryGiftPoint;
        List<int> rewardState = GameManager.gameManager.PlayerDataPool.ChickenLittleGiftData.MysteryGiftRewardStatus;
        // Base row 1 must exist; without it the result is false and no pooled list is taken.
        if (FB_ActivityChickenBaseProvider.Instance.GetDataById(1) != null)
        {
            List<FB_ActivityChickenGift> giftDataList = FB_ActivityChickenGiftProvider.Instance.ListData;
            List<FB_ActivityChickenGift> rewardList = MyListPool<FB_ActivityChickenGift>.Get();
            int nServerLevel = GameManager.gameManager.PlayerDataPool.ServerLevel;
            for (int i = 0; i < giftDataList.Count; i++)
            {
                // At server level 250 or above, only gifts whose ID ends in 250 (mod 1000) are
                // kept; otherwise only those ending in 000. For example, ID 3250 is kept at server
                // level 260, and 3000 at level 100.
                if (nServerLevel >= 250)
                {
                    if (giftDataList[i].ID % 1000 == 250)
                        rewardList.Add(giftDataList[i]);
                }
                else
                {
                    if (giftDataList[i].ID % 1000 == 0)
                        rewardList.Add(giftDataList[i]);
                }
            }

            bool bMain = false;

            if (rewardList.Count > 0)
            {
                for (int i = 0; i < rewardList.Count; i++)
                {
                    // rewardState is indexed by position in the filtered list, not by table row.
                    // The first reachable, unclaimed entry ends the scan.
                    if (curScore >= rewardList[i].Score && rewardState[i] == 0)
                    {
                        bMain = true;
                        break;
                    }
                }
            }
            // The pooled list is recycled before returning and is not used after this line.
            MyListPool<FB_ActivityChickenGift>.Recycle(rewardList);

            return bMain;
        }
        return false;
    }

    /// <summary>
    /// 贺词小红点检查
    /// </summary>
    public bool CheckGreetingCardRedPoint()
    {
        // Uses non-short-circuit |, so all three checks run on every call.
        return CardsPanelRedPoint() | CheckCardsRedPoint() | CardGiftRedPoint();
    }

    /// <summary>
    /// 贺词面板红点检查
    /// </summary>
    private bool CardsPanelRedPoint()
    {
        // Any positive making count shows the point at once.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDMoodBoardMaking) > 0)
        {
            return true;
        }
        int canGetGiftCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDMoodComment);
        // The 3-comment and 5-comment thresholds each have their own claim flag. Four comments
        // with flag A set return false; five comments with flag B unset return true.
        if (canGetGiftCount >= 3)
        {
            if (!GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMDMoodGreetingA))
            {
                return true;
            }
        }

        if (canGetGiftCount >= 5)
        {
            if (!GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMDMoodGreetingB))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 贺词界面红点检查
    /// </summary>
    private bool CheckCardsRedPoint()
    {
        List<SMDGreetingCard> cardsData = GameManager.gameManager.PlayerDataPool.GreetingCardList;
        // A null or empty card list shows no point.
        if (cardsData == null || cardsData.Count == 0)
        {
            return false;
        }
        for (int i = 0; i < cardsData.Count; i++)
        {
            if (!cardsData[i].IsOpened)             //有未领取贺词
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 贺词奖励界面红点检查
    /// </summary>
    private bool CardGiftRedPoint()
    {
        // True until the award flag is set.
        return GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMDMoodAwardFlag) == false;
    }

    /// <summary>
    /// 合服活动小红点检查
    /// </summary>
    public bool CheckCanShowMergeActRedPoint()
    {
        // The checks run in this order and stop at the first true, so later checks are skipped
        // once an earlier one passes.
        if (CheckMeActivityReCharge())//检查是否是特惠活动
        {
            return true;
        }
        if (CheckMeFestivalSignIn())
        {
            return true;
        }
        if (CheckMergeTotalRechargeRedPoint())
        {
            return true;
        }
        if (CheckMergeTouZiRedPoint())
        {
            return true;
        }
        return false;
    }
    /**
    * 检查是否有显示特惠礼包红点
    **/
    public bool CheckMeActivityReCharge()
    {
        ServerConfig config = GameManager.gameManager.ServerCfg;
        DateTime vNowTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        // The window includes its start and excludes its end, and the alert counter must equal
        // exactly 1.
        if (vNowTime >= config.MergeReChargeStartTime && vNowTime < config.MergeReChargeEndTime &&
            GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDMergeActReChargeGiftAlert) == 1)
        {
            return true;
        }
        return false;
    }
    public bool CheckMeFestivalSignIn()
    {
        ServerConfig config = GameManager.gameManager.ServerCfg;
        DateTime vNowTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        if (vNowTime >= config.MergeSignInStartTime && vNowTime < config.MergeSignInEndTime)
        {
            // Base row 10101 gives the span of sign-in days. A missing row returns false.
            FB_SYHXianYuShengHuiBase baseTab = FB_SYHXianYuShengHuiBaseProvider.Instance.GetDataById(10101);
            if (baseTab == null)
            {
                return false;
            }
            int nTMp = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDMergeActSignInRightDay);
            int nMax = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDMergeActSignInMax);
            // i runs from 1 to EndId minus StartId inclusive; StartId 10 and EndId 17 check days 1
            // through 7.
            for (int i = 1; i <= baseTab.EndId - baseTab.StartId; i++)
            {
                // An nMax of 0 places no cap on the days; otherwise days above nMax are skipped.
                if (nMax == 0 || nMax >= i)
                {
                    // A day counts when GetMergeSignInRecord(i) is true and nTMp has reached i.
                    if (GetMergeSignInRecord(i) && nTMp >= i)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
}
