/*
 * Turns incoming guild messages into client state changes, tips and UI events. Most handlers
 * expose a static Execute(object) that casts the message with "as", returns quietly when the cast
 * yields null, then writes fields into GameManager.gameManager state (PlayerDataPool,
 * GuildManager) and fires CEventManager events or shows MessageTipManager tips. The handlers write
 * state before firing their events, so listeners read the new values. Several handlers test
 * PlayerDataPool.GuildId against -1 before acting. The three guild-warehouse result handlers
 * rebuild the shared IsGuildWarehouse flag with the same equipment scan.
 */
using Games.GlobeDefine;
using Games.GlobeDefine.Event;
using Shark;
using System;
using System.Collections.Generic;

public class GC_GuildDefenceStateHandler
{
    public static void Execute(object msg)
    {
        GC_GuildDefenceState data = msg as GC_GuildDefenceState;
        if (null == data)
        {
            return;
        }
        // A message asking to open the UI rebuilds the whole defence battle from the message and
        // returns early. That path skips the field-by-field updates below and never fires
        // Event_UpdateGuildDefence.
        if (data.NeedOpenUISpecified && data.NeedOpenUI)
        {
            GameManager.gameManager.GuildManager.GuildDefenceBattle.Init(data);
            CEventManager.Instance.FireEvent(EEventType.Event_OpenGuildDefencePanel);
            CEventManager.Instance.FireEvent(EEventType.Event_OpenGuildDefenceUI); 
            return;
        }
        // Each optional field is applied only when its Specified flag is set, so fields missing
        // from a partial update keep their earlier values.
        if(data.NextTimeSpecified)
        {
            GameManager.gameManager.GuildManager.GuildDefenceBattle.SetNextTime(data.NextTime);
        }
        if(data.StateSpecified)
        {
            GameManager.gameManager.GuildManager.GuildDefenceBattle.SetState(data.State);
        }
        if(data.KillCountSpecified)
        {
            GameManager.gameManager.GuildManager.GuildDefenceBattle.SetKillCount(data.KillCount);
        }
        if (data.AddExpSpecified)
        {
            GameManager.gameManager.GuildManager.GuildDefenceBattle.SetAddExp(data.AddExp);
        }
        if (data.YuanShenExpSpecified)
        {
            GameManager.gameManager.GuildManager.GuildDefenceBattle.SetAddHuaShenExp(data.YuanShenExp);
        }
        if (data.SpecialNextTimeSpecified)
        {
            GameManager.gameManager.GuildManager.GuildDefenceBattle.SetSpecialNextTime(data.SpecialNextTime);
        }
        // FlagHp is a list with no Specified flag, so an empty list counts as absent and the
        // previous flag values stay.
        if (data.FlagHp.Count > 0)
        {
            GameManager.gameManager.GuildManager.GuildDefenceBattle.SetFlagHp(data.FlagHp);
        }
        if (data.IsCheckBeginSpecified)
        {
            GameManager.gameManager.GuildManager.GuildDefenceBattle.SetCheckBegin(data.IsCheckBegin);
        }
        // This event fires after the partial-update path even when the message carried none of the
        // optional fields.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuildDefence);
    }
}


public class GC_InvitePlayerGuild_RetHandler
{
    public static void Execute(object msg)
    {
        GC_InvitePlayerGuild_Ret data = msg as GC_InvitePlayerGuild_Ret;
        if (null == data)
        {
            return;
        }

        // The result checks are separate ifs that compare against distinct codes, so at most one
        // tip appears. A code not listed here shows nothing.
        if (data.Result == 0)//邀请成功
        {
            MessageTipManager.ShowTips(3200);
        }

        if (data.Result == 65)//等级不足
        {
            MessageTipManager.ShowTips(3203);
        }

        if (data.Result == 60)//不是帮主或副帮主
        {
            MessageTipManager.ShowTips(3206);
        }

        if (data.Result == 105)//已经有帮会
        {
            MessageTipManager.ShowTips(3240);
        }

        if (data.Result == 59)//帮会已满员
        {
            MessageTipManager.ShowTips(3205);
        }

        if (data.Result == 66)//上次邀请还未过期
        {
            MessageTipManager.ShowTips(3212);
        }

        if (data.Result == 147)//黑名单已满
        {
            MessageTipManager.ShowTips(3342);
        }
    }
}

public class GC_InviteGuildToPlayer_RetHandler
{
    public static void Execute(object msg)
    {
        
        GC_InviteGuildToPlayer_Ret data = msg as GC_InviteGuildToPlayer_Ret;
        if (null == data)
        {
            return;
        }
        // If the guild-invite entry is already in the current function-event list, it is updated
        // in place with this message. Otherwise the message is queued in the cache so it can be
        // handled later.
        if (GameManager.gameManager.FuncEventManager.IsContainsCurList((int)EFunTabEventGray.GuildInvite))
        {
            GameManager.gameManager.FuncEventManager.UpdateCurList_Common((int)EFunTabEventGray.GuildInvite,data);
        }
        else
        {
            GameManager.gameManager.FuncEventManager.AddCacheEventQueue((int)EFunTabEventGray.GuildInvite,data);
        }
    }
}
public class GC_AgreeInviteGuild_RetHandler
{
    public static void Execute(object msg)
    {
        GC_AgreeInviteGuild_Ret data = msg as GC_AgreeInviteGuild_Ret;
        if (null == data)
        {
            return;
        }
        // As with the invite result above, any unlisted result code shows no tip. Codes 65, 60 and
        // 105 reuse the same tip ids as the invite handler.
        if (data.Result == 0)//加入成功
        {
            MessageTipManager.ShowTips(3264);
        }

        if (data.Result == 65)//等级不足
        {
            MessageTipManager.ShowTips(3203);
        }
        if (data.Result == 60)//帮会没有此人
        {
            MessageTipManager.ShowTips(3206);
        }

        if (data.Result == 105)//已经在帮会
        {
            MessageTipManager.ShowTips(3240);
        }

        
    }
}
public class GC_AgreeInviteGuildToPlayer_RetHandler
{
    public static void Execute(object msg)
    {
        GC_AgreeInviteGuildToPlayer_Ret data = msg as GC_AgreeInviteGuildToPlayer_Ret;
        if (null == data)
        {
            return;
        }
        // The tip id depends on whether the invitee agreed, and the invitee's name is passed as
        // the tip argument in both cases.
        if(data.AgreeJoin)
        {
            MessageTipManager.ShowTips(3259, data.Name);
        }
        else
        {
            MessageTipManager.ShowTips(3261, data.Name);
        }
    }
}
public class GC_SendGuildDinnerQuestionHandler
{
    public static void Execute(object msg)
    {
        GC_SendGuildDinnerQuestion data = msg as GC_SendGuildDinnerQuestion;
        if (null == data)
        {
            return;
        }
        else
        {
            // All four question fields are stored before the state flag is derived and the refresh
            // event fires, so listeners see a consistent set.
            GameManager.gameManager.PlayerDataPool.GuildDinnerQuestionId = data.QuestionId;
            GameManager.gameManager.PlayerDataPool.GuildDinnerAnswerPlayerName = data.QuestionPlayerName;
            GameManager.gameManager.PlayerDataPool.GuildDinnerAnswerPlayerNum = data.QuestionPlayerNum;
            GameManager.gameManager.PlayerDataPool.GuildDinnerQuestionTime = data.QuestionTime;
            // DateTime(long) takes 100-nanosecond ticks, so multiplying by 10000 treats
            // CurServerTime as milliseconds and QuestionTime as ticks. Example: a QuestionTime
            // 300,000,000 ticks after the server time gives 30 seconds.
            TimeSpan ts = new DateTime(data.QuestionTime) - new DateTime(ServerTimeHelper.CurServerTime * 10000);
            // The state is true only when the question time lies more than 25 seconds ahead of
            // server time. In the example above, 30 > 25 gives true; a gap of exactly 25 seconds,
            // or a time already past, gives false.
            GameManager.gameManager.PlayerDataPool.GuildDinnerQuestionState = ts.TotalSeconds > 25;
            CEventManager.Instance.FireEvent(EEventType.Event_RefreshGuildDinnerQuestion);
        }
    }
}
public class GC_AnswerGuildDinnerQuestion_RetHandler
{
    public static void Execute(object msg)
    {
    }
}

public class GC_GetGuildBossData_RetHandler
{
    public static void Execute(object msg)
    {
        GC_GetGuildBossData_Ret data = msg as GC_GetGuildBossData_Ret;
        if (null == data)
        {
            return;
        }
        // The boss fields are copied into PlayerDataPool before the UI is shown, so the boss UI
        // can read them when it opens.
        GameManager.gameManager.PlayerDataPool.GuildBossCount = data.GuildBossCount;
        GameManager.gameManager.PlayerDataPool.GuildBossId = data.GuildBossId;
        GameManager.gameManager.PlayerDataPool.GuildBossItemCount = data.GuildBossItem;
        GameManager.gameManager.PlayerDataPool.GuildBossState = data.GuildBossState;
        GameManager.gameManager.PlayerDataPool.GuildBossLevel = data.GuildBossLevel;   
        
        UIManager.ShowUI(UIInfo.GuildBossUI);
    }
}
public class GC_DonateGuildBossItem_RetHandler
{
    public static void Execute(object msg)
    {
        GC_DonateGuildBossItem_Ret data = msg as GC_DonateGuildBossItem_Ret;
        if (null == data)
        {
            return;
        }
        // A GuildMoney of zero is taken as a failed donation and only shows a tip. Any other value
        // updates the cached item count from the message and fires the refresh event before the
        // success tip.
        if (data.GuildMoney == 0)
        {
            MessageTipManager.ShowTips(2003119);
        }
        else
        {
            GameManager.gameManager.PlayerDataPool.GuildBossItemCount = data.ItemCount;
            CEventManager.Instance.FireEvent(EEventType.Event_DonateGuildBossItem);
            MessageTipManager.ShowTips(2003120);
        }
    }
}

public class GC_StartGuildBoss_RetHandler
{
    public static void Execute(object msg)
    {
        GC_StartGuildBoss_Ret data = msg as GC_StartGuildBoss_Ret;
        if (null== data)
        {
            return;
        }
        // These branches form an else-if chain on the result code; a code that matches none of
        // them does nothing at all.
        if (data.Result == 59)
        {
            MessageTipManager.ShowTips(57001);      
        }
        else if (data.Result == 95)
        {
            MessageTipManager.ShowTips(57002);      //帮贡不足 
        }
        else if (data.Result == 105)
        {
            MessageTipManager.ShowTips(57003);      //容器錯誤
        }
        else if (data.Result == 63)
        {
            MessageTipManager.ShowTips(57004);      //开启中
        }
        else if (data.Result == 56)
        {
            MessageTipManager.ShowTips(57005);      //黑名单错误
        }
        else if (data.Result == 0)
        {
            MessageTipManager.ShowTips(57006);     
            // The row id is the server level grouped in tens, using integer division. Examples:
            // levels 1 to 10 give row 1, 11 to 20 give row 2, and 35 gives (34 / 10) + 1 = 4.
            // Level 0 gives -1 / 10 = 0 in C#, so row 1.
            FB_GuildBoss levelTable = FB_GuildBossProvider.Instance.GetDataById(((GameManager.gameManager.PlayerDataPool.ServerLevel - 1) / 10) + 1);
            if (levelTable != null)
            {
                // The cost is picked from the table: FirstExpend when no boss has been started yet
                // (count 0), OpenExpend otherwise. The state check below can override this.
                int hasItemCount = GameManager.gameManager.PlayerDataPool.GuildBossCount == 0 ?
                    levelTable.FirstExpend : levelTable.OpenExpend;
                if (GameManager.gameManager.PlayerDataPool.GuildBossState == 3)//超时状态，只消耗1
                {
                    hasItemCount = 1;
                }
                // The client updates its cached count, item total and state itself instead of
                // reading them from the message. Example: 10 items with an OpenExpend of 3 leave
                // 7. These values stay as computed until the next boss data message replaces them.
                GameManager.gameManager.PlayerDataPool.GuildBossCount += 1;     
                GameManager.gameManager.PlayerDataPool.GuildBossItemCount =
                     GameManager.gameManager.PlayerDataPool.GuildBossItemCount - hasItemCount;
                GameManager.gameManager.PlayerDataPool.GuildBossState = 2;      //挑战状态
                // This event fires only when the level table row exists, so a missing row means
                // the success tip shows but no local state changes.
                CEventManager.Instance.FireEvent(EEventType.Event_StartGuildBoss);
            }
        }
    }
}
public class GC_GuildBossStart_Handler
{
    public static void Execute(object msg)
    {        
        GC_GuildBossStart data = msg as GC_GuildBossStart;
        if (null== data)
        {
            return;
        }
        // The message's start flag is passed straight through as the event argument, so the same
        // event can show or hide the rank panel.
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowDamageRankPanel, data.IsStartGuildBoss);
    }
}

public class GC_DonateGuildFood_RetHandler
{
    public static void Execute(object msg)
    {
        GC_DonateGuildFood_Ret data = msg as GC_DonateGuildFood_Ret;
        if (null == data)
        {
            return;
        }

        // Code 66 clears the current guild's Dinner value and shows no tip.
        if(data.Result == 66)//次数达到上限
        {
            GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.Dinner = 0;
        }

        if (data.Result == 105)//帮会空生命错误
        {
            MessageTipManager.ShowTips(10228);
        }

        if (data.Result == 0)
        {
            MessageTipManager.ShowTips(10202,data.ExContribution);
            GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.Dinner = data.Dinner;
            // When table row 4 is missing, 3000 is used as the target. The special tip appears
            // only when the new Dinner value equals the target exactly, so a value that jumps past
            // it shows no such tip.
            int foods = 3000;
            FB_GuildFoodBox table = FB_GuildFoodBoxProvider.Instance.GetDataById(4);
            if(table != null)
            {
                foods = table.Foods;
            }
            if(data.Dinner == foods)
            {
                MessageTipManager.ShowTips(10222);
            }
            CEventManager.Instance.FireEvent(EEventType.Event_DonateGuildFood);
        }
    }
}

public class GC_ClickGuildDinnerUrl_RetHandler
{
    public static void Execute(object msg)
    {
        GC_ClickGuildDinnerUrl_Ret data = msg as GC_ClickGuildDinnerUrl_Ret;
        if (null == data)
        {
            return;
        }
        // The Type field picks the tip within each result code. Only types 1 and 2 have tips, and
        // other types or result codes show nothing.
        if(data.Result == 65)//等级不足
        {
            if(data.Type ==1)
            {
                MessageTipManager.ShowTips(10240);
            }
            if(data.Type ==2)
            {
                MessageTipManager.ShowTips(10244);
            }
        }
        if(data.Result == 105)//没有所在帮会
        {
            if(data.Type ==1)
            {
                MessageTipManager.ShowTips(2003101);
            }
            if(data.Type ==2)
            {
                MessageTipManager.ShowTips(2003102);
            }
        }
    }
}

public class GC_GuildDinnerEnroll_RetHandler
{
    public static void Execute(object msg)
    {
        GC_GuildDinnerEnroll_Ret data = msg as GC_GuildDinnerEnroll_Ret;
        if (null == data)
        {
            return;
        }
        // Code 59 sends the player to the food-donation UI, and code 0 opens the dinner UI. Other
        // codes are ignored.
        if(data.Result == 59)//创建没有筵席
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OpenGuildFoodDonateUI);
        }
        if(data.Result == 0)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OpenGuildDinnerUI);
        }
    }
}

public class GC_OpenGuildWarehouseHandler
{
    public static void Execute(object msg)
    {
        GC_OpenGuildWarehouse_Ret data = msg as GC_OpenGuildWarehouse_Ret;
        if (null == data)
        {
            return;
        }
        // The warehouse UI opens only for a player whose GuildId is not -1. The message is handed
        // to ShowUI so the callback below receives it once the UI is ready.
        if (GameManager.gameManager.PlayerDataPool.GuildId != -1)
        {
             UIManager.ShowUI(UIInfo.GuildWarehouseUI, UpdateWarehousePanel, data);
        }      
    }

    /// <summary>
    /// Runs as the ShowUI callback. param[0] is the message passed as ShowUI's third argument, and
    /// bSuccess is not checked. The size event gets the item count plus one: 5 stored items give 6.
    /// The true passed with the item list matches the auto-delete handler, while the donate,
    /// cleanup and exchange handlers pass false.
    /// </summary>
    static void UpdateWarehousePanel(bool bSuccess, object[] param)
    {
        GC_OpenGuildWarehouse_Ret data = param[0] as GC_OpenGuildWarehouse_Ret;
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuildWarehouseBagSizeShow, data.GuildWarehouse.EquipItem.Count + 1, data.GuildWarehouseSize);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuildWarehouseItem, data.GuildWarehouse.EquipItem, data.GuildWarehouse.IsAutoDeleteItem, true);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuildWarehouseMoney, data.DonationIntegral);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuildWarehouseRecord, data.GuildWarehouse.GuildDonationRecord);
    }
}

public class GC_GuildWarehouseOnLoginHandler
{
    public static void Execute(object msg)
    {
        GC_GuildWarehouseOnLogin data = msg as GC_GuildWarehouseOnLogin;
        if (null == data)
        {
            return;
        }

        // Without a DonationIntegral in the message the integral stays 0, so only items whose
        // UseParam is 0 or less can pass the check below.
        long DonationIntegral = 0;
        if(data.DonationIntegralSpecified)
        {
            DonationIntegral = data.DonationIntegral;
        }

        // The flag is cleared first and set again only by the scan below, so a failed RetType or a
        // player with no guild leaves it false.
        GameManager.gameManager.PlayerDataPool.IsGuildWarehouse = false;
        if (GameManager.gameManager.PlayerDataPool.GuildId != -1 && data.RetType == 1)//1成功取物品
        {
            List<SMDEquipItem> Item = data.GuildWarehouse.EquipItem;
            List<Games.Item.CItem> myEquip = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
            int IndexCombat = 0;
            // For each warehouse item, a CItem is built from the message data. The item passes if
            // its MenPai requirement is in the same group of ten as the player's MenPai (for
            // example, 21 and 23 are both in group 2), it has more combat value than an equipped
            // item in the same Component slot, and the integral covers its UseParam.
            for (int i = 0; i < Item.Count; i++)
            {
                Games.Item.CItem EItem = new Games.Item.CItem(Item[i]);
                if (EItem != null)
                {
                    EItem.CleanUp();
                    EItem.InitEquipItem(Item[i]);
                }

                if (EItem.GetMenPaiRequire() / 10 == GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10)    //职业相同
                {
                    for (int j = 0; j < myEquip.Count; j++)
                    {
                        if (myEquip[j].GetEquipAttrTab.Component == EItem.GetEquipAttrTab.Component)
                        {
                            IndexCombat = myEquip[j].GetCombatValue();
                            if (EItem.GetCombatValue() > IndexCombat && DonationIntegral >= EItem.GetCommonItemTab.UseParam)
                            {
                                GameManager.gameManager.PlayerDataPool.IsGuildWarehouse = true;
                                // This break leaves only the inner loop. The outer loop goes on
                                // scanning, but nothing resets the flag, so one match is enough to
                                // keep it true.
                                break;
                            }                           
                        }
                    }
                }
            }
        }
    }
}

public class GC_DonationToGuildWarehouseHandler
{
    public static void Execute(object msg)
    {
        GC_DonationToGuildWarehouse_Ret data = msg as GC_DonationToGuildWarehouse_Ret;
        if (null == data)
        {
            return;
        }
        long DonationIntegral = 0;
        // Only results 1 and 6 cause any client change. Results 2 to 5 and unknown values are
        // ignored without a tip.
        switch (data.RetType)
        {
            case 1://成功捐赠装备
                // The money event below sends data.DonationIntegral as it stands, while the scan
                // uses the local copy, which stays 0 when the field is not specified.
                GameManager.gameManager.PlayerDataPool.IsGuildWarehouse = false;
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuildWarehouseMoney, data.DonationIntegral);
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuildWarehouseItem, data.GuildWarehouse.EquipItem, data.GuildWarehouse.IsAutoDeleteItem, false);
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuildWarehouseRecord, data.GuildWarehouse.GuildDonationRecord);
                if (data.DonationIntegralSpecified)
                {
                    DonationIntegral = data.DonationIntegral;
                }

                if (GameManager.gameManager.PlayerDataPool.GuildId != -1)
                {
                    // The same recommendation scan as in the login handler, run on the updated
                    // warehouse list after a donation: a same-group, higher-combat item that the
                    // integral can pay for sets IsGuildWarehouse.
                    List<SMDEquipItem> Item = data.GuildWarehouse.EquipItem;
                    List<Games.Item.CItem> myEquip = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
                    int IndexCombat = 0;
                    for (int i = 0; i < Item.Count; i++)
                    {
                        Games.Item.CItem EItem = new Games.Item.CItem(Item[i]);
                        if (EItem != null)
                        {
                            EItem.CleanUp();
                            EItem.InitEquipItem(Item[i]);
                        }

                        if (EItem.GetMenPaiRequire() / 10 == GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10)    //职业相同
                        {
                            for (int j = 0; j < myEquip.Count; j++)
                            {
                                if (myEquip[j].GetEquipAttrTab.Component == EItem.GetEquipAttrTab.Component)
                                {
                                    IndexCombat = myEquip[j].GetCombatValue();
                                    if (EItem.GetCombatValue() > IndexCombat && DonationIntegral >= EItem.GetCommonItemTab.UseParam)
                                    {
                                        GameManager.gameManager.PlayerDataPool.IsGuildWarehouse = true;
                                        break;
                                    }                                    
                                }
                            }
                        }
                    }
                }
                // Fires after the flag has been recomputed, so the tip buttons reflect the latest
                // scan.
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateTipUpBtns);       
                break;
            case 2://捐赠物品不足1件
                break;   
            case 3://捐赠资金不足
                break;
            case 4://捐赠失败
                break;
            case 5://未知错误
                break;
            case 6://装备丢弃成功
                MessageTipManager.ShowTips(3284);
                // After a successful discard, the tip shows and the donation equipment list is
                // rebuilt.
                CEventManager.Instance.FireEvent(EEventType.Event_InitDonationEquipList);
                break;
            default:
                break;
        }
    }
}

public class GC_CleanUpGuildWarehouseHandler
{
    public static void Execute(object msg)
    {
        GC_CleanUpGuildWarehouse_Ret data = msg as GC_CleanUpGuildWarehouse_Ret;
        if (null == data)
        {
            return;
        }
        switch (data.RetType)
        {
            // Manage mode is exited before the item and record views are refreshed from the
            // cleaned warehouse. Results 2 and 3 share one tip, and result 4 shows nothing.
            case 1://成功清空物品
                CEventManager.Instance.FireEvent(EEventType.Event_ExitGuildWareManage);
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuildWarehouseItem, data.GuildWarehouse.EquipItem, data.GuildWarehouse.IsAutoDeleteItem, false);
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuildWarehouseRecord, data.GuildWarehouse.GuildDonationRecord);
                break;
            case 2://清空时部分物品错误
                MessageTipManager.ShowTips(3290);
                break;
            case 3://清空时部分物品清空失败
                MessageTipManager.ShowTips(3290);
                break;
            case 4://清空失败
                break;
            case 5://未知原因
                MessageTipManager.ShowTips(3283);
                break;
            default:
                break;
        }
    }
}

public class GC_ExchangeItemFromGuildWarehouseHandler
{
    public static void Execute(object msg)
    {
        GC_ExchangeItemFromGuildWarehouse_Ret data = msg as GC_ExchangeItemFromGuildWarehouse_Ret;
        if (null == data)
        {
            return;
        }
        long DonationIntegral = 0;
        switch (data.RetType)
        {
            case 1://成功取物品
                // The views are refreshed from the message first, then the get-equip flag is
                // cleared. Then IsGuildWarehouse is rebuilt with the same scan the donation and
                // login handlers use.
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuildWarehouseItem, data.GuildWarehouse.EquipItem, data.GuildWarehouse.IsAutoDeleteItem,false);
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuildWarehouseRecord, data.GuildWarehouse.GuildDonationRecord);
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuildWarehouseMoney, data.DonationIntegral);
                CEventManager.Instance.FireEvent(EEventType.Event_InitDonationEquipList);
                GameManager.gameManager.PlayerDataPool.IsGetEquipByGuildWarehouse = false;
                if (data.DonationIntegralSpecified)
                {
                    DonationIntegral = data.DonationIntegral;
                }

                GameManager.gameManager.PlayerDataPool.IsGuildWarehouse = false;
                if (GameManager.gameManager.PlayerDataPool.GuildId != -1)
                {
                    // The same recommendation scan, now over the warehouse contents left after the
                    // item was taken.
                    List<SMDEquipItem> Item = data.GuildWarehouse.EquipItem;
                    List<Games.Item.CItem> myEquip = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
                    int IndexCombat = 0;
                    for (int i = 0; i < Item.Count; i++)
                    {
                        Games.Item.CItem EItem = new Games.Item.CItem(Item[i]);
                        if (EItem != null)
                        {
                            EItem.CleanUp();
                            EItem.InitEquipItem(Item[i]);
                        }

                        if (EItem.GetMenPaiRequire() / 10 == GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10)    //职业相同
                        {
                            for (int j = 0; j < myEquip.Count; j++)
                            {
                                if (myEquip[j].GetEquipAttrTab.Component == EItem.GetEquipAttrTab.Component)
                                {
                                    IndexCombat = myEquip[j].GetCombatValue();
                                    if (EItem.GetCombatValue() > IndexCombat && DonationIntegral >= EItem.GetCommonItemTab.UseParam)
                                    {
                                        GameManager.gameManager.PlayerDataPool.IsGuildWarehouse = true;
                                        break;
                                    }
                                }                                
                            }
                        }
                    }
                }
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateTipUpBtns);
                break;
            // Results 2 and 3 share one tip. Results 5, 6 and unknown values show nothing.
            case 2://取物品时解释失败
                MessageTipManager.ShowTips(3287);
                break;
            case 3://取物品时爆背包
                MessageTipManager.ShowTips(3287);
                break;
            case 4://不能操作他人物品
                MessageTipManager.ShowTips(3286);
                break;
            case 5://取物品时数据库操作失败
                break;
            case 6://未知原因
                break;
            case 7://取物品时格子数不足
                MessageTipManager.ShowTips(3285);
                break;
            default:
                break;
        }
    }
}

public class GC_GetFreeOCTimeHandler
{
    public static void Execute(object msg)
    {
        GC_GetFreeOCTime_Ret data = msg as GC_GetFreeOCTime_Ret;
        if (null == data)
        {
            return;
        }
        // Only results 2 and 3 react. Result 2 refreshes the welfare view and rechecks the up and
        // red-point markers before showing its tip.
        switch (data.RetType)
        {
            case 0:
                break;
            case 1:
                break;
            case 2:
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuildWelfare);
                GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
                MessageTipManager.ShowTips(3293);
                break;
            case 3:
                MessageTipManager.ShowTips(3295);
                break;
            default:
                break;
        }
    }
}

public class GC_GetNewBaseAttr_RetHandler
{
    public static void Execute(object msg)
    {
        GC_GetNewBaseAttr_Ret data = msg as GC_GetNewBaseAttr_Ret;
        if (null == data)
        {
            return;
        }
        // Seven base attributes are overwritten from the message. No event fires here, so views
        // pick up the values only when they next read AttrData.
        GameManager.gameManager.PlayerDataPool.AttrData.BaseMaxHp = data.BaseMaxHp;
        GameManager.gameManager.PlayerDataPool.AttrData.PMAttack = data.PMAttack;
        GameManager.gameManager.PlayerDataPool.AttrData.BasePMDefence = data.BasePMDefence;
        GameManager.gameManager.PlayerDataPool.AttrData.BaseHit = data.BaseHit;
        GameManager.gameManager.PlayerDataPool.AttrData.BaseMiss = data.BaseMiss;
        GameManager.gameManager.PlayerDataPool.AttrData.ElemAttack = data.ElemAttack;
        GameManager.gameManager.PlayerDataPool.AttrData.ElemDefence = data.ElemDefence;
    }
}

public class GC_GuildWarehouseAutoDelete_RetHandler
{
    public static void Execute(object msg)
    {
        GC_GuildWarehouseAutoDelete_Ret data = msg as GC_GuildWarehouseAutoDelete_Ret;
        if (null == data)
        {
            return;
        }

        // Only the item view is refreshed. The true fourth argument matches the open handler.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuildWarehouseItem, data.GuildWarehouse.EquipItem, data.GuildWarehouse.IsAutoDeleteItem,true);
    }
}


public class GC_GuildBattleInfoHandler
{
    public static void Execute(object msg)
    {
        GC_GuildBattleInfo data = msg as GC_GuildBattleInfo;
        if (null == data)
        {
            return;
        }

        // The battle data is initialised before the event fires, so listeners read the new guild
        // list, rounds and state.
        GameManager.gameManager.GuildManager.GuildBattle.InitGuildBattleInfo(data.GuildList, data.GuildName, data.RoundList,data.State);
        CEventManager.Instance.FireEvent(EEventType.Event_RetRequestGuildBattleInfo);
    }
}


public class GC_RequestGuildBlessInfoHandler
{
    public static void Execute(object msg)
    {
        GC_RequestGuildBlessInfo data = msg as GC_RequestGuildBlessInfo;
        if (null == data)
        {
            return;
        }

        // The champion info is stored before the red points are rechecked, so the recheck sees the
        // new data.
        GameManager.gameManager.GuildManager.GuildBattle.SetChampion(data.ChampionInfo);
        GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
    }
}

public class GC_SyncChampionAvatarHandler
{
    public static void Execute(object msg)
    {
        GC_SyncChampionAvatar data = msg as GC_SyncChampionAvatar;
        if (null == data)
        {
            return;
        }
        // The leader info is stored first and the red points rechecked after, in the same order as
        // the bless-info handler.
        GameManager.gameManager.GuildManager.GuildBattle.SetLeaderInfo(data.LeaderInfo);
        GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
    }
}

public class GC_SyncCollectActivityInfoHandler
{
    public static void Execute(object msg)
    {
        GC_SyncCollectActivityInfo data = msg as GC_SyncCollectActivityInfo;
        if (null == data)
        {
            return;
        }
        // Only the end time is stored, and no event fires.
        GameManager.gameManager.PlayerDataPool.CollectActivityEnd = data.CollectActivityEndTime;
    }
}

public class GC_ExchangeGift_AskHandler
{
    public static void Execute(object msg)
    {
        GC_ExchangeGift_Ask data = msg as GC_ExchangeGift_Ask;
        if (null == data)
        {
            return;
        }
        // The message is checked for null, but none of its fields are read; only the shop refresh
        // event fires.
        CEventManager.Instance.FireEvent(EEventType.Event_CollectShopEChange);
    }
}

public class GC_RequestChampionRewardHandler
{
    public static void Execute(object msg)
    {
        GC_RequestChampionReward data = msg as GC_RequestChampionReward;
        if (null == data)
        {
            return;
        }
        // As above, the message only triggers a refresh event and none of its fields are used.
        CEventManager.Instance.FireEvent(EEventType.Event_RefreshChampionReward);
    }
}


public class GC_AssignGuildBattleReward_RetHandler
{
    public static void Execute(object msg)
    {
        GC_AssignGuildBattleReward_Ret data = msg as GC_AssignGuildBattleReward_Ret;
        if (null == data)
        {
            return;
        }
        // Only result 0 has an effect. The tip needs the item's table row, but removing the item
        // id and the refresh event happen even when the row is missing.
        if (data.Result == 0)
        {
            FB_CommonItem table = FB_CommonItemProvider.Instance.GetDataById(data.ItemId);
            if(table != null)
            {
                MessageTipManager.ShowTips(14037, table.Name, data.Name);
            }

            // List.Remove drops only the first matching id, so a duplicated item id keeps its
            // other entries.
            GameManager.gameManager.GuildManager.GuildBattle.Champion.ItemIdList.Remove(data.ItemId);

            CEventManager.Instance.FireEvent(EEventType.Event_RefreshGuildBattleAssign);
        }
    }
}

public class GC_GetGuildLuckyPacket_RetHandler
{
    public static void Execute(object msg)
    {
        GC_GetGuildLuckyPacket_Ret data = msg as GC_GetGuildLuckyPacket_Ret;
        if (null == data)
        {
            return;
        }

        // Code 91 shows the packet indicator and returns before the UI opens. The cached list is
        // replaced only when the message brings entries, so an empty list keeps the old packets.
        // The list is re-sorted and the guild red point rechecked.
        if (data.Result == 91)
        {
            GameManager.gameManager.PlayerDataPool.IsFromGlobalLuckPacket = false;
            CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowGuildLuckyPacket, true);
            if (data.GuildLuckyPacketList.Count > 0)
            {
                GameManager.gameManager.PlayerDataPool.GuildLuckyPacketList.Clear();
                GameManager.gameManager.PlayerDataPool.GuildLuckyPacketList.AddRange(data.GuildLuckyPacketList);
                GuildLuckyPacketUI.SortGuildLuckyPacket();
                GameManager.gameManager.UpAndRedPointManager.CheckGuild();
            }
            return;
        }

        // In every other case the cached list is cleared first. It is refilled, sorted and
        // red-checked only on result 0, so any other code leaves it empty when the UI opens.
        GameManager.gameManager.PlayerDataPool.GuildLuckyPacketList.Clear();
        if (data.Result == 0)
        { 
            GameManager.gameManager.PlayerDataPool.GuildLuckyPacketList.AddRange(data.GuildLuckyPacketList);
            GuildLuckyPacketUI.SortGuildLuckyPacket();
            GameManager.gameManager.UpAndRedPointManager.CheckGuild();
        }

        UIManager.ShowUI(UIInfo.GuildLuckyPacketUI);
        // The indicator is shown when either the guild or the global lucky-packet check reports an
        // alert, and is evaluated after the UI open request.
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowGuildLuckyPacket, GuildLuckyPacketUI.CheckGuildLuckyPacketAlert() || GuildLuckyPacketUI.CheckGlobalLuckyPacketAlert());
    }
}
